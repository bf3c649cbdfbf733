/*
 * Drives a POSNET COMBO/NEO register through an external driver program in the Ecr subfolder of
 * the working directory. Each operation runs the driver with a command word and judges the outcome
 * from the driver's output log. Reading takes the sales file the driver leaves behind, copies each
 * line to a timestamped archive in Ecr\OLD, and replays its semicolon-separated records as SQL
 * shift, receipt, cash-document and order calls before deleting the file. Programming builds
 * fixed-width .pos files from database data and runs the driver with PROGRAM; in shop mode it then
 * records each product id listed in TowaryOK.pos. The field Czytak is shared: the log check, the
 * sales reading and the TowaryOK reading each open a new reader into it.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using Narzedzia;
using Aplikacja;
using SQLDostep;
using Zestawienia;
using Kontrolki;

namespace KasyECR
{
    /// <summary>
    /// Register variant with a shop mode and an "OLD" mode. The mode is fixed in the constructor
    /// and changes which product file layout is written and how packaging is filtered.
    /// </summary>
    public class ECRCombo : ECRAbstrakcyjna
    {
        /// <summary>
        /// Shared reader. UruchomDriverCombo, Odczytaj and Zaprogramuj each assign a fresh
        /// StreamReader to it, so whatever it held before is replaced.
        /// </summary>
        private StreamReader Czytak;

        /// <summary>
        /// Reported to the base class as the driver's running time; the getter always returns 1500.
        /// </summary>
        protected override int CzasDzialaniaDriveraWSekundach { get { return 1500; } }
        protected override bool CzyPobieracTowaryUsuwane { get { return true; } }
        /// <summary>
        /// Immediate saving follows the mode, so it is off for any "OLD" subtype.
        /// </summary>
        public override bool CzyZapisujeDaneNaBiezaco { get { return CzyTypSklepowy; } }

        /// <summary>
        /// Starts as true and is switched off only by the constructor. It selects TowarSklep.pos or
        /// towary.pos, the packaging filter, and whether TowaryOK.pos is read after programming.
        /// </summary>
        public bool CzyTypSklepowy = true;

        /// <summary>
        /// Both log paths are built by plain concatenation before Path.Combine. If the working
        /// directory is C:\App, NazwaLogu becomes C:\App\Ecr\output.txt.
        /// </summary>
        public ECRCombo(int SSPID):base(SSPID)
        {
            KatalogDrivera = "\\Ecr\\";
            NazwaDrivera = "PosnetComboDriver.exe";
            NazwaLogu = Path.Combine(Environment.CurrentDirectory + KatalogDrivera, "output.txt");
            NazwaHistorii = Path.Combine(Environment.CurrentDirectory + KatalogDrivera, "log.rtf");
            // ToUpper makes the test case-insensitive, so "old", "Old" or any subtype name that
            // merely contains OLD selects the non-shop mode.
            if (NazwaPodTypu.ToUpper().Contains("OLD"))
            {
                CzyTypSklepowy = false;
            }
        }

        /// <summary>
        /// Clearing is a single driver run with the KASUJ command; it reports only the driver's
        /// success.
        /// </summary>
        public override bool Wyczysc() { return UruchomDriverCombo("KASUJ"); }

        /// <summary>
        /// Name length 24 matches the width used for every name field written in Zaprogramuj.
        /// </summary>
        public override byte DlugoscNazwyTowaru() { return 24; }
        /// <summary>
        /// Register product numbers are mapped to visible numbers. The ZAM branch of Odczytaj calls
        /// base.PrzekodujTowar directly and does not use this override.
        /// </summary>
        protected override int PrzekodujTowar(int Wejsciowy) { return PrzekodujTowarNaNumerWidoczny(Wejsciowy); }
        
        /// <summary>
        /// Uruchamia drivera i odczytuje logi. Zwraca czy się powiodło.
        /// </summary>
        /// <param name="ParametryUruchomienioweDrivera">Parametry wywołania do drivera</param>
        /// <returns>Zwraca czy się powiodło</returns>
        protected bool UruchomDriverCombo(string ParametryUruchomienioweDrivera)
        {
            //Będzie maksymalnie 3 próby uruchomienia drivera 
            //Czyści logi jeżeli takie istnieją
            if (File.Exists(NazwaLogu)) { File.Delete(NazwaLogu); }
            // Both logs are deleted once, before all attempts, so nothing left from an earlier run
            // is read as this run's result.
            if (File.Exists(NazwaHistorii)) { File.Delete(NazwaHistorii); }
            // Allows up to three attempts. An attempt is used up when the driver fails to start,
            // when output.txt is missing, or when the log contains ERROR.
            int licznik = 3;
            while (licznik > 0)
            {
                licznik--;                
                // The driver receives the trimmed connection description and the command, joined
                // by one space.
                if (!UruchomDriver(OpisPolaczenia.Trim() + " " + ParametryUruchomienioweDrivera))
                {
                    WyslijKomunikat(Napisy.Napis("Błąd uruchomienia drivera") + " "
                        + ParametryUruchomienioweDrivera + " " + Uruchomienie.OpisBledu, 3);
                }
                else
                {
                    // If the driver ran but wrote no output.txt, nothing is reported and the loop
                    // simply tries again.
                    if (File.Exists(NazwaLogu))
                    {
                        try
                        {
                            // If the log cannot be opened, the failure is reported and the attempt
                            // ends without a result.
                            Czytak = new StreamReader(NazwaLogu, Encoding.Default);
                        }
                        catch
                        {
                            Czytak = null;
                            WyslijKomunikat(Napisy.Napis("Błąd otwarcia pliku") + " " + NazwaLogu, 3);
                        }
                        if (Czytak != null)
                        {
                            string tresc = Czytak.ReadToEnd();
                            Czytak.Close();
                            // Success depends only on the substring ERROR being absent from the
                            // whole log. On error, the lines from the second one onward are sent
                            // as level-1 messages. Splitting on '\n' leaves a trailing '\r' on
                            // each line of a CRLF file.
                            if (tresc.Contains("ERROR"))
                            {
                                String[] tmp = tresc.Split('\n');
                                for (int i = 1; i < tmp.Length; i++)
                                {
                                    WyslijKomunikat(tmp[i], 1);
                                }
                            }
                            else
                            {
                                // The first clean log ends the retries, so the remaining attempts
                                // are never run.
                                return true;
                            }
                        }
                    }
                }
            }
            // Reached only after all three attempts have failed.
            return false;
        }

        public override string NazwaTypuKasy() { return "POSNET COMBO/NEO"; }

        /// <summary>
        /// Gets DaneKasowe.pos, either by renaming a Sprzedaz file or by asking the user about a
        /// leftover copy, and optionally runs the driver with CZYTAJ. It then replays the file
        /// record by record. A shift is opened on the first cash or receipt record and closed on
        /// RFSK and at the end. Orders are collected and saved as one document. On success it
        /// deletes the processed files and returns true; any failed SQL call returns false and
        /// leaves DaneKasowe.pos in place.
        /// </summary>
        public override bool Odczytaj()
        {
            // Collects ZAM lines across the whole file; the collected lines are saved once after
            // the loop.
            LinijkiZamowieniaZKasy = string.Empty;
            int PobranyNumerRaportu = 0;
            int PrzekodowanyTowar = 0;
            int PrzekodowanyRodzaj = 0;
            int UzyskanyDrugiNumerRaportu = 0;
            byte PrzekodowanaForma = 0;
            string[] czesci = new string[] { };
            String LineC = "";
            String paragonTowary = "";
            DateTime DataZeSprzedazy = DateTime.Now;
            //Ustawienie domyślnej daty zamówienia
            DateTime DataRealizacjiDomyslna = DateTime.Now;
            int DzienRealizacji = 0;
            byte FormaZParagonu = 0;
            decimal WartoscPlatnosci = 0;
            decimal Ilosc_Zamawiana = 0;
            // Orderer number defaults to 1 whenever a ZAM record gives no usable second part.
            byte sprzedawca = 1;
            // Starts as true, meaning the driver is run. It becomes false only when the user
            // declines to read again while data is already waiting.
            bool Blokada = true;
            //Przepisanie danych zdarzeń z pliku odczytanego z kasy do programu


            //Renomiowanie plików
            if (File.Exists(Path.Combine(Environment.CurrentDirectory + KatalogDrivera, "Sprzedaz" + NrKasy.ToString().Trim().PadLeft(3,'0') + ".pos"))
                && (!File.Exists(Path.Combine(Environment.CurrentDirectory + KatalogDrivera, "DaneKasowe.pos"))))
            {
                // The source name pads the register number to three digits, so register 7 gives
                // Sprzedaz007.pos. The rename happens only when DaneKasowe.pos is absent, so an
                // unprocessed earlier file is never overwritten.
                File.Move(Path.Combine(Environment.CurrentDirectory + KatalogDrivera, "Sprzedaz" + NrKasy.ToString().Trim().PadLeft(3, '0') + ".pos"),
                        Path.Combine(Environment.CurrentDirectory + KatalogDrivera, "DaneKasowe.pos"));
            }

            if (File.Exists(Path.Combine(Environment.CurrentDirectory + KatalogDrivera, "DaneKasowe.pos")))
            {
                // Yes sets Blokada to true, which runs the driver with CZYTAJ. No skips the driver
                // and processes the file that is already there.
                if ((Kontrolki.MBox.Show(Napisy.Napis("Czy chcesz pobrać z kasy ?")
                    , Napisy.Napis("Uwaga istnieją dane odczytane"), MessageBoxButtons.YesNo
                    , MessageBoxIcon.Question)) == System.Windows.Forms.DialogResult.Yes)
                {
                    Blokada = true;
                }
                else
                {
                    Blokada = false;
                }

            }


            if (Blokada)
            {
                if (!UruchomDriverCombo("CZYTAJ")) { return false; }
            }

            // The database data is loaded before any record is parsed. A failure stops the read
            // before the sales file is opened.
            if (!PobierzDaneDoProgramowaniaKasy())
            {
                WyslijKomunikat(Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
                return false;
            }

            // Without DaneKasowe.pos there is nothing to replay, even when the driver reported
            // success.
            if (!File.Exists(Path.Combine(Environment.CurrentDirectory + KatalogDrivera, "DaneKasowe.pos")))
            {
                WyslijKomunikat(Napisy.Napis("Brak danych odczytanych z kasy"), 3);
                return false;
            }


            // If the archive folder cannot be created, only an error box is shown. Creating the
            // archive writer then fails too, and the read continues without an archive copy.
            String backupowanie = Environment.CurrentDirectory + KatalogDrivera + "\\OLD";
            if (!System.IO.Directory.Exists(backupowanie))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(backupowanie);
                }
                catch (Exception ex)
                {
                    MBox.PokazKomunikatBledu(ex.Message);
                }
            }

            StreamWriter backupPlikWynikowy = null;

            try
            {
                Czytak = new StreamReader(Path.Combine(Environment.CurrentDirectory + KatalogDrivera, "DaneKasowe.pos"), Encoding.Default);
            }
            catch
            {
                Czytak = null;
                WyslijKomunikat(Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\DaneKasowe.pos", 3);
                return false;
            }
            try
            {
                // The archive name is Odczyt, the unpadded register number, an underscore and a
                // 14-digit timestamp. It is opened in append mode.
                backupPlikWynikowy = new StreamWriter(backupowanie + "\\Odczyt" + NrKasy.ToString().Trim() + "_" 
                    + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pos"
                , true, Encoding.Default);
            }
            catch
            {
                WyslijKomunikat(Napisy.Napis("Błąd tworzenia pliku") + " " + backupowanie + "\\Odczyt" 
                    + NrKasy.ToString().Trim() + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pos", 3);
            }

            //Linijka jest czytana jak dziennik sprzedaży - Format sprzedaz.fmt

            DateTime DataOtwarcia = DateTime.Now;
            bool OtwartaZmiana = false;
            int LClientPOS = 0;
            // A blank line ends processing just as the end of file does.
            while (!string.IsNullOrEmpty(LineC = Czytak.ReadLine()))
            {
                if (backupPlikWynikowy != null)
                {
                    // Every line read by this outer loop is archived before it is parsed. Lines
                    // read by the look-ahead below are not.
                    backupPlikWynikowy.WriteLine(LineC);
                }
                // Counts the lines this loop has consumed, so the reader can be returned to the
                // same place after the look-ahead.
                LClientPOS++;

                // Field 1 holds the record type. Only records with at least three fields are
                // examined.
                czesci = LineC.Split(';');
                if (czesci.Length > 2)
                {
                    if ((czesci[1] == "KP") || (czesci[1] == "KW"))
                    {
                        // Field 3 holds the amount in hundredths. KP is positive and KW is
                        // negative, so a KW record with 1250 gives -12.50.
                        WartoscPlatnosci = (czesci[1] == "KP" ? 1 : -1) * KonwersjaString2Decimal(czesci[3]) / 100;
                        PrzekodowanaForma = PrzekodujFormePlatnosci(Convert.ToByte(czesci[2]));
                        PrzekodowanyRodzaj = PrzekodujKelnera(Convert.ToInt32(czesci[4]));
                        // The record is skipped silently unless both the payment form and the
                        // waiter map to positive ids.
                        if ((PrzekodowanaForma > 0) && (PrzekodowanyRodzaj > 0))
                        {
                            // Before the first cash document, the shift opening time is taken from
                            // the first ENDP record in the rest of the file. If no ENDP record is
                            // found, the current time is used.
                            if (!OtwartaZmiana)
                            {
                                DataOtwarcia = DateTime.Now;
                                //ustalenie daty otwarcia zmiany
                                while (!string.IsNullOrEmpty(LineC = Czytak.ReadLine()))
                                {
                                    czesci = LineC.Split(';');
                                    if ((czesci.Length > 2) && (czesci[1] == "ENDP"))
                                    {
                                        DataOtwarcia = WalkaZNullami.DateTime2DateTime(czesci[3]);
                                        break;
                                    }
                                }
                                // Reopening the file and reading LClientPOS lines puts the reader
                                // back on this KP/KW line. The next ReadLine then continues right
                                // after it, and re-splitting restores czesci for the remaining
                                // type checks.
                                Czytak.Close();
                                try
                                {
                                    Czytak = new StreamReader(Path.Combine(Environment.CurrentDirectory + KatalogDrivera, "DaneKasowe.pos"), Encoding.Default);
                                }
                                catch
                                {
                                    Czytak = null;
                                    WyslijKomunikat(Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "\\DaneKasowe.pos", 3);
                                    return false;
                                }
                                for (int yy = 0; yy < LClientPOS; yy++)
                                {
                                    LineC = Czytak.ReadLine();
                                }
                                czesci = LineC.Split(';');

                                // Opens the shift for this register with the found opening time
                                // and a description that carries today's date.
                                if (!SqlKomendy.SystemZewnetrznyOtwarcieZmiany(Polaczenie, NrKasy, DataOtwarcia, "Odczyt kasy " + SqlKonw.Dat(DateTime.Now)))
                                {
                                    WyslijKomunikat(Napisy.Napis("Bład otwarcia zmiany"), 3);
                                    Czytak.Close();
                                    return false;
                                }
                                OtwartaZmiana = true;
                            }

                            // Each record becomes a cash-bank document dated with the shift
                            // opening time. Its type is 101 for a positive amount and 102
                            // otherwise, so a zero amount also gets 102. A result of 0 or less
                            // ends the read without a message.
                            if (SqlKomendy.EdytujDokumentKasowoBankowy(Polaczenie, 0, DataOtwarcia, IDKasy, Napisy.Napis("Przepisane z kasy ECR") + " "
                                + SqlKonw.Dat(DateTime.Now), (byte)(WartoscPlatnosci > 0 ? 101 : 102), 0, WartoscPlatnosci,
                                0, 0, 0, PrzekodowanyRodzaj, PrzekodowanaForma, 0, 0, 0, false, null) <= 0)
                            {
                                return false;
                            }

                        }
                    }
                    // Keeps the report number from field 2. At the end it names the Sprzedaz file
                    // to delete.
                    if (czesci[1] == "START") { PobranyNumerRaportu = WalkaZNullami.Int2Int(czesci[2]); }
                    if ((czesci[1] == "PLU"))
                    {
                        // Field 3 is the quantity in thousandths and field 4 the line value in
                        // hundredths. The unit price is therefore value/100 ÷ qty/1000 =
                        // value*10/qty. With 2000 and 500 this gives quantity 2 and price 2.5.
                        // Each item adds five separated fields: product, quantity, price, 1 and 0.
                        PrzekodowanyTowar = PrzekodujTowar(WalkaZNullami.Int2Int(czesci[2].Trim()));
                        if (PrzekodowanyTowar > 0)
                        {
                            paragonTowary += PrzekodowanyTowar.ToString().Trim() + DaneStale.Separator;
                            paragonTowary += SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(czesci[3].Trim()) / 1000) + DaneStale.Separator;
                            paragonTowary += SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(czesci[4].Trim()) * 10 / WalkaZNullami.Decimal2Decimal(czesci[3].Trim())) + DaneStale.Separator;
                            paragonTowary += "1" + DaneStale.Separator + "0" + DaneStale.Separator;
                        }
                        else
                        {
                            // An unknown product only raises an error box. The line is left off
                            // the receipt and reading goes on.
                            MBox.PokazKomunikatBledu(Napisy.Napis("Brak towaru o id") + " " + czesci[2]);
                        }
                    }
                    if ((czesci[1] == "WOPAK"))
                    {
                        // Deposit packaging issued on the receipt uses the same field layout and
                        // arithmetic as PLU.
                        PrzekodowanyTowar = PrzekodujTowar(WalkaZNullami.Int2Int(czesci[2].Trim()));
                        if (PrzekodowanyTowar > 0)
                        {
                            paragonTowary += PrzekodowanyTowar.ToString().Trim() + DaneStale.Separator;
                            paragonTowary += SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(czesci[3].Trim()) / 1000) + DaneStale.Separator;
                            paragonTowary += SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(czesci[4].Trim()) * 10 / WalkaZNullami.Decimal2Decimal(czesci[3].Trim())) + DaneStale.Separator;
                            paragonTowary += "1" + DaneStale.Separator + "0" + DaneStale.Separator;
                        }
                        else
                        {
                            MBox.PokazKomunikatBledu(Napisy.Napis("Brak opakowania o id") + " " + czesci[2]);
                        }
                    }
                    if (czesci[1] == "ZOPAK")
                    {
                        PrzekodowanyTowar = PrzekodujTowar(WalkaZNullami.Int2Int(czesci[2].Trim()));
                        if (PrzekodowanyTowar > 0)
                        {
                            paragonTowary += PrzekodowanyTowar.ToString().Trim() + DaneStale.Separator;
                            // Returned packaging negates only the quantity. With 1000 and 50 this
                            // gives quantity -1 and price 0.5.
                            paragonTowary += SqlKonw.Dec(-WalkaZNullami.Decimal2Decimal(czesci[3].Trim()) / 1000) + DaneStale.Separator;
                            paragonTowary += SqlKonw.Dec(WalkaZNullami.Decimal2Decimal(czesci[4].Trim()) * 10 / WalkaZNullami.Decimal2Decimal(czesci[3].Trim())) + DaneStale.Separator;
                            paragonTowary += "1" + DaneStale.Separator + "0" + DaneStale.Separator;
                        }
                        else
                        {
                            Kontrolki.MBox.PokazKomunikatBledu(Napisy.Napis("Brak towaru o id") + " " + czesci[2]);
                        }
                    }
                    // The payment form is kept for the following ENDP record. It is not reset
                    // afterwards, so a receipt without a PLAT record reuses the previous form, or
                    // 0 at the start.
                    if ((czesci[1] == "PLAT") ) { FormaZParagonu = PrzekodujFormePlatnosci((byte)WalkaZNullami.Int2Int(czesci[2])); }
                    // ENDP closes a receipt. Field 2 goes into PrzekodowanyRodzaj, or 0 if it is
                    // not numeric. Field 3 is the sale date, and field 4 is mapped through
                    // PrzekodujKelnera.
                    if ((czesci[1] == "ENDP"))
                    {
                        if (!int.TryParse(czesci[2], out PrzekodowanyRodzaj))
                        {
                            PrzekodowanyRodzaj = 0;
                        }
                        try
                        {
                            DataZeSprzedazy = WalkaZNullami.DateTime2DateTime(czesci[3]);
                            UzyskanyDrugiNumerRaportu = PrzekodujKelnera(WalkaZNullami.Int2Int(czesci[4]));
                        }
                        catch
                        {
                            // If the date or waiter cannot be read, the current time is used and
                            // waiter 1 is mapped instead.
                            DataZeSprzedazy = DateTime.Now;
                            UzyskanyDrugiNumerRaportu = PrzekodujKelnera(1);
                        }
                        if (!OtwartaZmiana)
                        {
                            // With no open shift, for example when no KP/KW record came first, the
                            // receipt's own date opens the shift.
                            DataOtwarcia = DataZeSprzedazy;
                            if (!SqlKomendy.SystemZewnetrznyOtwarcieZmiany(Polaczenie, NrKasy, DataOtwarcia, "Odczyt kasy " + SqlKonw.Dat(DateTime.Now)))
                            {
                                WyslijKomunikat(Napisy.Napis("Bład otwarcia zmiany"), 3);
                                Czytak.Close();
                                return false;
                            }
                            OtwartaZmiana = true;
                        }
                        String opisPlus = "";
                        try
                        {
                            // Combines the date text from field 3 with the daily number from field
                            // 6. A shorter record throws, which is caught, and the description is
                            // left empty.
                            opisPlus = czesci[3] + " " + Napisy.Napis("Nr dzienny") + " " + czesci[6];
                        }
                        catch
                        {
                            opisPlus = "";
                        }
                        // Writes the items collected since the previous ENDP record as one
                        // transaction. A failure closes the reader and ends the read.
                        if (!SqlKomendy.SystemZewnetrznyTransakcjaZNumeremIOpisem(Polaczenie, NrKasy, FormaZParagonu, true, UzyskanyDrugiNumerRaportu, paragonTowary,
                            DataZeSprzedazy, PrzekodowanyRodzaj, opisPlus))
                        {
                            WyslijKomunikat(Napisy.Napis("Bład zapisu transakcji"), 3);
                            Czytak.Close();
                            return false;
                        }
                        // Clearing here makes each ENDP record carry only its own receipt's items.
                        paragonTowary = "";
                    }
                    // RFSK closes the open shift. A later KP/KW or ENDP record opens a new one, so
                    // a file with several reports produces several shifts.
                    if (czesci[1] == "RFSK")
                    {
                        if (OtwartaZmiana)
                        {
                            if (!SqlKomendy.SystemZewnetrznyZamkniecieZmiany(Polaczenie, NrKasy))
                            {
                                WyslijKomunikat(Napisy.Napis("Bład zamknięcia zmiany"), 3);
                                Czytak.Close();
                                return false;
                            }
                            OtwartaZmiana = false;
                        }
                    }
                    //zamówienia czesci[2] to numer
                    if (czesci[1] == "ZAM")
                    {
                        
                        PrzekodowanyTowar = base.PrzekodujTowar(WalkaZNullami.Int2Int(czesci[2].Trim()));
                        if (PrzekodowanyTowar > 0)
                        {
                            // Ordered quantity is given in thousandths, so 1500 means 1.5.
                            Ilosc_Zamawiana = WalkaZNullami.Decimal2Decimal(czesci[3].Trim()) / 1000;
                            DzienRealizacji = 0;
                            // When field 4 holds no usable day, the fulfilment date defaults to
                            // tomorrow.
                            DataRealizacjiDomyslna = DateTime.Today;
                            DataRealizacjiDomyslna = DataRealizacjiDomyslna.AddDays(1.0);
                            //datadorealizacji
                            sprzedawca = 1;
                            char[] set = new[]{
                            ','
                            ,'.'};
                            // Field 4 is split on a comma or a dot into the day and the orderer
                            // number. For example, "15.3" gives day 15 and orderer 3.
                            string[] CzesciFormatki = czesci[4].Trim().Split(set);
                            if (CzesciFormatki.Length > 0)
                            {
                                if (CzesciFormatki[0].Trim().Length > 0 && lzstring.IsNumeric(CzesciFormatki[0].Trim()))
                                {
                                    DzienRealizacji = WalkaZNullami.Int2Int(CzesciFormatki[0].Trim());//dzien realizacji
                                    DateTime temp;
                                    // A day not earlier than today falls in this month, and an
                                    // earlier day falls in next month. Either way the day is
                                    // clamped to that month's length. If today is the 20th of a
                                    // 30-day month, day 31 becomes the 30th of this month and day
                                    // 5 becomes the 5th of next month.
                                    if (DzienRealizacji >= DateTime.Today.Day)//Miesiąc bieżący
                                    {
                                        if (DzienRealizacji > IloscDni(DateTime.Today.Month, DateTime.Today.Year))
                                        {
                                            DzienRealizacji = IloscDni(DateTime.Today.Month, DateTime.Today.Year);
                                        }
                                        DataRealizacjiDomyslna = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DzienRealizacji);
                                    }
                                    else
                                    {
                                        //Miesiąc następny
                                        temp = DateTime.Today.AddMonths(1);
                                        if (DzienRealizacji > IloscDni(temp.Month, temp.Year))
                                        {
                                            DzienRealizacji = IloscDni(temp.Month, temp.Year);
                                        }
                                        DataRealizacjiDomyslna = new DateTime(temp.Year, temp.Month, DzienRealizacji);
                                    }
                                }
                                if (CzesciFormatki.Length > 1 && CzesciFormatki[1].Trim().Length > 0 && lzstring.IsNumeric(CzesciFormatki[1].Trim()))
                                {
                                    try
                                    {
                                        // An orderer number that does not convert shows its error
                                        // and falls back to 1.
                                        sprzedawca = WalkaZNullami.Byte2Byte(CzesciFormatki[1].Trim());//numer zamawiającego
                                    }
                                    catch (Exception ex)
                                    {
                                        MBox.PokazKomunikatBledu(ex.Message);
                                        sprzedawca = 1;
                                    }
                                }
                            }
                            // Each order line adds four Separator-delimited fields: product,
                            // quantity, date and orderer.
                            LinijkiZamowieniaZKasy += SqlKonw.Int(PrzekodowanyTowar) + Separator +
                                                        SqlKonw.Dec(Ilosc_Zamawiana) + Separator +
                                                        SqlKonw.Dat(DataRealizacjiDomyslna) + Separator +
                                                        SqlKonw.Byt(sprzedawca) + Separator;                                                                                                                
                        }

                    }

                }
                
             }

            //Czyszczenie
            Czytak.Close();
            // The archive writer exists only if it was created, so it is closed conditionally.
            if (backupPlikWynikowy != null)
            {
                backupPlikWynikowy.Close();
            }

            if (LinijkiZamowieniaZKasy.Length > 0)
            {
                // All orders from the file go into one document dated today with the label "ZAM
                // COMBO". A save failure is reported but does not stop the read.
                if (!ZapiszDokumentZamowienia(DateTime.Today, LinijkiZamowieniaZKasy, "ZAM COMBO"))
                {
                    WyslijKomunikat(Napisy.Napis("Błąd zapisu zamówienia"), 3);
                }
            }

            if (OtwartaZmiana)
            {
                // If the final close fails, the method returns before the files are deleted.
                // DaneKasowe.pos remains, and the next read will ask about it again.
                if (!SqlKomendy.SystemZewnetrznyZamkniecieZmiany(Polaczenie, NrKasy))
                {
                    WyslijKomunikat(Napisy.Napis("Błąd zamknięcia zmiany"), 3);
                    return false;
                }
            }
            //usuwanie wczytanego pliku            
            try
            {
                // The file name comes from the START report number, not the register number used
                // for the rename. A deletion error is reported and the read continues.
                File.Delete(Path.Combine(Environment.CurrentDirectory + KatalogDrivera,
                    "Sprzedaz" + PobranyNumerRaportu.ToString().Trim().PadLeft(3,'0') + ".pos"));
            }
            catch (Exception e)
            {
                WyslijKomunikat(Napisy.Napis("Błąd usuwania pliku") + " " + Path.Combine(Environment.CurrentDirectory + KatalogDrivera,
                    "Sprzedaz" + PobranyNumerRaportu.ToString().Trim().PadLeft(3,'0') + ".pos"), 3);
                WyslijKomunikat(e.Message, 3);
            }

            // DaneKasowe.pos is removed last, so the next read starts without the leftover-data
            // question.
            if (File.Exists(Path.Combine(Environment.CurrentDirectory + KatalogDrivera, "DaneKasowe.pos")))
            {
                File.Delete(Path.Combine(Environment.CurrentDirectory + KatalogDrivera, "DaneKasowe.pos"));
            }

            // Set only on the fully successful path.
            CzyZapisNatychmiastowy = true;
            return true;
        }

        /// <summary>
        /// Returns true without doing anything, since Odczytaj has already written all the data to
        /// SQL.
        /// </summary>
        public override bool ZapiszPobraneDane(DateTime DataOdczytu) { return true; }

        /// <summary>
        /// TEST and ZERUJ are single driver runs whose result is the log check alone.
        /// </summary>
        public override bool Test() { return UruchomDriverCombo("TEST"); }
        public override bool Wyzeruj() { return UruchomDriverCombo("ZERUJ"); }

        /// <summary>
        /// Ustawia stawki VAT w kasie
        /// </summary>
        /// <returns>Zwraca czy się powiodło</returns>
        public override bool UstawStawkiVAT()
        {
            /*format
             SETVAT|yyyy-MM-dd|HH:mm:ss|stawka1|stawka2|stawka3|stawka4|stawka5|stawka6|stawka7
             FF FE - zwolniony
             FF FF - brak stawki
             * 2300

             * */
            bool znalezione = false;
            // The command starts with the current date and time, each followed by "|". It is then
            // passed whole to the driver as its parameter.
            string DaneDoUstawienia = "SETVAT|" + DateTime.Now.ToString("yyyy-MM-dd|HH:mm:ss|");
            // Fills slots 1 to 7 in order, so exactly seven rate fields follow the time and the
            // string ends with "|".
            for (int ll = 1; ll < 8; ll++)
            {
                znalezione = false;
                // Looks up the first row whose VAT_Nr equals the slot; the rate table is fetched
                // again for each slot.
                foreach (Zestawienia.DataSety.DSVAT.VAT_VATRow WierszVAT in DanePobrane.DanePobraneKlasa.StawkiVATNaDzien().VAT_VAT.Rows)
                {
                    if (WierszVAT.VAT_Nr == ll)
                    {
                        if (WierszVAT.VAT_CzyZwolniona) { DaneDoUstawienia += "65534|"; }
                        else
                        {
                            // The percent is scaled by 100 and rounded to a whole number, so 8.5
                            // gives 850.
                            DaneDoUstawienia += (WierszVAT.VAT_Procent * 100).ToString("f0").Trim() + "|";
                        }
                        znalezione = true;
                        break;
                    }
                }
                // A slot with no matching row gets the "no rate" code.
                if (!znalezione) { DaneDoUstawienia += "65535|"; }
            }
            return UruchomDriverCombo(DaneDoUstawienia);
        }

        /// <summary>
        /// Przepisanie danych z bazy do kasy
        /// </summary>
        /// <returns>Zwraca czy się powiodło</returns>
        public override bool Zaprogramuj()
        {
            //Podlista wygenerowanych plików
            List<string> ListaPlikowTymczasowych = new List<string>();
            // Every generated file, including TowaryOK.pos, is deleted first so that no earlier
            // result is sent or read. A deletion error stops programming.
            ListaPlikowTymczasowych.Add("Grupy.pos");
            ListaPlikowTymczasowych.Add("Towary.pos");
            ListaPlikowTymczasowych.Add("Opakowan.pos");
            ListaPlikowTymczasowych.Add("Formypl.pos");
            ListaPlikowTymczasowych.Add("Kelner.pos");
            ListaPlikowTymczasowych.Add("Klawisze.pos");
            ListaPlikowTymczasowych.Add("TowarSklep.pos");
            ListaPlikowTymczasowych.Add("TowaryOK.pos");
            ListaPlikowTymczasowych.Add("JM.pos");
            String tresc = "";

            //Usuwanie plików tymczasowych
            foreach (String f in ListaPlikowTymczasowych)
            {
                if (File.Exists(Environment.CurrentDirectory + KatalogDrivera + "\\" + f))
                {
                    try
                    {
                        File.Delete(Environment.CurrentDirectory + KatalogDrivera + "\\" + f);
                    }
                    catch (Exception e)
                    {
                        WyslijKomunikat(e.Message, 3);
                        return false;
                    }
                }
            }



            //Wczytywanie i przygotowanie danych z bazy

            if (!PobierzDaneDoProgramowaniaKasy())
            {
                // Without the database data no file is generated and programming stops.
                WyslijKomunikat(Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3); return false;
            }

            // Tworzenie plików z danymi


            #region grupy.pos

            BinaryWriter PlikBinarny = null;
            // Each file is opened through the shared PlikBinarny reference; a failure to open
            // stops programming.
            if (!OtworzPlikBinarny("", "grupy.pos", ref PlikBinarny)) { return false; }

            foreach (Aplikacja.DataSety.DaneDoKas.GrupyRow Grupa in DaneProgramowania.Grupy.Rows)
            {
                // Each group record is 27 characters: a 3-character right-aligned number and a
                // 24-character name.
                tresc = StringNieDluzszyNiz(Grupa.Numer.ToString().Trim(), 3).PadLeft(3); //Numer
                tresc += StringNieDluzszyNiz(Grupa.Nazwa, 24).PadRight(24); //Nazwa grupy
                ZapiszDoPlikuBinarnego(tresc, PlikBinarny);
            }

            PlikBinarny.Close();

            #endregion            
            #region JM.pos
            if (!OtworzPlikBinarny("", "JM.pos", ref PlikBinarny)) { return false; }


            // Units of measure are numbered 1, 2, 3 and so on in order of first appearance among
            // the products.
            int candyIndex = 1;
            int candyNumberOdJednostkiMiary = 0;
            SortedList<string, int> candyListaJednostekMiary = new SortedList<string, int>();
            foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow Towar in DaneProgramowania.Towary)
            {
                if (!candyListaJednostekMiary.TryGetValue(Towar.JM, out candyNumberOdJednostkiMiary))
                {
                    candyListaJednostekMiary.Add(Towar.JM, candyIndex);                    
                    candyIndex++;
                }
            }

            // SortedList orders by unit name, so records are written alphabetically while the
            // numbers still follow first appearance. Units "szt" then "kg" give szt=1 and kg=2,
            // and the file lists kg (2) before szt (1).
            for (int ss = 0; ss < candyListaJednostekMiary.Count; ss++)
            {
                int nr = candyListaJednostekMiary.Values[ss];
                tresc = nr.ToString().Trim().PadLeft(3); //Numer
                // Names are padded to 3 characters but not cut, so a longer unit name makes its
                // record longer.
                tresc += candyListaJednostekMiary.Keys[ss].PadRight(3);

                ZapiszDoPlikuBinarnego(tresc, PlikBinarny);                
            }
            PlikBinarny.Close();
            #endregion

            if (CzyTypSklepowy)
            {
                // TowarSklep.pos               
                if (!OtworzPlikBinarny("", "TowarSklep.pos", ref PlikBinarny)) { return false; }
                foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow Towar in DaneProgramowania.Towary)
                {                
                    // The shop layout takes only non-packaging products numbered up to 60000 whose
                    // operation kind is positive.
                    if ((!Towar.CzyOpakowanie) &&(Towar.Numer <= 60000) &&(Towar.RodzajOperacji>0))
                    {
                        tresc = StringNieDluzszyNiz(Towar.Numer.ToString().Trim(), 5).PadLeft(5); //Numer
                        tresc += StringNieDluzszyNiz(Towar.KodPaskowy, 13).PadRight(13); //kod kreskowy
                        tresc += StringNieDluzszyNiz(Towar.Nazwa, 24).PadRight(24); //Nazwa                    
                        tresc += StringNieDluzszyNiz(Towar.NumerGrupy.ToString(),3).PadLeft(3);// Grupa towarowa
                        // The price is written in hundredths and the cast truncates it, so 12.345
                        // becomes 1234.
                        tresc += StringNieDluzszyNiz(((int)(Towar.CenaSprzedazy * 100)).ToString(),10).PadLeft(10);// Cena Sprzedazy
                        // VAT slots are written zero-based, so slot 1 is written as 0.
                        tresc += (Towar.StawkaVAT - 1).ToString().Trim(); // Stawka VATu          
                        tresc += Towar.PrecyzjaSprzedazy.ToString().Trim();// Precyzja sprzedazy
                        tresc += SqlKonw.Bol(!Towar.CzyCenaOtwarta); //Czy stała cena - przeciwnie do reszty
                        tresc += SqlKonw.Byt((short)Towar.RodzajOperacji);//Rodzaj Operacji
                        if (!candyListaJednostekMiary.TryGetValue(Towar.JM, out candyNumberOdJednostkiMiary))
                        {
                            candyNumberOdJednostkiMiary = 1;
                        }
                        // The unit number from the JM.pos numbering is padded to 2 digits.
                        tresc += SqlKonw.Int(candyNumberOdJednostkiMiary).PadLeft(2, '0');//Jednostka miary
                        ZapiszDoPlikuBinarnego(tresc, PlikBinarny);
                    }
                }
                PlikBinarny.Close();
            }
            else
            {
                //Towary.pos
                if (!OtworzPlikBinarny("", "towary.pos", ref PlikBinarny)) { return false; }
                foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow Towar in DaneProgramowania.Towary)
                {
                    // The old layout has no operation-kind filter. Its records stop after the
                    // fixed-price flag, without the operation kind and unit fields.
                    if ((!Towar.CzyOpakowanie) && (Towar.Numer <= 60000))
                    {
                        tresc = StringNieDluzszyNiz(Towar.Numer.ToString().Trim(), 5).PadLeft(5); //Numer
                        tresc += StringNieDluzszyNiz(Towar.KodPaskowy, 13).PadRight(13); //kod kreskowy
                        tresc += StringNieDluzszyNiz(Towar.Nazwa, 24).PadRight(24); //Nazwa                    
                        tresc += StringNieDluzszyNiz(Towar.NumerGrupy.ToString(),3).PadLeft(3);// Grupa towarowa
                        tresc += StringNieDluzszyNiz(((int)(Towar.CenaSprzedazy * 100)).ToString(),10).PadLeft(10);// Cena Sprzedazy
                        tresc += (Towar.StawkaVAT - 1).ToString().Trim(); // Stawka VATu         
                        tresc += Towar.PrecyzjaSprzedazy.ToString().Trim();// Precyzja sprzedazy
                        tresc += SqlKonw.Bol(!Towar.CzyCenaOtwarta); //Czy stała cena - przeciwnie do reszty                                             
                        ZapiszDoPlikuBinarnego(tresc, PlikBinarny);
                    }
                }
                PlikBinarny.Close();
            }

            //opakowan.pos            
            if (!OtworzPlikBinarny("", "opakowan.pos", ref PlikBinarny)) { return false; }
            foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow Towar in DaneProgramowania.Towary)
            {
                if (Towar.CzyOpakowanie)
                {
                    // In shop mode a packaging item needs a positive operation kind; in OLD mode
                    // every packaging item is written.
                    if ((Towar.RodzajOperacji > 0) ||(!CzyTypSklepowy))
                    {
                        // Packaging numbers above 65 are reported and left out of the file.
                        if (Towar.Numer > 65)
                        {
                            WyslijKomunikat(Napisy.Napis("Za duży numer opakowania") + " " + Towar.Numer.ToString()+" " + Towar.Nazwa, 3);

                        }
                        else
                        {
                            // Packaging fields come in a different order from products: number,
                            // name, price, fixed-price flag, then barcode.
                            tresc = StringNieDluzszyNiz(Towar.Numer.ToString().Trim(), 5).PadLeft(5); //Numer
                            tresc += StringNieDluzszyNiz(Towar.Nazwa, 24).PadRight(24); //Nazwa                    
                            tresc += StringNieDluzszyNiz(((int)(Towar.CenaSprzedazy * 100)).ToString(),10).PadLeft(10);// Cena Sprzedazy                        
                            tresc += SqlKonw.Bol(!Towar.CzyCenaOtwarta); //Czy stała cena - przeciwnie do reszty                                             
                            tresc += StringNieDluzszyNiz(Towar.KodPaskowy, 13).PadRight(13); //kod kreskowy
                            ZapiszDoPlikuBinarnego(tresc, PlikBinarny);
                        }
                    }
                }
            }
            PlikBinarny.Close();


            // formypl.pos
            if (!OtworzPlikBinarny("", "formypl.pos",ref PlikBinarny)) { return false; }
            foreach (Aplikacja.DataSety.DaneDoKas.FormyPlatnosciRow Forma in DaneProgramowania.FormyPlatnosci.Rows)
            {
                // Each payment-form record is the 3-character id followed by a 24-character name.
                tresc = StringNieDluzszyNiz(Forma.FPL_ID.ToString().Trim(), 3).PadLeft(3); //Numer
                tresc += StringNieDluzszyNiz(Forma.Nazwa, 24).PadRight(24); //Nazwa
                ZapiszDoPlikuBinarnego(tresc, PlikBinarny);
            }
            PlikBinarny.Close();
            //Kelner.pos
            if (DaneProgramowania.Kelnerzy.Rows.Count > 0)
            {
                if (!OtworzPlikBinarny("", "kelner.pos", ref PlikBinarny)) { return false; }
                String kasyUprawnienia = "";
                foreach (Aplikacja.DataSety.DaneDoKas.KelnerzyRow Kelner in DaneProgramowania.Kelnerzy.Rows)
                {
                    if (Kelner.PIN.Trim().Length > 0)
                    {

                        // Each record is a 4-character key number, 24-character surname,
                        // 8-character PIN, 14 permission digits and a 16-character right-aligned
                        // card.
                        tresc = StringNieDluzszyNiz(Kelner.NumerKlucza.ToString().Trim(), 4).PadLeft(4); //Numer
                        tresc += StringNieDluzszyNiz(Kelner.Nazwisko, 24).PadRight(24); //Nazwisko                    
                        tresc += StringNieDluzszyNiz(Kelner.PIN, 8).PadRight(8); //PIN                    
                        // The string builds 14 digits of 0 or 1. Kierownik sets the first and
                        // seventh digits, StornoPoZamowieniu the eighth and tenth, and Rabaty the
                        // eleventh and twelfth. The padding to 14 therefore never adds anything.
                        kasyUprawnienia = Kelner.Kierownik ? "1" : "0";
                        kasyUprawnienia += "1";//Przywracanie standardowych opłat
                        kasyUprawnienia += "1";//Zmiana ilosci liczby porcji i liczby bonów
                        kasyUprawnienia += "0";//Edycja wartosci nazwy pola (tekstu stopki?)
                        kasyUprawnienia += "1";//Edycja opcji dodatkowych systemu
                        kasyUprawnienia += "1";//Edycja daty/godziny systemowej
                        kasyUprawnienia += Kelner.Kierownik ? "1" : "0";//Obsługa menedżerska kasy
                        kasyUprawnienia += Kelner.StornoPoZamowieniu ? "1" : "0";//Anulowanie poprzednich paragonów
                        kasyUprawnienia += Kelner.StronoPrzedZamowieniem ? "1" : "0";//Storno przed zamowieniem
                        kasyUprawnienia += Kelner.StornoPoZamowieniu ? "1" : "0";//Storno po zamówieniu
                        kasyUprawnienia += "1";//Dostep do menu funkcji specjalnych
                        kasyUprawnienia += Kelner.Rabaty ? "1" : "0";//Rabaty na odwrót                    
                        kasyUprawnienia += Kelner.Rabaty ? "1" : "0";//Rabaty na towar
                        kasyUprawnienia += Kelner.ZmianaCeny ? "1" : "0";//Zmiana Ceny towaru                                   

                        tresc += StringNieDluzszyNiz(kasyUprawnienia, 14).PadRight(14,'0');

                        tresc += StringNieDluzszyNiz(Kelner.Karta, 16).PadLeft(16);
                        ZapiszDoPlikuBinarnego(tresc, PlikBinarny);
                    }
                }
                PlikBinarny.Close();
            }



            //Klawisze.pos
            if (!OtworzPlikBinarny("", "klawisze.pos", ref PlikBinarny)) { return false; }
            foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow Towar in DaneProgramowania.Towary)
            {
                if ((!Towar.CzyOpakowanie) && (Towar.Numer <= 60000))
                {
                    // Key records cover the same products as towary.pos: a 5-character key number
                    // followed by a 5-character product number.
                    tresc = StringNieDluzszyNiz(Towar.NumerKlawisza.ToString().Trim(), 5).PadLeft(5); //Numer klawisza
                    tresc += StringNieDluzszyNiz(Towar.Numer.ToString().Trim(), 5).PadLeft(5); //Numer
                    ZapiszDoPlikuBinarnego(tresc, PlikBinarny);
                }
            }
            PlikBinarny.Close();

            //Wysialnie pliku z danymi do kasy

            bool Wynik = true;
            // A failed PROGRAM run is remembered but does not stop TowaryOK.pos from being read.
            if (!UruchomDriverCombo("PROGRAM")) { Wynik = false; }
            
             if ((CzyTypSklepowy) &&(File.Exists(Path.Combine(Environment.CurrentDirectory + KatalogDrivera, "TowaryOK.pos"))))
            {
                //Zapis
                Czytak = null;
                // Opening is tried up to 10 times, 500 ms apart, which is about 5 seconds in
                // total. Setting licznik to -10 ends the loop once the file opens.
                int licznik = 10;
                while (licznik > 0)
                {
                    licznik--;
                    try
                    {
                        Czytak = new StreamReader(Path.Combine(Environment.CurrentDirectory + KatalogDrivera, "TowaryOK.pos"), Encoding.Default);
                    }
                    catch
                    {
                        Czytak = null;
                    }
                    if (Czytak == null)
                    {
                        Thread.Sleep(500);
                    }
                    else
                    {
                        licznik = -10;//Koniec                        
                    }
                }
                if (Czytak == null)
                {
                    WyslijKomunikat(Napisy.Napis("Błąd otwarcia pliku") + " " + Environment.CurrentDirectory + KatalogDrivera + "TowaryOK.pos", 3);
                    return false;
                }
                tresc = "";
                int idTowaru = 0;
                while (!string.IsNullOrEmpty(tresc = Czytak.ReadLine()))
                {
                    // Each numeric line is a programmed product id. Other lines are ignored, and a
                    // failed save is only reported.
                    if (int.TryParse(tresc, out idTowaru))
                    {
                        if (!ZapiszDaneZaprogramowanegoTowaru(idTowaru))
                        {
                            WyslijKomunikat(Napisy.Napis("Błąd zapisu informacji o towarze") + " " + idTowaru.ToString().Trim(), 3);
                        }
                    }
                }                
                Czytak.Close();
            }
            // The result reflects only the PROGRAM run; problems recording TowaryOK ids do not
            // change it.
            return Wynik;
        }
    }
}
