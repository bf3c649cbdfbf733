/*
 * Runs a fiscal cash register through the OICECR library, filling in the ECRAbstrakcyjna
 * operations. Each public operation builds a new OICECR object with PrzygotujObiektKasy from the
 * OpisPolaczenia text and the packet file. It then connects and disconnects around each phase of
 * its work. Odczytaj reads two sale record streams and maps register codes back to local item
 * numbers in DaneOdczytane.Towary. Zaprogramuj writes groups, then units, then items from
 * DaneProgramowania, and the item phase uses the unit indexes built in the unit phase. Wyczysc
 * first calls Wyzeruj, then reads PLU records from two ranges and tries to delete each one it
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Narzedzia;
using System.IO;
using System.Windows.Forms;
using static Aplikacja.DataSety.DaneDoKas;
using OICECRLib;

namespace KasyECR
{
    /// <summary>
    /// No OICECR object or connection outlives one public call, so the operations can run in any
    /// order; Wyczysc calls Wyzeruj itself before deleting anything.
    /// </summary>
    public class ECRNovitus : ECRAbstrakcyjna
    {
        /// <summary>
        /// Dots become spaces and the result is trimmed, then padded to DlugoscNazwyTowaru; for
        /// example "Mleko 2.0%" becomes "Mleko 2 0%" followed by eight spaces to reach 18
        /// characters. PadRight never shortens, so a name longer than 18 characters comes back at
        /// its full length.
        /// </summary>
        protected override string ObrobkaNazwyTowaru(string Nazwa)
        {
            // The replacement runs before Trim, so a trailing dot becomes a space and is then
            // removed: "Chleb." gives "Chleb".
            Nazwa = Nazwa.Replace('.', ' ').Trim();
            return Nazwa.PadRight((Int32)DlugoscNazwyTowaru());
        }

        public ECRNovitus(Int32 SSPID) : base(SSPID)
        {
        }

        /// <summary>
        /// This fixed width is the target length for the padding in ObrobkaNazwyTowaru.
        /// </summary>
        public override Byte DlugoscNazwyTowaru()
        {
            return 18;
        }

        public override String NazwaTypuKasy()
        {
            return "NOVITUS " + NazwaPodTypu;
        }

        private String NovitusLibraryFile
        {
            get
            {
                // The path is built from the process working directory, not from the executable's
                // folder, so changing the current directory changes where the packet file is
                // looked for.
                return Directory.GetCurrentDirectory() + @"\ECR\tango.pkd";
            }
        }

        /// <summary>
        /// Returns a configured object that is not yet connected, or null when the description is
        /// empty, the packet file is missing, no tokens remain after splitting, or the library
        /// throws; every caller checks for null and then calls Connect itself.
        /// </summary>
        protected OICECR PrzygotujObiektKasy()
        {
            String Port = string.Empty;
            int Szybkosc = 9600;
            int LiczbaBitow = 8;
            int LiczbaStopBitow = 1;
            string Adres = "";
            string PortEthernetu = "5001";
            int temp;
            string[] Polaczenie;
            OICECR kasa;

            // An empty or all-whitespace description shows a modal message box here, while the
            // other early exits report through WyslijKomunikat.
            if (OpisPolaczenia.Trim() == string.Empty)
            {
                MessageBox.Show("Brak opisu połączenia dla stanowiska sprzedaży.", "Kasy ECR Novitus");
                return null;
            }
            if (!File.Exists(NovitusLibraryFile))
            {
                WyslijKomunikat(Napisy.Napis("Nie znaleziono pliku") + " \"" + NovitusLibraryFile + "\".", 3);
                return null;
            }

            // The text is uppercased and split on comma, semicolon or pipe, with empty pieces
            // dropped; for example "com3;19200;8" gives ["COM3","19200","8"].
            Polaczenie = OpisPolaczenia.Trim().ToUpper().Split(new string[] { ",", ";", "|" }, StringSplitOptions.RemoveEmptyEntries);

            // This is reached when the description holds nothing but separators, for example
            // ",;|".
            if (Polaczenie.Length == 0)
            {
                WyslijKomunikat(Napisy.Napis("Brak parametrów połączenia"),3);
                return null;
            }

            // The test runs on the whole unsplit text, so "COM" anywhere in it selects the serial
            // branch.
            if (OpisPolaczenia.ToUpper().Contains("COM"))
            {
                WyslijKomunikat(Napisy.Napis("Połączenie przez port COM"), 1);

                // Two forms are accepted. "COM,COM3" takes the port from the second token and
                // keeps 9600 baud and 8 bits. "COM3,19200,8" takes port, speed and data bits in
                // order. The stop bits stay at 1 in both forms.
                if (Polaczenie[0] == "COM" && Polaczenie.Length > 1)
                {
                    Port = Polaczenie[1];
                }    
                else
                {
                    Port = Polaczenie[0];

                    if (Polaczenie.Length > 1)
                    {
                        // TryParse sets the out value to 0 when it fails, so the default has to be
                        // assigned again.
                        if (!Int32.TryParse(Polaczenie[1], out Szybkosc))
                            Szybkosc = 9600;
                    }
                    if (Polaczenie.Length > 2)
                    {
                        if (!Int32.TryParse(Polaczenie[2], out LiczbaBitow))
                            LiczbaBitow = 8;
                    }
                }
            }
            else
            {
                // The first token, with "IP" removed, becomes the device address; "IP HOST1;5002"
                // gives address "HOST1" and port "5002".
                Adres = Polaczenie[0].Replace("IP","").Trim();
                WyslijKomunikat(Napisy.Napis("Połączenie przez Ethernet"), 1);

                if (Polaczenie.Length > 1)
                {
                    temp = 0;
                    // A token that is not a number falls back to 5001. A numeric token goes
                    // through int and back to text, so "05002" becomes "5002".
                    if (!Int32.TryParse(Polaczenie[1], out temp))
                        temp = 5001;
                    PortEthernetu = temp.ToString().Trim();
                }
            }

            // Any exception while creating or configuring the library object turns into a null
            // return, which callers report as a connection error.
            try
            {
                kasa = new OICECR();
                kasa.PacketLibraryFile = NovitusLibraryFile;

                kasa.AutoReadNativeError = true;

                // Port is non-empty only when the COM branch above ran, so it also chooses the
                // transport.
                if (!String.IsNullOrEmpty(Port))
                {
                    kasa.ChangeDevice(0);                       //0 - port COM, 1 - Drukarka WinSpool, 3 - Przez Ethernet
                    kasa.CommOptions.Port = Port;               //nazwa portu komunikacyjnego
                    kasa.CommOptions.Speed = Szybkosc;          //szybkość portu
                    kasa.CommOptions.DataBits = LiczbaBitow;    //liczba bitów danych dla portu
                    kasa.CommOptions.StopBits = LiczbaStopBitow;//liczba bitów stopu dla portu
                    kasa.CommOptions.Parity = 0;                //parzystość: 0-None, 1-Odd, 2-Even, 3-Mark, 4-Space)
                    kasa.CommOptions.TimeOut = 20000;           //domyślny timeout dla portu COM, w milisekundach
                    kasa.CommOptions.WaitTimeOut = 300000;      //timeout dla wykonania dłuższych operacji, np. formatowanie pamięci, w milisekundach
                    kasa.CommOptions.FlowControl = 2;           //Sterowanie przepływem: 0-brak, 1-XOn/XOff, 2-hardware
                }
                else
                {
                    // The Ethernet setup sets only the address, port and 10-second timeouts; the
                    // serial settings stay as the library sets them.
                    kasa.ChangeDevice(3);
                    kasa.CommOptions.DeviceAddress = Adres;
                    kasa.CommOptions.Port = PortEthernetu;
                    kasa.CommOptions.TimeOut = 10000;           //domyślny timeout połączenia, w milisekundach
                    kasa.CommOptions.ConnectionTimeOut = 10000; //domyślny timeout połączenia, w milisekundach
                }
            }
            catch(Exception)
            {
                kasa = null;
            }
            
            return kasa;
        }

        #region właściwości towarów

        /// <summary>
        /// The result goes into PLU.PLUAttributes in Zaprogramuj, driven by the item's open-price
        /// flag.
        /// </summary>
        protected int AtrybutTowaru(bool CzyCenaOtwarta)
        {
            if (!CzyCenaOtwarta)
                return 2; // Zablokowane zmiany ceny na kasie
            else
                return 1; // Otwarta cena, bez możliwości zmian
        }

        /// <summary>
        /// The result goes into PLU.PLUType in Zaprogramuj, driven by the item's packaging flag.
        /// </summary>
        protected int TypPlu(bool CzyOpakowanie)
        {
            if (!CzyOpakowanie)
                return 0;  //Standardowy
            else
                return 2;  //Opakowanie
        }

        #endregion

        /// <summary>
        /// Sprawdzenie, czy kasa używa dwóch kodów PLU: do 13 i 18 cyfr 
        /// </summary>
        /// <returns>True, gdy kasa używa PLU do 13 i 18 cyfr</returns>
        private bool CzyDwaKodyPLU()
        {
            bool Wynik = false;
            // The result is false when the object cannot be built or when any of connect, begin
            // read, read flags or confirm fails; it is true only when the flag bit is set.
            OICECR kasa = PrzygotujObiektKasy();

            if (kasa == null)
                return false;

            if (kasa.Connect())
            {
                if (kasa.BeginRead(74, "", "", 0, 0))      //Odczyt flag
                {
                    if (kasa.ReadFlags())   //EAN13Flag	1048576 -		Włączony tryb EAN13 (w trybie EAN128 ten flag jest wyłączony)
                    {
                        if (kasa.ConfirmRead())
                        {
                            // 0x00100000 is bit 20, the same value as the 1048576 in the comment
                            // above.
                            Wynik = (kasa.Flags.Misc & 0x00100000) != 0;
                        }
                    }
                }
            }
        
            kasa.Disconnect();

            return Wynik;
        }

        #region metody dostępu/przenoszące

        public override bool Test()
        {
            OICECR kasa = PrzygotujObiektKasy();
            if (kasa == null)
                return false;

            WyslijKomunikat(Napisy.Napis("Wersja biblioteki NOVITUS") + " " + kasa.Version, 1);

            Object Wynik = null;
            // The identifier is cleared before connecting, so a failed test returns false instead
            // of keeping an identifier from an earlier call.
            NumerUnikatowy = "";

            if (kasa.Connect())
            {
                if (kasa.BeginRead(12, 0, 0, 2 /*siódmy bajt, czyli tryb eksportu*/, 0))
                {
                    if (kasa.ReadIdentifier(ref Wynik))
                    {
                        // The identifier is stored as soon as ReadIdentifier succeeds; the
                        // ConfirmRead result does not affect it.
                        kasa.ConfirmRead();
                        // Convert.ToString of a null object gives an empty string, so a null
                        // identifier makes the test return false.
                        NumerUnikatowy = Convert.ToString(Wynik);
                    }
                }
            }

            kasa.Disconnect();

            if (NumerUnikatowy.Length > 0)
                return true;
            else
                return false;

        }

        public override bool Odczytaj()
        {
            OICECR kasa = PrzygotujObiektKasy();

            if (kasa == null)
            {
                WyslijKomunikat(Napisy.Napis("Błąd łączenia się z kasą"), 3);
                return false;
            }

            // If loading fails, the method returns before DaneOdczytane is cleared, so the data
            // from an earlier read stays in place.
            if (!PobierzDaneDoProgramowaniaKasy())
            {
                WyslijKomunikat(Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
                return false;
            }
            // AcceptChanges after Clear leaves an empty table with no pending deletions, so the
            // only changes present are the rows added below.
            DaneOdczytane.Clear();
            DaneOdczytane.AcceptChanges();

            OICECRPLUSaleRec Sprzedaz = new OICECRPLUSaleRec();
            List<OICECRPLUSaleRec> ListaSprzedazy = new List<OICECRPLUSaleRec>();

            if (kasa.Connect())
            {
                // Sales are read in two passes, codes 22 and 27, each on its own connection, into
                // the same list. A record is kept only when both ReadPLUSaleRec and ConfirmRead
                // succeed, and the do-while loop stops when the library reports EOF.
                if (kasa.BeginRead(22, "", "", 0, 0))     //Odczyt sprzedaży towaru - Kolejny typ
                {
                    do
                    {
                        // A new record object is made for each read because the list holds
                        // references; reusing one object would make every entry the same record.
                        Sprzedaz = new OICECRPLUSaleRec();
                        if (kasa.ReadPLUSaleRec(Sprzedaz))
                        {
                            if (kasa.ConfirmRead())
                            {
                                ListaSprzedazy.Add(Sprzedaz);
                            }
                            
                        } 
                    }
                    while (!kasa.EOF);
                }
            }
            else
            {
                // A failed connect returns false at once, so the records gathered so far are
                // discarded and the second pass never runs.
                WyslijKomunikat(kasa.LastNativeErrorMessage, 3);
                return false;
            }

            kasa.Disconnect();

            if (kasa.Connect())
            {
                if (kasa.BeginRead(27, "", "", 0, 0))     //Odczyt sprzedaży towaru - Kolejny typ
                {
                    do
                    {
                        Sprzedaz = new OICECRPLUSaleRec();
                        if (kasa.ReadPLUSaleRec(Sprzedaz))
                        {
                            if (kasa.ConfirmRead())
                            {
                                ListaSprzedazy.Add(Sprzedaz);
                            }

                        } 
                    }
                    while (!kasa.EOF);
                }
            }
            else
            {
                WyslijKomunikat(kasa.LastNativeErrorMessage, 3);
                return false;
            }

            kasa.Disconnect();

            if (ListaSprzedazy.Count > 0)
            {
                String KodTowaru = String.Empty;
                Int32 KodTowaru2Lokalny= 0;
                Int32 NrTowaru = 0;
                Decimal Ilosc, Wartosc;

                foreach (OICECRPLUSaleRec TF in ListaSprzedazy)
                {
                    KodTowaru = TF.Code.Trim();
                    KodTowaru2Lokalny = 0;
                    NrTowaru = 0;
                    // Only codes of at most five characters are tried as integers, for example
                    // "00123" gives 123. A 13-digit barcode or a non-numeric code keeps 0 and is
                    // mapped by its text in the else branch.
                    if ((KodTowaru.Length <= 5) && !Int32.TryParse(KodTowaru, out KodTowaru2Lokalny))
                        KodTowaru2Lokalny = 0;
                    
                    if (KodTowaru2Lokalny > 0)
                    {
                        NrTowaru = PrzekodujTowar(KodTowaru2Lokalny);
                    }
                    else
                    {
                        NrTowaru = PrzekodujTowar(KodTowaru);
                    }

                    // Records whose code maps to no positive item number are dropped without a
                    // message.
                    if (NrTowaru > 0)
                    {
                        //Ilość sprzedana w jednostce tabelarycznej
                        Ilosc = (Decimal)(TF.Quantity - TF.ReturnedQuantity);
                        //Wartość sprzedana w jednostce tabelarycznej
                        Wartosc = TF.Amount - TF.ReturnedAmount;

                        // The first column gets the numeric short code, or 0 when the text path
                        // was used; discount, VAT, unit multiplier and weight are filled with
                        // zeros.
                        DaneOdczytane.Towary.AddTowaryRow(
                                                                KodTowaru2Lokalny,
                                                                NrTowaru,
                                                                Ilosc,
                                                                TF.AveragePrice,
                                                                Wartosc,
                                                                0,              //RabatProcent
                                                                0,              //RabatKwota
                                                                0,              //StawkaVAT
                                                                0,              //MnoznikJM
                                                                new Decimal()   //Waga
                                                               );
                    }
                }
            }
            // An empty sales list still counts as success, leaving the Towary table empty.
            return true;
        }

        public override bool Wyczysc()
        {
            // Both resets in Wyzeruj must succeed before any PLU record is read or deleted.
            if (!Wyzeruj())
                return false;

            OICECR kasa = PrzygotujObiektKasy();

            if (kasa == null)
            {
                WyslijKomunikat(Napisy.Napis("Błąd łączenia się z kasą"), 3);
                return false;
            }

            OICECRPLU TempPLU = new OICECRPLU();
            List<OICECRPLU> ListaPLU = new List<OICECRPLU>();

            if (kasa.Connect())
            {
                //Usuwanie PLU
                if (kasa.BeginRead(8, "", "", 0, 1))
                {
                    // PLU do 13 znaków
                    do
                    {
                        TempPLU = new OICECRPLU();
                        if (kasa.ReadPLU(TempPLU))
                        {
                            if (kasa.ConfirmRead())
                                ListaPLU.Add(TempPLU);
                        }
                    }
                    while (!kasa.EOF);
                }
                foreach (OICECRPLU TF in ListaPLU)
                {
                    TempPLU = TF;

                    // Each record gets its own BeginWrite and EndWrite pair with mode 3. A failure
                    // is reported as an item that was not deleted, and the loop goes on to the
                    // next record.
                    kasa.BeginWrite(8);
                    if (!kasa.WritePLU(TempPLU, 3))
                    {
                        WyslijKomunikat(Napisy.Napis("Nie usunięto towaru") + String.Format(" {0} - {1} error: {2}", TempPLU.Code, TempPLU.Name, kasa.LastNativeErrorMessage), 3);
                    }
                    kasa.EndWrite();
                }
                // The list is cleared so the second range does not send the first range's records
                // again.
                ListaPLU.Clear();
                // The second range uses code 7, the same code Zaprogramuj uses to write groups,
                // and its failures are reported as groups.
                if (kasa.BeginRead(7, 1, 99, 2, 1))
                {
                    //PLU ponad 13 znaków
                    do
                    {
                        TempPLU = new OICECRPLU();
                        if (kasa.ReadPLU(TempPLU))
                        {
                            if (kasa.ConfirmRead())
                                ListaPLU.Add(TempPLU);
                        }
                    }
                    while (!kasa.EOF);
                }
                foreach (OICECRPLU TF in ListaPLU)
                {
                    TempPLU = TF;

                    kasa.BeginWrite(7);
                    if (!kasa.WritePLU(TempPLU, 3))
                    {
                        WyslijKomunikat(Napisy.Napis("Nie usunięto grupy towarowej") + String.Format(" {0} - {1} error: {2}", TempPLU.Code, TempPLU.Name, kasa.LastNativeErrorMessage), 3);
                    }
                    kasa.EndWrite();
                }
                ListaPLU.Clear();
            }
            else
            {
                WyslijKomunikat(Napisy.Napis("Błąd łączenia się z kasą"), 3);
                return false;
            }

            kasa.Disconnect();
            // Success only means the connection opened; failures on single records are reported
            // but do not change the result.
            return true;
        }

        public override bool Wyzeruj()
        {
            OICECR kasa = PrzygotujObiektKasy();

            if (kasa == null)
            {
                WyslijKomunikat(Napisy.Napis("Błąd łączenia się z kasą"), 3);
                return false;
            }

            // Reset 1 and reset 2 each run on their own connection. Reset 2 is tried only after
            // reset 1 succeeds, and either failure reports the library's error, disconnects and
            // returns false.
            if (kasa.Connect())
            {
                if (!kasa.PerformReset(1))
                {
                    WyslijKomunikat(kasa.LastNativeErrorMessage, 3);
                    kasa.Disconnect();
                    return false;
                }
            }
            else
            {
                WyslijKomunikat(Napisy.Napis("Brak połączenia z kasą"), 3);
                return false;
            }
            kasa.Disconnect();

            if (kasa.Connect())
            {
                if (!kasa.PerformReset(2))
                {
                    WyslijKomunikat(kasa.LastNativeErrorMessage, 3);
                    kasa.Disconnect();
                    return false;
                }
            }
            else
            {
                WyslijKomunikat(Napisy.Napis("Brak połączenia z kasą"), 3);
                return false;
            }
            kasa.Disconnect();
            return true;
        }

        public override bool Zaprogramuj()
        {
            OICECR kasa = PrzygotujObiektKasy();

            if (kasa == null)
            {
                WyslijKomunikat(Napisy.Napis("Błąd łączenia się z kasą"), 3);
                return false;
            }

            if (!PobierzDaneDoProgramowaniaKasy())
            {
                WyslijKomunikat(Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
                return false;
            }

            OICECRPLU PLU = new OICECRPLU();

            if (kasa.Connect())
            {
                // Groups are written first with code 7. Items later carry NumerGrupy as
                // DepartmentIndex, and groups are coded by their Numer.
                foreach (GrupyRow GrupaRow in DaneProgramowania.Grupy.Rows)
                {
                    PLU = new OICECRPLU();

                    // The group code is the bare number as text, with no padding.
                    PLU.Code = GrupaRow.Numer.ToString();
                    PLU.Name = GrupaRow.Nazwa.Trim();
                    PLU.TaxRateName = KodStawkiVAT( GrupaRow.KodStawkiVAT);
                    kasa.BeginWrite(7);
                    if (kasa.WritePLU(PLU, 0))
                    {
                        WyslijKomunikat(Napisy.Napis("Zapis grupy towarowej") + " " + PLU.Name , 1);
                    }
                    else
                    {
                        WyslijKomunikat(Napisy.Napis("Nie zapisano grupy towarowej.") + " Error: " + kasa.LastNativeErrorMessage, 3);
                    }
                    kasa.EndWrite();
                }
            }
            else
            {
                WyslijKomunikat(Napisy.Napis("Brak połączenia z kasą"), 3);
                return false;
            }

            kasa.Disconnect();

            //Zapis JM
            int IndeksTowaru = 0, NumerJM = 0;
            SortedList<string, int> SlownikJM = new SortedList<string, int>();
            if (kasa.Connect())
            {
                foreach (TowaryRow TF in DaneProgramowania.Towary)
                {
                    // Units are registered in the order their rows appear. For the units "szt",
                    // "kg", "szt" the result is szt=1 and kg=2, and the third row writes nothing.
                    // The default string comparer is case-sensitive, so "szt" and "SZT" get
                    // separate indexes.
                    if (!SlownikJM.TryGetValue(TF.JM, out NumerJM))
                    {
                        //Zapis nowej JM
                        IndeksTowaru++;
                        // The key is added before the write, so a unit whose write fails still
                        // keeps its index, and items later point to it.
                        SlownikJM.Add(TF.JM, IndeksTowaru);
                        kasa.BeginWrite(50);
                        if (kasa.WritePLUUnit(IndeksTowaru, TF.JM))
                        {
                            WyslijKomunikat(Napisy.Napis("Zapis jm") + " " + TF.JM, 1);
                        }
                        else
                        {
                            WyslijKomunikat(Napisy.Napis("Nie zapisano jm") + " " + TF.JM, 3);
                        }
                        kasa.EndWrite();
                    }
                }
            }
            else
            {
                WyslijKomunikat(Napisy.Napis("Brak połączenia z kasą"), 3);
                return false;
            }

            kasa.Disconnect();

            //zapis towarów
            String TempKodTowaru;
            Int64 TempKodTowaruInt64;
            if (kasa.Connect())
            {
                foreach (TowaryRow TF in DaneProgramowania.Towary)
                {
                    PLU = new OICECRPLU();
                    
                    TempKodTowaru = TF.KodPaskowy.Trim();   //kod paskowy ma do 20 znaków
                    TempKodTowaruInt64 = 0;
                    // A barcode that is not a number, or that is out of Int64 range, is emptied,
                    // and the item then falls back to the short code built from TF.Numer.
                    if (!Int64.TryParse(TempKodTowaru, out TempKodTowaruInt64))
                        TempKodTowaru = string.Empty;

                    // Barcodes longer than five characters are left-padded with zeros to the next
                    // width. Lengths 6 to 8 give 8 digits, 9 to 13 give 13, 14 and 15 give 15, and
                    // 16 or more give 18. For example "123456" becomes "00123456".
                    if( TempKodTowaru.Length > 5)
                    {
                        if(TempKodTowaru.Length > 15)
                        {
                            //PLU 18
                            PLU.Code = TempKodTowaru.PadLeft(18, '0');
                        }
                        else if(TempKodTowaru.Length > 13)
                        {
                            //plu 15
                            PLU.Code = TempKodTowaru.PadLeft(15, '0');
                        }
                        else if(TempKodTowaru.Length > 8)
                        {
                            //plu 13
                            PLU.Code = TempKodTowaru.PadLeft(13, '0');
                        }
                        else
                        {
                            //plu 8
                            PLU.Code = TempKodTowaru.PadLeft(8, '0');
                        }
                    }
                    else
                    {
                        //PLU 5
                        if (TF.Numer > 99999)
                        {
                            // An item number above 99999 does not fit the five-digit code, so the
                            // item is skipped with an informational message. Otherwise number 7
                            // becomes "00007", and any barcode of one to five digits is ignored.
                            WyslijKomunikat(Napisy.Napis("Numer towaru nie zawiera się w przedziale od 1 do 99999. Pominięto zapis towaru") + " " + TF.Nazwa, 1);
                            continue;
                        }
                        PLU.Code = TF.Numer.ToString().PadLeft(5, '0');
                    }

                    // Every unit was registered from the same rows in the unit phase, so this
                    // lookup normally succeeds; index 1 is only a fallback.
                    if (!SlownikJM.TryGetValue(TF.JM, out NumerJM))
                        NumerJM = 1;

                    PLU.Name = TF.Nazwa;
                    PLU.Price = TF.CenaSprzedazy;
                    PLU.Precision = TF.PrecyzjaSprzedazy;
                    PLU.TaxRateName = KodStawkiVAT(TF.StawkaVAT);                                                                
                    PLU.PLUAttributes = AtrybutTowaru(TF.CzyCenaOtwarta);
                    PLU.PLUType = TypPlu(TF.CzyOpakowanie);
                    PLU.DepartmentIndex = TF.NumerGrupy;
                    PLU.HALOIndex = 0;
                    PLU.UnitIndex = NumerJM;
                    PLU.LinkedCode = "";

                    // Items are written one by one with code 49. A failed write is reported with
                    // the library's error and does not stop the remaining items.
                    kasa.BeginWrite(49);
                    if (kasa.WritePLU(PLU, 0))
                    {
                        WyslijKomunikat(Napisy.Napis("Zapis towaru") + String.Format(" {0} - {1}", PLU.Code, PLU.Name), 1);
                    }
                    else
                    {
                        WyslijKomunikat(Napisy.Napis("Nie zapisano towaru") +  String.Format(" {0} - {1} error: {2}", PLU.Code, PLU.Name, kasa.LastNativeErrorMessage), 3);
                    }
                    kasa.EndWrite();
                }
            }
            else
            {
                WyslijKomunikat(Napisy.Napis("Brak połączenia z kasą"), 3);
                return false;
            }

            kasa.Disconnect();
            // True means all three connections opened; failed writes of single groups, units or
            // items are only reported.
            return true;
        }
        #endregion
    }
}
