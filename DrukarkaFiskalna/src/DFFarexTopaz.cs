/*
 * Drives a fiscal receipt printer over a serial port by building framed text commands and reading
 * framed replies. Every command goes through WyslaniePolecenia, which prefixes a packet number
 * kept in a file under the user's application data folder, appends a checksum from SumaKontrolna,
 * wraps the frame in 0xC0 bytes, converts characters with ZamianaZnakuNaBajtTopaz and, when asked,
 * polls the port until a complete reply arrives. Most operations first call LogowanieKasjera,
 * whose success is cached in CzyZalogowanoKasjera, then send a two-digit command code and check
 * the reply with CzyDrukarkaWykonalaBezBledu, which turns error codes into text through
 * PrzekodujBlad. For receipts, the header override only logs in, each line override sends one item
 * command, and the summary override reads back and compares the total before sending payment.
 * Several overrides only set KomunikatBledu and return false.
 */
using System;
using System.Linq;
using System.IO;
using System.IO.Ports;
using Narzedzia;
using System.Windows.Forms;
using System.Globalization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Threading;
namespace DrukarkaFiskalna
{
    /// <summary>
    /// Printer driver derived from DF; its overrides fill in the base class's printing and
    /// reporting operations with this command protocol, and the receipt summary checks by type for
    /// the DFFarexFLEX subclass to add a NIP step.
    /// </summary>
    public class DFFarexTopaz : DF
    {
        /// <summary>
        /// Cached result of the last cashier login; LogowanieKasjera skips the login exchange while
        /// it is true and overwrites it with each attempt's outcome, so a failed login is retried
        /// on the next call.
        /// </summary>
        protected bool CzyZalogowanoKasjera;
        /// <summary>
        /// Text file holding the last packet number used, read before and rewritten after each
        /// increment in WyslaniePolecenia so that numbering carries over between runs of the
        /// program.
        /// </summary>
        public string NazwaPliku
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                    "PakietFarex.TXT");
            }
        }
        /// <summary>
        /// Formats an integer as a decimal string left-padded with '0' to Dlugosc characters; for
        /// example 1250 with length 9 gives 000001250. Longer values are not cut, and a negative
        /// value keeps its minus sign inside the padding, so -5 with length 4 gives 00-5.
        /// </summary>
        protected string UzupelnijZerami(int Wejscie, int Dlugosc)
        {
            string Wyjscie = Wejscie.ToString().Trim();
            return Wyjscie.PadLeft(Dlugosc, '0');
        }
        //Zamienia znak na bajt, zgodnie z kodowaniem obowiązującym w drukarkach Farex Topaz
        protected byte ZamianaZnakuNaBajtTopaz(char ZnakDoZamiany)
        {
            // Byte values for the Polish letters; in each pair the Cd constant is used for the
            // upper-case letter and the Md constant for the lower-case one, as the switch below
            // assigns them.
            const byte cnAkCd = 0xa5;
            const byte cnAkMd = 0xb9;
            const byte cnCcCd = 0xc6;
            const byte cnCcMd = 0xe6;
            const byte cnECd = 0xca;
            const byte cnEMd = 0xea;
            const byte cnLCd = 0xa3;
            const byte cnLMd = 0xb3;
            const byte cnNcCd = 0xd1;
            const byte cnNcMd = 0xf1;
            const byte cnOCd = 0xd3;
            const byte cnOMd = 0xf3;
            const byte cnSCd = 0x8c;
            const byte cnSMd = 0x9c;
            const byte cnXCd = 0x8F;
            const byte cnXMd = 0x9F;
            const byte cnZCd = 0xaf;
            const byte cnZMd = 0xbf;
            int Wyjscie = 0;
            // Only the letters listed here get a value from the table; every other character falls
            // to the default branch.
            switch (ZnakDoZamiany)
            {
                case 'ó':
                    {
                        Wyjscie = cnOMd;
                        break;
                    }
                case 'Ś':
                    {
                        Wyjscie = cnSCd;
                        break;
                    }
                case 'Ę':
                    {
                        Wyjscie = cnECd;
                        break;
                    }
                case 'ę':
                    {
                        Wyjscie = cnEMd;
                        break;
                    }
                case 'ą':
                    {
                        Wyjscie = cnAkMd;
                        break;
                    }
                case 'Ó':
                    {
                        Wyjscie = cnOCd;
                        break;
                    }
                case 'ś':
                    {
                        Wyjscie = cnSMd;
                        break;
                    }
                case 'Ą':
                    {
                        Wyjscie = cnAkCd;
                        break;
                    }
                case 'Ń':
                    {
                        Wyjscie = cnNcCd;
                        break;
                    }
                case 'ź':
                    {
                        Wyjscie = cnXMd;
                        break;
                    }
                case 'ż':
                    {
                        Wyjscie = cnZMd;
                        break;
                    }
                case 'ń':
                    {
                        Wyjscie = cnNcMd;
                        break;
                    }
                case 'Ł':
                    {
                        Wyjscie = cnLCd;
                        break;
                    }
                case 'ł':
                    {
                        Wyjscie = cnLMd;
                        break;
                    }
                case 'Ż':
                    {
                        Wyjscie = cnZCd;
                        break;
                    }
                case 'Ź':
                    {
                        Wyjscie = cnXCd;
                        break;
                    }
                case 'ć':
                    {
                        Wyjscie = cnCcMd;
                        break;
                    }
                case 'Ć':
                    {
                        Wyjscie = cnCcCd;
                        break;
                    }
                default:
                    {
                        // Any other character is sent as its UTF-16 code, so plain ASCII text
                        // passes through unchanged and characters from 128 to 255 also keep their
                        // code.
                        Wyjscie = Convert.ToInt32(ZnakDoZamiany);
                        break;
                    }
            }
            // Codes above 255 cannot fit in a byte and are replaced by byte 30; for example the
            // euro sign has code 8364 and is sent as 30.
            if (Wyjscie < 256)
                return Convert.ToByte(Wyjscie);
            else
                return 30;
        }
        /// <summary>
        /// Converts a whole string character by character, so the output always has exactly one
        /// byte per input character; WyslaniePolecenia uses it to turn the finished frame,
        /// delimiters and checksum included, into the bytes that are sent.
        /// </summary>
        protected byte[] ZamianaStringuNaBajtyTopaz(string StringDoZamiany)
        {
            byte[] Wyjscie = new byte[StringDoZamiany.Length];
            for (int Pozycja = 0; Pozycja < StringDoZamiany.Length; Pozycja++)
            {
                Wyjscie[Pozycja] = ZamianaZnakuNaBajtTopaz(StringDoZamiany[Pozycja]);
            }
            return Wyjscie;
        }
        /// <summary>
        /// Computes the frame checksum: the mapped bytes of all characters are summed, the sum is
        /// reduced modulo 256 and subtracted from 255. For example bytes summing to 300 leave 44
        /// and give 211. The result is a string because it can be one or two characters long.
        /// </summary>
        protected string SumaKontrolna(string Wejscie)
        {
            string Wynik = "";
            int SumaModulo = 0;
            for (int Pozycja = 0; Pozycja < Wejscie.Length; Pozycja++)
            {
                // Each character is mapped the same way as when the frame is sent, so the checksum
                // matches the bytes actually on the wire, Polish letters included.
                SumaModulo = SumaModulo + ZamianaZnakuNaBajtTopaz(Convert.ToChar(Wejscie[Pozycja]));
            }
            // The remainder keeps the value in 0..255 however long the input is, so after
            // subtracting from 255 the result still fits one byte.
            SumaModulo = Convert.ToInt32((decimal.Remainder(SumaModulo, 256)));
            SumaModulo = 255 - SumaModulo;
            switch (SumaModulo)
            {
                // A checksum of 0xC0 would equal the frame delimiter, so it is sent as the pair
                // 0xDB 0xDC; a checksum of 0xDB is sent as 0xDB 0xDD so that the pair stays
                // distinguishable from a plain 0xDB.
                case 0xC0:
                case 0xDB:
                    {
                        if (SumaModulo == 0xC0)
                            Wynik = Wynik + Convert.ToChar(0xDB) + Convert.ToChar(0xDC);
                        else
                            Wynik = Wynik + Convert.ToChar(0xDB) + Convert.ToChar(0xDD);
                        break;
                    }
                default:
                    {
                        Wynik = Wynik + Convert.ToChar(SumaModulo);
                        break;
                    }
            }
            return Wynik;
        }
        /// <summary>
        /// Treats a reply as complete once it has at least two bytes and both starts and ends with
        /// the 0xC0 delimiter; an empty or one-byte array is incomplete. WyslaniePolecenia uses
        /// this as the stop condition of its polling loop.
        /// </summary>
        protected bool OdpowiedzOK(byte[] Odpowiedz)
        {
            if (Odpowiedz.Length < 2)
                return false;
            if (Odpowiedz[0] != 0xC0 || Odpowiedz[Odpowiedz.Length - 1] != 0xC0)
                return false;
            return true;
        }
        /// <summary>
        /// Sends one command and optionally collects its reply text in Wynik, returning false when
        /// the port is missing, cannot be opened, the send fails, or the reply is empty or lacks
        /// delimiters. Wynik is cleared first, so callers see an empty string on every failure
        /// path.
        /// </summary>
        protected bool WyslaniePolecenia(string Wejscie, bool CzyOdbierac, ref string Wynik)
        {
            string Rozkaz;
            int i;
            Wynik = "";
            // The packet number is reloaded from the file on each call when the file exists; if
            // the file text is not accepted by lzstring.IsNumeric, the value already held in
            // NumerKolejnegoPakietu is kept.
            if (File.Exists(NazwaPliku))
            {
                Rozkaz = "0";
                StreamReader rp = null;
                try
                {
                    rp = new StreamReader(NazwaPliku);
                    Rozkaz = rp.ReadToEnd();
                    rp.Close();
                }
                catch
                {
                    // A read error falls back to the text 0, which resets the counter to 0 before
                    // the increment when IsNumeric accepts it.
                    Rozkaz = "0";
                }
                Rozkaz = Rozkaz.Trim();
                if (Narzedzia.lzstring.IsNumeric(Rozkaz))
                {
                    NumerKolejnegoPakietu = Convert.ToByte(Rozkaz.Trim());
                }
            }
            else
            {
                NumerKolejnegoPakietu = 0;
            }
            // Numbers cycle through 1..99: a stored 99 becomes 100 and is reset to 1, and a
            // missing file gives 0 and then 1.
            NumerKolejnegoPakietu++;
            if (NumerKolejnegoPakietu > 99)
                NumerKolejnegoPakietu = 1;
            // The new number is saved before sending; a write failure is swallowed so the command
            // still goes out with the incremented number.
            try
            {
                StreamWriter rp = new StreamWriter(NazwaPliku);
                rp.Write(NumerKolejnegoPakietu.ToString().Trim());
                rp.Close();
            }
            catch { }
            // Prepends the packet number as a single character, followed by the fixed characters
            // 0xAA and 0x55, to the command text.
            Wejscie = Convert.ToString(Convert.ToChar(NumerKolejnegoPakietu)) + Convert.ToString(Convert.ToChar(0xaa)) + Convert.ToString(Convert.ToChar(0x55)) + Wejscie;
            // Builds the final frame: 0xC0, the prefixed text, its checksum, then 0xC0. The
            // checksum covers the packet number and the two fixed characters as well as the
            // command, because it is computed after the prefix was added.
            Wejscie = Convert.ToString(Convert.ToChar(0xC0)) + Wejscie + SumaKontrolna(Wejscie) + Convert.ToString(Convert.ToChar(0xC0));
            byte[] Rozkaz1 = ZamianaStringuNaBajtyTopaz(Wejscie);
            // Without a port object nothing is sent and false is returned.
            if (PortRS == null) return false;
            // CzyZamykac records whether this call opened the port, so a port the caller left open
            // stays open and one opened here is closed at the end.
            bool CzyZamykac = false;
            if (!PortRS.IsOpen)
            {
                CzyZamykac = true;
                try
                {
                    PortRS.Open();
                }
                catch (Exception Ex)
                {
                    KomunikatBledu = Ex.Message;
                    return false;
                }
            }
            // Any text already in KomunikatBledu is appended after the fixed prefix.
            if (!WyslijRS(Rozkaz1))
            {
                KomunikatBledu = "Błąd wysyłki rozkazu" + KomunikatBledu;
                return false;
            }
            Boolean Wynik1 = true;
            // When no reply is requested, Wynik stays empty and the result depends only on the
            // send.
            if (CzyOdbierac)
            {
                // After a 50 ms pause one read is made; if it is not a complete frame, up to 40
                // further reads follow, each merged into Odpowiedz with SumaTabel, and each empty
                // read adds a 100 ms wait, which adds up to about four seconds of waiting when
                // nothing arrives.
                Thread.Sleep(50);
                int LimitCzasu = 40;
                byte[] Odpowiedz = OdbierzRS(0);
                byte[] Odpowiedz2 = new byte[255];
                while (!OdpowiedzOK(Odpowiedz) && LimitCzasu > 0)
                {
                    LimitCzasu = LimitCzasu - 1;
                    Odpowiedz2 = OdbierzRS(0);
                    if (Odpowiedz2.Length < 1)
                        Thread.Sleep(100);
                    Odpowiedz = SumaTabel(Odpowiedz, Odpowiedz2);
                }
                // The loop can end without a complete frame, so emptiness and both delimiters are
                // checked again here to choose the error message.
                if (Odpowiedz.Length < 1)
                {
                    KomunikatBledu = "Błąd odbierania komunikatu";
                    Wynik1 = false;
                }
                else if (Odpowiedz[0] != 0xC0 || Odpowiedz[Odpowiedz.Length - 1] != 0xC0)
                {
                    KomunikatBledu = "Brak znaku końca lub początku w odebranym komunikacie ";
                    Wynik1 = false;
                }
                else
                {
                    Wynik = "";
                    // The reply text skips the opening delimiter and the byte after it and stops
                    // before the closing delimiter; each byte becomes the char with the same code.
                    // For a 10-byte reply, indexes 2 through 8 are copied.
                    for (i = 2; i < Odpowiedz.Length - 1; i = i + 1)
                        Wynik = Wynik + Convert.ToString(Convert.ToChar(Odpowiedz[i]));
                }
            }
            // A port opened by this call is closed after a 200 ms pause; a close failure only adds
            // to KomunikatBledu and does not change the return value.
            if (CzyZamykac == true)
            {
                try
                {
                    Thread.Sleep(200);
                    PortRS.Close();
                }
                catch (Exception Ex)
                {
                    KomunikatBledu = KomunikatBledu + Ex.Message;
                }
            }
            return Wynik1;
        }

        /// <summary>
        /// Logs the cashier in once per driver object: the first command is sent without checking
        /// its result, and the second must succeed, return at least four characters and carry no
        /// error code for the login to count. The outcome is cached so later operations skip both
        /// commands while it holds.
        /// </summary>
        protected bool LogowanieKasjera()
        {
            if (CzyZalogowanoKasjera)
                return true;
            string Wynik = "";
            WyslaniePolecenia("98" + "1" + "000XXXXXXXXXXXXXX", true, ref Wynik);
            if (!WyslaniePolecenia("99" + "1" + "000", true, ref Wynik)) return false;
            // A reply shorter than four characters counts as a failed login without checking for
            // error codes, and leaves the cached flag unchanged.
            if (Wynik.Length < 4) return false;
            bool LogowanieKasjera = CzyDrukarkaWykonalaBezBledu(Wynik);
            CzyZalogowanoKasjera = LogowanieKasjera;
            return LogowanieKasjera;
        }
        /// <summary>
        /// Name returned to callers and copied into TypDrukarki by OdczytajInformacje.
        /// </summary>
        public override string NazwaDrukarki()
        {
            return "Farex TOPAZ";
        }
        /// <summary>
        /// Prepares communication: the SerialPort object is created only if missing so repeated
        /// calls reuse it, the exempt VAT rate number is stored, the port is configured from
        /// Parametry via UstawPortRS, and OdczytajInformacje then logs in and reads the unique
        /// number, which needs the port configured first.
        /// </summary>
        public override void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT)
        {
            if (PortRS == null)
                PortRS = new SerialPort();
            NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;
            UstawPortRS(Parametry);
            OdczytajInformacje();
        }
        /// <summary>
        /// Sending VAT rates is reported as failing without contacting the printer.
        /// </summary>
        protected override bool WyslanieStawekVAT()
        {
            return false;
        }
        /// <summary>
        /// Sends command 37 and ignores both the send result and the reply.
        /// </summary>
        protected override void AnulujParagon()
        {
            string Wynik = "";
            WyslaniePolecenia("37", true, ref Wynik);
        }
        /// <summary>
        /// Delegates unchanged to the base class implementation.
        /// </summary>
        public override bool DrukowanieRachunkuProforma()
        {
            return base.DrukowanieRachunkuProforma();
        }
        /// <summary>
        /// Reports success without sending anything to the printer.
        /// </summary>
        public override bool KopiaPamieci()
        {
            return true;
        }
        /// <summary>
        /// Reads device information: after login, command 40 must return at least 50 characters;
        /// the first four are dropped and the next eleven become NumerUnikatowy. Returns an empty
        /// string on any failure, leaving the earlier NumerUnikatowy untouched.
        /// </summary>
        public override string OdczytajInformacje()
        {
            if (!LogowanieKasjera()) return "";
            string Wynik = "";
            if (!WyslaniePolecenia("40", true, ref Wynik)) return "";
            if (Wynik.Length < 50) return "";
            Wynik = Wynik.Substring(4);
            NumerUnikatowy = Wynik.Substring(0, 11);
            WersjaDrukarki = "----";
            TypDrukarki = NazwaDrukarki();
            // Command 34 carries the text KASA followed by Parametry.SSP_Nr; it is sent without
            // waiting for a reply and its result is ignored, so it cannot make this method fail.
            WyslaniePolecenia("34" + "KASA " + Narzedzia.Parametry.SSP_Nr.ToString().Trim(), false, ref Wynik);
            return NumerUnikatowy;
        }
        /// <summary>
        /// Quick status check: after login, command 47 must return at least six characters, and the
        /// single character at index 4 is read as a status digit. For example a reply whose fifth
        /// character is 5 reports a printer error.
        /// </summary>
        public override bool OdczytajStatusSzybko()
        {
            string Wynik = "";
            if (!LogowanieKasjera()) return false;
            if (!WyslaniePolecenia("47", true, ref Wynik)) return false;
            if (Wynik.Length < 6) return false;
            int StatusDrukarki;
            // A non-digit status character makes Convert.ToInt32 throw; the catch maps that to 1,
            // so an unreadable status is reported as busy.
            try
            {
                StatusDrukarki = Convert.ToInt32(Wynik.Substring(4, 1));
            }
            catch
            {
                StatusDrukarki = 1;
            }
            switch (StatusDrukarki)
            {
                case 1:
                    {
                        KomunikatBledu = "Drukarka zajęta";
                        return false;
                    }
                // Codes 2, 3 and 4 all report missing paper.
                case 2:
                case 3:
                case 4:
                    {
                        KomunikatBledu = "Brak papieru";
                        return false;
                    }
                case 5:
                    {
                        KomunikatBledu = "Drukarka sygnalizuje błąd";
                        return false;
                    }
                case 6:
                    {
                        KomunikatBledu = "Drukarka off-line";
                        return false;
                    }
                // Any other digit, such as 0 or 7, counts as ready.
                default:
                    {
                        return true;
                    }
            }
        }
        /// <summary>
        /// Sends command 82 without logging in first and returns whether the reply carries no error
        /// code.
        /// </summary>
        public override bool OtwarcieSzuflady()
        {
            string Wynik = "";
            if (!WyslaniePolecenia("82", true, ref Wynik)) return false;
            return CzyDrukarkaWykonalaBezBledu(Wynik);
        }
        /// <summary>
        /// Daily report: unlike most operations it sets its own messages for login and send
        /// failures, then checks the printer's reply for an error code.
        /// </summary>
        public override bool RaportDobowy()
        {
            string Wynik = "";
            if (!LogowanieKasjera())
            {
                KomunikatBledu = "Błąd logowania kasjera";
                return false;
            }
            if (!WyslaniePolecenia("20", true, ref Wynik))
            {
                KomunikatBledu = "Błąd wysyłania polecenia raportu dobowego";
                return false;
            }
            return CzyDrukarkaWykonalaBezBledu(Wynik);
        }
        /// <summary>
        /// This report is not available here; the message is set and false returned.
        /// </summary>
        protected override bool RaportKoncaZmiany()
        {
            KomunikatBledu = "Drukarka nie obsługuje tego raportu";
            return false;
        }
        /// <summary>
        /// Periodic report: command 22 followed by both dates as eight digits each in day, month,
        /// year order and a trailing 1, giving 19 characters in total.
        /// </summary>
        protected override bool RaportOkresowy(DateTime OdDnia, DateTime DoDnia)
        {
            string Wynik = "";
            if (!LogowanieKasjera()) return false;
            if (!WyslaniePolecenia("22" + OdDnia.ToString("ddMMyyyy") + DoDnia.ToString("ddMMyyyy") + "1", true, ref Wynik)) return false;
            return CzyDrukarkaWykonalaBezBledu(Wynik);
        }
        /// <summary>
        /// Sends command 04 with six digits of hour, minute and second taken from DateTime.Now,
        /// without waiting for a reply, so success only means the frame was sent.
        /// </summary>
        protected override bool UstawCzas(DateTime Czas)
        {
            string Wynik = "";
            if (!LogowanieKasjera()) return false;
            if (!WyslaniePolecenia("04" + DateTime.Now.ToString("HHmmss"), false, ref Wynik)) return false;
            return true;
        }
        /// <summary>
        /// Card confirmations, like the invoice and order methods below, only set an explanatory
        /// message and return false without contacting the printer.
        /// </summary>
        protected override bool WydrukPotwierdzeniaKK(bool CzyOryginal)
        {
            KomunikatBledu = "Ta drukarka nie obsługuje kart kredytowych";
            return false;
        }
        protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
        {
            KomunikatBledu = "Ta drukarka nie obsługuje faktur";
            return false;
        }
        protected override bool WydrukujNaglowekFaktury()
        {
            KomunikatBledu = "Ta drukarka nie obsługuje faktur";
            return false;
        }
        protected override bool WydrukujPodsumowanieFaktury()
        {
            KomunikatBledu = "Ta drukarka nie obsługuje faktur";
            return false;
        }
        /// <summary>
        /// The receipt header step only ensures a cashier login; nothing is printed by it.
        /// </summary>
        protected override bool WydrukujNaglowekParagonu()
        {
            return LogowanieKasjera();
        }
        /// <summary>
        /// Sends one receipt line as command 30; an index beyond DaneParagonu.Linijki is logged and
        /// reported as Innyblad. NumerLinijkiParagonu is not changed here.
        /// </summary>
        protected override EnumWynikLinijki WydrukujLinijkeParagonu(int NumerLinijki, ref int NumerLinijkiParagonu)
        {
            RozkazDFLinijka DF;
            if (DaneParagonu.Linijki.Count > NumerLinijki)
            {
                DF = DaneParagonu.Linijki[NumerLinijki];
            }
            else
            {
                ZapiszDoLogu("Brak linijki paragonu o numerze " + NumerLinijki.ToString());
                return EnumWynikLinijki.Innyblad;
            }
            string Wynik = String.Empty;
            string Rozkaz = string.Empty;
            // Quantity is sent in thousandths as nine digits followed by the unit text SZT after a
            // space; for example 2.5 becomes 2500 and then 000002500. The (int) cast drops
            // anything beyond three decimals, so 1.2345 is sent as 1234.
            Rozkaz = "30" + UzupelnijZerami((int)(DF.Ilosc * 1000), 9) + " SZT";
            // Gross price in hundredths as ten digits, then a 0; for example 12.99 becomes
            // 0000001299.
            Rozkaz = Rozkaz + UzupelnijZerami((int)(DF.CenaBrutto * 100), 10) + "0";
            // The VAT rate is appended as its ToString text, followed by a 0 and the same gross
            // price again in the same ten-digit form.
            Rozkaz = Rozkaz + DF.StawkaVAT.ToString();
            Rozkaz = Rozkaz + "0";
            Rozkaz = Rozkaz + UzupelnijZerami((int)(DF.CenaBrutto * 100), 10);
            // The product name is cut to at most 32 characters by StringNieDluzszyNiz; its Polish
            // letters are mapped to bytes later, when the frame is converted.
            Rozkaz = Rozkaz + StringNieDluzszyNiz(DF.NazwaTowaru, 32);
            // A failed send and an error code in the reply both give Innyblad.
            if (!WyslaniePolecenia(Rozkaz, true, ref Wynik)) return EnumWynikLinijki.Innyblad;
            if (!CzyDrukarkaWykonalaBezBledu(Wynik)) return EnumWynikLinijki.Innyblad;
            return EnumWynikLinijki.Poprawnie;
        }
        /// <summary>
        /// Closes the receipt: command 41 returns the control code and printed total, the total is
        /// compared with SumaDokumentu, the receipt number is sent, a NIP is sent for the
        /// DFFarexFLEX subclass, and finally payment is sent with the printer's total.
        /// </summary>
        protected override bool WydrukujPodsumowanieParagonu()
        {
            string Wynik = "";
            // No login is attempted here, unlike the reporting methods.
            if (!WyslaniePolecenia("41", true, ref Wynik)) return false;
            if (Wynik.Length < 6) return false;
            decimal SumaDokumentuOdDF = 0;
            try
            {
                // The reply must reach index 35: characters 18..23 are the control code and 24..35
                // the total in hundredths, for example 000000012345 giving 123.45. A shorter reply
                // passes the length check above but makes Substring throw, which is caught and
                // reported through the exception message.
                KodKontrolnyParagonu = Wynik.Substring(18, 6);
                SumaDokumentuOdDF = Convert.ToInt64(Wynik.Substring(24, 12)) / 100.0m;
            }
            catch (Exception Ex)
            {
                KomunikatBledu = Ex.Message;
                return false;
            }
            // Any difference from the locally computed total stops before the receipt number and
            // payment are sent.
            if (SumaDokumentuOdDF != SumaDokumentu())
            {
                KomunikatBledu = "Niezgodność sumy dokumentu";
                return false;
            }
            // Command 86 with the receipt number is sent without waiting; the OdbierzRS call that
            // follows reads whatever has arrived and discards it, so that answer is not mixed into
            // the next reply.
            if (!WyslaniePolecenia("86" + DaneParagonu.NumerRachunku.Trim(), false, ref Wynik)) return false;
            OdbierzRS(0);
            // The NIP command is sent only when this object is the DFFarexFLEX subclass and the
            // trimmed NIP is longer than five characters; the NIP is cut or padded with spaces to
            // exactly 17 characters after 070.
            if (this is DFFarexFLEX && DaneParagonu.NIP.Trim().Length > 5)
            {
                if (!WyslaniePolecenia("070" + StringNieDluzszyNiz(DaneParagonu.NIP.Trim(), 17).PadRight(17, ' '), true, ref Wynik)) return false;
                if (!CzyDrukarkaWykonalaBezBledu(Wynik)) return false;
            }
            // Payment code is 1 when the payment form name contains KARTA or KREDYT in any letter
            // case, otherwise 0.
            string KodFormyPlatnosci = "0";
            if (DaneParagonu.FormaPlatnosci.ToUpper().Contains("KARTA") || DaneParagonu.FormaPlatnosci.ToUpper().Contains("KREDYT"))
                KodFormyPlatnosci = "1";
            // The code is padded with X to 21 characters and followed by the printer's own total
            // in hundredths as ten digits; for 123.45 by card this gives 1XXXXXXXXXXXXXXXXXXXX
            // then 0000012345.
            string Rozkaz = "33" + KodFormyPlatnosci.PadRight(21, 'X') + UzupelnijZerami((int)(SumaDokumentuOdDF * 100), 10);
            if (!WyslaniePolecenia(Rozkaz, true, ref Wynik)) return false;
            return CzyDrukarkaWykonalaBezBledu(Wynik);
        }
        public override bool WydrukujZamowienie()
        {
            KomunikatBledu = "Ta drukarka nie obsługuje zamówień";
            return false;
        }
        public override void WyslanieDoWyswietlacza(string TekstDoWyslania)
        {
        }
        /// <summary>
        /// Decides success from a reply: a reply without any letter E is success. Otherwise the two
        /// characters at index 3 and 4 are read as a hex error code and its description is appended
        /// to KomunikatBledu; for example 00E1F gives 1F, which is 31. Success is returned only for
        /// a code of zero or below.
        /// </summary>
        protected bool CzyDrukarkaWykonalaBezBledu(string OdpowiedzDrukarki)
        {
            int KodBledu = 0;
            if (OdpowiedzDrukarki.Contains("E"))
            {
                // A reply containing "E" that is shorter than 5 chars counts as an unparsable code.
                if (OdpowiedzDrukarki.Length < 5 || !int.TryParse(OdpowiedzDrukarki.Substring(3, 2), System.Globalization.NumberStyles.HexNumber, null, out KodBledu))
                {
                    // Unparsable codes become 999, which has no case in PrzekodujBlad, so the
                    // generic description is appended and false returned.
                    KodBledu = 999;
                }
                KomunikatBledu = KomunikatBledu + " " + PrzekodujBlad(KodBledu);
            }
            return KodBledu <= 0;
        }
        /// <summary>
        /// Maps a numeric printer error code to a Polish description. Codes come from two hex
        /// digits, so parsed values lie in 0..255, and each unlisted code, including 999 for
        /// unparsable replies, falls through to the generic text at the end.
        /// </summary>
        private string PrzekodujBlad(int Numer)
        {
            switch (Numer)
            {
                case 1:
                    {
                        return "Niepoprawna operacja";
                    }
                case 2:
                    {
                        return " Długość komunikatu dłuższa niż oczekiwana";
                    }
                case 3:
                    {
                        return "Błędy w komunikacie";
                    }
                case 4:
                    {
                        return "Błąd sumy kontrolnej komunikat";
                    }
                case 5:
                    {
                        return "Błędna kolejność operacji";
                    }
                case 6:
                    {
                        return "Nie zaprogramowano nagłówka";
                    }
                case 7:
                    {
                        return "Kasa w trybie tylko do odczytu";
                    }
                case 9:
                    {
                        return "Nie można wykonać operacji z powodu braku zakończenia " +
                               "przez urządzenie innej operacji zmieniającej zawartość " + "pamięci fiskalnej";
                    }
                case 10:
                    {
                        return "Błąd zaprogramowania nagłówka";
                    }
                // Neighbouring codes can share one text, as 12 to 15 do here and 41 to 43 do
                // below.
                case 12:
                case 13:
                case 14:
                case 15:
                    {
                        return "Błąd zaprogramowania czasu";
                    }
                case 16:
                    {
                        return "Błąd w ilości sprzedawanych produktów, użyto znaków nienumerycznych";
                    }
                case 17:
                    {
                        return "Błąd w ilości sprzedawanych produktów";
                    }
                case 18:
                    {
                        return "Błąd ceny, użyto znaków nienumerycznych";
                    }
                case 19:
                    {
                        return "Numer stawki nie jest z zakresu 1 – 9";
                    }
                case 20:
                    {
                        return "Nie ustawiono stawek VAT";
                    }
                case 21:
                    {
                        return "Dzienny utarg przekracza wartość dopuszczalną (12 cyfr)";
                    }
                case 22:
                    {
                        return "Ilość pieniędzy w szufladzie przekracza wartość dopuszczalną (12 cyfr)";
                    }
                case 23:
                    {
                        return "Wartość zwrotu przekracza wartość sprzedaży";
                    }
                case 24:
                    {
                        return "W rabacie podano znaki nienumeryczne";
                    }
                case 25:
                    {
                        return "Parametr Rabatu nie znajduje się w przedziale od 0 do 1";
                    }
                case 26:
                    {
                        return "Parametr Zapłaty nie znajduje się w przedziale od 0 do 1";
                    }
                case 27:
                    {
                        return "W parametrze zapłaty użyto znaków nienumerycznych";
                    }
                case 28:
                    {
                        return "Brak pieniędzy w szufladzie";
                    }
                case 29:
                    {
                        return "W kwocie wpłaty użyto znaków nienumerycznych";
                    }
                case 30:
                    {
                        return "W kwocie wypłaty użyto znaków nienumerycznych";
                    }
                case 31:
                    {
                        return "Za duża wartość wypłaty";
                    }
                case 32:
                    {
                        return "Błędne wpisy w raporcie z pamięci fiskalnej";
                    }
                case 33:
                    {
                        return "Błędny zakres danych (nnnn > mmmm) w pamięci fiskalnej";
                    }
                case 34:
                    {
                        return "Nie znaleziono wartości początkowej zakresu nnnn w pamięci fiskalnej";
                    }
                case 35:
                    {
                        return "Nie znaleziono wartości końcowej zakresu mmmm w pamięci fiskalnej";
                    }
                case 36:
                    {
                        return "Znaki nienumeryczne w raporcie fiskalnym / miesięcznym";
                    }
                case 37:
                    {
                        return "Fiskalny / miesięczny raport – nie znaleziono właściwego numeru / daty";
                    }
                case 38:
                    {
                        return "Fiskalny / miesięczny raport – nie znaleziono właściwego numeru / daty";
                    }
                case 39:
                    {
                        return "Fiskalny / miesięczny raport – błąd wprowadzania daty";
                    }
                case 40:
                    {
                        return "Operację można wykonać wyłącznie po wykonaniu zerowania RAM";
                    }
                case 41:
                case 42:
                case 43:
                    {
                        return "Błąd zaprogramowania daty";
                    }
                case 44:
                    {
                        return "Błąd adresu w pamięci fiskalnej";
                    }
                case 50:
                    {
                        return "Powyżej 100 sztuk PLU na jednym paragonie";
                    }
                case 51:
                    {
                        return "Nieprawidłowy numer unikatowy";
                    }
                case 52:
                    {
                        return "Próba ponownego zaprogramowania numeru unikatowego";
                    }
                case 53:
                    {
                        return "Drukarka jest już w trybie fiskalnym";
                    }
                case 54:
                    {
                        return "Drukarka jest już w trybie użytkownika";
                    }
                case 55:
                    {
                        return "Brak możliwości zapisu do pamięci fiskalnej";
                    }
                case 56:
                    {
                        return "Błąd fiskalny (wykonano ZEROWANIE RAM bez inicjacji)";
                    }
                case 61:
                    {
                        return "Błąd zapisu ogólny";
                    }
                case 62:
                    {
                        return "Błąd pamięci fiskalnej w zakresie numeru unikatowego";
                    }
                case 63:
                    {
                        return "Błąd wykonania testu sprawdzającego urządzenie";
                    }
                case 64:
                    {
                        return "Błąd ustawienia kasjera";
                    }
                case 65:
                    {
                        return "Błąd logowania kasjera";
                    }
                case 66:
                    {
                        return "Błąd numeru kasjera";
                    }
                case 67:
                    {
                        return "Błąd hasła serwisowego";
                    }
                case 68:
                    {
                        return "Błąd sumy kontrolnej pamięci RAM";
                    }
                case 69:
                    {
                        return "Błąd NIPu lub jego formatu";
                    }
                case 70:
                    {
                        return "Błąd statusu stawki podatkowej lub jej formatu";
                    }
                case 71:
                    {
                        return "Stawka zawiera nienumeryczne znaki";
                    }
                case 72:
                    {
                        return "Wykonaj raport dobowy";
                    }
                case 73:
                    {
                        return "Czas można zmieniać wyłącznie w zakresie +/- 1 godzina";
                    }
                case 74:
                    {
                        return "Próba zmiany daty na wcześniejszą niż ostatni zapis w pamięci fiskalnej";
                    }
                case 75:
                    {
                        return "Błąd operacji";
                    }
                case 76:
                    {
                        return "W cenie opakowania użyto nienumerycznych znaków";
                    }
                case 77:
                    {
                        return "Ponad 100 zablokowanych PLU";
                    }
                case 78:
                    {
                        return "Podano inną cenę opakowania niż cena ustalona w zapisie ceny opakowania";
                    }
                case 79:
                    {
                        return "Inicjacja pamięci RAM nie jest możliwa";
                    }
                case 80:
                    {
                        return "Dane dotyczące resetu nie zostały zapisane w pamięci fiskalnej ";
                    }
                case 81:
                    {
                        return "Błąd adresu pamięci SRAM";
                    }
                case 82:
                    {
                        return "Operacja ta może być wykonana tylko przez serwis";
                    }
                case 83:
                    {
                        return "Błąd nazwy PLU";
                    }
                case 84:
                    {
                        return "Próba ponownego zaprogramowania numeru NIP lub jego formatu";
                    }
                case 85:
                    {
                        return "Nieprawidłowo wprowadzona jednostka miary PLU";
                    }
                case 86:
                    {
                        return "Zmiana wartości stawki PLU niedopuszczona przez prawo podatkowe";
                    }
                case 87:
                    {
                        return "Przekroczono limit zmiany stawki podatkowej dla określonego PLU";
                    }
                case 88:
                    {
                        return "Błąd modułu PLU";
                    }
                case 89:
                    {
                        return "Zapełnienie pamięci PLU";
                    }
                case 90:
                    {
                        return "Błąd zapisu do pamięci ROM";
                    }
                case 91:
                    {
                        return "Błąd wprowadzenia daty i czasu zmiany waluty na EURO";
                    }
                case 92:
                    {
                        return "Błąd wprowadzenia nazwy waluty dodatkowej";
                    }
                case 93:
                    {
                        return "Przekroczono limit zmian waluty ewidencyjnej";
                    }
                case 94:
                    {
                        return "Błąd pamięci ROM";
                    }
                case 95:
                    {
                        return "Błędne dane – sprzedaż niemożliwa – wezwij serwis";
                    }
                case 101:
                    {
                        return "Funkcja niedostępna";
                    }
                case 102:
                    {
                        return "Kasjer niezalogowany lub błąd logowania";
                    }
                case 103:
                    {
                        return "Błąd wprowadzania cyfr";
                    }
                case 104:
                    {
                        return "Nieprawidłowy numer kasjera";
                    }
                case 105:
                    {
                        return "Nieprawidłowa ilość";
                    }
                case 106:
                    {
                        return "Korekta niedozwolona";
                    }
                case 107:
                    {
                        return "Upust niedozwolony";
                    }
                case 108:
                    {
                        return "Niedozwolony narzut %";
                    }
                case 109:
                    {
                        return "Niedozwolony upust %";
                    }
                case 110:
                    {
                        return "Anulacja niedozwolona";
                    }
                case 111:
                    {
                        return "Błąd użycia klawisza cena";
                    }
                case 112:
                    {
                        return "Błąd użycia klawisza";
                    }
                case 113:
                    {
                        return "Błąd komunikacji z wagą";
                    }
                case 114:
                    {
                        return "Błąd użycia klawisza gotówka";
                    }
                case 115:
                    {
                        return "Błąd użycia klawisza karta";
                    }
                case 116:
                    {
                        return "Błąd użycia klawisza przelew";
                    }
                case 117:
                    {
                        return "Wykonaj raport dobowy fiskalny";
                    }
                case 118:
                    {
                        return "Nieprawidłowe hasło";
                    }
                case 119:
                    {
                        return "Błąd ustawienia czasu";
                    }
                case 120:
                    {
                        return "Błąd wprowadzania kodu kreskowego";
                    }
                case 121:
                    {
                        return "Błąd wprowadzania daty";
                    }
                case 122:
                    {
                        return "Błąd zapisu do pamięci FLASH";
                    }
                case 123:
                    {
                        return "Wydrukowanie raportu dobowego niemożliwe";
                    }
                case 124:
                    {
                        return "Przekroczono limit 100 pozycji na paragonie";
                    }
                case 125:
                    {
                        return "Nie wykonano zerowania pamięci RAM";
                    }
                case 126:
                    {
                        return "Błędne zaprogramowanie kodu kreskowego";
                    }
                case 127:
                    {
                        return "Uszkodzenie pamięci fiskalnej";
                    }
                case 128:
                    {
                        return "Wykonaj raport dobowy";
                    }
                case 129:
                    {
                        return "Błędne hasło";
                    }
                case 130:
                    {
                        return "Nie wykonano raportu dobowego";
                    }
                case 131:
                    {
                        return "Zapełnienie pamięci PLU";
                    }
                case 132:
                    {
                        return "Błąd wprowadzania danych";
                    }
                case 133:
                    {
                        return "Taki kasjer nie istnieje";
                    }
                case 134:
                    {
                        return "Przekroczona liczba kasjerów";
                    }
                case 135:
                    {
                        return "Nieprawidłowa waga";
                    }
                case 136:
                    {
                        return "Urządzenie w trybie sprzedaży";
                    }
                case 137:
                    {
                        return "Zbyt duża ilość gotówki w kasie";
                    }
                case 138:
                    {
                        return "Błąd hasła specjalnego";
                    }
                case 139:
                    {
                        return "Brak gotówki w kasie";
                    }
                case 140:
                    {
                        return "Przekroczona wielkość wpłaty";
                    }
                case 141:
                    {
                        return "Przekroczona wielkość wypłaty";
                    }
                case 142:
                    {
                        return "Nie znaleziono żądanego PLU";
                    }
                case 143:
                    {
                        return "Nieprawidłowa cena sprzedaży";
                    }
                case 144:
                    {
                        return "Błędna cena";
                    }
                case 145:
                    {
                        return "Przekroczona ilość PLU";
                    }
                case 146:
                    {
                        return "Błąd kodu unikatowego";
                    }
                case 147:
                    {
                        return "Kod i numer unikatowy są już zaprogramowane";
                    }
                case 148:
                    {
                        return "Nieprawidłowy kod unikatowy";
                    }
                case 149:
                    {
                        return "Nieprawidłowy format numeru NIP";
                    }
                case 150:
                    {
                        return "Numer NIP jest już zaprogramowany";
                    }
                case 151:
                    {
                        return "Nieprawidłowy NIP";
                    }
                case 152:
                    {
                        return "Błąd zapisu do pamięci fiskalnej";
                    }
                case 153:
                    {
                        return "Nieprawidłowa stawka podatku VAT";
                    }
                case 154:
                    {
                        return "Przepełniony obszar pamięci grup towarowych";
                    }
                case 155:
                    {
                        return "Przepełniony obszar pamięci stawek VAT";
                    }
                case 156:
                    {
                        return "Błąd numeru unikatowego";
                    }
                case 157:
                    {
                        return "Pamięć fiskalna pełna";
                    }
                case 158:
                    {
                        return "Błąd zapisu do pamięci fiskalnej";
                    }
                case 159:
                    {
                        return "Błąd danych w pamięci fiskalnej";
                    }
                case 160:
                    {
                        return "Błąd opakowania zwrotnego";
                    }
                case 161:
                    {
                        return "Kasa w trybie tylko do odczytu";
                    }
                // Codes 162, 163 and 164 all report missing paper.
                case 162:
                case 163:
                case 164:
                    {
                        return "Brak papieru w drukarce";
                    }
                case 166:
                    {
                        return "Urządzenie w trybie fiskalnym";
                    }
                case 167:
                    {
                        return "Błąd płatności kartą";
                    }
                case 168:
                    {
                        return "Błąd resetu sprzętowego";
                    }
                case 169:
                    {
                        return "Błąd opakowań zwrotnych";
                    }
                case 170:
                    {
                        return "Błąd numeru opakowania zwrotnego";
                    }
                case 171:
                    {
                        return "Błąd ceny opakowania zwrotnego";
                    }
                case 172:
                    {
                        return "Błąd funkcji opakowań zwrotnych";
                    }
                case 173:
                    {
                        return "Nieustawiony numer unikatowy";
                    }
                case 174:
                    {
                        return "Nieustawiony NIP";
                    }
                case 175:
                    {
                        return "Nieustawione stawki VAT";
                    }
                case 176:
                    {
                        return "Błąd podłączenia pamięci fiskalnej";
                    }
                case 177:
                    {
                        return "Przekroczono limit zmiany waluty";
                    }
                case 178:
                    {
                        return "Błąd ustawienia zmiany waluty";
                    }
                case 179:
                    {
                        return "Błąd programowania nagłówka";
                    }
                case 180:
                    {
                        return "Błąd użycia klawisza przelew";
                    }
                case 181:
                    {
                        return "Błąd zapisu do pamięci FLASH";
                    }
                case 182:
                    {
                        return "Zainstaluj papier";
                    }
                case 183:
                    {
                        return "Rozładowana bateria lub zwarcie";
                    }
                case 184:
                    {
                        return "Błąd sumy kontrolnej";
                    }
                case 185:
                    {
                        return "Błąd sumy kontrolnej pamięci RAM";
                    }
                case 186:
                    {
                        return "Błąd danych w pamięci FLASH";
                    }
                case 187:
                    {
                        return "Przekroczono limit zmiany stawek VAT";
                    }
                case 188:
                    {
                        return "Błąd podłączenia pamięci fiskalnej";
                    }
                case 192:
                    {
                        return "Błąd daty i czasu";
                    }
                case 197:
                    {
                        return "Błąd kolejności wykonywania operacji";
                    }
                case 198:
                    {
                        return "Zmiana czasu nie może przekraczać 24 godzin";
                    }
                case 199:
                    {
                        return "Wprowadź kod autoryzacji";
                    }
                // Fallback for gaps in the list, such as 8, 11 or 165, and for 999.
                default:
                    {
                        return "Nieopisany błąd";
                    }
            }
        }
    }
}
