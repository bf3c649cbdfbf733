/*
 * Drives Orbita locks through the external program HotelReaderPack.exe, started by UruchomDriver
 * with a command line of lock type, authorization code, a mode number and, for writing, the card
 * data. After a successful start, each method reads the reply with OdczytPliku and expects the
 * form status|payload, where the status must contain OK in any letter case. Inicjalizuj must run
 * first, since it loads the lock type and code used in every command line. Writing also keeps a
 * second per-room code in the database through SqlKomendy so that duplicate cards reuse it.
 */
using System;
using System.Linq;
using System.Data;
using Narzedzia;
using SQLDostep;

namespace Zamki
{
    /// <summary>
    /// Zamki Orbita;  
    /// </summary>
    public class ZamekOrbitaRf : ZamekBazowa
    {
        protected override String NazwaDrivera
        {
            get { return "HotelReaderPack.exe"; }
        }

        public override String NazwaPlikuDrivera
        {
            get
            {
                return "OrbitaLck.out";
            }
        }

        /// <summary>
        /// Both are set in Inicjalizuj and form the first two arguments of every driver command.
        /// </summary>
        private String _kodAutoryzacji = string.Empty;
        private String _TypZamka = string.Empty;

        internal ZamekOrbitaRf()
        {
        }

        /// <summary>
        /// Zwraca numer budynku, pietra i pokoju rozdzielone średnikami.
        /// </summary>
        /// <param name="kartaInfo">Informacje o karcie z numerem budynku, piętra i pokoju</param>
        /// <returns></returns>
        private String FormatujNumerZamka(ZamekKartaInfo kartaInfo)
        {
            // The result is the key under which the second card code is stored and looked up.
            // Building 1, floor 2, room 105 gives "1;2;105".
            return String.Format("{0};{1};{2}", kartaInfo.Budynek, kartaInfo.Pietro, kartaInfo.Pokoj);
        }


        internal override void Inicjalizuj()
        {
            Int32 type = 0;
            _kodAutoryzacji = Parametry.KodAutoryzacjiZamkow;
            // The lock type comes from the PAR_KatalogProgramuSerwisowegoZamkow parameter. A value
            // that does not parse as an integer falls back to "1".
            _TypZamka = Parametry.PAR_KatalogProgramuSerwisowegoZamkow.Trim();
            if (!Int32.TryParse(_TypZamka, out type))
                _TypZamka = "1";
        }

        public override ZamekKartaInfo CzytajKarte()
        {
            try
            {
                // If UruchomDriver returns false, parsing is skipped and an empty ZamekKartaInfo
                // is returned rather than null.
                if (UruchomDriver(_TypZamka + " " + _kodAutoryzacji + " 3 "))//Mode 3 = czytanie
                {
                    String zwrotne = OdczytPliku();
                    if (zwrotne.Length <= 0) throw new Exception("Brak informacji zwrotnych");

                    String[] Splited = zwrotne.Split('|');
                    if (Splited.Length < 2) throw new Exception("Zbyt krótka informacja zwrotna" + zwrotne);
                    if (!Splited[0].ToUpper().Contains("OK")) throw new Exception(Splited[1]);
                    // The payload is split on spaces into building, floor, room, start date and
                    // time, then end date and time. Missing trailing fields are left unset, and
                    // the kind is always reported as a guest card.
                    Splited = Splited[1].Split(' ');
                    ZamekKartaInfo result = new ZamekKartaInfo();
                    result.RodzajKarty = EnumRodzajKartyZamka.KartaGoscia;
                    if (Splited.Length > 0) result.Budynek = Splited[0].Byte2Byte();
                    if (Splited.Length > 1) result.Pietro = Splited[1].Byte2Byte();
                    if (Splited.Length > 2) result.Pokoj = Splited[2].Byte2Byte();
                    // Date and time arrive as separate tokens and are joined with a space before
                    // conversion.
                    if (Splited.Length > 4) result.DataOd = (Splited[3] + ' ' + Splited[4]).DateTime2DateTime();
                    if (Splited.Length > 6) result.DataDo = (Splited[5] + ' ' + Splited[6]).DateTime2DateTime();
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Every error reaches the caller as a plain Exception that carries only the
                // original message.
                throw new Exception(ex.Message);
            }
            return new ZamekKartaInfo();
        }

        public override void KasujKarte()
        {
            try
            {
                if (UruchomDriver(_TypZamka + " " + _kodAutoryzacji + " 2 "))//Mode 2 = kasowanie
                {
                    String zwrotne = OdczytPliku();
                    if (zwrotne.Length <= 0) throw new Exception("Brak informacji zwrotnych");

                    String[] Splited = zwrotne.Split('|');
                    if (Splited.Length < 2) throw new Exception("Zbyt krótka informacja zwrotna" + zwrotne);
                    if (!Splited[0].ToUpper().Contains("OK")) throw new Exception(Splited[1]);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public override void ZapiszKarte(ZamekKartaInfo kartaInfo, Int64 RZMID, Int32 OPRID)
        {
            try
            {
                //Pobieranie zaszyfrowanego numeru karty w przypadku powtórek numerów
                String KodAutoryzacji = String.Empty;
                DataSet DS = null;
                // For a duplicate card, the second code stored for this room is taken from the
                // first column of the first row of table T. It stays empty if no row is found.
                if (kartaInfo.CzyDuplikat)
                {
                    DS = SqlKomendy.PobierzKodKarty(PolaczenieSql, FormatujNumerZamka(kartaInfo));
                }

                if (DS != null && DS.Tables.Contains("T") && DS.Tables["T"].Rows.Count > 0)
                {
                    KodAutoryzacji = DS.Tables["T"].Rows[0][0].String2String();

                }

                // Mode 1 writes the card. The arguments are building, floor, room, start and end
                // time widened by the reserve minutes, and the second code, which is empty for a
                // new card.
                if (UruchomDriver(_TypZamka + " " + _kodAutoryzacji + " 1 " +
                    ((Int16)kartaInfo.Budynek).Byt() + ' ' +
                    ((Int16)kartaInfo.Pietro).Byt() + ' ' +
                    kartaInfo.Pokoj.Lon() + ' ' +
                    kartaInfo.DataOd.AddMinutes(-Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek).DatCzas() + ' ' +
                    kartaInfo.DataDo.AddMinutes(Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaKoniec).DatCzas() + ' ' + KodAutoryzacji))
                {
                    String zwrotne = OdczytPliku();

                    if (zwrotne.Length <= 0) throw new Exception("Brak informacji zwrotnych");

                    String[] Splited = zwrotne.Split('|');
                    if (Splited.Length < 2) throw new Exception("Zbyt krótka informacja zwrotna" + zwrotne);
                    if (!Splited[0].ToUpper().Contains("OK")) throw new Exception(Splited[1]);

                    //Zapisywanie drugiego kodu - zaszyfrowanego w bazie
                    if (!kartaInfo.CzyDuplikat)
                    {
                        // Splited has at least two parts at this point, so the text after the
                        // status is always what gets stored.
                        SqlKomendy.ZapiszKodKarty(PolaczenieSql, Splited.Length > 1 ? Splited[1] : "", FormatujNumerZamka(kartaInfo));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
