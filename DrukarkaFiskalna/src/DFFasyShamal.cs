/*
 * Drives a serial fiscal printer by wrapping text commands in an escape-delimited frame with an
 * XOR checksum and checking each reply for an error number. Every printing, report and status
 * method builds a command string whose fields are separated by DaneStale.ENTER and passes it to
 * KomendaShamal. KomendaShamal opens the port if needed, sends the frame, reads the reply and, on
 * a nonzero error field, stores the number in BladWykonaniaRozkazu and reports its text.
 * OdczytajInformacje, which UstawKomunikacje calls after setting up the port, fills the type,
 * version and unique number that NazwaDrukarki and other callers read.
 */
using System;
using System.Linq;
using Narzedzia;
using System.IO.Ports;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Overrides the base class hooks with this printer's command set; several hooks send more than
    /// one command and depend on that order.
    /// </summary>
    public class DFFasyShamal : DF
    {
        /// <summary>
        /// WersjaDrukarki is filled by OdczytajInformacje, so before that call only the fixed
        /// prefix carries real content.
        /// </summary>
        public override string NazwaDrukarki()
        {
            return "FASY Shamal " + this.WersjaDrukarki;
        }
        /// <summary>
        /// Rounds to the given number of places and replaces a comma with a dot, so under a culture
        /// that writes 12,50 the command text still carries 12.50.
        /// </summary>
        private string Decimal2String(decimal Dana,int Miejsca)
        {
            return ZaokraglanieLiczb.ZaokraglijDoIloscMiejsc(Dana, Miejsca).ToString().Replace(',', '.');
        }
        /// <summary>
        /// Answers false without sending anything to the printer.
        /// </summary>
        protected override bool WyslanieStawekVAT()
        {
            return false;
        }
        /// <summary>
        /// Sends one command and parses the reply; true only if the reply is well framed, has at
        /// least three fields and its error field is not above zero. Wynik gets the reply text
        /// between the frame markers.
        /// </summary>
        protected bool KomendaShamal(string TrescKomendy, ref string Wynik)
        {
            Wynik = "";
            // With no port object nothing is sent and no message is raised.
            if (this.PortRS == null) return false;
            // Set only when this call opened the port, so a port the caller left open stays open
            // afterwards.
            bool ZamknijPort = false;
            // sprawdzanie stanu portu RS
            if (!this.PortRS.IsOpen)
            {
                try
                {
                    this.PortRS.Open();
                    ZamknijPort = true;
                }
                catch (Exception fileException)
                {
                    WyslijKomunikatBledu(fileException.Message);
                    return false;
                }
            }

            // The one-argument overload does the framing and the write; on failure the port is
            // closed before the generic error is reported.
            if (!KomendaShamal(TrescKomendy))
            {
                if (ZamknijPort)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(200);
                        this.PortRS.Close();
                    }
                    catch (Exception fileException)
                    {
                        WyslijKomunikatBledu(fileException.Message);
                    }
                }
                WyslijKomunikatBledu("Błąd wysyłania komendy");
                return false;
            }
            // The reply is read before the port is closed, and the close happens whatever the
            // reply looks like.
            byte[] bytes = OdbierzRS(6);
            if (ZamknijPort)
            {
                try
                {
                    // Waits 200 ms before closing a port this call opened, here and on the
                    // send-failure path.
                    System.Threading.Thread.Sleep(200);
                    this.PortRS.Close();
                }
                catch (Exception fileException)
                {
                    WyslijKomunikatBledu(fileException.Message);
                }
            }
            // Fewer than four bytes cannot hold both two-byte frame markers.
            if (bytes.Length < 4)
            {
                WyslijKomunikatBledu("Błąd odebrania danych ");
                return false;
            }
            // The reply must start with 27, 80 and end with 27, 92, the same marker bytes
            // SumaKontrolna writes around outgoing commands.
            if (!(bytes[0] == 27 && bytes[1] == 80 && bytes[bytes.Length-1] == 92 && bytes[bytes.Length-2] == 27))
            {
                WyslijKomunikatBledu("Błędny format odpowiedzi ");
                return false;
            }
            Wynik = "";
            // Each byte is cast straight to a char, not decoded, so bytes above 127 become the
            // Unicode character with the same number.
            for (int i = 2; i < bytes.Length - 2; i++)
            {
                Wynik += (char)bytes[i];
            }
            string[] Odpowiedz = Wynik.Split(DaneStale.ENTER);
            // Returns false here without any message, and BladWykonaniaRozkazu is left as the last
            // command that reached the next line set it.
            if(Odpowiedz.Length<3) return false;
            // The second field holds the error number; WydrukujLinijkeParagonu reads this field
            // after a failure to choose its result.
            this.BladWykonaniaRozkazu = WalkaZNullami.Int2Int(Odpowiedz[1]);
            if (this.BladWykonaniaRozkazu > 0)
            {
                this.WyslijKomunikatBledu(OdczytajKomunikatBleduShamal(this.BladWykonaniaRozkazu));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends without reading any reply and without opening a closed port, unlike the
        /// two-argument overload; callers that use it alone get no error number.
        /// </summary>
        protected bool KomendaShamal(string TrescKomendy)
        {
            if (this.PortRS == null) return false;
            // The text is encoded as Latin-2 bytes before framing.
            return WyslijRS(SumaKontrolna(Narzedzia.Kodowanie.GetLatin2(TrescKomendy)));
        }
        /// <summary>
        /// Builds the outgoing frame: ESC P, the payload, the checksum as two hex characters, then
        /// ESC backslash, so the result is six bytes longer than the input.
        /// </summary>
        private byte[] SumaKontrolna(byte[] DaneWejsciowe)
        {
            // The checksum starts at 0xFF and XORs in each payload byte; the marker bytes are not
            // included. For a single byte 0x41 it is 0xFF ^ 0x41 = 0xBE, sent as "BE".
            byte crc = 0XFF;
            byte[] dane = new byte[DaneWejsciowe.Length + 6];
            for (int i = 0; i < DaneWejsciowe.Length; i++)
            {
                crc = (byte)(crc ^ DaneWejsciowe[i]);
                dane[i + 2] = DaneWejsciowe[i];
            }

            // Hex formatting drops the leading zero, so a checksum of 0x0A gives "A" and is padded
            // to "0A"; the two bytes must always be filled.
            string Hex = string.Format("{0:X}", crc);
            if (Hex.Length < 2)
            {
                Hex = "0" + Hex;
            }
            dane[0] = 0X1b;
            dane[1] = 0X50;
            dane[2 + DaneWejsciowe.Length] = (byte)Hex[0];
            dane[3 + DaneWejsciowe.Length] = (byte)Hex[1];
            dane[4 + DaneWejsciowe.Length] = 0X1b;
            dane[5 + DaneWejsciowe.Length] = 0X5c;
            return dane;
        }
        
        /// <summary>
        /// Sends a fixed cancel command; a failure is only reported because the method returns
        /// nothing.
        /// </summary>
        protected override void AnulujParagon()
        {
            string TrescKomendy = "%e01" + DaneStale.ENTER + "AWARIA" + DaneStale.ENTER + "001" + DaneStale.ENTER;
            string Wynik = "";
            if (!KomendaShamal(TrescKomendy, ref Wynik))
            {
                this.WyslijKomunikatBledu("Błąd anulowania transakcji");
            }
        }
        /// <summary>
        /// Reports success without contacting the printer.
        /// </summary>
        public override bool KopiaPamieci()
        {
            return true;
        }
        /// <summary>
        /// Runs three commands in order and returns "type version", or an empty string if any of
        /// them fails, including the status check at the end.
        /// </summary>
        public override string OdczytajInformacje()
        {
            string TrescKomendy = "*c01" + DaneStale.ENTER +"0"+ DaneStale.ENTER;
            string Wynik = "";
            if (!KomendaShamal(TrescKomendy, ref Wynik))
            {
                return "";
            }
            string[] OdpowiedzKomendy = Wynik.Split(DaneStale.ENTER);
            // The unique number is taken from field 28 only when the reply has more than 33
            // fields; otherwise the previous value stays.
            if (OdpowiedzKomendy.Length > 33)
            {
                this.NumerUnikatowy = OdpowiedzKomendy[28];
            }
            
            TrescKomendy = "*f01" + DaneStale.ENTER + "0" + DaneStale.ENTER;
            Wynik = "";
            if (!KomendaShamal(TrescKomendy, ref Wynik))
            {
                return "";
            }
            OdpowiedzKomendy = Wynik.Split(DaneStale.ENTER);
            if (OdpowiedzKomendy.Length > 5)
            {
                // Field 3 must be at least four characters long, or Substring throws; its first
                // four characters are dropped before trimming.
                this.WersjaDrukarki = OdpowiedzKomendy[3].Substring(4).Trim();
                this.TypDrukarki = OdpowiedzKomendy[2].Trim();
            }
            if (!this.OdczytajStatusSzybko())
            {
                return "";
            }
            return this.TypDrukarki + " " + this.WersjaDrukarki;
        }
        /// <summary>
        /// Decodes the status word in field 2 and sends a message for every problem bit found, not
        /// only the first, so one call can raise several messages.
        /// </summary>
        public override bool OdczytajStatusSzybko()
        {
            bool Wynik = true;
            string TrescKomendy = "*k01" + DaneStale.ENTER + "0" + DaneStale.ENTER;
            string OdpowiedzKomendy = "";
            if (!KomendaShamal(TrescKomendy, ref OdpowiedzKomendy))
            {
                return false;
            }
            string[] Odpowiedz = OdpowiedzKomendy.Split(DaneStale.ENTER);
            // A reply with fewer than four fields counts as failure without a message.
            if (Odpowiedz.Length > 3)
            {
                int Status = WalkaZNullami.Int2Int(Odpowiedz[2].Trim());
                if ((Status & 0X0010) > 0)
                {
                    this.WyslijKomunikatBledu("Moduł w trybie tylko do odczytu");
                    Wynik = false;
                }
                // The bits 0x0020 and 0x0040 work the other way round: they must be set, so a
                // status of 0x0060 passes these two checks.
                if ((Status & 0X0020) == 0)
                {
                    this.WyslijKomunikatBledu("Stawki VAT nieaktywne");
                    Wynik = false;
                }
                if ((Status & 0X0040) == 0)
                {
                    this.WyslijKomunikatBledu("Nagłówek niezaprogramowany");
                    Wynik = false;
                }
                // A status of 0x0260 passes the two checks above but fails here with "Brak
                // papieru".
                if ((Status & 0X200) > 0)
                {
                    this.WyslijKomunikatBledu("Brak papieru");
                    Wynik = false;
                }
                if ((Status & 0X400) > 0)
                {
                    this.WyslijKomunikatBledu("Błąd procesora");
                    Wynik = false;
                }
                if ((Status & 0X800) > 0)
                {
                    this.WyslijKomunikatBledu("Błąd RAM");
                    Wynik = false;
                }
                if ((Status & 0X1000) > 0)
                {
                    this.WyslijKomunikatBledu("Błąd zegara");
                    Wynik = false;
                }
                // The battery bit only raises a message and does not make the result false.
                if ((Status & 0X2000) > 0)
                {
                    this.WyslijKomunikatBledu("Alarmowy stan baterii");
                }
                if ((Status & 0X4000) > 0)
                {
                    this.WyslijKomunikatBledu("Błąd pamięci fiskalnej");
                    Wynik = false;
                }
                if ((Status & 0X8000) > 0)
                {
                    this.WyslijKomunikatBledu("Przegrzana głowica drukująca");
                    Wynik = false;
                }
            }
            else
            {
                Wynik = false;
            }
            return Wynik;
        }
        public override bool OtwarcieSzuflady()
        {
            string TrescKomendy = "+c01" + DaneStale.ENTER + "0" + DaneStale.ENTER;
            string Wynik = "";
            if (!KomendaShamal(TrescKomendy, ref Wynik))
            {
                this.WyslijKomunikatBledu("Błąd otwarcia szuflady");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends today's date as year minus 2000, month and day, without leading zeros, so month 3
        /// is sent as 3, not 03.
        /// </summary>
        public override bool RaportDobowy()
        {
                DateTime TeraZ = DateTime.Now;
                string TrescKomendy = ")a01" + DaneStale.ENTER +
                    "TRUE" + DaneStale.ENTER +
                    System.Convert.ToString(TeraZ.Year - 2000).Trim() + DaneStale.ENTER +
                    System.Convert.ToString(TeraZ.Month).Trim() + DaneStale.ENTER +
                    System.Convert.ToString(TeraZ.Day).Trim() + DaneStale.ENTER;
                string Wynik = "";
                if (!KomendaShamal(TrescKomendy, ref Wynik))
                {
                    this.WyslijKomunikatBledu("Błąd wydruku raportu dobowego");
                    return false;
                }
            return true;
        }
        /// <summary>
        /// Prints one line of at most 25 characters; a line that is empty after cutting and
        /// trimming becomes a dashed line so the command still carries text.
        /// </summary>
        private bool LinijkaNiefiskalna(string TrescLinijki)
        {
            string TrescKomendy = "";
            string Wynik = "";
            TrescLinijki = StringNieDluzszyNiz(TrescLinijki, 25).Trim();
            if (TrescLinijki.Length == 0) TrescLinijki = "-----------------------";
            TrescKomendy = "+i01" + DaneStale.ENTER +
                    "9999" + DaneStale.ENTER +
                     TrescLinijki.Trim() + DaneStale.ENTER;
            // On failure it sends the same +h01 command that ends the sequences in
            // RaportKoncaZmiany and WydrukujZamowienie and ignores its result, so callers must not
            // send it again.
            if (!KomendaShamal(TrescKomendy, ref Wynik))
            {
                this.WyslijKomunikatBledu("Błąd wydruku linijki raportu");
                TrescKomendy = "+h01" + DaneStale.ENTER;
                KomendaShamal(TrescKomendy, ref Wynik);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Prints the shift report as a sequence of text lines between a +g01 and a +h01 command;
        /// any failed line stops the report and adds to KomunikatBledu.
        /// </summary>
        protected override bool RaportKoncaZmiany()
        {
            string TrescKomendy = "";
            string Wynik = "";
                TrescKomendy = "+g01" + DaneStale.ENTER +
                    "0" + DaneStale.ENTER +
                    "28" + DaneStale.ENTER;
                if (!KomendaShamal(TrescKomendy, ref Wynik))
                {
                    this.WyslijKomunikatBledu("Błąd wydruku nagłówka zamówienia 1");
                    TrescKomendy = "+h01" + DaneStale.ENTER;
                    KomendaShamal(TrescKomendy, ref Wynik);
                    return false;
                }
            if (!LinijkaNiefiskalna("RAPORT KOŃCOWY"))
            {
                this.KomunikatBledu += "Błąd nagłowka raportu końcowego";
                return false;
            }
            // The current time is formatted with the current culture and cut to 25 characters by
            // LinijkaNiefiskalna.
            if (!LinijkaNiefiskalna(System.DateTime.Now.ToString()))
            {
                this.KomunikatBledu += "Błąd nagłowka raportu";
                return false;
            }
            string NazwaGrupy = "";
            // A group header is printed each time NazwaTowaru differs from the previous line, so
            // grouping depends on the lines being ordered by name; names A, A, B give two headers,
            // not three.
            foreach (RozkazDFLinijka Linijka in this.DaneParagonu.Linijki)
            {
                if (Linijka.NazwaTowaru != NazwaGrupy)
                {
                    if (!LinijkaNiefiskalna("-------------------------"))
                    {
                        this.KomunikatBledu += "Błąd linijki raportu";
                        return false;
                    }
                    if (!LinijkaNiefiskalna(Linijka.NazwaTowaru))
                    {
                        this.KomunikatBledu += "Błąd linijki raportu";
                        return false;
                    }
                    NazwaGrupy = Linijka.NazwaTowaru;
                }
                // An empty PKWiU prints the fixed text "Otwarte rachunki" instead.
                if (!LinijkaNiefiskalna(Linijka.PKWiU.Trim().Length == 0 ? "Otwarte rachunki" : Linijka.PKWiU.Trim()))
                {
                    this.KomunikatBledu += "Błąd linijki raportu";
                    return false;
                }
                // The value line is skipped when both price and quantity are zero or less.
                if (Linijka.CenaBrutto > 0 || Linijka.Ilosc > 0)
                {
                    if (!LinijkaNiefiskalna("Wart." + SqlKonw.Dec(Linijka.CenaBrutto).Trim()
                        + " il.r." + ((int)Math.Round(Linijka.Ilosc, 0)).ToString().Trim()))
                    {
                        this.KomunikatBledu += "Błąd linijki raportu";
                        return false;
                    }
                }
            }
            // A failure of the closing command is reported but the method still returns true.
            TrescKomendy = "+h01" + DaneStale.ENTER;
            if (!KomendaShamal(TrescKomendy, ref Wynik))
            {
                this.WyslijKomunikatBledu("Błąd wydruku podsumowania zamówienia 2");
            }
            return true;
        }
        protected override bool RaportOkresowy(DateTime OdDnia, DateTime DoDnia)
        {
                // Both ends of the range use the same unpadded year-minus-2000, month, day format
                // as RaportDobowy.
                string TrescKomendy = "'d01" + DaneStale.ENTER +
                    Convert.ToString(OdDnia.Year - 2000).Trim() + DaneStale.ENTER +
                    Convert.ToString(OdDnia.Month).Trim() + DaneStale.ENTER +
                    Convert.ToString(OdDnia.Day).Trim() + DaneStale.ENTER +
                    Convert.ToString(DoDnia.Year - 2000).Trim() + DaneStale.ENTER +
                    Convert.ToString(DoDnia.Month).Trim() + DaneStale.ENTER +
                    Convert.ToString(DoDnia.Day).Trim() + DaneStale.ENTER;
                string Wynik = "";
                if (!KomendaShamal(TrescKomendy, ref Wynik))
                {
                    this.WyslijKomunikatBledu("Błąd wydruku raportu okresowego");
                    return false;
                }
            return true;
        }
        /// <summary>
        /// Creates the port on first use, applies Parametry through UstawPortRS and then forces 8
        /// data bits, one stop bit and no parity, overriding whatever Parametry gave.
        /// </summary>
        public override void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT)
        {
            if (this.PortRS == null)
            {
                this.PortRS = new System.IO.Ports.SerialPort();
            }
            this.UstawPortRS(Parametry);
            this.PortRS.DataBits = 8;
            this.PortRS.StopBits = StopBits.One;
            this.PortRS.Parity = Parity.None;
            // The baud rate falls back to 19200 unless it is 9600, 19200 or 38400 and Parametry
            // also contains "00"; a 38400 setting without "00" in Parametry still becomes 19200.
            if ((this.PortRS.BaudRate != 9600 && this.PortRS.BaudRate != 19200 && this.PortRS.BaudRate != 38400) || (!Parametry.Contains("00")))
            {
                this.PortRS.BaudRate = 19200;
            }
            // The result is discarded; the call is made to fill type, version and unique number on
            // the instance.
            this.OdczytajInformacje();
            }
        /// <summary>
        /// Sends one invoice line; an index past the end of the line list is logged and returns
        /// false without contacting the printer.
        /// </summary>
        protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
        {
            RozkazDFLinijka Linijka;
            if (this.DaneParagonu.Linijki.Count > NumerLinijki)
            {
                Linijka = this.DaneParagonu.Linijki[NumerLinijki];
            }
            else
            {
                ZapiszDoLogu("Brak linijki paragonu o numerze " + NumerLinijki.ToString());
                return false;
            }
            string TrescKomendy = "%c01" + DaneStale.ENTER +
               StringNieDluzszyNiz(Linijka.NazwaTowaru, 25) + DaneStale.ENTER +
               Decimal2String(Linijka.Ilosc , 3) + DaneStale.ENTER +
                "1" + DaneStale.ENTER +
                (Linijka.StawkaVAT - 1).ToString().Trim() + DaneStale.ENTER +
               Decimal2String(Linijka.CenaBrutto , 2) + DaneStale.ENTER +
               Decimal2String(Linijka.Wartosc , 2) + DaneStale.ENTER +
                "0" + DaneStale.ENTER +
                "0" + DaneStale.ENTER +
                DaneStale.ENTER +
                 "0" + DaneStale.ENTER +
                 StringNieDluzszyNiz(Linijka.PKWiU, 8) + DaneStale.ENTER;
            string Wynik = "";
            if (!KomendaShamal(TrescKomendy, ref Wynik))
            {
                this.WyslijKomunikatBledu("Błąd drukowania linijki paragonu");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends one receipt line, choosing the packaging command or the sale command, and maps the
        /// printer error number to the result.
        /// </summary>
        protected override EnumWynikLinijki WydrukujLinijkeParagonu(int NumerLinijki, ref int NumerLinijkiParagonu)
        {
            RozkazDFLinijka Linijka;
            string TrescKomendy = "";
            string Wynik = "";
            string OpisCenyPodsumowania = "";
            Byte TypRabatuLinijki = 0;
            if (this.DaneParagonu.Linijki.Count > NumerLinijki)
            {
                Linijka = this.DaneParagonu.Linijki[NumerLinijki];
            }
            else
            {
                ZapiszDoLogu("Brak linijki paragonu o numerze " + NumerLinijki.ToString());
                return EnumWynikLinijki.Innyblad;
            }
            if (Linijka.CzyOpakowanieZwrotne)
            {
                // Packaging lines send the absolute quantity rounded to whole units, and the sign
                // of Ilosc chooses the field that follows: "1" for zero or less, "2" above zero.
                TrescKomendy = "%d01" + DaneStale.ENTER +
                    "1" + DaneStale.ENTER +
                    Decimal2String(Math.Abs(Linijka.Ilosc), 0) + DaneStale.ENTER +
                    Decimal2String(Linijka.CenaBrutto, 2) + DaneStale.ENTER +
                    Decimal2String(Linijka.Wartosc, 2) + DaneStale.ENTER +
                    (Linijka.Ilosc <= 0 ? "1" : "2") + DaneStale.ENTER +
                    "0" + DaneStale.ENTER;
            }
            else
            {
                decimal CenaWydruk = Linijka.CenaBrutto;
                // A discount is printed only when the base price is positive and above the sale
                // price. With base 10.00, sale 8.50 and quantity 2, the line shows 10.00, value
                // 20.00, discount type 1 and discount 3.00.
                decimal UdzielonyRabat = Linijka.CenaPodstawowa - Linijka.CenaBrutto;
                if (UdzielonyRabat > 0 && Linijka.CenaPodstawowa > 0)
                {
                    CenaWydruk = Linijka.CenaPodstawowa;
                    TypRabatuLinijki = 1;
                    OpisCenyPodsumowania = "pozycji";
                }
                else
                { UdzielonyRabat = 0; }

                TrescKomendy = "%c01" + DaneStale.ENTER +
                StringNieDluzszyNiz(Linijka.NazwaTowaru, 25) + DaneStale.ENTER +
                Decimal2String(Linijka.Ilosc, 3) + DaneStale.ENTER +
                 "1" + DaneStale.ENTER +
                 (Linijka.StawkaVAT - 1).ToString().Trim() + DaneStale.ENTER +
                Decimal2String(CenaWydruk, 2) + DaneStale.ENTER +
                Decimal2String(Linijka.Ilosc * CenaWydruk, 2) + DaneStale.ENTER +
                 TypRabatuLinijki.ToString().Trim() + DaneStale.ENTER +
                 Decimal2String(Linijka.Ilosc * UdzielonyRabat, 2) + DaneStale.ENTER +
                 OpisCenyPodsumowania + DaneStale.ENTER +
                 "0" + DaneStale.ENTER +
                DaneStale.ENTER;
            }

            if (!this.KomendaShamal(TrescKomendy, ref Wynik))
            {
                this.WyslijKomunikatBledu("Błąd drukowania linijki paragonu");
                // Errors 217 and 218, listed below as a blocked item and too many blocked items,
                // return SchodekPodatkowy instead of Innyblad.
                if (this.BladWykonaniaRozkazu == 217 || this.BladWykonaniaRozkazu == 218)
                {
                    return EnumWynikLinijki.SchodekPodatkowy;
                }
                return EnumWynikLinijki.Innyblad;
            }
            return EnumWynikLinijki.Poprawnie;
        }
        /// <summary>
        /// Starts an invoice with a fixed header command; failure is reported and returns false.
        /// </summary>
        protected override bool WydrukujNaglowekFaktury()
        {
            string TrescKomendy = "%b01" + DaneStale.ENTER +
                   "1" + DaneStale.ENTER +
                    "0000" + DaneStale.ENTER;
            string Wynik = "";
            if (!KomendaShamal(TrescKomendy, ref Wynik))
            {
                this.WyslijKomunikatBledu("Błąd wydruku nagłówka paragonu");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends two commands in order; the receipt header goes out only if the first one succeeds.
        /// </summary>
        protected override bool WydrukujNaglowekParagonu()
        {
            string TrescKomendy = ",e01" + DaneStale.ENTER +
                   "1" + DaneStale.ENTER;
            string Wynik = "";
            if (!KomendaShamal(TrescKomendy, ref Wynik))
            {
                this.WyslijKomunikatBledu("Błąd ustawiania trybu drukowania numeru systemowego");
                return false;
            }
                // The receipt number is cut to 32 characters.
                TrescKomendy = "%b01" + DaneStale.ENTER +
                   "0" + DaneStale.ENTER +
                   StringNieDluzszyNiz(this.DaneParagonu.NumerRachunku.ToString().Trim(), 32) 
                   +DaneStale.ENTER;
                Wynik = "";
                if (!KomendaShamal(TrescKomendy, ref Wynik))
                {
                    this.WyslijKomunikatBledu("Błąd wydruku nagłówka paragonu");
                    return false;
                }
            return true;
        }
        /// <summary>
        /// Sends the invoice footer with customer fields cut to 40 characters and the invoice
        /// number cut to 8, and the total from SumaDokumentu.
        /// </summary>
        protected override bool WydrukujPodsumowanieFaktury()
        {
            string TrescKomendy;
            TrescKomendy = "%h01" + DaneStale.ENTER +
                 this.DaneParagonu.IloscKopii.ToString().Trim() + DaneStale.ENTER +
                 StringNieDluzszyNiz(this.DaneParagonu.NazwaKlienta1, 40) + DaneStale.ENTER +
                 StringNieDluzszyNiz(this.DaneParagonu.NazwaKlienta2, 40) + DaneStale.ENTER +
                 StringNieDluzszyNiz(this.DaneParagonu.NazwaKlienta3, 40) + DaneStale.ENTER +
                 StringNieDluzszyNiz(this.DaneParagonu.Ulica, 40) + DaneStale.ENTER +
                 StringNieDluzszyNiz(this.DaneParagonu.Miasto, 40) + DaneStale.ENTER +
                 StringNieDluzszyNiz(this.DaneParagonu.NIP, 40) + DaneStale.ENTER +
                 Decimal2String(SumaDokumentu(),2) + DaneStale.ENTER +
                 "2" + DaneStale.ENTER +
                 StringNieDluzszyNiz(this.DaneParagonu.NumerFaktury, 8) + DaneStale.ENTER;

            // The reply is never read, so this method returns true whatever the printer answers.
            KomendaShamal(TrescKomendy);
            return true;
        }

        /// <summary>
        /// Sends up to three footer commands in order: the payment form, then the receipt number if
        /// it is not empty, then the closing totals. Any failure stops the sequence.
        /// </summary>
        protected override bool WydrukujPodsumowanieParagonu()
        {
            string TrescKomendy = "%k01" + DaneStale.ENTER +
               "11" + DaneStale.ENTER;
            TrescKomendy = TrescKomendy +
                this.DaneParagonu.FormaPlatnosci.Trim() +
                DaneStale.ENTER;

            string Wynik = "";
            if (!KomendaShamal(TrescKomendy, ref Wynik))
            {
                this.WyslijKomunikatBledu("Błąd wydruku stopki paragonu 1");
                return false;
            }
            if (DaneParagonu.NumerRachunku.Trim().Length > 0)
            {
                TrescKomendy = "%k01" + DaneStale.ENTER +
                "0" + DaneStale.ENTER;
                TrescKomendy = TrescKomendy +
                    this.DaneParagonu.NumerRachunku.Trim() +
                    DaneStale.ENTER;

                if (!KomendaShamal(TrescKomendy, ref Wynik))
                {
                    this.WyslijKomunikatBledu("Błąd wydruku stopki paragonu 2");
                    return false;
                }
             }

            // The amount paid is never sent below the total: with a total of 45.30 and 40.00 paid
            // it sends 45.30, with 50.00 paid it sends 50.00.
            decimal SumaPokwitowana = DaneParagonu.KwotaZaplacona;
            decimal SumaPodsumowania = SumaDokumentu();
            if (SumaPokwitowana < SumaPodsumowania) SumaPokwitowana = SumaPodsumowania;

            TrescKomendy = "%f01" + DaneStale.ENTER +
                Decimal2String(SumaPodsumowania, 2) + DaneStale.ENTER +
                Decimal2String(SumaPokwitowana, 2) + DaneStale.ENTER +
                "0" + DaneStale.ENTER +
                "0" + DaneStale.ENTER +
                DaneStale.ENTER +
                (Parametry.PAR_TekstReklamowyNaDF.Length < 40 ? Parametry.PAR_TekstReklamowyNaDF : Parametry.PAR_TekstReklamowyNaDF.Substring(0, 40)) + DaneStale.ENTER +
                DaneStale.ENTER +
                DaneStale.ENTER +
                DaneStale.ENTER;


            if (!KomendaShamal(TrescKomendy, ref Wynik))
            {
                this.WyslijKomunikatBledu("Błąd wydruku stopki paragonu końcowy wydruk");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Prints each line's unnormalized name between a +g01 and a +h01 command; a failed line
        /// sends +h01 and returns false.
        /// </summary>
        public override bool WydrukujZamowienie()
        {
                    string TrescKomendy="";
                    string Wynik = "";
                    string TrescLinijki="";
                     TrescKomendy = "+g01" + DaneStale.ENTER +
                        "0" + DaneStale.ENTER +
                        "28" + DaneStale.ENTER;
                    if (!KomendaShamal(TrescKomendy, ref Wynik))
                    {
                        this.WyslijKomunikatBledu("Błąd wydruku nagłówka zamówienia 1");
                        TrescKomendy = "+h01" + DaneStale.ENTER;
                        KomendaShamal(TrescKomendy, ref Wynik);
                        return false;
                    }
                    foreach (RozkazDFLinijka Linijka in this.DaneParagonu.Linijki)
                    {
                        // The name is trimmed before the empty check and cut to 25 characters
                        // afterwards, the reverse of the order in LinijkaNiefiskalna.
                        TrescLinijki = Linijka.NazwaTowaruBezNormalizacji.Trim();
                        if (TrescLinijki.Length == 0) TrescLinijki = "-----------------------";
                        TrescKomendy = "+i01" + DaneStale.ENTER +
                                "9999" + DaneStale.ENTER +
                                StringNieDluzszyNiz(TrescLinijki, 25) + DaneStale.ENTER;
                        if (!KomendaShamal(TrescKomendy, ref Wynik))
                        {
                            this.WyslijKomunikatBledu("Błąd wydruku linijki zamówienia 1");
                            TrescKomendy = "+h01" + DaneStale.ENTER;
                            KomendaShamal(TrescKomendy, ref Wynik);
                            return false;
                        }
                    }
                    // As in RaportKoncaZmiany, a failure of the closing command is reported but
                    // still returns true.
                    TrescKomendy = "+h01" + DaneStale.ENTER;
                    if (!KomendaShamal(TrescKomendy, ref Wynik))
                    {
                        this.WyslijKomunikatBledu("Błąd wydruku podsumowania zamówienia 2");
                    }
                return true;
        }
        /// <summary>
        /// Splits the text into two 20-character rows, upper-cases them and sends them without
        /// reading a reply.
        /// </summary>
        public override void WyslanieDoWyswietlacza(string TekstDoWyslania)
        {
            // Only text of 20 characters or fewer is trimmed; longer text is cut at 20 characters
            // as it stands.
            string TrescKomendy = TekstDoWyslania.Length > 20 ? TekstDoWyslania.Substring(0, 20) : TekstDoWyslania.Trim();
            // The second row is characters 20 to 39, or a single space when the text fits in one
            // row. A 45-character text loses its last 5 characters.
            string TrescKomendy2 = TekstDoWyslania.Length > 20 ? (TekstDoWyslania.Length > 40 ? TekstDoWyslania.Substring(20, 20) : TekstDoWyslania.Substring(20)) : " ";
            TrescKomendy = "+j01" + DaneStale.ENTER +
                TrescKomendy.ToUpper() + DaneStale.ENTER +
                TrescKomendy2.ToUpper() + DaneStale.ENTER;
            KomendaShamal(TrescKomendy);
        }
        /// <summary>
        /// Maps a printer error number to its message text; both an unlisted number and one mapped
        /// to an empty string get a generic message with the number.
        /// </summary>
        private string OdczytajKomunikatBleduShamal(int NumerBledu)
        {
            string Wynik = "";
            switch (NumerBledu)
            {

                case 4: Wynik = "BŁĄD PARAMETRU RS"; break;
                case 5: Wynik = "\tNIE POTWIERDZONO RTC"; break;
                case 6: Wynik = "BŁĄD PAMIĘCI FISKALNEJ"; break;
                case 50: Wynik = " Błąd przedpłaty"; break;
                case 51: Wynik = " Bilans pralni zero"; break;
                case 52: Wynik = "Cyfry niedozwolone"; break;
                case 53: Wynik = "Nie było linii liczników"; break;
                case 54: Wynik = "Upłynął termin przeglądu serwisowego"; break;
                case 55: Wynik = "Błąd spoolera drukarki"; break;
                case 56: Wynik = "Automatyczne wyłączenie trybu oszczędności papieru przy programowaniu nagłówka"; break;
                case 57: Wynik = "Błąd wewnętrznego RAM procesora"; break;
                case 58: Wynik = "Brak papieru"; break;
                case 59: Wynik = "Mechanizm drukujący odłączony"; break;
                case 60: Wynik = "Błąd obcinacza papieru"; break;
                case 61: Wynik = " Data przeglądu serwisowego już zaprogramowana"; break;
                case 62: Wynik = "W wyniku udzielenia rabatu kwota brutto ujemna lub za duża"; break;
                case 63: Wynik = "Przekroczono liczbę dodatkowych stopek paragonu"; break;
                case 64: Wynik = " Błąd nazwy rabatu (za długa)"; break;
                case 65: Wynik = " Zmiana nie rozpoczęta"; break;
                case 66: Wynik = "Zmiana nie zakończona"; break;
                case 67: Wynik = "Ustawiony dip switch"; break;
                case 68: Wynik = "Błąd testu obcinacza"; break;
                case 69: Wynik = "Błąd ROM"; break;
                case 70: Wynik = "Błąd szyny danych"; break;
                case 71: Wynik = "Błąd szyny adresowej"; break;
                case 72: Wynik = "Błąd zewnętrznego"; break;
                case 73: Wynik = "Błąd sumy kontrolnej ROM"; break;
                case 74: Wynik = "Błąd sumy kontrolnej"; break;
                case 75: Wynik = "Za długi rozkaz"; break;
                case 76: Wynik = "Nierozpoznany rozkaz"; break;
                case 77: Wynik = " Za dużo parametrów"; break;
                case 78: Wynik = " Nie było autoryzacji"; break;
                case 79: Wynik = "Spodziewany parametr numeryczny"; break;
                case 81: Wynik = "Blokada sprzedaży wynikająca z przekroczenia daty autoryzacji"; break;
                case 84: Wynik = " Dzielenie przez zero"; break;
                case 116: Wynik = "Błąd formatu kodu kreskowego"; break;
                case 117: Wynik = "Baza transakcji w pralni została zapełniona"; break;
                case 118: Wynik = "Nie ustalono stawki PTU dla usług pralniczych"; break;
                case 119: Wynik = "Nie znaleziono takiego numeru z pralni"; break;
                case 120: Wynik = "Błąd wyświetlacza"; break;
                case 121: Wynik = "Bład ledów"; break;
                case 122: Wynik = "Błąd buzzera"; break;
                case 123: Wynik = "Błąd mechanizmu drukujacego"; break;
                case 124: Wynik = "Błąd czujników"; break;
                case 125: Wynik = "BŁĄD DIPSWITCH"; break;
                case 126: Wynik = "BŁĄD ZEGARA"; break;
                case 127: Wynik = "BŁĄD ZASILANIA"; break;
                case 128: Wynik = "BŁĄD ZASILANIA URZ."; break;
                case 129: Wynik = "DATA PRZEGL.NIEZAPR."; break;
                case 130: Wynik = "WYKONAJ RAP.DOBOWY"; break;
                case 131: Wynik = "BŁĄD JEDNOSTKI MIARY"; break;
                case 132: Wynik = "BŁĄD PARAMETRU KWOTA"; break;
                case 133: Wynik = "BŁĄD DŁUGOŚCI TEKSTU"; break;
                case 134: Wynik = "BŁĄD WARTOŚCI LICZBY"; break;
                case 135: Wynik = "KWOTA FAKTURY ZERO"; break;
                case 136: Wynik = " TRYB TESTÓW DRUKARKI"; break;
                case 137: Wynik = " WYŚW. NUMERYCZNY"; break;
                case 138: Wynik = "WYŚW. ALFANUMERYCZNY"; break;
                case 139: Wynik = "BŁĄD TESTU FM"; break;
                case 140: Wynik = " BŁĄD TESTU SZUFLADY"; break;
                case 141: Wynik = "NIE MA TRYBU SERWIS."; break;
                case 142: Wynik = "Błąd inicjalizacji portu RS"; break;
                case 143: Wynik = "Modyfikacja wyświetlacza niemożliwa"; break;
                case 144: Wynik = "Przekroczono liczbę dopuszczalnych zmian treści wyświetlacza"; break;
                case 145: Wynik = "Błąd autoryzacji"; break;
                case 146: Wynik = "Autoryzcja już dokonana"; break;
                case 147: Wynik = "Niezgodność kodu autoryzacji"; break;
                case 150: Wynik = " BŁĄD ODCZYTU ZEGARA"; break;
                case 151: Wynik = " BŁĘDNY FORMAT DATY"; break;
                case 152: Wynik = "BŁĄD PROGR. ZEGARA"; break;
                case 153: Wynik = "BRAK NAGŁÓWKA"; break;
                case 154: Wynik = "ZA DŁUGI KOMUNIKAT"; break;
                case 155: Wynik = " BŁĘDNY FORMAT DATY"; break;
                case 156: Wynik = "BŁĄD PARAMETRU DATY"; break;
                case 157: Wynik = "NIEZEROWE TOTALIZERY"; break;
                case 158: Wynik = "INICJALIZACJA ZEGARA"; break;
                case 159: Wynik = "BŁĄD STAWKI PTU"; break;
                case 160: Wynik = "BŁĄD PARAMETRU RDOB"; break;
                case 161: Wynik = "SZUFLADA OTWARTA"; break;
                case 162: Wynik = "BŁĄD PARAMETRU"; break;
                case 163: Wynik = "BŁĄD KWOTY WYPŁATY"; break;
                case 164: Wynik = "BŁĄD SUMY KONTR.RAM"; break;
                case 165: Wynik = "TE SAME STAWKI PTU"; break;
                // The empty text makes this number fall through to the generic message below.
                case 166: Wynik = ""; break;
                case 167: Wynik = "ZA DUŻA ZMIANA CZASU"; break;
                case 168: Wynik = "OPERACJA PRZERWANA"; break;
                case 169: Wynik = "ZA WIELE ZMIAN PTU"; break;
                case 170: Wynik = "TRYB NIEFISKALNY"; break;
                case 171: Wynik = "Data mniejsza od daty modułu"; break;
                case 172: Wynik = "CZAS ZAPROGRAMOWANY"; break;
                case 173: Wynik = "Bład zapisu do modułu fiskalnego"; break;
                case 174: Wynik = "Błąd programowania 1 obszaru modułu fiskalnego"; break;
                case 175: Wynik = "Bład programowania 2 obszaru modułu fiskalnego"; break;
                case 176: Wynik = "Bład zapisu numeru unikatowego"; break;
                case 177: Wynik = "Bład zapisu NIP"; break;
                case 178: Wynik = "BRAK TRYBU SERWIS."; break;
                case 179: Wynik = "BŁĘDNY FORMAT NIP"; break;
                case 180: Wynik = "BŁĘDNY FORMAT NU"; break;
                case 181: Wynik = "ZA DUŻO ZEROWAŃ RAM"; break;
                case 182: Wynik = "RAPORT ROZPOCZĘTY"; break;
                case 183: Wynik = "RAP. NIE ROZPOCZĘTY"; break;
                case 184: Wynik = "SEKTOR POMP ZAKOŃCZ."; break;
                case 185: Wynik = "NIE ZNALEZIONO REK."; break;
                case 186: Wynik = "BŁĄD NUMERU RAPORTU"; break;
                case 187: Wynik = "BŁĄD PARAM. TRANS."; break;
                case 188: Wynik = "ZA DŁUGA LINIA NAGŁ."; break;
                case 189: Wynik = "ZA DŁUGA NAZWA ZM."; break;
                case 190: Wynik = "ZA DŁUGA NAZWA KAS."; break;
                case 191: Wynik = "ZA DŁUGI NUMER KASY"; break;
                case 192: Wynik = " ZŁA SEKWENCJA DAT"; break;
                case 193: Wynik = "CENA LUB ILOŚĆ = 0"; break;
                case 194: Wynik = "PRZEKR. MAX KW. PAR."; break;
                case 195: Wynik = "NIEAKTYWNA ST. PTU"; break;
                case 196: Wynik = "BŁĄD ILOŚCI OPAKOWAŃ"; break;
                case 197: Wynik = "BŁĄD CENY OPAKOWANIA"; break;
                case 198: Wynik = "ZA DŁUGI TEKST"; break;
                case 199: Wynik = "BŁĘDNY NR OPAKOWANIA"; break;
                case 200: Wynik = "STAN TRANSAKCJI"; break;
                case 201: Wynik = "BRAK NAGŁÓWKA"; break;
                case 202: Wynik = "ZBYT WIELE POZYCJI"; break;
                case 203: Wynik = "ZA DUŻO OPAKOWAŃ"; break;
                case 204: Wynik = "TRANS.NIE ROZPOCZĘTA"; break;
                case 205: Wynik = "BŁĄD KWOTY BRUTTO"; break;
                case 206: Wynik = "BŁĄD STAWKI PTU"; break;
                case 207: Wynik = "BŁĄD KWOTY WPŁATA"; break;
                case 208: Wynik = "BŁĄD KWOTY RESZTA"; break;
                case 209: Wynik = "BŁĄD KWOTY SUMA"; break;
                case 210: Wynik = "PTU NIEAKTYWNE"; break;
                case 211: Wynik = "ZA DUŻA WYPŁATA"; break;
                case 212: Wynik = "TRYB FISKALNY"; break;
                case 213: Wynik = "WYŚWIETLACZ ODŁ."; break;
                case 214: Wynik = "FMEM ODŁĄCZONA"; break;
                case 215: Wynik = "MECH.DR. ODŁĄCZONY"; break;
                case 216: Wynik = "BAZA PLU ZAPEŁNIONA"; break;
                case 217: Wynik = "TOWAR ZABLOKOWANY"; break;
                case 218: Wynik = "ZA DUŻO ART. ZABL."; break;
                case 219: Wynik = "STORNO NIEMOŻLIWE"; break;
                case 220: Wynik = "TYLKO OPAKOWANIA"; break;
                case 221: Wynik = "BRAK TRANSAKCJI"; break;
                case 222: Wynik = "BŁĘDNY NUM. REK. FM"; break;
                case 223: Wynik = "BŁĘDNA DATA RAPORTU"; break;
                case 224: Wynik = "BŁĘDNA FORMA PŁATN."; break;
                case 225: Wynik = "TYLKO OPAKOWANIA"; break;
                case 226: Wynik = "FAKTURA NIE ROZPOCZ."; break;
                case 227: Wynik = "FAKTURA ROZPOCZĘTA"; break;
                case 228: Wynik = "NIEZGODNOŚĆ PARAM."; break;
                case 229: Wynik = "BŁĄD PARAMETRU"; break;
                case 230: Wynik = "ZA DŁUGA NAZWA PLU"; break;
                case 231: Wynik = "BŁĄD STAWKI PTU"; break;
                case 232: Wynik = "ZA DUŻA KWOTA BRUTTO"; break;
                case 233: Wynik = "BŁĄD TYPU RABATU"; break;
                case 234: Wynik = "BŁĄD WART. RABATU"; break;
                case 235: Wynik = "BŁĄD PARAM. STORNO"; break;
                case 236: Wynik = "ZA DUŻA WART.IL/CENA"; break;
                case 237: Wynik = "ZA DŁUGA LINIA TEKSTU"; break;
                case 238: Wynik = "NIEDOZWOLONY ROZKAZ"; break;
                case 239: Wynik = "ZMIANA PAM.FISK."; break;
                case 240: Wynik = "ZA DŁUGI NUM.SYS."; break;
                case 241: Wynik = "NIEWŁAŚCIWA OPERACJA"; break;
                case 242: Wynik = "PONOWNA OPERACJA"; break;
                case 243: Wynik = "NIEWŁAŚCIWA SEKW."; break;
                case 244: Wynik = "BŁĄD NUMERU FAKTURY"; break;
                case 245: Wynik = "NUMER FAKTURY OK"; break;
                case 246: Wynik = "MSG_READ_ONLY_STATUS"; break;
                case 247: Wynik = "Przekroczenie czasu transakcji (20 min)"; break;
                case 248: Wynik = "BŁĄD RAP. ROZLICZ."; break;
                case 249: Wynik = "ZA DUŻA CENA PLU"; break;
                case 250: Wynik = " KONIEC RAP. DOBOWYCH"; break;
                case 251: Wynik = "DATA PRZED FISKALIZ."; break;
                case 252: Wynik = "BŁĄD TYPU TRANS. OP."; break;
                case 253: Wynik = "OPERACJA NIEMOŻLIWA"; break;
                case 254: Wynik = "ZA DUŻO KOPII FAKT."; break;
                case 255: Wynik = "Błąd odczytu numeru błędu z drukarki"; break;
                default: break;
            }
            // Only the check trims; messages with leading spaces or a tab are returned as they
            // are. An input of 300 gives "Nieznany błąd numer 300".
            if (Wynik.Trim().Length == 0) Wynik = "Nieznany błąd numer " + NumerBledu.ToString();
            return Wynik;
        }
    }
}
