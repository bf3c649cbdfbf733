/*
 * Exports data into two files: a warehouse document file in a dok_mag subfolder, and a main file
 * made of N, V and P record lines. PobierzDane fills the public Dane and DaneMagazynu datasets
 * through SqlKomendy. It reports success only when Dane has at least three tables and DaneMagazynu
 * has at least one, which are the tables ZapiszWyniki later reads, so it must be called first.
 * Every line is built as text joined with DaneStale.Separator and passed to ZapiszDoPlikuBinarnego
 * together with a BinaryWriter. The Konwersja helpers normalise strings, dates and decimals for
 * the main file.
 */
using Narzedzia;
using SQLDostep;
using System.Data;
using System;

namespace ExportDoFK
{
    /// <summary>
    /// Keeps its own datasets instead of reading the inherited DaneStandardFK rows.
    /// </summary>
    public class ExportFKXpertis20 : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Warehouse rows are read from Tables[0]; this starts as an empty DataSet, so calling
        /// ZapiszWyniki before a successful PobierzDane throws on Tables[0].
        /// </summary>
        public DataSet DaneMagazynu = new DataSet();
        /// <summary>
        /// Tables[0] holds document headers, Tables[1] VAT lines and Tables[2] posting lines,
        /// linked by UnikalnyIdentyfikator.
        /// </summary>
        public DataSet Dane = new DataSet();

        #region Metody interfejsu
        /// <summary>
        /// Metoda pobiera dane
        /// </summary>
        /// <param name="Magazyny">Magazyny</param>
        /// <param name="Kasy">Kasy</param>
        /// <param name="Dokumenty">Dokumenty</param>
        /// <param name="Daty">Okres</param>
        /// <param name="CzyWszystkie">Czy wszysktie dane pobrac</param>
        /// <param name="DodatkowyParametr">Dodatkowy parametr</param>
        /// <returns>Czy poprawnie pobrano dane</returns>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            bool WSzystkoOk = false;

            Dane = SqlKomendy.PobranieDanychFKExprtisRozszerzone(POlaczenie, Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);

            // More than two tables are required because ZapiszWyniki reads Tables[0] through
            // Tables[2]; the warehouse query runs only after this check passes.
            if (Dane != null && Dane.Tables.Count > 2) WSzystkoOk = true;
            if (WSzystkoOk == true)
            {
                DaneMagazynu = SqlKomendy.PobranieDanychFKExprtisMagazyn(POlaczenie, Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
                if (DaneMagazynu != null && DaneMagazynu.Tables.Count > 0)
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }
        }

        #region Konwersje
        /// <summary>
        /// Trim runs before the replacements, so a trailing DaneStale.ENTER or LF character becomes
        /// a trailing space instead of being removed.
        /// </summary>
        protected String KonwersjaStringa(Object Wejscie)
        {
            return WalkaZNullami.String2String(Wejscie).Trim().Replace(DaneStale.ENTER, ' ').Replace(DaneStale.LF, ' ');
        }

        /// <summary>
        /// In a custom format the slash stands for the current culture's date separator, so the
        /// output uses slashes only where that separator is a slash.
        /// </summary>
        protected String KonwersjaDaty(Object Data)
        {
            return WalkaZNullami.DateTime2DateTime(Data).ToString("yyyy/MM/dd");

        }

        /// <summary>
        /// Gives up to nine decimals without trailing zeros or grouping, and turns a comma into a
        /// dot, for example 12.50 gives 12.5 and 3 gives 3.
        /// </summary>
        public String KonwersjaDecimal(Object Kwota)
        {
            return  WalkaZNullami.Decimal2Decimal(Kwota).ToString("0.#########").Replace(',', '.');
        }

        #endregion


        /// <summary>
        /// Metoda zapisuje dane magazynowe i dane w formacie CSV
        /// </summary>
        /// <param name="Sciezka">Sciezka</param>
        /// <returns>Czy poprawnie zapisano</returns>
        public override Boolean ZapiszWyniki(String Sciezka)
        {
            // A path ending in a backslash is treated as a folder and gets a default file name; an
            // empty Sciezka makes Substring throw.
            if (Sciezka.Substring(Sciezka.Length - 1) == @"\")
            {
                Sciezka += "Macrologic2.csv";
            }

            String SciezkaBazowa = System.IO.Path.GetDirectoryName(Sciezka);
            // The warehouse file goes into dok_mag next to the main file.
            String SciezkaDok= System.IO.Path.Combine(SciezkaBazowa, "dok_mag");

            try
            {
                if (!System.IO.Directory.Exists(SciezkaDok))
                    System.IO.Directory.CreateDirectory(SciezkaDok);
            }
            catch (Exception Blad) { Kontrolki.MBox.PokazKomunikatBledu(Blad.Message); return false; }

            #region Zapis magazynu
            // The name carries today's date, so a second export on the same day overwrites that
            // file through FileMode.Create.
            String NazwaPlikuDok = System.IO.Path.Combine(SciezkaDok, "magS4H_" + System.DateTime.Today.ToString("yyyyMMdd") + ".scv");
            System.IO.BinaryWriter BinZapisMagazyn;

            try
            {
                BinZapisMagazyn = new System.IO.BinaryWriter(new System.IO.FileStream(NazwaPlikuDok, System.IO.FileMode.Create));
            }
            catch (Exception Blad) { Kontrolki.MBox.PokazKomunikatBledu(Blad.Message); return false; }

            String UnikalnyIdentyfikator = String.Empty;
            // Concatenating with String.Empty turns DaneStale.Separator into a string whatever its
            // type.
            String Separator = DaneStale.Separator + String.Empty;
            String LokDocelowy = String.Empty;
            String StrLinia = String.Empty;
            DateTime Dzien;
            Byte DORID = 0;

            foreach (DataRow Wiersz in DaneMagazynu.Tables[0].Rows)
            {
                DORID = WalkaZNullami.Byte2Byte(Wiersz["DORID"]);
                Dzien = WalkaZNullami.DateTime2DateTime(Wiersz["Data"]);

                StrLinia = WalkaZNullami.String2String(Wiersz["DOR_Skrot"]).Trim() + Separator;
                StrLinia+=WalkaZNullami.String2String(Wiersz["Numer"]).Trim() + Separator;
                StrLinia+=Dzien.ToString("yyyy-MM-dd").Trim()+Separator;

                //Numer Faktury
                if (DORID == 15)
                    StrLinia += WalkaZNullami.String2String(Wiersz["NumerPowiazany"]).Trim() + Separator;
                else
                    StrLinia+=WalkaZNullami.String2String(Wiersz["NumerFaktury"]).Trim()+Separator;
                
                StrLinia+=WalkaZNullami.String2String(Wiersz["LOKID"]).Trim()+Separator;
                LokDocelowy = WalkaZNullami.String2String(Wiersz["LOKIDDocelowy"]).Trim();

                // A target location shorter than two characters is written as an empty field.
                if(LokDocelowy.Length < 2)
                    LokDocelowy = String.Empty;
                StrLinia+=LokDocelowy+Separator;
                // CzyZagranica true gives 2, false gives 1.
                StrLinia+=(WalkaZNullami.Bool2Bool(Wiersz["CzyZagranica"]) ? "2" : "1") +Separator;
                StrLinia+=WalkaZNullami.String2String(Wiersz["MAGID"]).Trim()+Separator;
                StrLinia+=WalkaZNullami.String2String(Wiersz["LOK_Linia"]).Trim()+Separator;
                // The month is written without zero padding, for example 3 rather than 03.
                StrLinia+=Dzien.Month.ToString().Trim()+Separator;
                StrLinia+=WalkaZNullami.String2String(Wiersz["PrzyczynaRW"]).Trim()+Separator;
                StrLinia+=SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(Wiersz["WartoscNetto"])).Trim()+Separator;
                StrLinia+=SqlKonw.Lon(WalkaZNullami.Long2Long(Wiersz["ID"])).Trim()+Separator;
                StrLinia+=SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(Wiersz["KwotaPlus"])).Trim()+Separator;
                StrLinia+=SqlKonw.Byt(WalkaZNullami.Byte2Byte(Wiersz["DokumentZjakiegoPowstal"])).Trim()+Separator;
                // The last field has no trailing separator.
                StrLinia+=WalkaZNullami.String2String(Wiersz["PodzialKosztow"]).Trim();

                this.ZapiszDoPlikuBinarnego(StrLinia, BinZapisMagazyn);
            }

            BinZapisMagazyn.Close();

            #endregion

            #region Dane w formacie CSV

            try
            {
                // The same writer variable now opens the main file; the warehouse file is already
                // complete, so a failure below leaves it on disk.
                BinZapisMagazyn = new System.IO.BinaryWriter(new System.IO.FileStream(Sciezka, System.IO.FileMode.Create));
            }
            catch (Exception Blad) { Kontrolki.MBox.PokazKomunikatBledu(Blad.Message); return false; }

            try
            {
                foreach(DataRow Wiersz in Dane.Tables[0].Rows)
                {
                    // The trimmed identifier is the key matched against Tables[1] and Tables[2]
                    // below.
                    UnikalnyIdentyfikator = WalkaZNullami.String2String(Wiersz["UnikalnyIdentyfikator"]).Trim();

                    StrLinia = "N" + Separator + KonwersjaStringa(Wiersz["Rejestr"]) + Separator;
                    StrLinia+=KonwersjaStringa(Wiersz["JednostkaKsiegowa"]) + Separator;
                    StrLinia+=KonwersjaStringa(Wiersz["TYPDokumentu"]) + Separator;
                    StrLinia+=KonwersjaStringa(UnikalnyIdentyfikator) + Separator;
                    StrLinia+=KonwersjaStringa(Wiersz["SymbolDokumentu"]) + Separator;
                    StrLinia+=KonwersjaDaty(Wiersz["DataOperacji"]) + Separator;
                    StrLinia+=KonwersjaDaty(Wiersz["DataWystawienia"]) + Separator;
                    StrLinia+=KonwersjaDaty(Wiersz["DataWplywu"]) + Separator;
                    StrLinia+=KonwersjaStringa(Wiersz["NIPKontrahenta"]) + Separator;
                    StrLinia+=KonwersjaStringa(Wiersz["KODPocztowyKontrahenta"]) + Separator;
                    StrLinia+=KonwersjaStringa(Wiersz["SkrotKontrahenta"]) + Separator;
                    StrLinia+=KonwersjaStringa(Wiersz["NazwaPelnaKontrahenta"]) + Separator;
                    StrLinia+=KonwersjaStringa(Wiersz["FormaPlatnosci"]) + Separator;
                    StrLinia+=KonwersjaDaty(Wiersz["TerminPlatnosci"]) + Separator;
                    StrLinia+=KonwersjaStringa(Wiersz["WalutaOpodatkowania"]) + Separator;
                    StrLinia+=KonwersjaStringa(Wiersz["WalutaTransakcji"]) + Separator;
                    StrLinia+=KonwersjaDecimal(Wiersz["KursWaluty"]) + Separator;
                    StrLinia+=KonwersjaStringa(Wiersz["SymbolDokumentuObcego"]) + Separator;
                    StrLinia+=KonwersjaStringa(Wiersz["SymbolDokumentuKorygowanego"]);

                    this.ZapiszDoPlikuBinarnego(StrLinia, BinZapisMagazyn);

                    // Each header rescans every VAT and posting row, so the work grows as header
                    // rows times the sum of the other two tables; a detail row with no matching
                    // header is never written.
                    foreach (DataRow WierszV in Dane.Tables[1].Rows)
                    {
                        if (WalkaZNullami.String2String(WierszV["UnikalnyIdentyfikator"]).Trim() == UnikalnyIdentyfikator ) 
                        {
                            StrLinia = "V" + Separator + UnikalnyIdentyfikator + Separator;
                            StrLinia+=KonwersjaDecimal(WierszV["NettoPLN"]) + Separator;
                            StrLinia+=KonwersjaDecimal(WierszV["BruttoPLN"]) + Separator;
                            StrLinia+=KonwersjaDecimal(WierszV["VATPLN"]) + Separator;
                            StrLinia+=KonwersjaDecimal(WierszV["NettoWaluta"]) + Separator;
                            StrLinia+=KonwersjaDecimal(WierszV["BruttoWaluta"]) + Separator;
                            StrLinia+=KonwersjaDecimal(WierszV["VATWaluta"]) + Separator;
                            StrLinia+=KonwersjaStringa(WierszV["StawkaVAT"]);

                            this.ZapiszDoPlikuBinarnego(StrLinia, BinZapisMagazyn);                            
                        }
                    }

                    foreach (DataRow WierszP in Dane.Tables[2].Rows)
                    {
                        if (WalkaZNullami.String2String(WierszP["UnikalnyIdentyfikator"]).Trim() == UnikalnyIdentyfikator)
                        {
                            // P lines end with a separator after the currency field, unlike N and
                            // V lines.
                            StrLinia = "P" + Separator + UnikalnyIdentyfikator + Separator;
                            StrLinia+=KonwersjaStringa(WierszP["KontoKsiegowe"]) + Separator;
                            StrLinia+=KonwersjaStringa(WierszP["Strona"]) + Separator;
                            StrLinia+=KonwersjaDecimal(WierszP["KwotaPLN"]) + Separator;
                            StrLinia+=KonwersjaDecimal(WierszP["KwotaWaluta"]) + Separator;
                            StrLinia+=KonwersjaDecimal(WierszP["KursWaluty"]) + Separator;
                            StrLinia+=KonwersjaStringa(WierszP["Opis"]) + Separator;
                            StrLinia+=KonwersjaStringa(WierszP["Waluta"]) + Separator;

                            this.ZapiszDoPlikuBinarnego(StrLinia, BinZapisMagazyn);
                        }
                    }
                }
            }
            catch (Exception Blad) { Kontrolki.MBox.PokazKomunikatBledu(Blad.Message); return false; }
            finally { try { BinZapisMagazyn.Close(); } catch (Exception) { } }

            #endregion

            // true is reached only after both files have been written without an exception.
            return true;
        }
        #endregion
    }
}
