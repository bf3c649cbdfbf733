/*
 * Talks to a POSNET Bingo-family fiscal cash register over a serial port to test it, read its PLU
 * table, delete entries, reset counters and program goods and keys. Every command goes through
 * KomendaPosnet, which frames and sends a text command. Each reply comes back through OdbierzRS
 * and is split into fields by BajtyNaStringi. Test must run first, because it fills TypKasyBingo,
 * the unique number and the daily-report flag, and the read, delete and program paths branch on
 * these. OdczytajPLUZKasy fills the DaneOdczytaneZKasyBingo table, which Odczytaj, Wyczysc and
 * Zaprogramuj then work from. Each operation opens and closes PortRS itself, so the port is
 * normally closed between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Narzedzia;

namespace KasyECR
{
    /// <summary>
    /// Most public operations open PortRS, send one or more commands, read each reply and close the
    /// port again. Callers should not expect the port to stay open after any method returns.
    /// </summary>
    public class ECRBingo : ECRAbstrakcyjna
    {
        /// <summary>
        /// Typ kasy BINGO, BINGO MIX 2010
        /// </summary>
        protected int TypKasyBingo;
        #region Properties

        /// <summary>
        /// Sixteen is also the length Zaprogramuj cuts names to, both when it compares them and
        /// when it sends them, so these values must change together.
        /// </summary>
        public override byte DlugoscNazwyTowaru()
        {
            return 16;
        }

        public override string NazwaTypuKasy()
        {
            return "POSNET Bingo i podobne";
        }

        #endregion
        /// <summary>
        /// These are the byte values BajtyNaStringi turns into Polish letters instead of casting
        /// them directly. Every value here has a matching case in that switch. A value added here
        /// without a case would be dropped from the decoded text.
        /// </summary>
        protected List<byte> ListaZnakowMazowii = new List<byte>();
        /// <summary>
        /// Test sets this to 1000 again when the type code is 2; no other shown code changes it.
        /// </summary>
        protected int IloscTowarowBingo = 1000;

        /// <summary>
        /// Holds the PLU table as last read from the register. OdczytajPLUZKasy clears and refills
        /// it. Zaprogramuj then adds rows and sets the CzyProgramowac and CzyObrobiony flags on it
        /// to decide which PLUs to send or delete.
        /// </summary>
        protected ECR.DSDaneZBingo DaneOdczytaneZKasyBingo = new ECR.DSDaneZBingo();

        /// <summary>
        /// Builds the port from the trimmed connection description and sets the line format. It
        /// also fills the byte list that reply decoding needs, so a reply should not be decoded
        /// before construction finishes.
        /// </summary>
        public ECRBingo(int SSPID)
            : base(SSPID)
        {
            //przypisanie danych do portu rs
            UstawPortRS(OpisPolaczenia.Trim());
            #region Konfiguracja komunikacji rs kasy
            // Sets 8 data bits, no parity and one stop bit; the baud rate is not set here and
            // comes from whatever UstawPortRS configured.
            PortRS.Parity = System.IO.Ports.Parity.None;
            PortRS.DataBits = 8;
            PortRS.StopBits = System.IO.Ports.StopBits.One;
            #endregion
            // This list only gates the switch in BajtyNaStringi; the actual byte-to-letter mapping
            // lives in that switch's cases.
            ListaZnakowMazowii.AddRange(new byte[] { 143, 149, 144, 156, 165, 163, 152, 160, 161, 134, 141, 145, 146, 164, 162, 158, 166, 167 });
        }

        /// <summary>
        /// Sends one framed command and returns whether the send succeeded. It does not read a
        /// reply, so every caller follows it with OdbierzRS. It also does not open the port, so
        /// callers must open PortRS first.
        /// </summary>
        protected bool KomendaPosnet(string TrescKomendy)
        {
            //sprawdza czy jest zamydtoaly port
            if (null == PortRS)
            { return false; }

            // The checksum is computed over the encoded command text alone. The frame markers
            // added on the next line are not part of the checksum input.
            byte[] KomendaDoWyslania = Kodowanie.Mazovia(TrescKomendy);
            // The frame is ESC, "R", the command text, the checksum, then ESC and a backslash. The
            // whole frame is then encoded again, so Polish letters in names reach the register in
            // the same encoding the checksum was computed on.
            KomendaDoWyslania = Kodowanie.Mazovia(DaneStale.ESC + "R" + TrescKomendy + DrukarkaFiskalna.SumaKontrolna.CC(KomendaDoWyslania) + DaneStale.ESC + "\\");
            //wyslanie komendy do kasy
            return WyslijRS(KomendaDoWyslania);
        }

        /// <summary>
        /// Decodes a reply into text and splits it into fields. Callers pick fields by fixed index,
        /// and those indices count every piece, including an empty one before the first separator.
        /// </summary>
        private string[] BajtyNaStringi(byte[] Wejscie)
        {
            string tmpStr = string.Empty;
            //konwersja tablicy bajtow na tablice slow
            for (int i = 0; i < Wejscie.Length; i++)
            {
                // Bytes in the list are handled only by the switch. Other bytes skip it and fall
                // through to the direct cast below.
                if (ListaZnakowMazowii.Contains(Wejscie[i]))
                {
                    switch (Wejscie[i])
                    {
                        case 143:
                            tmpStr += 'Ą';
                            break;
                        case 149:
                            tmpStr += 'Ć';
                            break;
                        case 144:
                            tmpStr += 'Ę';
                            break;
                        case 156:
                            tmpStr += 'Ł';
                            break;
                        case 165:
                            tmpStr += 'Ń';
                            break;
                        case 163:
                            tmpStr += 'Ó';
                            break;
                        case 152:
                            tmpStr += 'Ś';
                            break;
                        case 160:
                            tmpStr += 'Ź';
                            break;
                        case 161:
                            tmpStr += 'Ż';
                            break;
                        case 134:
                            tmpStr += 'ą';
                            break;
                        case 141:
                            tmpStr += 'ć';
                            break;
                        case 145:
                            tmpStr += 'ę';
                            break;
                        case 146:
                            tmpStr += 'ł';
                            break;
                        case 164:
                            tmpStr += 'ń';
                            break;
                        case 162:
                            tmpStr += 'ó';
                            break;
                        case 158:
                            tmpStr += 'ś';
                            break;
                        case 166:
                            tmpStr += 'ź';
                            break;
                        case 167:
                            tmpStr += 'ż';
                            break;
                        // This branch is never reached while every list entry has a case. If it
                        // were reached, the byte would produce no character.
                        default:
                            break;
                    }
                    // Skips the direct cast so that a decoded letter is not followed by a second,
                    // raw character.
                    continue;
                }
                // Any other byte becomes the character with the same code value, so plain ASCII
                // digits and letters pass through unchanged.
                tmpStr += (Char)Wejscie[i];
            }

            // Splits on line feed, tab, the FE separator, backslash and ESC. Separators next to
            // each other produce empty entries, and these keep the field indices stable. For
            // example, a reply of ESC, "a", TAB, "b" splits into "", "a", "b".
            return tmpStr.Split(new char[] { DaneStale.LF, DaneStale.TAB, DaneStale.FE, (char)0x5C, DaneStale.ESC });
        }

        #region Metody publiczne abstrakcyjne
        /// <summary>
        /// Tests the register, reads its full PLU table and copies the goods rows into the shared
        /// DaneOdczytane set. Only PLU, quantity and value are copied; the other columns are set to
        /// zero. Returns false at the first failed step, and in that case DaneOdczytane is left
        /// untouched.
        /// </summary>
        public override bool Odczytaj()
        {
            //sprawdza czy jest zamydtoaly port
            if (null == PortRS) { return false; }

            //sprawdz czy kasa jest online
            if (!Test())
            { return false; }

            //metoda odczytuje plu z kasy 
            if (!OdczytajPLUZKasy())
            { return false; }

            //czyszczenie danych odczytanych
            DaneOdczytane.Clear();
            // Accepting changes right after clearing leaves the set with no pending deletions
            // before the new rows are added.
            DaneOdczytane.AcceptChanges();

            //uzpelnienie odczytanymi daynymi
            foreach (ECR.DSDaneZBingo.TowaryRow towar in DaneOdczytaneZKasyBingo.Towary.Rows)
            {
                // Rows whose quantity read as zero are not copied.
                if (towar.Ilosc != 0)//sprzedazy nie odczytujemy
                {
                    // The arguments go in this order: PLU, zero, quantity, zero, value, then zeros
                    // for the remaining columns.
                    DaneOdczytane.Towary.AddTowaryRow(
                        towar.PLU,
                        0,
                        towar.Ilosc,
                        0,
                        towar.Wartosc,
                        0,
                        0,
                        0,
                        0,
                        0);
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the port, sends "$z", reads the reply and closes the port before parsing. It then
        /// stores the type, unique number, fiscal flag and daily-report flag in shared fields.
        /// Returns false if the port cannot be opened, the send fails, the close fails, the reply
        /// is empty or parsing fails.
        /// </summary>
        public override bool Test()
        {
            //sprawdza czy jest zamydtoaly port
            if (null == PortRS) { return false; }

            try
            {
                PortRS.Open();
            }
            catch (Exception eks)
            {
                WyslijKomunikat(eks.Message, 3);
                return false;
            }

            // If the send fails, the port is closed here, because the normal close further down is
            // never reached on this path.
            if (!KomendaPosnet("$z"))
            {
                if (PortRS.IsOpen) { try { PortRS.Close(); } catch (Exception eks) { WyslijKomunikat(eks.Message, 3); } }
                WyslijKomunikat(Napisy.Napis("Błąd odczytu statusu"), 3);
                return false;
            }

            // The reply is read while the port is still open. Closing the port first would lose
            // it.
            byte[] Odpowiedz = OdbierzRS();

            try
            {
                // The port is closed before parsing. Callers such as Wyzeruj and Zaprogramuj that
                // call Test must reopen the port themselves afterwards.
                PortRS.Close();
            }
            catch (Exception eks)
            {
                WyslijKomunikat(eks.Message, 3);
                return false;
            }

            // An empty reply means no data reached the port. It is reported and counted as a
            // failed test.
            if (0 == Odpowiedz.Length)
            {
                WyslijKomunikat(Napisy.Napis("Błąd odebrania danych"), 3);
                return false;
            }

            string[] TrescOdczytana = BajtyNaStringi(Odpowiedz);

            // Fields are picked by fixed position in the "$z" status reply. A shorter or malformed
            // reply is reported and the test fails.
            try
            {
                OpisTypuKasy = TrescOdczytana[10].Trim();
                NumerUnikatowy = TrescOdczytana[8].Trim();
                // The first three characters of field 1 are skipped and the rest is read as the
                // type number. For example, a field of "abc12" gives type 12.
                TypKasyBingo = Convert.ToInt32(TrescOdczytana[1].Substring(3));
                // Both flags are true only when the field, after trimming, is exactly "1". Any
                // other value, such as "0" or an empty field, gives false.
                CzyFiskalna = TrescOdczytana[2].Trim() == "1";
                CzyWykonanoRaportDobowy = TrescOdczytana[3].Trim() == "1";
            }
            catch (Exception eks)
            {
                WyslijKomunikat(eks.Message, 3);
                return false;
            }


            // Only type code 2 changes anything here. Codes 12 and 13 do nothing, and unknown
            // codes still let Test return true.
            switch(TypKasyBingo)
            {
                case 12://Bingo MIX
                    break;
                case 13://Bingo MIX NET
                    break;
                case 2://Bingo 2010
                    IloscTowarowBingo = 1000;
                    break;
            }


            return true;
        }

        /// <summary>
        /// Sends one "$d" command per counter group and needs a non-empty reply to each one. It
        /// stops at the first failure. When everything succeeds and the type is 12, 13 or 2, it
        /// asks the user to run a daily report on the register.
        /// </summary>
        public override bool Wyzeruj()
        {
            //sprawdza czy jest zamydtoaly port
            if (null == PortRS) { return false; }

            //sprawdz czy kasa jest online i jesli nie zczytany jest numer unikatowy np po uruchomieniu to zachodzi potrzeba ponowienia testu 
            if (NumerUnikatowy.Length == 0)
            { Test(); }

            //komenda i odbior danych
            byte[] odebr = new byte[0];
            // The command list depends on the type read by Test. For type 2 it is "0", "2", "3",
            // "5". For types 12 and 13 it is "0", "2", "3", "4", "5", "7".
            List<string> komendy = new List<string>();
            komendy.Add("0");
            komendy.Add("2");
            komendy.Add("3");
            if (TypKasyBingo == 12 || TypKasyBingo == 13)
                komendy.Add("4");
            komendy.Add("5");
            if (TypKasyBingo == 12 || TypKasyBingo == 13)
                komendy.Add("7");
            // The port is opened only after Test, because Test closes it when it finishes.
            try
            {
                PortRS.Open();
            }
            catch (Exception eks)
            {
                WyslijKomunikat(eks.Message, 3);
                return false;
            }
            foreach(string kom in komendy)
            {
                // Each command is "$d", the group code and FE. For example, group 3 is sent as
                // "$d3" followed by FE.
                if (!KomendaPosnet("$d"+ kom + DaneStale.FE))
                {
                    try
                    {
                        PortRS.Close();
                    }
                    catch (Exception eks)
                    {
                        WyslijKomunikat(eks.Message, 3);
                        return false;
                    }
                    WyslijKomunikat(Napisy.Napis("Błąd zerowania bazy") + " " + kom, 3);
                    return false;
                }

                // Only the presence of a reply is checked here. Its content is decoded but not
                // inspected for an error code.
                odebr = OdbierzRS();
                if (0 == odebr.Length)
                {
                    try
                    {
                        PortRS.Close();
                    }
                    catch (Exception eks)
                    {
                        WyslijKomunikat(eks.Message, 3);
                        return false;
                    }
                    WyslijKomunikat(Napisy.Napis("Błąd zerowania bazy - odbiór informacji z kasy") + " " + kom, 3);
                    return false;
                }

                BajtyNaStringi(odebr);
            }
            try
            {
                PortRS.Close();
            }
            catch (Exception eks)
            {
                WyslijKomunikat(eks.Message, 3);
                return true;
            }
            // A failed close on the line above returns true and skips this prompt, even though
            // every reset command was sent.
            if(TypKasyBingo == 12 || TypKasyBingo == 13 || TypKasyBingo == 2)
                Kontrolki.MBox.Show(Napisy.Napis("Wykonaj raport dobowy na kasie"), Napisy.Napis("Uwaga !!"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            return true;
        }
        #endregion

        #region Metody privatne niezbedne do ogolnego dzialania

        /// <summary>
        /// Reads the register's PLU table one entry at a time into DaneOdczytaneZKasyBingo. Each
        /// reply carries the PLU number to ask for next, and the loop runs until that number is 0.
        /// Only type codes 12, 13 and 2 are parsed; for any other type the loop ends after the
        /// first reply. Returns false if the port cannot be opened, a send fails, more than ten
        /// errors build up, or the final close fails.
        /// </summary>
        private bool OdczytajPLUZKasy()
        {
            DaneOdczytaneZKasyBingo.Clear();
            int NumerKoncowyPLU = 0;
            int licznikBledow = 0;
            //odczytano aktualny stan towarow z pamieci rs
            byte[] TrescOdebranaZKasy = new byte[0];
            string[] TrescOdczytana = new string[0];
            //otwarcie portu dla komunikacji
            try
            {
                // The port is closed first if it is open, so the open below starts a clean session
                // even when a caller left it open.
                if (PortRS.IsOpen) { PortRS.Close(); }
                PortRS.Open();
            }
            catch (Exception eks)
            {
                WyslijKomunikat(eks.Message, 3);
                return false;
            }
            if (0 == NumerUnikatowy.Length)
            { Test(); }

            // NumerKoncowyPLU holds the PLU to ask for next. It starts at 0, the first request. It
            // is set to int.MaxValue when the very first request fails, which keeps the loop going
            // so that the next pass resets it to 0 and retries from the start.
            do
            {
                //jesli osiagnieto poziom sztucznego konca odczytu to ponownie zresetowanie numeru
                if (NumerKoncowyPLU == int.MaxValue)
                { NumerKoncowyPLU = 0; }
                
                // The request is "$b", the decimal PLU number and a tab. For example, PLU 37 is
                // sent as "$b37" followed by a tab.
                if (!KomendaPosnet("$b" + NumerKoncowyPLU.ToString().Trim() + DaneStale.TAB))
                {
                    try
                    {
                        PortRS.Close();
                    }
                    catch (Exception eks)
                    {
                        WyslijKomunikat(eks.Message, 3);
                        return false;
                    }
                    WyslijKomunikat(Napisy.Napis("Błąd odczytu bazy plu z kasy"), 3);
                    return false;
                }

                TrescOdebranaZKasy = OdbierzRS();
                if (0 == TrescOdebranaZKasy.Length)
                {
                    // An empty reply is not fatal. After a 1.5 second pause the same PLU is
                    // requested again, and the error counter moves toward its limit of ten.
                    System.Threading.Thread.Sleep(1500);
                    licznikBledow++;
                    WyslijKomunikat("Wystąpił błąd - odebrano pusty string jako odpowiedź na info o towarze", 3);
                }
                else
                {
                    TrescOdczytana = BajtyNaStringi(TrescOdebranaZKasy);

                    //sprawdz czy nie ma bledu                              
                    if (TrescOdczytana[1].Contains("#Z"))//brak towaru lub blad
                    {
                        if (TrescOdczytana[1].Contains("20"))//zbyt duzy numer w zapytaniu - wszystkie komendy wysłane
                        { WyslijKomunikat(Napisy.Napis("Pusta baza PLU na kasie"), 3); }
                        else
                        { WyslijKomunikat(Napisy.Napis("Kasa raportuje błąd odczytu tabeli PLU z kasy"), 3); }
                        // Setting the next number to 0 ends the loop. An error reply therefore
                        // ends reading in both cases, and whatever rows were already read are
                        // kept.
                        NumerKoncowyPLU = 0;
                    }
                    else
                    {
                        try
                        {
                            // The field layout depends on the type read by Test. For an unknown
                            // type no row is added and the next number stays unchanged, which is
                            // normally 0.
                            switch (TypKasyBingo)
                            {
                                case 12:
                                case 13:
                                    // Scaling example: a price field "1250" becomes 12.50, a
                                    // quantity field "2500" becomes 2.5, and a value field "3125"
                                    // becomes 31.25. The VAT index read from the register is
                                    // stored plus one, so 0 becomes 1. Zaprogramuj subtracts one
                                    // again when it sends the value back.
                                    DaneOdczytaneZKasyBingo.Towary.AddTowaryRow(
                                    Convert.ToInt32(TrescOdczytana[14]),        //PLU
                                    TrescOdczytana[1].Substring(3),             //nazwa
                                    TrescOdczytana[2],                          //kod kreskowy
                                    KonwersjaString2Decimal(TrescOdczytana[3]) / 100M,    //CenaSprzedazy
                                    (byte)(Convert.ToByte(TrescOdczytana[13]) + 1), //stawkaVat
                                    TrescOdczytana[6] == "1",                   //czy cena otwarta
                                    TrescOdczytana[7] == "1",                   //czy sprzedaz na czesci
                                    KonwersjaString2Decimal(TrescOdczytana[4]) / 1000M,   //ilosc
                                    KonwersjaString2Decimal(TrescOdczytana[5]) / 100M,    //wartosc
                                    Convert.ToInt32(TrescOdczytana[8]),         //numer klawisza
                                    false,                                      //czy programowac
                                    false                                       //czy obrobiony
                                    );
                                    //ustalenie z ktorego miejsca rozpocząc NASTEPNĄ komendę
                                    NumerKoncowyPLU = Convert.ToInt32(TrescOdczytana[15]);
                                    break;
                                // This layout has no value field, so the value is computed as
                                // quantity times price. For example, 2.5 times 12.50 gives 31.25.
                                // Open price and partial sale are stored as false, and the key
                                // number is stored as 1.
                                case 2:
                                    if (TrescOdczytana.Length > 8)
                                    {
                                        DaneOdczytaneZKasyBingo.Towary.AddTowaryRow(
                                        Convert.ToInt32(TrescOdczytana[7]),        //PLU
                                        TrescOdczytana[1].Substring(3),             //nazwa
                                        TrescOdczytana[2],                          //kod kreskowy
                                        KonwersjaString2Decimal(TrescOdczytana[3]) / 100M,    //CenaSprzedazy
                                        (byte)(Convert.ToByte(TrescOdczytana[6]) + 1), //stawkaVat
                                        false,                   //czy cena otwarta
                                        false,                   //czy sprzedaz na czesci
                                        KonwersjaString2Decimal(TrescOdczytana[4]) / 1000M,   //ilosc
                                        (KonwersjaString2Decimal(TrescOdczytana[4]) / 1000M) * (KonwersjaString2Decimal(TrescOdczytana[3]) / 100M),   //wartosc
                                        1,         //numer klawisza
                                        false,                                      //czy programowac
                                        false                                       //czy obrobiony
                                        );
                                        //ustalenie z ktorego miejsca rozpocząc NASTEPNĄ komendę
                                        NumerKoncowyPLU = Convert.ToInt32(TrescOdczytana[8]);
                                    }
                                    else
                                    {
                                        // A reply with eight fields or fewer counts as an error.
                                        // If this was the very first request, the sentinel keeps
                                        // the loop alive to retry from PLU 0. Otherwise the same
                                        // next number is requested again.
                                        licznikBledow++;
                                        if (0 == NumerKoncowyPLU)
                                            NumerKoncowyPLU = int.MaxValue; 
                                    }
                                    break;
                                default:
                                    break;
                            }

                        }
                        catch (Exception eks)
                        {
                            // A parse failure is counted as an error, and the same PLU is retried.
                            // The sentinel is used only when the failure happens on the first
                            // request.
                            WyslijKomunikat(eks.Message, 3);
                            licznikBledow++;
                            if (0 == NumerKoncowyPLU)
                            { NumerKoncowyPLU = int.MaxValue; }
                        }
                    }
                }
                // The counter is never reset, so more than ten errors in total during one read
                // aborts it, even if successful reads happened in between.
                if(licznikBledow>10)
                {
                    try
                    {
                        PortRS.Close();
                    }
                    catch (Exception eks)
                    {
                        WyslijKomunikat(eks.Message, 3);
                    }
                    WyslijKomunikat(Napisy.Napis("Przekroczono ilość 10 błędów przy odbiorze danych z kasy"), 3);
                    return false;
                }

            } while (NumerKoncowyPLU > 0);
            try
            {
                PortRS.Close();
            }
            catch (Exception eks)
            {
                WyslijKomunikat(eks.Message, 3);
                return false;
            }
            return true;
        }
        #endregion

        #region Metody publiczne wirtualne

        /// <summary>
        /// Deletes from the register every PLU it has just read. It first requires that programming
        /// data loads, that Test succeeds and that the daily-report flag is set. Problems with
        /// single PLUs are reported and skipped. Only port or send failures stop the method.
        /// </summary>
        public override bool Wyczysc()
        {
            string komenda = "";
            //odczytano aktualny stan towarow z pamieci rs
            string[] TrescOdczytana = new string[0];
            byte[] TrescOdebranaZKasy = new byte[0];
            //pobierz dane do programowania kasy jesli ktos nie pobral ze bazy przed programowaniem
            if (null == PortRS) { return false; }

            // If the programming data cannot be loaded, the method stops before touching the
            // register.
            if (!PobierzDaneDoProgramowaniaKasy())
            {
                WyslijKomunikat(Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
                return false;
            }

            if (!Test()) { return false; }

            // When the daily-report flag read by Test is not set, the method stops and reports
            // this at level 1 rather than 3.
            if (!CzyWykonanoRaportDobowy)
            {
                WyslijKomunikat(Napisy.Napis("Wykonaj raport dobowy"), 1);
                return false;
            }

            // OdczytajPLUZKasy closes the port when it finishes, so the port is opened again below
            // before the delete commands are sent.
            if (!OdczytajPLUZKasy())
            { return false; }
            //otwarcie portu dla komunikacji
            try
            {
                PortRS.Open();
            }
            catch (Exception eks)
            {
                WyslijKomunikat(eks.Message, 3);
                return false;
            }

            // Each delete command is "#d5", FE, the PLU number and a tab. For example, PLU 12 is
            // sent as "#d5", FE, "12" and a tab.
            foreach (ECR.DSDaneZBingo.TowaryRow tow in DaneOdczytaneZKasyBingo.Towary)
            {
                //zbuduj i wyslij komende
                //1. budowa komendy
                komenda = "#d5" + DaneStale.FE + tow.PLU.ToString().Trim() + DaneStale.TAB;

                //wyslij komende
                if (!KomendaPosnet(komenda))
                {
                    try
                    {
                        PortRS.Close();
                    }
                    catch (Exception eks)
                    {
                        WyslijKomunikat(eks.Message, 3);
                        return false;
                    }
                    WyslijKomunikat(Napisy.Napis("Bład kasowania PLU") + " " + tow.NazwaTowaru, 3);
                    return false;
                }

                //odbior wyniku operacji - dla skasowania tylko potwierdzenie ze cos jest
                TrescOdebranaZKasy = OdbierzRS();
                //sprawdz czy jest odebrana tresc
                if (0 == TrescOdebranaZKasy.Length)
                {
                    // A missing reply is reported by product name, and deletion moves on to the
                    // next PLU.
                    WyslijKomunikat(Napisy.Napis("Bład kasowania PLU brak odpowiedzi") + " " + tow.NazwaTowaru, 3);
                    continue;
                }

                TrescOdczytana = BajtyNaStringi(TrescOdebranaZKasy);
                //sprawdz czy nie ma bledu    
                if (Convert.ToInt32(TrescOdczytana[1].Substring(5).Trim()) > 0)
                {
                    // The text from the sixth character of field 1 onward is read as a result
                    // code, and any value above zero is treated as an error. If that text is not
                    // numeric, the conversion throws and the exception leaves this method.
                    WyslijKomunikat(Napisy.Napis("Bład kasowania PLU") + " " + tow.NazwaTowaru + " " + TrescOdczytana[1].Substring(5), 3);
                    continue;
                }
            }

            //zamknij komunikacje
            try
            {
                PortRS.Close();
            }
            catch (Exception eks)
            {
                WyslijKomunikat(eks.Message, 3);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes the register's PLU table match the programming data. It merges the programming
        /// rows into the table just read, then sends delete or program commands for the flagged
        /// rows. After that it reprograms keys 1 to 10. It requires programming data, a successful
        /// Test and the daily-report flag. A PLU-level error is reported and skipped, while a send
        /// failure or a key error stops the method.
        /// </summary>
        public override bool Zaprogramuj()
        {
            //wysylane komendy
            string komenda = "";
            //odczytano aktualny stan towarow z pamieci rs
            string[] TrescOdczytana = new string[0];
            byte[] TrescOdebranaZKasy = new byte[0];
            if (null == PortRS) { return false; }

            //sprawdz czy sa dane pobrane do programowania kasy
            if (!PobierzDaneDoProgramowaniaKasy())
            {
                WyslijKomunikat(Napisy.Napis("Błąd pobierania danych z bazy SQL"), 3);
                return false;
            }

            //sprawdz czy kasa jest online i jesli nie zczytany jest numer unikatowy np po uruchomieniu to zachodzi potrzeba ponowienia testu 
            if (!Test())
            { return false; }

            //jesli nie wykonano raportu dobowego to blad i komunikat o koniecznosci wykonania raportu
            if (!CzyWykonanoRaportDobowy)
            {
                WyslijKomunikat(Napisy.Napis("Wykonaj raport dobowy"), 1);
                return false;
            }

            //odczytanie 
            if (!OdczytajPLUZKasy())
            { return false; }

            //dodanie towarow do kasy
            ECR.DSDaneZBingo.TowaryRow towKasa;

            // In the merge phase, each programming row either adds a new register row flagged for
            // programming, or marks the matching register row as handled. The matching row is also
            // flagged for programming when it differs from the programming data.
            foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow tow in DaneProgramowania.Towary.Rows)
            {
                // Rows marked as packaging are left out of the merge. If the register holds such a
                // PLU, it stays unhandled and is deleted later.
                if (tow.CzyOpakowanie) { continue; }

                //przeszukaj rekordami towarow w kasie i ustal czy towar z programowania jest juz w kasie
                towKasa = DaneOdczytaneZKasyBingo.Towary.FindByPLU(tow.Numer);

                //jesli towar nieznaleziony to dodaj go do listy zobowiazan do zaprogramowania sie w kasie
                if (null == towKasa)
                {
                    // New rows store the VAT index minus one, for example rate 1 becomes 0, and
                    // the inverse of the open-price flag. Both flags are set, so the row is
                    // programmed and not deleted.
                    DaneOdczytaneZKasyBingo.Towary.AddTowaryRow(
                    tow.Numer,
                    StringNieDluzszyNiz(tow.Nazwa, 16),
                    tow.KodPaskowy,
                    tow.CenaSprzedazy,
                    (byte)(tow.StawkaVAT - 1),
                    !tow.CzyCenaOtwarta,
                    tow.CzySprzedazUlamkow,
                    0,
                    0,
                    1,
                    true,
                    true);
                    // A new row needs no comparison, so the loop moves on to the next programming
                    // row.
                    continue;
                }

                //jesli odczytano towar z pamieci kasy to porownaj stan z programowaniem i jezeli sa roznice pomiedzy aktualnymi wartosciami pamieci
                //towaru z pamiecia z programowania to zmodyfikuj informacje w tablicy towarow z odczytanego stanu kasy
                if (tow.CzySprzedazUlamkow != towKasa.CzySprzedazNaCzesci ||
                    tow.CzyCenaOtwarta == towKasa.CzyCenaSztywna ||
                    (tow.StawkaVAT - 1) != towKasa.VAT ||
                    tow.CenaSprzedazy != towKasa.Cena ||
                    ((tow.KodPaskowy != towKasa.KodKreskowy) &&
                        ((tow.KodPaskowy.Trim().Length > 0) || (Convert.ToInt64(towKasa.KodKreskowy) > 0))) ||
                    StringNieDluzszyNiz(tow.Nazwa, 16) != towKasa.NazwaTowaru)
                {
                    // The comparison above counts a barcode difference only if one side is
                    // non-empty or non-zero. It compares the name after cutting it to 16
                    // characters, so a longer name that matches on its first 16 characters is not
                    // a difference.
                    towKasa.CzyProgramowac = true;
                    towKasa.NazwaTowaru = StringNieDluzszyNiz(tow.Nazwa, 16);
                    towKasa.KodKreskowy = tow.KodPaskowy;
                    towKasa.Cena = tow.CenaSprzedazy;
                    towKasa.VAT = (byte)(tow.StawkaVAT - 1);
                    towKasa.CzyCenaSztywna = !tow.CzyCenaOtwarta;
                    towKasa.CzySprzedazNaCzesci = tow.CzySprzedazUlamkow;
                }
                // Rows never reached here keep CzyObrobiony false, and the send phase deletes them
                // from the register.
                towKasa.CzyObrobiony = true;//znaleziono towar i zaznaczono to - tak aby nie kasowac!!!

            }

            try
            {
                // The port is opened only after the merge, because OdczytajPLUZKasy closed it.
                PortRS.Open();
            }
            catch (Exception eks)
            {
                WyslijKomunikat(eks.Message, 3);
                return false;
            }

            int odczyt = 0;
            foreach (ECR.DSDaneZBingo.TowaryRow towIter in DaneOdczytaneZKasyBingo.Towary.Rows)
            {
                //jesli nie trzeba programowac danego towaru to przejdz do nastepnego
                if (!(towIter.CzyProgramowac || (!towIter.CzyObrobiony))) { continue; }

                // A row that is both unhandled and flagged for programming cannot occur here,
                // because every flagged row is also marked handled. Unhandled rows are therefore
                // only ever deleted.
                if (!towIter.CzyObrobiony)//kasowanie towarow - swietnie dziala kasowanie pojedyncze z PLU
                {
                    komenda = "#d5" + DaneStale.FE + towIter.PLU.ToString().Trim() + DaneStale.TAB;
                }
                else
                {
                    //komenda programowania towaru
                    komenda = "#p5" + DaneStale.FE + "1" + DaneStale.FE + towIter.PLU.ToString().Trim() + DaneStale.TAB;

                    // An empty barcode is sent as "0". For example, a blank or all-space code
                    // becomes "0" both in the row and in the command.
                    towIter.KodKreskowy = towIter.KodKreskowy.Trim();
                    if (towIter.KodKreskowy.Length == 0)
                    { towIter.KodKreskowy = "0"; }
                    // The command fields depend on the type read by Test. Types 12 and 13 send
                    // extra flag and unit fields that type 2 does not take.
                    switch (TypKasyBingo)
                    {
                        case 12:
                        case 13://BINGO MIX
                            
                            komenda += StringNieDluzszyNiz(towIter.NazwaTowaru, 16).Trim() + DaneStale.LF;
                            komenda += StringNieDluzszyNiz(towIter.KodKreskowy, 13).Trim() + DaneStale.LF;
                            // The price is sent in hundredths and truncated. For example, 12.50 is
                            // sent as 1250, and 12.509 is also sent as 1250.
                            komenda += ((int)(towIter.Cena * 100M)).ToString().Trim() + DaneStale.TAB;//cena
                            komenda += "0" + DaneStale.TAB;//cena spezjalistna
                            komenda += "0" + DaneStale.TAB;//sprzedaz o miesiacy hura
                            komenda += towIter.CzyCenaSztywna ? "1" : "0";
                            komenda += DaneStale.FE + (towIter.CzySprzedazNaCzesci ? "1" : "0");
                            komenda += DaneStale.FE;
                            komenda += "1" + DaneStale.FE;//grupa kategorii dowolna
                            komenda += "1" + DaneStale.FE;
                            komenda += "1" + DaneStale.FE;
                            komenda += "1" + DaneStale.FE;//jednostka miary
                            komenda += "0" + DaneStale.FE;//kod paska bedzie wiekszy niz 32 znaki jesli to  ustawisz
                            // The stored index is sent as it is, already reduced by one during the
                            // merge or the read.
                            komenda += towIter.VAT.ToString().Trim() + DaneStale.FE;//stawka vat
                            break;
                        case 2://BINGO 2010
                            komenda += StringNieDluzszyNiz(towIter.NazwaTowaru, 16).Trim() + DaneStale.LF;
                            komenda += StringNieDluzszyNiz(towIter.KodKreskowy, 13).Trim() + DaneStale.LF;
                            komenda += ((int)(towIter.Cena * 100M)).ToString().Trim() + DaneStale.TAB;//cena
                            komenda += "0" + DaneStale.TAB;//cena spezjalistna
                            komenda += "0" + DaneStale.FE;//sprzedaz o miesiacy hura
                            komenda += towIter.VAT.ToString().Trim() + DaneStale.FE;//stawka vat 
                            break;
                        // For an unknown type only the header with the PLU number is sent.
                        default:
                            
                            break;
                    }
                }

                //wyslij komende
                if (!KomendaPosnet(komenda))
                {
                    try
                    {
                        PortRS.Close();
                    }
                    catch (Exception eks)
                    {
                        WyslijKomunikat(eks.Message, 3); 
                        return false;
                    }
                    WyslijKomunikat(Napisy.Napis("Bład programowania PLU") + " " + towIter.NazwaTowaru, 3);
                    return false;
                }

                //odbior wyniku operacji - dla skasowania tylko potwierdzenie ze cos jest
                TrescOdebranaZKasy = OdbierzRS();
                //sprawdz czy jest odebrana tresc
                if (0 == TrescOdebranaZKasy.Length)
                {
                    WyslijKomunikat(Napisy.Napis("Bład programowania PLU brak odpowiedzi") + " " + towIter.NazwaTowaru, 3);
                    continue;
                }

                TrescOdczytana = BajtyNaStringi(TrescOdebranaZKasy);

                //sprawdz czy nie ma bledu    
                if ((odczyt = Convert.ToInt32(TrescOdczytana[1].Substring(5).Trim())) > 0)
                {
                    // Code 111 is reported with the PLU number and the "Za duży numer PLU"
                    // message. Other codes are reported with the raw code text. In both cases the
                    // loop continues with the next PLU.
                    switch (odczyt)
                    {
                        case 111:
                            WyslijKomunikat(Napisy.Napis("Za duży numer PLU") + " " + towIter.NazwaTowaru + " " + towIter.PLU.ToString(), 3);
                            break;
                        default:
                            WyslijKomunikat(Napisy.Napis("Bład programowania PLU") + " " + towIter.NazwaTowaru + " " + TrescOdczytana[1].Substring(5), 3);
                            break;
                    }
                }
            }
            //zamknij
            try
            {
                // A failed close here returns true and skips key programming.
                PortRS.Close();
            }
            catch (Exception eks)
            {
                WyslijKomunikat(eks.Message, 3); 
                return true;
            }

            //wyczyszczono plu - rozpoczecie ponownego zapisu klawisza
            try
            {
                // The port is reopened for the second phase, which programs keys.
                PortRS.Open();
            }
            catch (Exception eks)
            {
                WyslijKomunikat(eks.Message, 3); 
                return false;
            }

            int Numer = 0;
            // Keys 1 through 10 are handled. A key with no programming row pointing to it is
            // skipped, and its current assignment on the register is left unchanged.
            for (int i = 1; i < 11; i++)
            {
                Numer = 0;

                // The first row in table order with this key number wins. Any other rows with the
                // same key are ignored.
                foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow towDP in DaneProgramowania.Towary.Rows)
                {
                    if (towDP.NumerKlawisza == i)
                    {
                        Numer = towDP.Numer;
                        break;
                    }
                }
                if (Numer > 0)
                {
                    //komenda zaprogramowania klawisza
                    komenda = "#p1" + DaneStale.FE + "1" + DaneStale.FE + i.ToString().Trim() + DaneStale.TAB;
                    // The key command carries the PLU number, the constant "1000", then zero
                    // fields. For example, key 3 bound to PLU 45 is sent as "#p1", FE, "1", FE,
                    // "3", TAB, "45", TAB, "1000" and so on.
                    komenda += Numer.ToString().Trim() + DaneStale.TAB;//plu towaru
                    komenda += "1000" + DaneStale.TAB;//cena z pamieci
                    komenda += "0" + DaneStale.TAB;
                    komenda += "0" + DaneStale.FE;
                    komenda += "0" + DaneStale.FE;
                    //wyslij komende
                    if (!KomendaPosnet(komenda))
                    {
                        try
                        {
                            PortRS.Close();
                        }
                        catch (Exception eks)
                        {
                            WyslijKomunikat(eks.Message, 3); 
                            return false;
                        }
                        WyslijKomunikat(Napisy.Napis("Bład programowania Klawisza") + " " + i.ToString(), 3);
                        return false;
                    }

                    //odbior wyniku operacji - dla skasowania tylko potwierdzenie ze cos jest
                    TrescOdebranaZKasy = OdbierzRS();
                    //sprawdz czy jest odebrana tresc
                    if (0 == TrescOdebranaZKasy.Length)
                    {
                        try
                        {
                            PortRS.Close();
                        }
                        catch (Exception eks)
                        {
                            WyslijKomunikat(eks.Message, 3); 
                            return false;
                        }
                        WyslijKomunikat(Napisy.Napis("Bład programowania Klawisza") + " " + i.ToString(), 3);
                        return false;
                    }

                    TrescOdczytana = BajtyNaStringi(TrescOdebranaZKasy);

                    //sprawdz czy nie ma bledu    
                    if ((odczyt = Convert.ToInt32(TrescOdczytana[1].Substring(5).Trim())) > 0 && odczyt != 111)
                    {
                        // Unlike the PLU phase, a nonzero result code other than 111 stops the
                        // whole method here, after the port is closed. Code 111 is accepted as it
                        // is.
                        try
                        {
                            PortRS.Close();
                        }
                        catch (Exception eks)
                        {
                            WyslijKomunikat(eks.Message, 3); 
                            return false;
                        }
                        WyslijKomunikat(Napisy.Napis("Bład programowania klawisza") + " " + i.ToString() + " " + TrescOdczytana[1].Substring(5), 3);
                        return false;
                    }
                }
            }//koniec przeszukiwania klawiszy
            //zamknij
            try
            {
                PortRS.Close();
            }
            catch (Exception eks)
            {
                WyslijKomunikat(eks.Message, 3); 
                return true;
            }
            // The method returns true even when single PLU commands failed in the first phase,
            // because those errors were only reported.
            return true;
        }
        #endregion
    }
}
