/*
 * Drives a fiscal cash register through external driver programs that exchange text files in an
 * ECR folder under the current directory. Each driver call writes an input file with
 * ZapiszDoPliku, deletes RAPORT.TXT, runs the program through UruchomDriver and turns the new
 * RAPORT.TXT into a byte status, where 0 means success. Odczytaj gets sales either per receipt,
 * which OdczytajBuforPozycjiParagonowych writes straight into database shifts and transactions, or
 * as summary files loaded into DaneOdczytane for ZapiszPobraneDane. Zaprogramuj and Wyczysc send
 * units, groups, items, barcodes and keys. Odczytaj, Test, Zaprogramuj and Wyczysc first call
 * ZapiszPlikKonfiguracji, which fixes the subtype and register number kept in fields.
 */
#region Using

using System.Collections.Generic;
using Narzedzia;
using System.IO;
using System.Windows.Forms;
using System;
using System.Text;
using Aplikacja.DataSety;
using Kontrolki;

#endregion

namespace KasyECR
{
    ///<summary>Klasa obsługi kas ECR firmy Elzab</summary>
    public class ECRElzab64 : ECRAbstrakcyjna //implementacja metod abstrakcyjnej klasy ECRAbstrakcyjna
    {
        #region Zmienne lokalne

        /// <summary>
        /// Semaphore name. When Semafory returns a non-empty value for it, Zaprogramuj works out
        /// item changes by comparing against the register's own item list, and
        /// CzyPobieracTowaryUsuwane returns false.
        /// </summary>
        private string STARYELZAB = "STARYELZAB";
        /// <summary>
        /// Overwritten by each KomunikatBladuElzab call with the lines of the latest RAPORT.TXT, so
        /// it only ever holds the errors of the most recent driver run.
        /// </summary>
        private List<string> BledyProgramowania = new List<string>();
        /// <summary>
        /// Empty until the first successful subtype read in ZapiszPlikKonfiguracji. Once it is set,
        /// later calls on the same instance skip both the subtype read and the register number
        /// check.
        /// </summary>
        private string PodTypKasyElzab = "";
        private List<string> ListaPlikowDoKasowania = new List<string>();
        /// <summary>
        /// Set by Odczytaj when the per-receipt file was read and saved. ZapiszPobraneDane checks
        /// it to choose between the two ways of saving sales.
        /// </summary>
        private bool CzyOdczytanoBuforPozycji = false;
        /// <summary>
        /// Parsed once in the constructor from the connection description. It is used in every file
        /// header and is compared with the number the register reports.
        /// </summary>
        private int NumerKasyElzab;

        #endregion

        #region Właściwości
        /// <summary>
        /// Czy pobierać z plików odczytu kasy towary usuwane
        ///</summary>
        protected override bool CzyPobieracTowaryUsuwane
        {
            get 
            {
                // Any non-empty semaphore value selects false. An empty value, which includes a
                // semaphore with no value set, selects true.
                if(Semafory._WartoscSemafora(STARYELZAB).Length<=0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Czy kasa w linii zapisuje wszystkie dane
        ///</summary>
        public override bool CzyZapisujeDaneNaBiezaco
        {
            get
            {
                return true;
            }
        }

        protected override bool CzyUzupelniacNazwyKropkami
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Katalog plików wymiany z driverami kasy
        ///</summary>
        protected virtual string NazwaKataloguPlikowELZAB
        {
            get
            {
                // Every driver input, output and report file is built from this path, so a derived
                // class that overrides it moves the whole file exchange.
                return Environment.CurrentDirectory + @"\ECR";
            }
        }

        /// <summary>
        /// Nazwa pliku tymczasowego odczytu sprzedaży
        ///</summary>
        protected virtual string NazwaPlikuTymczasowego
        {
            get
            {
                // For IDKasy 5 this gives "SPRZTEMP5.ELZ". Odczytaj and Wyczysc name it as the
                // first target in SPRZIN.ELZ. If the file still exists when Odczytaj starts, it
                // means an earlier read did not finish.
                return "SPRZTEMP" + IDKasy.ToString().Trim() + ".ELZ";
            }
        }
        #endregion

        public ECRElzab64(int SSPID):base(SSPID)
        {
            // The first segment, minus its first character and trimmed, must be an integer. For
            // example, a first segment "x 7" gives register number 7.
            string[] Podzial = OpisPolaczenia.Split(';');
            if (Podzial.Length > 0)
            {
                Podzial[0] = Podzial[0].Substring(1).Trim();
                try
                {
                    // A value that does not parse is only shown in a message box. NumerKasyElzab
                    // then stays 0 and ends up in the file headers as "00".
                    NumerKasyElzab = Convert.ToInt32(Podzial[0]);
                }
                catch (Exception B)
                {
                    MBox.PokazKomunikatBledu(B.Message);
                }
            }

            // The copy overwrites any KOMENT.TXT already in the current directory. A failure is
            // only shown in a message box, and construction goes on.
            if (File.Exists(Environment.CurrentDirectory + @"\ECR\KOMENT.TXT"))
            {
                try
                {
                    File.Copy(Environment.CurrentDirectory + @"\ECR\KOMENT.TXT", Environment.CurrentDirectory + @"\KOMENT.TXT",true);
                }
                catch (Exception B)
                {
                    MBox.PokazKomunikatBledu(B.Message);
                }
            }
        }


        /// <summary>
        /// Zwraca max ilość liter w nazwie maksymalna
        ///</summary>
        ///<returns></returns>
        public override byte DlugoscNazwyTowaru()
        {
            // NazwaElzab cuts names to this length before it pads them to 19 characters.
            return 18;
        }

        /// <summary>
        /// Zwraca dozwoloną ilość liter w nazwie niepowtarzalnej towaru
        ///</summary>
        ///<returns></returns>
        protected override byte DlugoscNazwyUnikalnej()
        {
            return 18;
        }

        /// <summary>
        /// Zwraca nazwę typu kasy
        ///</summary>
        ///<returns></returns>
        public override string NazwaTypuKasy()
        {
            // NazwaPodTypu is filled by ZapiszPlikKonfiguracji. Before the first successful
            // configuration, the result carries only the fixed prefix.
            return "ELZAB " + NazwaPodTypu;
        }
        
        /// <summary>
        /// Odczytuje bufor paragonów
        /// </summary>
        /// <param name="Plik"></param>
        /// <returns></returns>
        private bool OdczytajBuforPozycjiParagonowych(string Plik)
        {
            // True while this method has a shift open for the current register number. It tells
            // the code whether the next receipt must open a shift and whether one must be closed
            // at the end.
            bool Otw = false;
            // Collects the text fields of section 16 lines. They are joined with no separator and
            // parsed into order lines once all receipts are saved.
            string V = "";
            List<string> Lin = new List<string>();
            List<string> LinOpis = new List<string>();
            // The path is passed as full, so the file is read from exactly where Odczytaj built
            // it, not from the folder prefix.
            Lin = OdczytajZPliku(Plik, true);

            foreach (string Lx in Lin)
            {
                // Only lines that hold '$' and no '#' are data. This drops the '#' header lines
                // that every exchange file starts with.
                if (!Lx.Contains("#") && (Lx.Contains("$")))
                {
                    LinOpis.Add(Lx);
                }
            }
            // A file with no data lines is deleted and false is returned. Odczytaj then sees no
            // file left and falls back to the report read.
            if (LinOpis.Count == 0)
            {
                try
                {
                    System.IO.File.Delete(Plik);
                }
                catch (Exception)
                {
                }
                return false;
            }
            string[] Pod = new string[] { };
            int Sekc1=0;
            // Kas1 and Par1 hold the register and receipt numbers of the receipt being collected.
            // Kas2 and Par2 hold the ones from the current line. A difference between them marks a
            // boundary.
            int Kas1 = 0;
            int Kas2 = 0;
            int Par1 = 0;
            int Par2 = 0;
            int IlePar = 0;
            int Rok = 0, Miesiac = 0, Dzien = 0, Godzina = 0, Minuta = 0;
            decimal Il = 0;
            decimal Cen = 0;
            DateTime DataCzasParagonu = DateTime.Now;
            DateTime DataCzasPoprzedniegoParagonu = DateTime.Now;
            bool CzyRef=false;
            // Combined receipt key, built as Kas1 * 10000 + Par1. It is passed to the transaction
            // save as its number.
            int CzyKor=0;
            int TowarWKodzieOrg = 0;
            // Holds the lines of the receipt being collected, each as five separator-terminated
            // fields. It is emptied after each successful save.
            string LinTransakcja = "";
            string OpisTransakcji = "";
            // Every receipt in this file is saved with the payment form taken from the first row
            // of the payment forms table.
            byte FormaPlat = Narzedzia.WalkaZNullami.Byte2Byte(DanePobrane.DanePobraneKlasa.FormyPlatnosci.FPL_FormyPlatnosci[0]["FPL_ID"]);
                        
            // Shifts left open for SSGID are closed one by one before reading. If one close fails,
            // the method returns false and the file stays for a later run.
            while (SQLDostep.SqlKomendy.CzyZmianaOtwarta(Polaczenie, SSGID))
            {
                if (!SQLDostep.SqlKomendy.SystemZewnetrznyZamkniecieZmiany(Polaczenie, NrKasy))
                {
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Bład zamknięcia zmiany otwartej przed odczytem"), 3);
                    return false;
                }
            }
            foreach (string Lin1 in LinOpis)
            {
                // Fields are TAB separated. Field 0 is '$' followed by the section number, e.g.
                // "$1" for a sale line or "$16" for a message line.
                string[] Pole = Lin1.Split(DaneStale.TAB);
                if (Pole.Length > 0)
                {
                    Sekc1 = 0;
                    if (Pole[0].Length > 0)
                    {
                        // A section number that does not parse becomes 0, and the switch ignores
                        // it.
                        if (!int.TryParse(Pole[0].Substring(1).Trim(), out Sekc1))
                        {
                            Sekc1 = 0;
                        }
                        switch (Sekc1)
                        {
                            case 1: //pozycja sprzedaży
                                // Sale lines use field 1 register, 2 receipt, 4 return flag, 5
                                // item, 6 quantity, 7 line value, 8 date and 9 time.
                                if (Pole.Length > 8)
                                {
                                    int.TryParse(Pole[1].Trim(), out Kas2);
                                    int.TryParse(Pole[2].Trim(), out Par2);
                                    // On the first sale line the current numbers seed Par1 and
                                    // Kas1, so no boundary is seen and no save runs for it.
                                    if (Par1 == 0) Par1 = Par2;
                                    if (Kas1 == 0) Kas1 = Kas2;
                                    // Any '1' in field 4 marks the line as a return. Its quantity
                                    // is negated further down, after the unit price has been
                                    // worked out.
                                    if (Pole[4].Contains("1")) { CzyRef = true; } else { CzyRef = false; }
                                    if (!int.TryParse(Pole[5], out TowarWKodzieOrg))
                                    {
                                        TowarWKodzieOrg = 0;
                                    }
                                    // The item number from the register goes through
                                    // PrzekodujTowarNaNumerWidoczny. Field 5 being empty,
                                    // non-numeric or mapped to zero or less all end up in the skip
                                    // below.
                                    if (TowarWKodzieOrg > 0) TowarWKodzieOrg = PrzekodujTowarNaNumerWidoczny(TowarWKodzieOrg);
                                    if (TowarWKodzieOrg <= 0)
                                    {
                                        WyslijKomunikat(Narzedzia.Napisy.Napis("Nieprawidłowy numer towaru sprzedanego na kasie") + " " + Pole[5], 3);
                                        // A skipped line adds nothing to the receipt. Kas2 and
                                        // Par2 have already taken its values, but the boundary
                                        // checks only run for lines that get past this point.
                                        continue;
                                    }
                                    // Dots are replaced with DaneStale.KROPKA before parsing. A
                                    // quantity that cannot be read counts as 1.
                                    if (!decimal.TryParse(Pole[6].Trim().Replace(".", DaneStale.KROPKA), out Il))
                                    {
                                        Il = 1;
                                    }

                                    // Field 7 holds the line value in hundredths, and the unit
                                    // price is value / quantity / 100. For example, 1250 with
                                    // quantity 2.5 gives 1250 / 2.5 / 100 = 5.00. A zero quantity
                                    // leaves the raw value, and an unreadable one gives price 0.
                                    if (!decimal.TryParse(Pole[7], out Cen))
                                    {
                                        Cen = 0;
                                    }
                                    else if (Il != 0)
                                    {
                                        Cen = ZaokraglanieLiczb.ZaokraglijKwote(Cen / Il / 100);
                                    }
                                    if (CzyRef) Il = -Il;
                                    // The fallback splits the date on '.' or '-' with the year
                                    // first, and adds 2000 to years below 2000. Missing or bad
                                    // parts take today's values. The time is split on ':' or
                                    // space, a missing minute gives 0, and seconds are always 0.
                                    if (!DateTime.TryParse(Pole[8].Trim() + " " + Pole[9].Trim(), out DataCzasParagonu))
                                    {
                                        string[] Par = Pole[8].Split('.', '-');
                                        if (Par.Length > 2)
                                        {
                                            if (!int.TryParse(Par[0], out Rok)) Rok = DateTime.Today.Year; else if (Rok < 2000) Rok += 2000;
                                            if (!int.TryParse(Par[1], out Miesiac)) Miesiac = DateTime.Today.Month;
                                            if (!int.TryParse(Par[2], out Dzien)) Dzien = DateTime.Today.Day;
                                        }
                                        else
                                        {
                                            Rok = DateTime.Today.Year;
                                            Miesiac = DateTime.Today.Month;
                                            Dzien = DateTime.Today.Day;
                                        }
                                        Par = Pole[9].Split(':', ' ');
                                        if (Par.Length > 0)
                                        {
                                            if (!int.TryParse(Par[0], out Godzina)) Godzina = DateTime.Now.Hour;
                                            if (Par.Length > 1)
                                            {
                                                if (!int.TryParse(Par[1], out Minuta)) Minuta = DateTime.Now.Minute;
                                            }
                                            else Minuta = 0;
                                        }
                                        else
                                        {
                                            Godzina = DateTime.Now.Hour;
                                            Minuta = DateTime.Now.Minute;
                                        }
                                        DataCzasParagonu = new DateTime(Rok, Miesiac, Dzien, Godzina, Minuta, 0);
                                    }
                                    // A new receipt number closes the receipt collected so far.
                                    // Its lines are saved as one transaction, using the date of
                                    // its own last line.
                                    if (Par1 != Par2 && LinTransakcja.Length > 0)
                                    {
                                        // The shift opens only when the first receipt is actually
                                        // saved. Its start is the date of that receipt's last
                                        // line, and its description carries the current time.
                                        if (!Otw)
                                        {
                                            if (!SQLDostep.SqlKomendy.SystemZewnetrznyOtwarcieZmiany(Polaczenie, NrKasy, DataCzasPoprzedniegoParagonu, "Odczyt kasy " + Narzedzia.SqlKonw.Dat(DateTime.Now)))
                                            {
                                                WyslijKomunikat(Narzedzia.Napisy.Napis("Bład otwarcia zmiany"), 3);
                                                return false;
                                            }
                                            Otw = true;
                                        }
                                        // This runs before CzyKor, OpisTransakcji and the previous
                                        // date are overwritten at the bottom of the block, so the
                                        // saved receipt keeps its own key, text and date.
                                        if (!SQLDostep.SqlKomendy.SystemZewnetrznyTransakcjaZNumeremIOpisem(Polaczenie, NrKasy, FormaPlat, true, IDPracownikaWykonujacegoZadanie, LinTransakcja, DataCzasPoprzedniegoParagonu, CzyKor, OpisTransakcji))
                                        {
                                            WyslijKomunikat(Narzedzia.Napisy.Napis("Bład zapisu transakcji"), 3);
                                            return false;
                                        }
                                        IlePar++;
                                        // Par1 only moves on when a receipt was saved. If a
                                        // receipt adds no lines, for example because every
                                        // quantity was 0, Par1 keeps the older number.
                                        Par1 = Par2;

                                        LinTransakcja = "";
                                    }
                                    // A change of register closes the shift after the previous
                                    // receipt was saved above. That receipt stays in the old
                                    // shift, and the next save opens a new one.
                                    if (Kas1 != Kas2)
                                    {
                                        if (Otw)
                                        {
                                            if (!SQLDostep.SqlKomendy.SystemZewnetrznyZamkniecieZmiany(Polaczenie, NrKasy))
                                            {
                                                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd zamknięcia zmiany"), 3);
                                                return false;
                                            }
                                            Otw = false;
                                        }
                                        Kas1 = Kas2;
                                    }
                                    // Lines with zero quantity are left out. Each kept line adds
                                    // item, quantity, unit price and the constants "1" and "0".
                                    if (Il != 0)
                                    {
                                        LinTransakcja = LinTransakcja + TowarWKodzieOrg.ToString().Trim() + DaneStale.Separator;
                                        LinTransakcja = LinTransakcja + Narzedzia.SqlKonw.Dec(Il) + DaneStale.Separator;
                                        LinTransakcja = LinTransakcja + Narzedzia.SqlKonw.Dec(Cen) + DaneStale.Separator;
                                        LinTransakcja = LinTransakcja + "1" + DaneStale.Separator + "0" + DaneStale.Separator;
                                    }

                                    // For register 3 and receipt 125 this gives 3 * 10000 + 125 =
                                    // 30125.
                                    CzyKor = Kas1 * 10000 + Par1;
                                    DataCzasPoprzedniegoParagonu = DataCzasParagonu;
                                    // For the same numbers the description is "0125/0003": receipt
                                    // first, then register, each padded to four digits.
                                    OpisTransakcji = Par1.ToString().Trim().PadLeft(4, '0') + "/" + Kas1.ToString().Trim().PadLeft(4, '0');
                                }
                                break;
                            case 16: //pozycja komunikatu
                                if (Pole.Length > 5)
                                {
                                    // Message fields are appended with no separator. Tokens from
                                    // neighbouring lines only stay apart if the fields themselves
                                    // end in one of the split characters used below.
                                    V += Pole[5].Trim();
                                }
                                break;
                        }
                    }
                }
            }
            // The last receipt has no following boundary, so it is saved here with the date of the
            // last parsed line.
            if (LinTransakcja.Length > 0)
            {
                if (!Otw)
                {
                    if (!SQLDostep.SqlKomendy.SystemZewnetrznyOtwarcieZmiany(Polaczenie, NrKasy, DataCzasParagonu, "Odczyt kasy " + Narzedzia.SqlKonw.Dat(DateTime.Now)))
                    {
                        WyslijKomunikat(Narzedzia.Napisy.Napis("Bład otwarcia zmiany"), 3);
                        return false;
                    }
                    Otw = true;
                }
                if (!SQLDostep.SqlKomendy.SystemZewnetrznyTransakcjaZNumeremIOpisem(Polaczenie, NrKasy, FormaPlat, true, IDPracownikaWykonujacegoZadanie, LinTransakcja, DataCzasParagonu, CzyKor, OpisTransakcji))
                {
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Bład zapisu transakcji"), 3);
                    // When the final save fails, every open shift is closed and false is returned.
                    // The file is not deleted, so Odczytaj reports it as unread.
                    while (SQLDostep.SqlKomendy.CzyZmianaOtwarta(Polaczenie, SSGID))
                    {
                        if (!SQLDostep.SqlKomendy.SystemZewnetrznyZamkniecieZmiany(Polaczenie, NrKasy))
                        {
                            WyslijKomunikat(Narzedzia.Napisy.Napis("Bład zamknięcia zmiany otwartej przed odczytem"), 3);
                            return false;
                        }
                    }
                    return false;
                }
                else
                {
                    // Marks the shift as open so that it is closed below.
                    // The shift was opened above if none was open yet in this
                    // pass.
                    Otw = true;
                }
                LinTransakcja = "";
                IlePar++;
            }
            if (Otw && (!SQLDostep.SqlKomendy.SystemZewnetrznyZamkniecieZmiany(Polaczenie, NrKasy)))
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd zamknięcia zmiany"), 3);
                // A failed final close is reported; the receipts are saved, so the order lines
                // below are still read and the file is deleted.
            }
            // IlePar counts saved receipts, including the final one, not parsed lines.
            WyslijKomunikat(Narzedzia.Napisy.Napis("Ilość odczytanych paragonów") + " " + IlePar.ToString(), 1);

            // The message text is split into tokens on '*', space, 'X', ';' and '|', and the
            // tokens are read as item/quantity pairs. For example, "12*3" gives item 12 with
            // quantity 3.
            Pod = V.Split(new char[] { '*', ' ', 'X', ';', '|' }, StringSplitOptions.RemoveEmptyEntries);
            bool Nr = false;

            LinijkiZamowieniaZKasy = string.Empty;
            foreach (string Wys in Pod)
            {
                if (Wys.Trim().Length > 0)
                {
                    if (!Nr)
                    {
                        Kas1 = 0;
                        // Dots and commas become spaces and are trimmed away, so "12." reads as
                        // 12. A separator inside the number, as in "1.2", makes the parse fail.
                        if (int.TryParse(Wys.Replace('.', ' ').Replace(',', ' ').Trim(), out Kas1))
                        {
                            // PrzekodujTowar maps the register item number. A zero result is
                            // reported, and that pair then writes no order line.
                            Kas1 = PrzekodujTowar(Kas1);
                            if (Kas1 == 0)
                            {
                                WyslijKomunikat(Narzedzia.Napisy.Napis("Błędny towar"), 3);
                            }
                        }
                        else
                        {
                            WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd odczytu numeru towaru") + " " + Wys.Trim(), 3);
                        }
                        // Nr flips after every non-empty token, even one that failed to parse.
                        // This keeps the tokens paired as number then quantity.
                        Nr = true;
                    }
                    else
                    {
                        if (!decimal.TryParse(Wys.Trim().Replace(".", DaneStale.KROPKA), out Il))
                        {
                            Il = 0;
                            WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd odczytu ilości") + " " + Wys.Trim(), 3);
                        }
                        // Quantities above 99999 are reported and dropped by setting them to 0,
                        // which the positive check below then skips.
                        if (Il > 99999)
                        {
                            WyslijKomunikat(Narzedzia.Napisy.Napis("Zbyt duża ilość") + " " + Wys.Trim(), 3);
                            Il = 0;
                        }
                        // Each order line holds item, quantity, tomorrow's date and "1", each
                        // followed by Separator.
                        if (Il > 0 && Kas1 > 0) LinijkiZamowieniaZKasy += Narzedzia.SqlKonw.Int(Kas1) + Separator + Narzedzia.SqlKonw.Dec(Il) + Separator + Narzedzia.SqlKonw.Dat(DateTime.Today.AddDays(1)) + Separator + "1" + Separator;
                        Nr = false;
                    }
                }
            }
            // The order document is dated today. A failed save only shows a message box, and the
            // receipt result stays true.
            if (LinijkiZamowieniaZKasy.Length > 0 && (!ZapiszDokumentZamowienia(DateTime.Today, LinijkiZamowieniaZKasy, "Z kasy ELZAB")))
            {
                MBox.PokazKomunikatBledu(Napisy.Napis("Błąd zapisu zamówienia z kasy"));
            }
            try
            {
                // If the delete fails, the file is still there when Odczytaj checks for it, and
                // the read is reported as failed even though it returned true.
                System.IO.File.Delete(Plik);
            }
            catch (Exception)
            {
            }
            return true;
        }

        ///<summary>
        ///Zapisuje dane pobrane z kasy
        ///</summary>
        ///<returns>Bool, informuje czy operacja się udała</returns>
        public override bool ZapiszPobraneDane(DateTime DataOdczytu)
        {
            // After a successful per-receipt read the sales are already database transactions, and
            // DaneOdczytane was left empty, so the standard save is skipped.
            if (!CzyOdczytanoBuforPozycji)
            {
                return base.ZapiszPobraneDaneStandard(DataOdczytu);
            }
            return true;
        }
        

        ///<summary>
        ///Odczytuje dane z kasy
        ///</summary>
        ///<returns>Bool, informuje czy operacja się udała</returns>
        public override bool Odczytaj()
        {
            // This runs before anything else because NazwaPodTypu, used below to choose the
            // position driver, is set here on the first call.
            if (!ZapiszPlikKonfiguracji())
            {
                return false;
            }
            // Reset on every read, so ZapiszPobraneDane never acts on the result of an earlier
            // read.
            CzyOdczytanoBuforPozycji = false;
            if (!PobierzDaneDoProgramowaniaKasy())
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
                return false;
            }            
            List<string> In = new List<string>();
            List<string> Out = new List<string>();
            // For IDKasy 5 this is ECR\PPP5.ELZ. Both position drivers write to this path, and the
            // reader deletes it once it is handled.
            string SPPlik = NazwaKataloguPlikowELZAB + "\\PPP" + IDKasy.ToString().Trim() + ".ELZ";
            // A file left over from an earlier run is read first. Its receipts are saved, and the
            // result is not used for CzyOdczytanoBuforPozycji.
            if (File.Exists(SPPlik))
            {
                OdczytajBuforPozycjiParagonowych(SPPlik);
            }
            // A file that still exists was not handled, so the read stops here rather than let a
            // driver overwrite it.
            if (File.Exists(SPPlik))
            {
                WyslijKomunikat(Napisy.Napis("Błąd odczytu starego pliku pozycji paragonowych"), 3);
                return false;
            }
            // In is still empty here, so PPAR.ELZ holds only the header with the register number.
            if (!ZapiszDoPliku(In, "PPAR.ELZ", true))
            {
                WyslijKomunikat(Napisy.Napis("Błąd zapisu pliku zapytania"), 3);
                return false;
            }
            WyslijKomunikat(Narzedzia.Napisy.Napis("Podtyp kasy ELZAB") + " " + NazwaPodTypu, 1);
            // Subtypes matched by this first test use opsproz4. All others except those matched by
            // the "MINI E" test use opsproz. The excluded subtypes never get a position file and
            // always use the report path.
            if (NazwaPodTypu.ToUpper().Contains("DELTA MAX") || NazwaPodTypu.ToUpper().Contains("ALFA MAX"))
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Wykonano komendę ") + "  opsproz4", 1);
                // A driver status of 0 does not guarantee the file was written, so its existence
                // is checked separately.
                if (opsproz4(SPPlik) == 0) //przeniesienie pozycji paragonowych do bufora paragonów
                {
                    if (File.Exists(SPPlik))
                    {
                        WyslijKomunikat(Napisy.Napis("Powstał plik pozycji paragonowych"), 1);
                        // The reader's result decides whether the report path is used as a
                        // fallback, for example when the file held no data lines.
                        CzyOdczytanoBuforPozycji = this.OdczytajBuforPozycjiParagonowych(SPPlik);
                    }
                    else
                    {
                        KomunikatBladuElzab();
                        WyslijKomunikat(Napisy.Napis("Plik") + " " + SPPlik + " " + Napisy.Napis("nie istnieje"), 1);
                    }
                }
            }
            else if (!NazwaPodTypu.ToUpper().Contains("MINI E"))
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Wykonano komendę ") + "  opsproz", 1);
                if (opsproz(SPPlik) == 0) //przeniesienie pozycji paragonowych do bufora paragonów
                {
                    if (File.Exists(SPPlik))
                    {
                        WyslijKomunikat(Napisy.Napis("Powstał plik pozycji paragonowych"), 1);
                        // As in the branch above, false from the reader leaves the report path as
                        // the fallback.
                        CzyOdczytanoBuforPozycji = OdczytajBuforPozycjiParagonowych(SPPlik);
                    }
                    else
                    {
                        KomunikatBladuElzab();
                        WyslijKomunikat(Napisy.Napis("Plik") + " " + SPPlik + " " + Napisy.Napis("nie istnieje"), 1);
                    }
                }
            }
            // This only informs the user. The report files below are read whichever path was
            // taken.
            if (!CzyOdczytanoBuforPozycji)
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Nie powstał plik pozycji paragonowych. Odczyt prowadzony metodą raportu"), 1);
            }
            // Old sales input and output files are removed, so the checks below cannot pick up
            // data from an earlier run.
            if (File.Exists(NazwaKataloguPlikowELZAB + @"\SPRZTOW.ELZ"))
            {
                File.Delete(NazwaKataloguPlikowELZAB + @"\SPRZTOW.ELZ");
            }
            if (File.Exists(NazwaKataloguPlikowELZAB + @"\SPRZOPAK.ELZ"))
            {
                File.Delete(NazwaKataloguPlikowELZAB + @"\SPRZOPAK.ELZ");
            }
            if (File.Exists(NazwaKataloguPlikowELZAB + @"\SPRZIN.ELZ"))
            {
                File.Delete(NazwaKataloguPlikowELZAB + @"\SPRZIN.ELZ");
            }
            if (File.Exists(NazwaKataloguPlikowELZAB + @"\Ecrtbuf.txt"))
            {
                File.Delete(NazwaKataloguPlikowELZAB + @"\Ecrtbuf.txt");
            }

            //ustalenie czy plik tymczasowy ma być odczytywany
            if (File.Exists(NazwaKataloguPlikowELZAB + @"\" + NazwaPlikuTymczasowego))
            {
                // Any answer other than Yes deletes the temporary file. Only a confirmed retry
                // keeps it in place for the sales driver.
                if (Kontrolki.MBox.Show(Narzedzia.Napisy.Napis("Czy ostatni odczyt danych z tej kasy zakończył się błedem i chcesz powtórzyć odczyt ?"), Narzedzia.Napisy.Napis("Uwaga !! Znaleziono plik tymczasowy z niedokończonego odczytu kasy"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    File.Delete(NazwaKataloguPlikowELZAB + @"\" + NazwaPlikuTymczasowego);
                }
            }

            // Because the subtype is already set, this call only rewrites KONFIG.TXT. If it fails,
            // St becomes false and the sales driver is skipped, but the method still goes on.
            bool St = true;//sprawdzenie numeru kasy
            if (!ZapiszPlikKonfiguracji())
            {
                St = false;
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd komunikacji z kasą"), 3);
            }
            //polecenia do kasy
            In.Add("$" + NazwaPlikuTymczasowego + DaneStale.TAB + "SPRZTOW.ELZ" + Narzedzia.DaneStale.TAB + "SPRZOPAK.ELZ");
            // SPRZIN.ELZ holds the header and one '$' line naming the temporary file and the two
            // output files, in that order.
            if (!ZapiszDoPliku(In, "SPRZIN.ELZ", true))
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd zapisu pliku zapytania"), 3);
                return false;
            }
            // The driver runs only when SPRZTOW.ELZ is absent, which is normally the case after
            // the deletion above, and only when configuration succeeded. A non-zero status ends
            // the read with false.
            if (!File.Exists(NazwaKataloguPlikowELZAB + @"\SPRZTOW.ELZ"))
            {
                if (St && (OSpOpMax() != 0))
                {
                    KomunikatBladuElzab();
                    return false;
                }
            }
            In.Clear();
            if (File.Exists(NazwaKataloguPlikowELZAB + @"\SPRZTOW.ELZ"))
            {
                // In is reused for this file's lines. Either list stays empty when its file was
                // not produced.
                In = OdczytajZPliku("SPRZTOW.ELZ", false); //odczytanie return-ów
            }
            if (File.Exists(NazwaKataloguPlikowELZAB + @"\SPRZOPAK.ELZ"))
            {
                Out = OdczytajZPliku("SPRZOPAK.ELZ", false); //odczytanie sprzedaży		
            }
            // The table is emptied in both paths. After a per-receipt read it stays empty, which
            // matches ZapiszPobraneDane skipping the standard save.
            DaneOdczytane.Clear();
            DaneOdczytane.AcceptChanges();
            if (CzyOdczytanoBuforPozycji)
            {
                return true;
            }

            //udostępnienie danych o sprzedaży i returnach
            string[] Pol = new string[] { };
            foreach (string Lin in In)
            {
                if (Lin.Contains("$"))
                {
                    // Lines look like "$item TAB quantity TAB value". For example, "$12", "3",
                    // "450" gives item 12, quantity 3 and value 4.50. Item numbers of 0 or less
                    // are skipped.
                    Pol = Lin.Split(DaneStale.TAB);
                    if (Pol.Length > 2 && Convert.ToInt32(Pol[0].Trim().Substring(1)) > 0)
                    {
                        DaneOdczytane.Towary.AddTowaryRow(Convert.ToInt32(Pol[0].Trim().Substring(1)), 0, KonwersjaString2Decimal(Pol[1]), 0, KonwersjaString2Decimal(Pol[2]) / 100, 0, 0, 0, 0, 0);
                    }
                }
            }
            foreach (string Lin in Out)
            {
                if (Lin.Contains("$"))
                {
                    Pol = Lin.Split(DaneStale.TAB);
                    if (Pol.Length > 2 && Convert.ToInt32(Pol[0].Trim().Substring(1)) > 0)
                    {
                        // Lines from SPRZOPAK.ELZ are stored with quantity and value negated,
                        // against the positive rows from SPRZTOW.ELZ above.
                        DaneOdczytane.Towary.AddTowaryRow(Convert.ToInt32(Pol[0].Trim().Substring(1)), 0, -KonwersjaString2Decimal(Pol[1]), 0, -KonwersjaString2Decimal(Pol[2]) / 100, 0, 0, 0, 0, 0);
                    }
                }
            }
            return true;
        }
       
        ///<summary>
        ///Operacje, którymi kasa powinna być zakończona
        ///</summary>
        public override void OperacjePoOdczycie()
        {
            try
            {
                // Deleting the temporary file here is what stops the next Odczytaj from asking
                // about an unfinished read. The first failure skips the remaining deletions and is
                // reported.
                if (File.Exists(NazwaKataloguPlikowELZAB + @"\" + NazwaPlikuTymczasowego)) File.Delete(NazwaKataloguPlikowELZAB + @"\" + NazwaPlikuTymczasowego);
                if (File.Exists(NazwaKataloguPlikowELZAB + @"\SPRZTOW.ELZ")) File.Delete(NazwaKataloguPlikowELZAB + @"\SPRZTOW.ELZ");
                if (File.Exists(NazwaKataloguPlikowELZAB + @"\SPRZOPAK.ELZ")) File.Delete(NazwaKataloguPlikowELZAB + @"\SPRZOPAK.ELZ");
                if (File.Exists(NazwaKataloguPlikowELZAB + @"\SPRZIN.ELZ")) File.Delete(NazwaKataloguPlikowELZAB + @"\SPRZIN.ELZ");
            }
            catch (Exception B)
            {
                WyslijKomunikat(B.Message, 3);
            }
        }

        ///<summary>
        ///Wykonuje test komunikacji z kasą
        ///</summary>
        ///<returns>Bool, informuje czy operacja się udała</returns>
        public override bool Test()
        {
            if (!ZapiszPlikKonfiguracji())
            {
                return false;
            }
            List<string> Out = new List<string>();
            List<string> In = new List<string>();
            // Test_in.ELZ holds the header plus the "$nr_unik" request line for ONrUnik.
            Out.Add("$nr_unik");
            ZapiszDoPliku(Out, "Test_in.ELZ", true);
            if (ONrUnik() == 0)
            {
                In = OdczytajZPliku("Test_out.ELZ", false);
                // The output must have at least four lines. Its third line is shown to the user as
                // the test result.
                if (In.Count < 4)
                {
                    KomunikatBladuElzab();
                    return false;
                }
                WyslijKomunikat(In[2], 1);
            }
            else
            {
                KomunikatBladuElzab();
                return false;
            }
            return true;
        }

        ///<summary>
        ///Wykonuje raport dobowy przed programowaniem kasy
        ///</summary>
        ///<returns>Bool, informuje czy operacja się udała</returns>
        public override bool Wyzeruj()
        {
            // The method returns true whether or not the report printed. A failure only shows the
            // advice to run the daily report on the register.
            if (DrukRapD() == 0)
            {
                return true;
            }
            MBox.Show(Napisy.Napis("Wykonaj raport dobowy na kasie "), Napisy.Napis("Obecny stan kasy może utrudnić jej prawidłowe zaprogramowanie"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return true;
        }

        ///<summary>
        ///Programuje kasę: jednostki miary, grupy, towary, dodatkowe kody kreskowe i klawisze
        ///</summary>
        ///<returns>Bool, informuje czy operacja się udała</returns>
        public override bool Zaprogramuj()
        {
            // Programming data is loaded before the configuration file is written.
            if (!PobierzDaneDoProgramowaniaKasy())
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
                return false;
            }
            if (!ZapiszPlikKonfiguracji())
            {
                return false;
            }
            bool CzyZmianaZamknieta = true;
            TowarElzab Tow = new TowarElzab();
            List<string> GrupyKasy = new List<string>();
            List<string> LinZmiany = new List<string>();
            List<string> Lin = new List<string>();
            List<string> LinMocneZmiany = new List<string>();
            List<string> LinNowe = new List<string>();
            List<DaneDoKas.TowaryRow> TowaryNowe = new List<DaneDoKas.TowaryRow>();
            List<DaneDoKas.TowaryRow> TowaryUsuwane = new List<DaneDoKas.TowaryRow>();
            List<DaneDoKas.TowaryRow> TowaryZmienione = new List<DaneDoKas.TowaryRow>();
            List<DaneDoKas.TowaryRow> TowaryMocnoZmienione = new List<DaneDoKas.TowaryRow>();
            int Ile = 0;
            bool Jest = false;
            bool CzyProgramowac = false;
            bool CzyZmieniac = false;
            bool CzyUsuwac = false;
            bool CzyMocneZmiany = false;
            byte Wynik = 0;
            string[] Pola = new string[] { };

            // NRPARAGIN.ELZ is header only. NRPARAGOUT.ELZ holds the receipt counter on its fourth
            // line, e.g. "$0012".
            ZapiszDoPliku(new List<string>(), "NRPARAGIN.ELZ", true);
            if ((Wynik = ONrParag()) == 0)
            {
                LinZmiany = OdczytajZPliku("NRPARAGOUT.ELZ", false);
                if (LinZmiany.Count < 4)
                {
                    KomunikatBladuElzab();
                    return false;
                }
                // The '$' is blanked and trimmed before parsing, so "$0012" reads as 12.
                if (!int.TryParse(LinZmiany[3].Replace('$', ' ').Trim(), out Ile))
                {
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd pobierania informacji o numerze paragonu"), 3);
                    return false;
                }
                // Any receipt counted since the last daily report means the shift is still open.
                // Deletion and full reprogramming are then skipped further down. If ONrParag
                // itself fails, the shift counts as closed.
                if (Ile > 0)
                {
                    CzyZmianaZamknieta = false;
                }
                Ile = 0;
            }
            if (!CzyZmianaZamknieta)
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Zmiana nie jest zamknięta - pełne programowanie niemożliwe"), 1);
            }
            LinZmiany.Clear();

            //jednostki miary
            string NazwaJM = "";
            // All 16 unit slots are always written. A slot takes the name from
            // PobraneJednostkiMiary whose value equals its number, or else "JMnn". For example,
            // slot 3 with no match gives "$03", TAB, then " JM03" padded to 4.
            for (int J = 1; J < 17; J++)
            {
                NazwaJM = "JM" + J.ToString().Trim().PadLeft(2, '0');
                for (int K = 0; K < PobraneJednostkiMiary.Count; K++)
                {
                    if (PobraneJednostkiMiary.Values[K] == J)
                    {
                        NazwaJM = PobraneJednostkiMiary.Keys[K];
                        break;
                    }
                }
                LinZmiany.Add("$" + J.ToString().Trim().PadLeft(2, '0') + DaneStale.TAB + NazwaJM.PadLeft(4, ' '));
            }
            ZapiszDoPliku(LinZmiany, "JEDNOIN.ELZ", true);
            if (ZJednost() > 0)
            {
                KomunikatBladuElzab(); return false;
            }
            LinZmiany.Clear();

            //grupy
            ZapiszDoPliku(LinZmiany, "GRODIN.ELZ", true);
            if (OGrupa() > 0)
            {
                KomunikatBladuElzab(); return false;
            }
            GrupyKasy = OdczytajZPliku("GRODOUT.ELZ", false);
            if (GrupyKasy.Count > 3) GrupyKasy.RemoveRange(0, 3);
            Ile = GrupyKasy.Count;
            // At least 16 group lines are written. With 10 lines read, Ile becomes 16, and slots
            // without a database group are named "PUSTA" plus their number.
            if (Ile < 16) Ile = 16;
            for (int J = 1; J <= Ile; J++)
            {
                Jest = false;
                foreach (DaneDoKas.GrupyRow Gr in DaneProgramowania.Grupy.Rows)
                {
                    if (Gr.Numer == J)
                    {
                        Jest = true;
                        Lin.Add("$" + J.ToString().Trim().PadLeft(2, '0') + DaneStale.TAB + NazwaElzab(Gr.Nazwa));
                        break;
                    }
                }
                if (!Jest)
                {
                    Lin.Add("$" + J.ToString().Trim().PadLeft(2, '0') + DaneStale.TAB + NazwaElzab("PUSTA" + J.ToString().Trim()));
                }
            }
            if (!ZapiszDoPliku(Lin, "GRDOIN.ELZ", true))
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd zapisu pliku grup"), 3);
                return false;
            }
            if ((Wynik = ZGrupa()) > 0)
            {
                KomunikatBladuElzab(); return false;
            }
            Lin.Clear();

            //towary
            if (Semafory._WartoscSemafora(STARYELZAB).Length > 0)
            {
                if (!ZapiszDoPliku(Lin, "TOODIN.ELZ", true))
                {
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd zapisu pliku wejściowego towarów"), 3);
                    return false;
                }
                if ((Wynik = TowarMax()) > 0)
                {
                    KomunikatBladuElzab(); return false;
                }
                Lin = OdczytajZPliku("TOODOUT.ELZ", false);
                SortedList<int, TowarElzab> TowaryKasy = new SortedList<int, TowarElzab>(), TowaryBazy = new SortedList<int, TowarElzab>();
                foreach (string Lx in Lin)
                {
                    if (Lx.Contains("$") && Lx.Length > 0)
                    {
                        Tow = new TowarElzab(Lx);
                        // Register lines whose item number is 0 or less are not taken into the
                        // comparison.
                        if (Tow.Numer > 0) TowaryKasy.Add(Tow.Numer, Tow);
                    }
                }
                foreach (DaneDoKas.TowaryRow Tr in DaneProgramowania.Towary.Rows)
                {
                    // Item numbers above 99999 are reported and left out of programming, here and
                    // in the other branch.
                    if (Tr.Numer > 99999)
                    {
                        WyslijKomunikat("Zbyt duży numer towaru " + Tr.Nazwa, 3);
                    }
                    else
                    {
                        // In this mode every item is built with unit number 1, whereas the other
                        // branch looks the unit up with NumerJednostkiMiary.
                        Tow = new TowarElzab(Tr.Numer, NazwaElzab(Tr.Nazwa), (byte)Tr.StawkaVAT, (byte)Tr.NumerGrupy, Tr.PrecyzjaSprzedazy, 1, Tr.KodPaskowy, Tr.CenaSprzedazy, Tr.CzyOpakowanie);
                        TowaryBazy.Add(Tow.Numer, Tow);
                    }
                }
                // Operation codes: 1 when missing on the register, 2 when CzyTylkoZmiana allows a
                // plain change, 4 for other differences, and 3 below for register items that are
                // not in the database. Items equal on both sides get no code set here.
                for (int J = 0; J < TowaryBazy.Count; J++)
                {
                    if (TowaryKasy.TryGetValue(TowaryBazy.Values[J].Numer, out Tow))
                    {
                        if (!TowaryBazy.Values[J].Rowne(Tow))
                        {
                            if (TowaryBazy.Values[J].CzyTylkoZmiana(Tow))
                            {
                                TowaryBazy.Values[J].OperacjaDoWykonania = 2;
                            }
                            else
                            {
                                TowaryBazy.Values[J].OperacjaDoWykonania = 4;
                            }
                        }
                    }
                    else
                    {
                        TowaryBazy.Values[J].OperacjaDoWykonania = 1;
                    }
                }
                // Register-only items are added to TowaryBazy with code 3, so the three
                // file-building loops below see both sides.
                for (int J = 0; J < TowaryKasy.Count; J++)
                {
                    if (!TowaryBazy.TryGetValue(TowaryKasy.Values[J].Numer, out Tow))
                    {
                        Tow = TowaryKasy.Values[J];
                        Tow.OperacjaDoWykonania = 3;
                        TowaryBazy.Add(Tow.Numer, Tow);
                    }
                }
                Lin.Clear();
                // Codes 1 and 4 go to TPROGIN.ELZ and code 2 to TZMIANIN.ELZ. Codes 3 and 4 go to
                // TUSUNIN.ELZ, so a code 4 item is deleted and then programmed again, since
                // deletion runs before programming below.
                for (int J = 0; J < TowaryBazy.Count; J++)
                {
                    if (TowaryBazy.Values[J].OperacjaDoWykonania == 1 || TowaryBazy.Values[J].OperacjaDoWykonania == 4)
                    {
                        CzyProgramowac = true;
                        Lin.Add(TowaryBazy.Values[J].TowarDoProgramowania());
                    }
                }
                // All three files are written in this mode, even when empty. The row lists used
                // below for database updates are filled only in the other branch.
                if (!ZapiszDoPliku(Lin, "TPROGIN.ELZ", true))
                {
                    WyslijKomunikat("Brak możliwości zapisu pliku towarów", 3);
                    return false;
                }
                Lin.Clear();
                for (int J = 0; J < TowaryBazy.Count; J++)
                {
                    if (TowaryBazy.Values[J].OperacjaDoWykonania == 2)
                    {
                        CzyZmieniac = true;
                        Lin.Add(TowaryBazy.Values[J].TowarDoProgramowania());
                    }
                }
                if (!ZapiszDoPliku(Lin, "TZMIANIN.ELZ", true))
                {
                    WyslijKomunikat("Brak możliwości zapisu pliku zmian towarów", 3);
                    return false;
                }
                Lin.Clear();
                for (int J = 0; J < TowaryBazy.Count; J++)
                {
                    if (TowaryBazy.Values[J].OperacjaDoWykonania == 3 || TowaryBazy.Values[J].OperacjaDoWykonania == 4)
                    {
                        CzyUsuwac = true;
                        Lin.Add("$" + TowaryBazy.Values[J].Numer.ToString().Trim());
                    }
                }
                if (!ZapiszDoPliku(Lin, "TUSUNIN.ELZ", true))
                {
                    WyslijKomunikat("Brak możliwości zapisu pliku usuwania towarów", 3);
                    return false;
                }
            }
            else
            {
                // This mode follows the RodzajOperacji from the database: 1 new, 2 major change
                // sent both to deletion and to TPROGZIN.ELZ, 3 deletion, 4 price or barcode
                // change. A row with 0 and CzyZmianaCeny set is sent as a forced change.
                Lin.Clear();
                LinMocneZmiany.Clear();
                LinZmiany.Clear();
                LinNowe.Clear();
                foreach (DaneDoKas.TowaryRow Tr in DaneProgramowania.Towary)
                {
                    if (Tr.Numer > 99999)
                    {
                        WyslijKomunikat(Narzedzia.Napisy.Napis("Za duzy numer PLU") + " " + Tr.Nazwa + " " + Tr.Numer.ToString().Trim(), 3);
                    }
                    else
                    {
                        switch (Tr.RodzajOperacji)
                        {
                            case 1: //towar nowy
                                Tow = new TowarElzab(Tr.Numer, NazwaElzab(Tr.Nazwa), (byte)Tr.StawkaVAT, (byte)Tr.NumerGrupy, Tr.PrecyzjaSprzedazy, NumerJednostkiMiary(Tr.JM), Tr.KodPaskowy, Tr.CenaSprzedazy, Tr.CzyOpakowanie);
                                LinNowe.Add(Tow.TowarDoProgramowania());
                                TowaryNowe.Add(Tr);
                                WyslijKomunikat(Narzedzia.Napisy.Napis("Dodano towar") + " " + Tr.Nazwa + " " + Tr.Numer.ToString().Trim(), 1);
                                break;
                            case 2: //istotna modyfikacja
                                Tow = new TowarElzab(Tr.Numer, NazwaElzab(Tr.Nazwa), (byte)Tr.StawkaVAT, (byte)Tr.NumerGrupy, Tr.PrecyzjaSprzedazy, NumerJednostkiMiary(Tr.JM), Tr.KodPaskowy, Tr.CenaSprzedazy, Tr.CzyOpakowanie);
                                LinMocneZmiany.Add(Tow.TowarDoProgramowania());
                                Lin.Add("$" + Tr.Numer.ToString().Trim());
                                TowaryMocnoZmienione.Add(Tr);
                                WyslijKomunikat(Narzedzia.Napisy.Napis("Dokonano istotnej modyfikacji towaru") + " " + Tr.Nazwa + " " + Tr.Numer.ToString().Trim(), 1);
                                break;
                            case 3: //usunięcie
                                Lin.Add("$" + Tr.Numer.ToString().Trim());
                                TowaryUsuwane.Add(Tr);
                                WyslijKomunikat(Narzedzia.Napisy.Napis("Usunięto towar") + " " + Tr.Nazwa + " " + Tr.Numer.ToString().Trim(), 1);
                                break;
                            case 4: //zmiana ceny lub kodu kreskowego
                                Tow = new TowarElzab(Tr.Numer, NazwaElzab(Tr.Nazwa), (byte)Tr.StawkaVAT, (byte)Tr.NumerGrupy, Tr.PrecyzjaSprzedazy, NumerJednostkiMiary(Tr.JM), Tr.KodPaskowy, Tr.CenaSprzedazy, Tr.CzyOpakowanie);
                                LinZmiany.Add(Tow.TowarDoProgramowania());
                                TowaryZmienione.Add(Tr);
                                WyslijKomunikat(Narzedzia.Napisy.Napis("Dokonano zmiany ceny lub kodu kreskowego towaru") + " " + Tr.Nazwa + " " + Tr.Numer.ToString().Trim(), 1);
                                break;
                        }
                        if (Tr.CzyZmianaCeny && Tr.RodzajOperacji == 0)
                        {
                            Tow = new TowarElzab(Tr.Numer, NazwaElzab(Tr.Nazwa), (byte)Tr.StawkaVAT, (byte)Tr.NumerGrupy, Tr.PrecyzjaSprzedazy, NumerJednostkiMiary(Tr.JM), Tr.KodPaskowy, Tr.CenaSprzedazy, Tr.CzyOpakowanie);
                            LinZmiany.Add(Tow.TowarDoProgramowania());
                            TowaryZmienione.Add(Tr);
                            WyslijKomunikat(Narzedzia.Napisy.Napis("Dokonano wymuszonej zmiany ceny lub kodu kreskowego towaru") + " " + Tr.Nazwa + " " + Tr.Numer.ToString().Trim(), 1);
                        }
                    }
                }
                // In this branch each file is written only when it has lines, and its flag is set
                // only then. Lin here holds deletions for both codes 2 and 3.
                if (Lin.Count > 0)
                {
                    if (!ZapiszDoPliku(Lin, "TUSUNIN.ELZ", true))
                    {
                        WyslijKomunikat("Brak możliwości zapisu pliku usuwania towarów", 3);
                        return false;
                    }
                    CzyUsuwac = true;
                }
                if (LinZmiany.Count > 0)
                {
                    if (!ZapiszDoPliku(LinZmiany, "TZMIANIN.ELZ", true))
                    {
                        WyslijKomunikat("Brak możliwości zapisu pliku zmian towarów", 3);
                        return false;
                    }
                    CzyZmieniac = true;
                }
                if (LinNowe.Count > 0)
                {
                    if (!ZapiszDoPliku(LinNowe, "TPROGIN.ELZ", true))
                    {
                        WyslijKomunikat("Brak możliwości zapisu pliku towarów nowych", 3);
                        return false;
                    }
                    CzyProgramowac = true;
                }
                if (LinMocneZmiany.Count > 0)
                {
                    if (!ZapiszDoPliku(LinMocneZmiany, "TPROGZIN.ELZ", true))
                    {
                        WyslijKomunikat("Brak możliwości zapisu pliku towarów mocno zmienianych", 3);
                        return false;
                    }
                    CzyMocneZmiany = true;
                }
            }

            bool Blad = false;
            // Deletion needs a closed shift. After a successful KTowar, the rows removed are those
            // that are only in TowaryUsuwane, and DrukRap then prints the removed-items report
            // even if KTowar failed.
            if (CzyUsuwac)
            {
                if (!CzyZmianaZamknieta)
                {
                    WyslijKomunikat("Ze względu na brak zamkniętej zmiany nie wykonano usuwania", 1);
                }
                else
                {
                    if ((Wynik = KTowar()) > 0)
                    {
                        KomunikatBladuElzab();
                    }
                    else
                    {
                        foreach (DaneDoKas.TowaryRow Tr in TowaryUsuwane)
                        {
                            if (!SQLDostep.SqlKomendy.UsunZaprogramowanyTowar(Polaczenie, IDKasy, Tr.ID))
                            {
                                WyslijKomunikat("Błąd zapisu informacji o usuwanym towarze " + Tr.Nazwa, 3);
                            }
                        }
                    }
                    if (DrukRap() != 0)
                    {
                        // A non-zero report status asks the user to press the exit key on the
                        // register.
                        MBox.Show(Napisy.Napis("Naciśnij klawisz wyjdź"));
                    }
                }
            }
            // Changes run after deletion and do not need a closed shift. A failure sets Blad.
            // Status 202 also removes the programmed-item records of all changed rows. On success
            // the new price and barcode are recorded per row.
            if (CzyZmieniac)
            {
                if ((Wynik = ZCTowar()) > 0)
                {
                    KomunikatBladuElzab();
                    Blad = true;
                    if (Wynik == 202)
                    {
                        foreach (DaneDoKas.TowaryRow Tr in TowaryZmienione)
                        {
                            if (!SQLDostep.SqlKomendy.UsunZaprogramowanyTowar(Polaczenie, IDKasy, Tr.ID))
                            {
                                WyslijKomunikat("Błąd usuwania nazwy informacji o zaprogramowanym towarze " + Tr.Nazwa, 3);
                            }
                        }
                    }
                }
                else
                {
                    foreach (DaneDoKas.TowaryRow Tr in TowaryZmienione)
                    {
                        if (!SQLDostep.SqlKomendy.ZapiszZmianeCenyZaprogramowanegoTowaru(Polaczenie, IDKasy, Tr.ID, Tr.CenaSprzedazy, Tr.KodPaskowy))
                        {
                            WyslijKomunikat("Błąd zapisu informacji o zmianie ceny towaru " + Tr.Nazwa, 3);
                        }
                    }
                }
            }
            // New items are sent with ZBPTowar. On success each row is recorded through
            // ZapiszDaneZaprogramowanegoTowaru, and a failure there is only reported.
            if (CzyProgramowac)
            {
                if ((Wynik = ZBPTowar()) > 0)
                {
                    KomunikatBladuElzab();
                    Blad = true;
                }
                else
                {
                    foreach (DaneDoKas.TowaryRow Tr in TowaryNowe)
                    {
                        if (!ZapiszDaneZaprogramowanegoTowaru(Tr))
                        {
                            WyslijKomunikat("Błąd zapisu informacji o dodawanym towarze " + Tr.Nazwa, 3);
                        }
                    }
                }
            }
            // Major changes are reprogrammed only with a closed shift, the same condition under
            // which their deletion above ran.
            if (CzyMocneZmiany)
            {
                if (!CzyZmianaZamknieta)
                {
                    WyslijKomunikat("Ze względu na brak zamkniętej zmiany nie wykonano pełnego programowania towarów", 1);
                }
                else if ((Wynik = ZBPTowarMocneZmiany()) > 0)
                {
                    KomunikatBladuElzab();
                    Blad = true;
                }
                else
                {
                    foreach (DaneDoKas.TowaryRow Tr in TowaryMocnoZmienione)
                    {
                        if (!ZapiszDaneZaprogramowanegoTowaru(Tr))
                        {
                            WyslijKomunikat("Błąd zapisu informacji o mocno zmienionym towarze " + Tr.Nazwa, 3);
                        }
                    }
                }
            }
            // Blad is set only by change, programming and major-change failures. A deletion
            // failure is reported but does not stop barcode and key programming.
            if (Blad)
            {
                return false;
            }
            Lin.Clear();

            //dodatkowe kody kreskowe i klawisze
            if (!NazwaPodTypu.Contains("ECO") && !NazwaPodTypu.Contains("MINI"))
            {
                if (DaneProgramowania.DodatkoweEAN.Count > 0)
                {
                    // KDBARIN.ELZ is header only and KdBarMax handles it. A failure is reported,
                    // but the new barcodes are still sent.
                    if (!ZapiszDoPliku(Lin, "KDBARIN.ELZ", true))
                    {
                        WyslijKomunikat("Brak możliwości zapisu pliku usuwania dodatkowych kodów kreskowych", 3);
                        return false;
                    }
                    if ((Wynik = KdBarMax()) > 0)
                    {
                        KomunikatBladuElzab();
                    }
                    Lin.Clear();
                    foreach (DaneDoKas.DodatkoweEANRow Ean in DaneProgramowania.DodatkoweEAN)
                    {
                        // Each line is the item number padded to four digits, a TAB and the
                        // barcode. For example, item 7 gives "$0007".
                        Lin.Add("$" + Ean.NumerTowaru.ToString().Trim().PadLeft(4, '0') + DaneStale.TAB + Ean.EAN);
                    }
                    if (!ZapiszDoPliku(Lin, "EANDODIN.ELZ", true))
                    {
                        WyslijKomunikat("Brak możliwości zapisu pliku dodatkowych kodów kreskowych", 3);
                        return false;
                    }
                    if ((Wynik = ZDBarKod()) > 0)
                    {
                        KomunikatBladuElzab();
                    }
                }
                Lin.Clear();
                // KLAWIN.ELZ is header only. OKlawisz writes the current key assignments to
                // KLAWOUT.ELZ, and driver failures from here on are reported without ending the
                // method.
                if (!ZapiszDoPliku(Lin, "KLAWIN.ELZ", true))
                {
                    WyslijKomunikat("Brak możliwości zapisu pliku klawiszy", 3);
                    return false;
                }
                if ((Wynik = OKlawisz()) > 0)
                {
                    KomunikatBladuElzab();
                }
                else
                {
                    Lin = OdczytajZPliku("KLAWOUT.ELZ", false);
                    if (Lin.Count > 0)
                    {
                        LinMocneZmiany.Clear();
                        foreach (string Lx in Lin)
                        {
                            if (Lx.Contains("$"))
                            {
                                Pola = Lx.Split(DaneStale.TAB);
                                // A key line whose second field is above 0 is in use. Its first
                                // field, which keeps its '$', goes into KLUSIN.ELZ so KKlawisz can
                                // clear it before the new assignments.
                                if (Pola.Length > 1 && Convert.ToInt32(Pola[1]) > 0)
                                {
                                    LinMocneZmiany.Add(Pola[0]);
                                }
                            }
                        }
                        if (LinMocneZmiany.Count > 0)
                        {
                            if (!ZapiszDoPliku(LinMocneZmiany, "KLUSIN.ELZ", true))
                            {
                                WyslijKomunikat("Brak możliwości zapisu pliku usuwania klawiszy", 3);
                                return false;
                            }
                            if ((Wynik = KKlawisz()) > 0)
                            {
                                KomunikatBladuElzab();
                            }
                        }
                        LinMocneZmiany.Clear();
                        Lin.Clear();
                    }
                    foreach (DaneDoKas.TowaryRow Tr in DaneProgramowania.Towary.Rows)
                    {
                        // Keys that KlawiszElzab maps to DaneStale.NUL, i.e. numbers outside its
                        // table, are skipped.
                        if (Tr.NumerKlawisza > 0 && KlawiszElzab(Tr.NumerKlawisza) != DaneStale.NUL)
                        {
                            Lin.Add("$" + KlawiszElzab(Tr.NumerKlawisza) + DaneStale.TAB + Tr.Numer.ToString().Trim());
                        }
                    }
                    if (Lin.Count > 0)
                    {
                        if (!ZapiszDoPliku(Lin, "KLAWIN.ELZ", true))
                        {
                            WyslijKomunikat("Brak możliwości zapisu pliku klawiszy", 3);
                            return false;
                        }
                        if ((Wynik = ZKlawisz()) > 0)
                        {
                            KomunikatBladuElzab();
                        }
                    }
                }
            }
            else
            {
                // The other subtypes run KDefMAx on a header-only KLAWIN.ELZ, then ZDefKlaw with
                // lines of key number, item number and three "0" fields.
                if (!ZapiszDoPliku(Lin, "KLAWIN.ELZ", true))
                {
                    WyslijKomunikat("Brak możliwości zapisu pliku klawiszy", 3);
                    return false;
                }
                if ((Wynik = KDefMAx()) > 0)
                {
                    KomunikatBladuElzab();
                }
                foreach (DaneDoKas.TowaryRow Tr in DaneProgramowania.Towary.Rows)
                {
                    if (Tr.NumerKlawisza > 0)
                    {
                        Lin.Add("$" + Tr.NumerKlawisza.ToString().Trim() + DaneStale.TAB + Tr.Numer.ToString().Trim() + DaneStale.TAB + "0" + DaneStale.TAB + "0" + DaneStale.TAB + "0");
                    }
                }
                if (Lin.Count > 0)
                {
                    if (!ZapiszDoPliku(Lin, "KLAWIN.ELZ", true))
                    {
                        WyslijKomunikat("Brak możliwości zapisu pliku klawiszy", 3);
                        return false;
                    }
                    if ((Wynik = ZDefKlaw()) > 0)
                    {
                        KomunikatBladuElzab();
                    }
                }
            }
            // True is returned even when barcode or key steps reported driver errors. Only file
            // write failures and the item-step Blad give false.
            return true;
        }

        ///<summary>
        ///Czyści towary, grupy i klawiationę z kasy
        ///</summary>
        ///<returns>Bool, informuje czy operacja się udała</returns>
        public override bool Wyczysc()
        {
            if (!ZapiszPlikKonfiguracji())
            {
                return false;
            }
            // If the daily report fails, the user must confirm it was done on the register, or
            // clearing stops with false.
            if (DrukRapD() != 0)
            {
                if (MBox.Show(Napisy.Napis("Czy wykonałeś na kasie raport dobowy ?"), Napisy.Napis("Brak raportu uniemożliwi wyczyszczenie danych z kasy"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    WyslijKomunikat(Napisy.Napis("Brak wykonanego raportu dobowego uniemożliwia czyszczenie kasy"),3);
                    return false;
                }
            }
            List<string> In = new List<string>();
            List<string> Out = new List<string>();
            List<string> Lin = new List<string>();
            List<string> nb = new List<string>();
            // Sales are read into the temporary and summary files before anything is cleared, and
            // a failure stops here. The files are not parsed by this method.
            Lin.Add("$" + NazwaPlikuTymczasowego + Narzedzia.DaneStale.TAB + "SPRZTOW.ELZ" + Narzedzia.DaneStale.TAB + "SPRZOPAK.ELZ");
            if (!ZapiszDoPliku(Lin, "SPRZIN.ELZ", true))
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd zapisu pliku zapytania"), 3);
                return false;
            }
            if (OSpOpMax() > 0)
            {
                KomunikatBladuElzab();
                return false;
            }
            Lin.Clear();
            // Groups are read only to count slots. At least 16 slots are then all renamed "PUSTA"
            // plus their number.
            ZapiszDoPliku(nb, "GRODIN.ELZ", true);
            int i = 0, J;
            if (OGrupa() > 0)
            {
                KomunikatBladuElzab(); return false;
            }
            In = OdczytajZPliku("GRODOUT.ELZ", false);
            if (In.Count > 3) In.RemoveRange(0, 3);
            i = In.Count;
            if (i < 16) i = 16;
            for (J = 1; J <= i; J++)
            {
                Lin.Add("$" + J.ToString().Trim().PadLeft(2, '0') + Narzedzia.DaneStale.TAB + NazwaElzab("PUSTA" + J.ToString().Trim()));
            }
            if (!ZapiszDoPliku(Lin, "GRDOIN.ELZ", true))
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd zapisu pliku grup"), 3);
                return false;
            }
            if (ZGrupa() > 0)
            {
                KomunikatBladuElzab(); return false;
            }

            Lin.Clear();
            // Every item listed by TowarMax is put into TUSUNIN.ELZ, whose lines are "$" and the
            // number, and removed with KTowar.
            if (!ZapiszDoPliku(Lin, "TOODIN.ELZ", true))
            {
                WyslijKomunikat(Narzedzia.Napisy.Napis("Błąd zapisu pliku wejściowego towarów"), 3);
                return false;
            }
            if (TowarMax() > 0)
            {
                KomunikatBladuElzab(); return false;
            }
            Lin = OdczytajZPliku("TOODOUT.ELZ", false);
            TowarElzab Taa = new TowarElzab();
            SortedList<int, TowarElzab> Tbb = new SortedList<int, TowarElzab>(), Tcc = new SortedList<int, TowarElzab>();
            foreach (string Lx in Lin)
            {
                if (Lx.Contains("$") && Lx.Length > 0)
                {
                    Taa = new TowarElzab(Lx);
                    if (Taa.Numer > 0) Tbb.Add(Taa.Numer, Taa);
                }
            }
            // Tcc starts empty, so every item in Tbb is copied into it with operation code 3.
            for (i = 0; i < Tbb.Count; i++)
            {
                if (!Tcc.TryGetValue(Tbb.Values[i].Numer, out Taa))
                {
                    Taa = Tbb.Values[i];
                    Taa.OperacjaDoWykonania = 3;
                    Tcc.Add(Taa.Numer, Taa);
                }
            }
            Lin.Clear();
            for (J = 0; J < Tcc.Count; J++)
            {
                Lin.Add("$" + Tcc.Values[J].Numer.ToString().Trim());
            }
            if(!ZapiszDoPliku(Lin, "TUSUNIN.ELZ", true))
            {
                WyslijKomunikat("Brak możliwości zapisu pliku usuwania towarów",3);
                return false;
            }
            if (KTowar() > 0)
            {
                KomunikatBladuElzab(); return false;
            }
            Lin.Clear();
            // The removed-items report is printed. Its status does not change the result.
            DrukRap();

            return true;
        }
        /// <summary>
        /// Reads RAPORT.TXT from the last driver run, sends each line as an error message and
        /// returns the lines without '$', each ending in '|'. For example, lines "$E1" and "$E2"
        /// give "E1|E2|". Callers here ignore the returned text.
        /// </summary>
        string KomunikatBladuElzab()
        {
            string str = "";
            this.BledyProgramowania = OdczytajZPliku("RAPORT.TXT", false);
            if (this.BledyProgramowania.Count > 0)
            {
                foreach (string b in this.BledyProgramowania)
                {
                    WyslijKomunikat(b, 3);
                    str = str + b.Replace('$', ' ').Trim() + '|';
                }
            }
            return str;
        }
        /// <summary>
        /// TAB, ',', '*' and '-' become '.', the text goes through Kodowanie.GetLatin2 and
        /// BajtyNaString, is cut to DlugoscNazwyTowaru and padded right to 19. For example,
        /// "Cola-Zero" becomes "Cola.Zero" before the encoding step.
        /// </summary>
        string NazwaElzab(string Wejscie)
        {
            Wejscie=Wejscie.Trim();
            Wejscie = Wejscie.Replace(Narzedzia.DaneStale.TAB, '.');
            Wejscie = Wejscie.Replace(',', '.');
            Wejscie = Wejscie.Replace('*', '.');
            Wejscie = Wejscie.Replace('-', '.');
            Wejscie = StringNieDluzszyNiz(Narzedzia.Kodowanie.BajtyNaString(Narzedzia.Kodowanie.GetLatin2(Wejscie)), DlugoscNazwyTowaru());
            Wejscie = Wejscie.PadRight(19, ' ');            
            return Wejscie;
        }
        /// <summary>
        /// Maps a one-based key number to the character the key files use for it. Subtypes whose
        /// name contains the tested substring use a 93-entry table, all others an 81-entry table.
        /// Numbers outside a table return DaneStale.NUL.
        /// </summary>
        char KlawiszElzab(int NumerKlawisza)
        {
            if (NazwaPodTypu.Contains("DELTA"))
            {
                switch (NumerKlawisza)
                {
                    case 1: return (char)164; //¤
                    case 2: return (char)168; //¨
                    case 3: return (char)189; //½
                    case 4: return (char)151;
                    case 5: return (char)143;
                    case 6: return (char)141;
                    case 7: return (char)227; //ã
                    case 8: return (char)224; //à
                    case 9: return (char)157;
                    case 10: return (char)81; //Q
                    case 11: return (char)87; //W
                    case 12: return (char)69; //E
                    case 13: return (char)82; //R
                    case 14: return (char)84; //T
                    case 15: return (char)89; //Y
                    case 16: return (char)85; //U
                    case 17: return (char)73; //I
                    case 18: return (char)79; //O
                    case 19: return (char)80; //P
                    case 20: return (char)65; //A
                    case 21: return (char)83; //S
                    case 22: return (char)68; //D
                    case 23: return (char)70; //F
                    case 24: return (char)71; //G
                    case 25: return (char)72; //H
                    case 26: return (char)74; //J
                    case 27: return (char)75; //K
                    case 28: return (char)76; //L
                    case 29: return (char)58; // :
                    case 30: return (char)90; //Z
                    case 31: return (char)88; //X
                    case 32: return (char)67; //C
                    case 33: return (char)86; //V
                    case 34: return (char)66; //B
                    case 35: return (char)78; //N
                    case 36: return (char)77; //M
                    case 37: return (char)45; //-
                    case 38: return (char)43; //+
                    case 39: return (char)64; // @
                    case 40: return (char)37; // %
                    case 41: return (char)36; // $
                    case 42: return (char)44; //,
                    case 43: return (char)40; //(
                    case 44: return (char)41; //)
                    case 45: return (char)44; //,
                    case 46: return (char)46; //.
                    case 47: return (char)47; // /
                    case 48: return (char)165;
                    case 49: return (char)169; //©
                    case 50: return (char)190; //¾
                    case 51: return (char)152;
                    case 52: return (char)134;
                    case 53: return (char)171; //«
                    case 54: return (char)228; //ä
                    case 55: return (char)162; // ¢
                    case 56: return (char)136;
                    case 57: return (char)113; //q
                    case 58: return (char)119; // w
                    case 59: return (char)101; // e
                    case 60: return (char)114; // r
                    case 61: return (char)116; // t
                    case 62: return (char)121; // y
                    case 63: return (char)117; // u
                    case 64: return (char)105; // i
                    case 65: return (char)111; // o
                    case 66: return (char)112; // p
                    case 67: return (char)97; // a
                    case 68: return (char)115; // s
                    case 69: return (char)100; // d
                    case 70: return (char)102; // f
                    case 71: return (char)103; // g
                    case 72: return (char)104; // h
                    case 73: return (char)106; // j
                    case 74: return (char)107; // k
                    case 75: return (char)108; // l
                    case 76: return (char)59; // ;
                    case 77: return (char)122; // z
                    case 78: return (char)120; // x
                    case 79: return (char)99; // c
                    case 80: return (char)118; // v
                    case 81: return (char)98; // b
                    case 82: return (char)110; // n
                    case 83: return (char)109; // m
                    case 84: return (char)95; // _
                    case 85: return (char)61; // =
                    case 86: return (char)94; // ^
                    case 87: return (char)33; // !
                    case 88: return (char)35; // #
                    case 89: return (char)34; // "
                    case 90: return (char)38; // &
                    case 91: return (char)42; // *
                    case 92: return (char)60; // <
                    case 93: return (char)62; // >
                    default: return DaneStale.NUL;
                }
            }
            else
            {
                switch (NumerKlawisza)
                {
                    case 1: return (char)141;
                    case 2: return (char)168;
                    case 3: return (char)151;
                    case 4: return (char)143;
                    case 5: return (char)227;
                    case 6: return (char)81;
                    case 7: return (char)87;
                    case 8: return (char)69;
                    case 9: return (char)82;
                    case 10: return (char)84;
                    case 11: return (char)224;
                    case 12: return (char)164;
                    case 13: return (char)89;
                    case 14: return (char)85;
                    case 15: return (char)73;
                    case 16: return (char)79;
                    case 17: return (char)80;
                    case 18: return (char)65;
                    case 19: return (char)83;
                    case 20: return (char)68;
                    case 21: return (char)70;
                    case 22: return (char)71;
                    case 23: return (char)72;
                    case 24: return (char)189;
                    case 25: return (char)86;
                    case 26: return (char)74;
                    case 27: return (char)75;
                    case 28: return (char)76;
                    case 29: return (char)157;
                    case 30: return (char)90;
                    case 31: return (char)88;
                    case 32: return (char)67;
                    case 33: return (char)66;
                    case 34: return (char)78;
                    case 35: return (char)77;
                    case 36: return (char)171;
                    case 37: return (char)169;
                    case 38: return (char)152;
                    case 39: return (char)134;
                    case 40: return (char)228;
                    case 41: return (char)113;
                    case 42: return (char)119;
                    case 43: return (char)101;
                    case 44: return (char)114;
                    case 45: return (char)116;
                    case 46: return (char)162;
                    case 47: return (char)165;
                    case 48: return (char)121;
                    case 49: return (char)117;
                    case 50: return (char)105;
                    case 51: return (char)111;
                    case 52: return (char)112;
                    case 53: return (char)97;
                    case 54: return (char)115;
                    case 55: return (char)100;
                    case 56: return (char)102;
                    case 57: return (char)103;
                    case 58: return (char)104;
                    case 59: return (char)190;
                    case 60: return (char)118;
                    case 61: return (char)106;
                    case 62: return (char)107;
                    case 63: return (char)108;
                    case 64: return (char)136;
                    case 65: return (char)122;
                    case 66: return (char)120;
                    case 67: return (char)99;
                    case 68: return (char)98;
                    case 69: return (char)110;
                    case 70: return (char)109;
                    case 71: return (char)58;
                    case 72: return (char)40;
                    case 73: return (char)41;
                    case 74: return (char)34;
                    case 75: return (char)47;
                    case 76: return (char)42;
                    case 77: return (char)37;
                    case 78: return (char)45;
                    case 79: return (char)43;
                    case 80: return (char)61;
                    case 81: return (char)44;
                    default: return DaneStale.NUL;
                }
            }
        }
        ///<summary>
        ///Zapisuje do pliku KONFIG.TXT opis połączenia z kasą oraz ustala podtyp i numer kasy
        ///</summary>
        ///<returns>Bool, informuje czy operacja się udała</returns>
        bool ZapiszPlikKonfiguracji()
        {
            int NrKas = 0;
            List<string> In = new List<string>();
            List<string> Out = new List<string>();
            string[] Lin = new string[] { };
            // KONFIG.TXT gets the connection description with ';' turned into TAB, written without
            // the header.
            In.Add(OpisPolaczenia.Replace(';', Narzedzia.DaneStale.TAB));
            if (!ZapiszDoPliku(In, "KONFIG.TXT", false))
            {
                return false;
            }
            // Runs only while no subtype is stored, which normally means the first call on this
            // instance.
            if (PodTypKasyElzab.Length <= 0)
            {
                //nazwa podtypu
                ZapiszDoPliku(In, "Test_in.ELZ", true);
                // Test_in.ELZ holds the header and the connection line. ONrKAsy writes
                // Test_out.ELZ, with the subtype text on its third line and "$" plus the register
                // number on its fourth.
                if ((ONrKAsy() == 0))
                {
                    Out = OdczytajZPliku("Test_out.ELZ", false);
                    if (Out.Count < 4)
                    {
                        KomunikatBladuElzab();
                        return false;
                    }
                    // The leading character is dropped, so "$3" gives 3.
                    NrKas = Convert.ToInt32(Out[3].Substring(1));
                    Lin = Out[2].Split(new char[] { DaneStale.TAB, '(' });
                    // The subtype is the text before the first TAB or '(' with its first character
                    // dropped, trimmed and upper-cased.
                    this.PodTypKasyElzab = Lin[0].Substring(1).Trim().ToUpper();
                    NazwaPodTypu = this.PodTypKasyElzab;

                }
                else
                {
                    KomunikatBladuElzab();
                    return false;
                }
                Out.Clear();
                In.Clear();
                // The subtype is already stored at this point. If setting the number fails, a
                // later call skips this check along with the subtype read.
                if (NrKas != NumerKasyElzab)
                {
                    In.Add("$" + NumerKasyElzab.ToString().Trim());
                    ZapiszDoPliku(In, "Test_in.ELZ", true);
                    if (ZNrKAsy() > 0)
                    {
                        KomunikatBladuElzab();
                        return false;
                    }
                    WyslijKomunikat(Narzedzia.Napisy.Napis("Zmieniono numer kasy"), 1);
                }
            }
            return true;
        }

        ///<summary>
        ///Zraca nagłówek pliku wejścia kasy.
        ///</summary>
        ///<returns>string z nagłówkiem pliku</returns>
        string NaglowekElzab()
        {
            // For register number 3 the header is "#03", CR LF, "#", CR LF, "#". Every header line
            // starts with '#', which the data readers skip.
            string Num = NumerKasyElzab.ToString().Trim().PadLeft(2, '0');
            return "#" + Num + DaneStale.ENTER + DaneStale.LF + "#" + DaneStale.ENTER + DaneStale.LF + "#";
        }

        ///<summary>
        ///Zapisuje do pliku na dysku dane podane w parametrze tekst
        ///</summary>
        ///<returns>Bool, informuje czy operacja się udała</returns>
        /// <param name="Tresc">ReadOnly parametr [List string] zawierający wpisywane dane</param>
        /// <param name="NazwaPliku">ReadOnly parametr [string] zawierający nazwę zapisywanego pliku</param>
        /// <param name="CzyZnaglowkiem">ReadOnly parametr [bool] czy dopisać nagłówek z numerem kasy</param>
        protected virtual bool ZapiszDoPliku(List<string> Tresc, string NazwaPliku, bool CzyZnaglowkiem)
        {
            BinaryWriter Zap = null;
            try
            {
                // OtworzPlikBinarny opens the file in the exchange folder. An empty Tresc with a
                // header gives the header-only input that several drivers take.
                if (!OtworzPlikBinarny(NazwaKataloguPlikowELZAB, NazwaPliku, ref Zap)) return false;
                if (CzyZnaglowkiem)
                {
                    ZapiszDoPlikuBinarnego(NaglowekElzab(), Zap);
                }
                foreach (string Lin in Tresc)
                {
                    ZapiszDoPlikuBinarnego(Lin, Zap);
                }
                Zap.Close();
            }
            catch
            {
                // Any exception while writing shows a message box and returns false.
                MBox.PokazKomunikatBledu(Narzedzia.Napisy.Napis("Brak możliwości zapisu pliku") + " " + NazwaPliku);
                return false;
            }
            return true;
        }
        
        ///<summary>
        ///Odczytuje pliki i powstałe w wyniku odczytu danych z kasy.
        ///</summary>
        ///<returns>list string, dane zapisane w pliku</returns>
        /// <param name="NazwaPliku">ReadOnly parametr [string] zawierający nazwę plikuę</param>
        /// <param name="CzyNazwaPelna">ReadOnly parametr [bool] czy albo wstawiać w nazwie nazwę katalogu plików ECR lub nie</param>
        protected virtual List<string> OdczytajZPliku(string NazwaPliku, bool CzyNazwaPelna)
        {
            BinaryReader Wej = null;
            string V = string.Empty;
            int Tr = -1;
            int R = 0;
            byte[] Tr0 = new byte[] { }, Tr1 = new byte[] { };

            List<string> Odp = new List<string>();

            // A full name is used as given. Otherwise the name is taken relative to the exchange
            // folder.
            string NazwaPelna = CzyNazwaPelna ? NazwaPliku : NazwaKataloguPlikowELZAB + "\\" + NazwaPliku;
            // A missing file returns an empty list without any message. A file that fails to open
            // is reported and also gives an empty list.
            if (File.Exists(NazwaPelna))
            {
                try
                {
                    Wej = new BinaryReader(new FileStream(NazwaPelna, FileMode.Open), Encoding.Default);
                }
                catch 
                {
                    WyslijKomunikat( Narzedzia.Napisy.Napis("Błąd otwarcia pliku") + " " + NazwaPelna,3);
                    return Odp;
                }
                R = (int)Wej.BaseStream.Length;
                Tr0 = new byte[R];
                Tr0 = Wej.ReadBytes(R);
                Wej.Close();
                // Bytes are split at every CR or LF, and runs between two breaks of length zero
                // are dropped, so "A CR LF B CR LF" gives "A" and "B". Bytes after the last break
                // are not returned.
                for (int NL = 0; NL < Tr0.Length; NL++)
                {
                    if (Tr0[NL] == 13 || Tr0[NL] == 10)
                    {
                        if (NL - Tr > 1)
                        {
                            Tr1 = new byte[NL - Tr - 1];
                            for (int NO = Tr + 1; NO < NL; NO++) Tr1[NO - Tr - 1] = Tr0[NO];
                            // Each line's bytes are turned into text by Kodowanie.ZWprost.
                            V = Narzedzia.Kodowanie.ZWprost(Tr1);
                            Odp.Add(V);
                        }
                        Tr = NL;
                    }
                }
            }
                        
            return Odp;
        }
        

        ///<summary>
        ///Odczytuje numer i podtyp kasy (do pliku Test_out.ELZ)
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte ONrKAsy()
        {
            // RAPORT.TXT is deleted before each driver run, so the status read afterwards comes
            // from this run.
            UsuwanieRaportTXT();

            // A driver that UruchomDriver cannot run gives status 1, and a run that leaves no
            // RAPORT.TXT gives 0.
            if(UruchomDriver("ONrKasy.exe","Test_in.ELZ Test_out.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }
        
        ///<summary>
        ///Ustawia w kasie podany numer
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte ZNrKAsy()
        {
            UsuwanieRaportTXT();

            if (UruchomDriver("ZNrKasy.exe", "Test_in.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Odczytuje sprzedaż towarów i opakowań do plików wskazanych w pliku wejściowym SPRZIN.ELZ
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte OSpOpMax()
        {
            UsuwanieRaportTXT();

            // SPRZIN.ELZ names the temporary file and the two summary output files the driver
            // writes.
            if (UruchomDriver("OSpOpMax.exe", "SPRZIN.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Drukuje charakterystyke kasy - tu używane do odczytu numeru unikatowego kasy
        ///</summary>
        ///<returns>liczba bajtu 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte ONrUnik()
        {
            UsuwanieRaportTXT();

            // Test writes Test_in.ELZ with the "$nr_unik" line before calling this method.
            if (UruchomDriver("ONrUnik", "Test_in.ELZ Test_out.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Odczytuje kody grup (przepisuje do GRODOUT.ELZ)
        ///</summary>
        ///<returns>liczba bajtu 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte OGrupa()
        {
            UsuwanieRaportTXT();

            // Callers write GRODIN.ELZ header only and drop the first three lines of GRODOUT.ELZ.
            if (UruchomDriver("OGrupa", "GRODIN.ELZ GRODOUT.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Obsługa dodatkowych kodów kreskowych w kasie (plik wejściowy KDBARIN.ELZ)
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte KdBarMax()
        {
            UsuwanieRaportTXT();

            // Callers write KDBARIN.ELZ header only before this call.
            if (UruchomDriver("kdbarmax", "KDBARIN.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Zapisuje w kasie grupy, zgodnie z informacjami w pliku wejściowym GRDOIN.ELZ
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte ZGrupa()
        {
            UsuwanieRaportTXT();

            // GRDOIN.ELZ holds one line per group slot, with the number padded to two digits.
            if (UruchomDriver("ZGrupa", "GRDOIN.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Odczytuje maksymalną dostępną w kasie ilośc towarów oraz ilości towarów zaprogramowanych
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte TowarMax()
        {
            UsuwanieRaportTXT();

            // TOODOUT.ELZ lines are parsed by the TowarElzab string constructor.
            if (UruchomDriver("TowarMax", "TOODIN.ELZ TOODOUT.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Kasuje zaprogramowane towary (plik TUSUNIN.ELZ zawiera numery towarów do usunięcia)
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte KTowar()
        {
            UsuwanieRaportTXT();

            // TUSUNIN.ELZ lines are "$" followed by the item number.
            if (UruchomDriver("KTowar", "TUSUNIN.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Zmienia towary (zmiana cen i opisu)
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte ZCTowar()
        {
            UsuwanieRaportTXT();

            // TZMIANIN.ELZ lines come from TowarDoProgramowania.
            if (UruchomDriver("ZCTowar", "TZMIANIN.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Programuje towary
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte ZBPTowar()
        {
            UsuwanieRaportTXT();

            // Both new items and, in the semaphore mode, code 4 items are sent through
            // TPROGIN.ELZ.
            if (UruchomDriver("ZBPTowar", "TPROGIN.ELZ TPROGOUT.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Programuje towary mocno zmienione
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte ZBPTowarMocneZmiany()
        {
            UsuwanieRaportTXT();

            // Runs the same driver as ZBPTowar, but with the major-change input and output files.
            if (UruchomDriver("ZBPTowar", "TPROGZIN.ELZ TPROGZOUT.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Programuje jednostki miary
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte ZJednost()
        {
            UsuwanieRaportTXT();

            // JEDNOIN.ELZ holds all 16 unit lines.
            if (UruchomDriver("zjednost", "JEDNOIN.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Odczytuje ilość programowanych klawiszy szybkiego dostępu
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte OKlawisz()
        {
            UsuwanieRaportTXT();

            // KLAWOUT.ELZ lines are read back in Zaprogramuj to find the keys in use.
            if (UruchomDriver("OKlawisz", "KLAWIN.ELZ KLAWOUT.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Programuje dodatkowe kody kreskowe
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte ZDBarKod()
        {
            UsuwanieRaportTXT();

            // EANDODIN.ELZ lines pair a padded item number with a barcode.
            if (UruchomDriver("zdbarkod", "EANDODIN.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Kasuje klawisze funkcyjne
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte KKlawisz()
        {
            UsuwanieRaportTXT();

            // KLUSIN.ELZ lines are the first fields of the used key lines from KLAWOUT.ELZ.
            if (UruchomDriver("KKlawisz", "KLUSIN.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Programuje klawisze funkcyjne
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte ZKlawisz()
        {
            UsuwanieRaportTXT();

            // KLAWIN.ELZ lines pair a key character from KlawiszElzab with an item number.
            if (UruchomDriver("ZKlawisz", "KLAWIN.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Drukuje raport pozycji usuniętych
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte DrukRap()
        {
            List<string> In = new List<string>();
            // The input holds the header and a single "$0" line.
            In.Add("$0");
            if (!ZapiszDoPliku(In, "DRUKRAP.ELZ", true))
            {
                WyslijKomunikat("Brak możliwości zapisu pliku wejściowego do raportu pozycji usuniętych", 3);
                return 1;
            }
            UsuwanieRaportTXT();
            byte i = UruchomDriver("DrukRap", "DRUKRAP.ELZ OUTPUTRA.ELZ") ? WynikOdczytuRaportu() : (byte)1;
            if (i == 0)
            {
                // After a successful report the calling thread is blocked for 6 seconds before
                // returning.
                System.Threading.Thread.Sleep(6000);
            }
            return i;
        }

        ///<summary>
        ///Drukuje raport dobowy
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte DrukRapD()
        {
            List<string> In = new List<string>();
            In.Add("$0");
            if (!ZapiszDoPliku(In, "DRUKRAPD.ELZ", true))
            {
                WyslijKomunikat("Brak możliwości zapisu pliku wejściowego do raportu dobowego", 3);
                return 1;
            }
            UsuwanieRaportTXT();
            byte i = UruchomDriver("DrukRapD", "DRUKRAPD.ELZ OUTPUTRD.ELZ") ? WynikOdczytuRaportu() : (byte)1;
            if (i == 0)
            {
                System.Threading.Thread.Sleep(6000);
            }
            else
            {
                // Statuses 1, 2, 3, 4 and 236 are shown with an explanation. Any other non-zero
                // status is returned with no message here.
                string o1 = "";
             switch(i)
                {
                 case 1: o1 = "rozpoczęty paragon";break;
                 case 2: o1 = "problem z drukarka (brak papieru, podniesiona głowica)"; break;
                 case 3: o1 = "inne przyczyny (brak komunikacji z kontrolerem drukarki, nie wpisane dane użytkownika, w pamięci dokument do wydrukowania, moduł przeszedł w tryb tylko odczyt)";break;
                 case 4:
                 case 236: o1 = "kasa nie jest w trybie sprzedaży (w pierwszej linii na wyświetlaczu nie ma napisu TRYB SPRZEDAŻY";break;
             }
                if(o1.Length>0)
                {
                    MBox.PokazKomunikatBledu(o1);
                }
            }

            return i;
        }
        

        ///<summary>
        ///Odczytuje wartość licznika z ostatnim nr paragonu fiskalnego
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte ONrParag()
        {
            UsuwanieRaportTXT();

            // NRPARAGIN.ELZ is header only, and NRPARAGOUT.ELZ carries the receipt counter on its
            // fourth line.
            if (UruchomDriver("onrparag", "NRPARAGIN.ELZ NRPARAGOUT.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }
        
        ///<summary>
        ///Definiuje towary w klawiszach, klawisze określa plik wejściowy KLAWIN.ELZ
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte KDefMAx()
        {
            UsuwanieRaportTXT();

            // Callers write KLAWIN.ELZ header only before this call.
            if (UruchomDriver("KDefKMax", "KLAWIN.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }
        
        ///<summary>
        ///Definiuje towary w klawiszach (na podstawie pliku)
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte ZDefKlaw()
        {
            UsuwanieRaportTXT();

            // KLAWIN.ELZ lines here hold key number, item number and three "0" fields.
            if (UruchomDriver("ZDefKlaw", "KLAWIN.ELZ"))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }
        
        ///<summary>
        ///Odczytuje pozycje paragonowe do pliku podanego w parametrze (programem OPSpRoz4.exe)
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte opsproz4(string NazwaPlikuPozycji)
        {
            UsuwanieRaportTXT();

            // The position file path is quoted, so a folder path with spaces stays one argument.
            if (UruchomDriver("OPSpRoz4.exe", "PPAR.ELZ \"" + NazwaPlikuPozycji + "\""))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        ///<summary>
        ///Odczytuje pozycje paragonowe do pliku podanego w parametrze (programem OPSpRoz.exe)
        ///</summary> 
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        protected virtual byte opsproz(string NazwaPlikuPozycji)
        {
            UsuwanieRaportTXT();

            // Same argument layout as opsproz4, with the other position driver.
            if (UruchomDriver("OPSpRoz.exe", "PPAR.ELZ \"" + NazwaPlikuPozycji + "\""))
            {
                return WynikOdczytuRaportu();
            }
            else
            {
                return 1;
            }
        }

        
        ///<summary>
        ///Usuwa plik RAPORT.TXT
        ///</summary>
        private void UsuwanieRaportTXT()
        {
            if (File.Exists(NazwaKataloguPlikowELZAB + @"\RAPORT.TXT"))
            {
                try
                {
                    // A failed delete is ignored.
                    File.Delete(NazwaKataloguPlikowELZAB + @"\RAPORT.TXT");
                }
                catch
                {
                }
            }
        }
        
        ///<summary>
        ///Odczytuje wynik pracy drajwerów z pliku RAPORT.TXT
        ///</summary>
        ///<returns>liczba bajtu. 0 - jeżeli operacja powiodła się</returns>
        private byte WynikOdczytuRaportu()
        {
            try
            {
                // No RAPORT.TXT counts as success and returns 0.
                if (File.Exists(NazwaKataloguPlikowELZAB + @"\RAPORT.TXT"))
                {
                    List<string> e = OdczytajZPliku("RAPORT.TXT", false);

                    // A report with fewer than three lines gives status 10.
                    if (e.Count > 2)
                    {
                        // The second line, trimmed and with its first character dropped, is read
                        // up to its first character that lzstring.IsNumeric rejects. For example,
                        // "$12 text" gives 12.
                        string Odp = e[1].Trim().Substring(1);
                        int i = 0;
                        for (; i < Odp.Length; i++)
                        {
                            if (!Narzedzia.lzstring.IsNumeric(Odp[i]))
                            {
                                break;
                            }
                        }
                        Odp = Odp.Substring(0, i);
                        return Convert.ToByte(Odp);
                    }
                    else
                    {
                        return 10;
                    }
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                // Any exception, such as a line with no leading digits or a value above 255, gives
                // status 99.
                return 99;
            }

        }

        
    }
}
