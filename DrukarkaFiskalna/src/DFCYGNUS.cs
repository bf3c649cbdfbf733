/*
 * Implements the DF printer contract for a device driven over a serial port. RozkazCygnus wraps
 * every command in ESC 0x80 … ESC 0x83 and keeps the printer's reply in the shared Odpowiedz
 * buffer, which query methods read straight after their LP, LA or LF command. Receipts and
 * invoices run as a header command, one D command per sale line, then a summary sequence ending in
 * "E". Returnable-package lines are only summed into KaucjePobrane while lines are printed and are
 * settled in the summary. Non-fiscal printouts open the port themselves, so RozkazCygnus leaves it
 * open across the whole Poczatek, Linijka, Koniec sequence, and they close it on every exit.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using Narzedzia;
using System.Management;
using System.Runtime.InteropServices;

namespace DrukarkaFiskalna
{
    public class DFCYGNUS : DF
    {
        /// <summary>
        /// Reply bytes from the most recent RozkazCygnus call; every command overwrites it,
        /// including the LF status query sent after a rejected command, so a caller must read it
        /// right after its own query.
        /// </summary>
        protected byte[] Odpowiedz = new byte[0]{};

        /// <summary>
        /// Deposit sums for the current document. Both fields are reset by the header methods;
        /// KaucjePobrane is subtracted from the total in PodsumujTransakcje and printed as its own
        /// entry in the receipt summary.
        /// </summary>
        protected decimal KaucjePobrane = 0;
        protected decimal KaucjeZwrocone = 0;

        /// <summary>
        /// Sends one part of a non-fiscal printout: Poczatek and Linijka carry text, while Koniec
        /// sends only 'w' ESC 0x81 and the kind byte.
        /// </summary>
        protected bool WydrukDokumentuNiefskalnego(string TrescLinijki, RodzajWydrukuNiefiskalnegoCygnus Rodzaj)
        {
            TrescLinijki = TrescLinijki.Trim();

            // An empty line would send no text, so it becomes "------"; only Koniec may be empty.
            if ((TrescLinijki.Length == 0) && (Rodzaj != RodzajWydrukuNiefiskalnegoCygnus.Koniec))
            {
                TrescLinijki = "------";
            }

            if (TrescLinijki.Length > 38)
            {
                TrescLinijki = TrescLinijki.Substring(0, 38);
            }

            byte[] DaneDoWyslania;

            if (Rodzaj == RodzajWydrukuNiefiskalnegoCygnus.Koniec)
            {
                DaneDoWyslania = new byte[4];
                DaneDoWyslania[0] = 119; // 'w'
                DaneDoWyslania[1] = 27;
                DaneDoWyslania[2] = 0x81;
                DaneDoWyslania[3] = (byte)Rodzaj;

                return RozkazCygnus(DaneDoWyslania, false);
            }

            byte[] Tresc = Kodowanie.GetBezOgonkow(StringNieDluzszyNiz(TrescLinijki, 39));

            // Text kinds send 'w' ESC 0x81 kind ESC 0x82 and the text, and Linijka adds LF and
            // '0'; e.g. "ABC" as Linijka gives 11 bytes: w, 27, 0x81, kind, 27, 0x82, A, B, C, 10,
            // '0'.
            DaneDoWyslania = new byte[Tresc.Length + ((Rodzaj == RodzajWydrukuNiefiskalnegoCygnus.Linijka) ? 8 : 6)];

            for (int x = 0; x < Tresc.Length; x++)
            {
                DaneDoWyslania[6 + x] = Tresc[x];
            }

            DaneDoWyslania[0] = 119; // 'w'
            DaneDoWyslania[1] = 27;
            DaneDoWyslania[2] = 0x81;
            DaneDoWyslania[3] = (byte)Rodzaj;

            DaneDoWyslania[4] = 27;
            DaneDoWyslania[5] = 0x82;

            if (Rodzaj == RodzajWydrukuNiefiskalnegoCygnus.Linijka)
            {
                DaneDoWyslania[6 + Tresc.Length] = 10;
                DaneDoWyslania[7 + Tresc.Length] = (byte)'0';
            }

            return RozkazCygnus(DaneDoWyslania, false);
        }

        /// <summary>
        /// Sends a command given as text by encoding it as UTF-8 before framing.
        /// </summary>
        protected bool RozkazCygnus(string TrescRozkazu, bool CzyPytanieODane)
        {
            byte[] DaneDoWyslania;
            DaneDoWyslania = System.Text.Encoding.UTF8.GetBytes(TrescRozkazu);
            return RozkazCygnus(DaneDoWyslania, CzyPytanieODane);
        }
        /// <summary>
        /// Returns false when there is no port, when opening or sending fails, or when no reply
        /// arrives. For a query (CzyPytanieODane true) any reply counts as success; otherwise only
        /// a first reply byte of 6 (ACK) does.
        /// </summary>
        protected bool RozkazCygnus(byte[] TrescRozkazu, bool CzyPytanieODane)
        {
            if (PortRS == null)
            {
                return false;
            }

            // Records whether this call opened the port, so it closes only a port it opened
            // itself; callers that opened the port keep it open across several commands.
            bool ZamknijPort = false;

            // Example framing: payload 'B' becomes 27, 0x80, 'B', 27, 0x83.
            byte[] DaneDoWyslania = new byte[TrescRozkazu.Length + 4];

            for (int x = 0; x < TrescRozkazu.Length; x++)
            {
                DaneDoWyslania[x + 2] = TrescRozkazu[x];
            }

            DaneDoWyslania[0] = 27;
            DaneDoWyslania[1] = 0x80;
            DaneDoWyslania[DaneDoWyslania.Length - 2] = 27;
            DaneDoWyslania[DaneDoWyslania.Length - 1] = 0x83;

            if (!PortRS.IsOpen)
            {
                ZamknijPort = true;

                try
                {
                    PortRS.Open();
                }
                catch (Exception e)
                {
                    KomunikatBledu += e.Message;
                    WyslijKomunikatBledu(KomunikatBledu);
                    return false;
                }
            }

            if (!WyslijRS(DaneDoWyslania))
            {
                if (PortRS.IsOpen)
                {
                    if (ZamknijPort)
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(200);
                            PortRS.Close();
                        }
                        catch (Exception e)
                        {
                            WyslijKomunikatBledu(e.Message);
                            KomunikatBledu = e.Message;
                        }
                    }
                }
                return false;
            }

            // Polls OdbierzRS(0) at most 20 times; the first non-empty reply sets TimeOut to -100,
            // which ends the loop and keeps that reply in Odpowiedz.
            int TimeOut = 20;

            while (TimeOut > 0)
            {
                Odpowiedz = OdbierzRS(0);
                TimeOut--;
                if (Odpowiedz.Length > 0)
                {
                    TimeOut = -100;
                }
            }

            if (PortRS.IsOpen)
            {
                if (ZamknijPort)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(200);
                        PortRS.Close();
                    }
                    catch (Exception e)
                    {
                        WyslijKomunikatBledu(e.Message);
                        KomunikatBledu = e.Message;
                    }
                }
            }

            if (Odpowiedz.Length < 1)
            {
                KomunikatBledu = "Brak odpowiedzi drukarki";
                return false;
            }

            if (!CzyPytanieODane)
            {
                if (Odpowiedz[0] == 6)
                {
                    return true;
                }
                // On a rejected command the printer is queried with LF, and byte 5 of that reply,
                // when present, becomes the error number. The result stays false even when the LF
                // query succeeds, and Odpowiedz then holds the LF reply.
                KomunikatBledu = "Drukarka sygnalizuje błąd ";

                if (!RozkazCygnus("LF", true))
                {
                    return false;
                }

                if (Odpowiedz.Length > 5)
                {
                    KomunikatBledu = "Drukarka sygnalizuje błąd numer " + Odpowiedz[5].ToString().Trim();
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the port on first use and stores the exempt VAT rate number. Parameters with
        /// fewer than two comma-separated parts are completed, e.g. "COM3" becomes
        /// "COM3,9600,8,N,2", before UstawPortRS runs. The printer is then queried at once through
        /// OdczytajInformacje.
        /// </summary>
        public override void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT)
        {
            if (PortRS == null)
            {
                PortRS = new SerialPort();
            }

            NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;

            string[] TabParametry;

            TabParametry = Parametry.Trim().Split(new char[] { ',' });

            if (TabParametry.Length < 2)
            {
                Parametry += ",9600,8,N,2";
            }

            UstawPortRS(Parametry);

            OdczytajInformacje();
        }

        protected override void AnulujParagon()
        {
            // Sends 'T' ESC 0x81 'c'; the command's result is not returned to the caller.
            byte[] DaneDoWyslania = new byte[4];
            DaneDoWyslania[0] = (byte)'T';
            DaneDoWyslania[1] = 27;
            DaneDoWyslania[2] = 0x81;
            DaneDoWyslania[3] = (byte)'c';

            RozkazCygnus(DaneDoWyslania, false);
        }

        public override bool DrukowanieRachunkuProforma()
        {
            return base.DrukowanieRachunkuProforma();
        }

        /// <summary>
        /// Reports success without sending any command to the printer.
        /// </summary>
        public override bool KopiaPamieci()
        {
            return true;
        }

        public override string NazwaDrukarki()
        {
            return "CYGNUS FVA";
        }

        /// <summary>
        /// Copies Dlugosc bytes starting at OdPozycji; positions past the end of Wejscie stay zero,
        /// so the result always has length Dlugosc. E.g. 13 input bytes with start 4 and length 11
        /// copy bytes 4 to 12 and leave the last two zero.
        /// </summary>
        protected byte[] Fragment(byte[] Wejscie, int OdPozycji, int Dlugosc)
        {
            byte[] Wyjscie = new byte[Dlugosc];
            for (int x = OdPozycji; (x < OdPozycji + Dlugosc) && (x < Wejscie.Length); x++)
            {
                Wyjscie[x - OdPozycji] = Wejscie[x];
            }
            return Wyjscie;
        }

        /// <summary>
        /// Sends LP and then LA as queries. An LP reply longer than 15 bytes gives bytes 4 to 14,
        /// decoded as UTF-8, as NumerUnikatowy. An LA reply longer than 8 bytes gives bytes 6, 7
        /// and 8 as decimal numbers joined by dots, e.g. 2, 1, 0 gives "2.1.0". Returns "" if
        /// either query fails, otherwise NumerUnikatowy, which keeps any earlier value when the LP
        /// reply is too short.
        /// </summary>
        public override string OdczytajInformacje()
        {
            if (!RozkazCygnus("LP", true))
            {
                return "";
            }

            if (Odpowiedz.Length > 15)
            {
                NumerUnikatowy = System.Text.Encoding.UTF8.GetString(Fragment(Odpowiedz, 4, 11));
            }

            if (!RozkazCygnus("LA", true))
            {
                return "";
            }

            if (Odpowiedz.Length > 8)
            {
                TypDrukarki = Odpowiedz[6].ToString().Trim() + "." + Odpowiedz[7].ToString().Trim() + "." + Odpowiedz[8].ToString().Trim();
            }

            return NumerUnikatowy;
        }

        public override bool OtwarcieSzuflady()
        {
            return RozkazCygnus("X001", false);
        }

        /// <summary>
        /// Queries LF and treats a non-zero byte 5 as the printer's error number; a reply shorter
        /// than 6 bytes is reported as a failed status read.
        /// </summary>
        public override bool OdczytajStatusSzybko()
        {
            if (!RozkazCygnus("LF", true))
            {
                return false;
            }

            if (Odpowiedz.Length < 6)
            {
                KomunikatBledu = "Błąd odczytu statusu drukarki";
                return false;
            }

            if (Odpowiedz[5] > 0)
            {
                KomunikatBledu = "Drukarka sygnalizuje błąd numer " + Odpowiedz[5].ToString().Trim();
                return false;
            }

            return true;
        }

        public override bool RaportDobowy()
        {
            return RozkazCygnus("B", false);
        }

        /// <summary>
        /// Prints a non-fiscal end-of-shift listing from DaneParagonu.Linijki. The port is opened
        /// here, so each RozkazCygnus call in between leaves it open, and every exit closes it
        /// after a 200 ms pause. If Open throws, e.g. because the port is already open, the method
        /// returns false with the exception message.
        /// </summary>
        protected override bool RaportKoncaZmiany()
        {
            try
            {
                PortRS.Open();
            }
            catch (Exception e)
            {
                KomunikatBledu = e.Message;
                return false;
            }
            if (!WydrukDokumentuNiefskalnego("XXX  RAPORT KONCOWY     XXX", RodzajWydrukuNiefiskalnegoCygnus.Poczatek))
            {
                System.Threading.Thread.Sleep(200);
                PortRS.Close();
                KomunikatBledu += "Błąd nagłowka raportu koncowego";
                return false;
            }

            if (!WydrukDokumentuNiefskalnego(DateTime.Now.ToString(), RodzajWydrukuNiefiskalnegoCygnus.Linijka))
            {
                System.Threading.Thread.Sleep(200);
                WydrukDokumentuNiefskalnego("", RodzajWydrukuNiefiskalnegoCygnus.Koniec);
                PortRS.Close();
                KomunikatBledu += "Błąd wydruku linijek raportu koncowego";
                return false;
            }

            string OstatnioWyslanaNazwaTowaru = "";

            // Consecutive lines with the same NazwaTowaru form one group: a separator and the name
            // are printed only when the name differs from the previous line's, so input not
            // ordered by name repeats a name in several groups.
            foreach (RozkazDFLinijka Linijka in DaneParagonu.Linijki)
            {
                if (Linijka.NazwaTowaru != OstatnioWyslanaNazwaTowaru)
                {
                    if (!WydrukDokumentuNiefskalnego("XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX", RodzajWydrukuNiefiskalnegoCygnus.Linijka))
                    {
                        // Any failure after the header still sends Koniec to finish the printout
                        // before the port is closed.
                        WydrukDokumentuNiefskalnego("", RodzajWydrukuNiefiskalnegoCygnus.Koniec);
                        System.Threading.Thread.Sleep(200);
                        PortRS.Close();
                        KomunikatBledu += "Błąd wydruku linijek raportu koncowego";
                        return false;
                    }

                    if (!WydrukDokumentuNiefskalnego(Linijka.NazwaTowaru, RodzajWydrukuNiefiskalnegoCygnus.Linijka))
                    {
                        WydrukDokumentuNiefskalnego("", RodzajWydrukuNiefiskalnegoCygnus.Koniec);
                        System.Threading.Thread.Sleep(200);
                        PortRS.Close();
                        KomunikatBledu += "Błąd wydruku linijek raportu koncowego";
                        return false;
                    }
                    OstatnioWyslanaNazwaTowaru = Linijka.NazwaTowaru;
                }

                // A blank PKWiU prints as "Otwarte rachunki".
                if (!WydrukDokumentuNiefskalnego((Linijka.PKWiU.Trim().Length == 0) ? "Otwarte rachunki" : Linijka.PKWiU.Trim(), RodzajWydrukuNiefiskalnegoCygnus.Linijka))
                {
                    WydrukDokumentuNiefskalnego("", RodzajWydrukuNiefiskalnegoCygnus.Koniec);
                    System.Threading.Thread.Sleep(200);
                    PortRS.Close();
                    KomunikatBledu += "Błąd wydruku linijek raportu koncowego";
                    return false;
                }

                // The value and count line is skipped when CenaBrutto and Ilosc are both zero or
                // less; the count is Ilosc rounded to a whole number, e.g. 2.6 prints as 3.
                if (Linijka.CenaBrutto > 0 || Linijka.Ilosc > 0)
                {
                    if (!WydrukDokumentuNiefskalnego("Wart." + SqlKonw.Dec(Linijka.CenaBrutto).Trim() + " il.r." + ((int)Math.Round(Linijka.Ilosc, 0)).ToString().Trim(), RodzajWydrukuNiefiskalnegoCygnus.Linijka))
                    {
                        WydrukDokumentuNiefskalnego("", RodzajWydrukuNiefiskalnegoCygnus.Koniec);
                        System.Threading.Thread.Sleep(200);
                        PortRS.Close();
                        KomunikatBledu += "Błąd wydruku linijek raportu koncowego";
                        return false;
                    }
                }
            }

            if (!WydrukDokumentuNiefskalnego("XXXXXX    KONIEC RAPORTU KASY XXXXXX", RodzajWydrukuNiefiskalnegoCygnus.Linijka))
            {
                System.Threading.Thread.Sleep(200);
                WydrukDokumentuNiefskalnego("", RodzajWydrukuNiefiskalnegoCygnus.Koniec);
                PortRS.Close();
                KomunikatBledu += "Błąd wydruku linijek raportu koncowego";
                return false;
            }

            if (!WydrukDokumentuNiefskalnego("", RodzajWydrukuNiefiskalnegoCygnus.Koniec))
            {
                System.Threading.Thread.Sleep(200);
                PortRS.Close();
                KomunikatBledu += "Błąd wydruku konca raportu koncowego";
                return false;
            }

            System.Threading.Thread.Sleep(200);
            PortRS.Close();

            return true;
        }

        /// <summary>
        /// Builds a fixed 20-byte command: 'H', 'i', the start date as DD-MM-YY, ESC 0x81, then the
        /// end date as DD-MM-YY. Each part is zero-padded to two digits, and the year has 2000
        /// subtracted, e.g. day 5 gives "05" and year 2021 gives "21".
        /// </summary>
        protected override bool RaportOkresowy(DateTime OdDnia, DateTime DoDnia)
        {
            byte[] DaneDoWyslania = new byte[20];
            DaneDoWyslania[0] = (byte)'H';
            DaneDoWyslania[1] = (byte)'i';
            string Zapis = OdDnia.Day.ToString().Trim().PadLeft(2, '0');
            byte[] ZapisBajty = System.Text.Encoding.UTF8.GetBytes(Zapis);
            DaneDoWyslania[2] = ZapisBajty[0];
            DaneDoWyslania[3] = ZapisBajty[1];
            DaneDoWyslania[4] = (byte)'-';
            Zapis = OdDnia.Month.ToString().Trim().PadLeft(2, '0');
            ZapisBajty = System.Text.Encoding.UTF8.GetBytes(Zapis);
            DaneDoWyslania[5] = ZapisBajty[0];
            DaneDoWyslania[6] = ZapisBajty[1];
            DaneDoWyslania[7] = (byte)'-';
            Zapis = (OdDnia.Year - 2000).ToString().Trim().PadLeft(2, '0');
            ZapisBajty = System.Text.Encoding.UTF8.GetBytes(Zapis);
            DaneDoWyslania[8] = ZapisBajty[0];
            DaneDoWyslania[9] = ZapisBajty[1];
            DaneDoWyslania[10] = 27;
            DaneDoWyslania[11] = 0x81;
            Zapis = DoDnia.Day.ToString().Trim().PadLeft(2, '0');
            ZapisBajty = System.Text.Encoding.UTF8.GetBytes(Zapis);
            DaneDoWyslania[12] = ZapisBajty[0];
            DaneDoWyslania[13] = ZapisBajty[1];
            DaneDoWyslania[14] = (byte)'-';
            Zapis = DoDnia.Month.ToString().Trim().PadLeft(2, '0');
            ZapisBajty = System.Text.Encoding.UTF8.GetBytes(Zapis);
            DaneDoWyslania[15] = ZapisBajty[0];
            DaneDoWyslania[16] = ZapisBajty[1];
            DaneDoWyslania[17] = (byte)'-';
            Zapis = (DoDnia.Year - 2000).ToString().Trim().PadLeft(2, '0');
            ZapisBajty = System.Text.Encoding.UTF8.GetBytes(Zapis);
            DaneDoWyslania[18] = ZapisBajty[0];
            DaneDoWyslania[19] = ZapisBajty[1];
            return RozkazCygnus(DaneDoWyslania, false);
        }

        /// <summary>
        /// Builds "I", then seconds, minutes and hours separated by commas, a semicolon, and day,
        /// month and year minus 2000, each in two digits, all read from DateTime.Now; e.g. 14:05:09
        /// starts the command with "I09,05,14;".
        /// </summary>
        protected override bool UstawCzas(DateTime Czas)
        {
            DateTime CzasSystemowy = DateTime.Now;
            string Zapis = "I" + CzasSystemowy.Second.ToString().Trim().PadLeft(2, '0') + ",";
            Zapis += CzasSystemowy.Minute.ToString().Trim().PadLeft(2, '0') + ",";
            Zapis += CzasSystemowy.Hour.ToString().Trim().PadLeft(2, '0') + ";";
            Zapis += CzasSystemowy.Day.ToString().Trim().PadLeft(2, '0') + ",";
            Zapis += CzasSystemowy.Month.ToString().Trim().PadLeft(2, '0') + ",";
            Zapis += (CzasSystemowy.Year - 2000).ToString().Trim().PadLeft(2, '0');
            return RozkazCygnus(Zapis, false);
        }

        protected override bool WydrukPotwierdzeniaKK(bool CzyOryginal)
        {
            return base.WydrukPotwierdzeniaKK(CzyOryginal);
        }
        /// <summary>
        /// Invoice lines reuse the receipt line command; the line number returned through ref is
        /// discarded.
        /// </summary>
        protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
        {
            int TmpVatNr = 0;
            return WydrukujLinijkeParagonu(NumerLinijki, ref TmpVatNr) == EnumWynikLinijki.Poprawnie;
        }

        /// <summary>
        /// Sends one sale line as a single D command, or, for a returnable package, sends nothing
        /// and adds its Wartosc to KaucjePobrane. The command is built in a 1000-byte buffer: 'D',
        /// the name in Latin2, a 0 byte ending the name, "quantity * price", an optional rabat
        /// part, ESC 0x81 'a', Wartosc with two decimals, ESC 0x82 and the VAT letter. A line
        /// number beyond the list is logged and returns Innyblad.
        /// </summary>
        protected override EnumWynikLinijki WydrukujLinijkeParagonu(int NumerLinijki, ref int NumerLinijkiParagonu)
        {
            RozkazDFLinijka Linijka;

            if (DaneParagonu.Linijki.Count > NumerLinijki)
            {
                Linijka = DaneParagonu.Linijki[NumerLinijki];
            }
            else
            {
                ZapiszDoLogu("Brak linijki paragonu o numerze " + NumerLinijki.ToString());
                return EnumWynikLinijki.Innyblad;
            }

            int IndeksTablicy = 1;
            byte[] DaneDoWyslania = new byte[1000];
            byte[] ZapisTmp = new byte[0]{};


            string Naglowek = NazwaTowaruCygnus(Linijka.NazwaTowaru);

            if (!Linijka.CzyOpakowanieZwrotne)
            {
                decimal RabatLinijki = Linijka.Rabat;

                DaneDoWyslania[0] = (byte)'D';
                ZapisTmp = Kodowanie.GetLatin2(Naglowek);

                for (int x = 0; x < ZapisTmp.Length; x++)
                {
                    DaneDoWyslania[x + IndeksTablicy] = ZapisTmp[x];
                }

                IndeksTablicy += ZapisTmp.Length;
                DaneDoWyslania[IndeksTablicy] = 0; // zakonczenie nazwy towaru
                IndeksTablicy++;

                // The quantity comes from SqlKonw.Dec; CenaPodstawowa gets two decimals with any
                // comma replaced by a dot, e.g. a price of 4.5 is written "4.50".
                Naglowek = SqlKonw.Dec(Linijka.Ilosc) + " * " + Linijka.CenaPodstawowa.ToString("f2").Replace(',', '.');

                if (RabatLinijki > 0)
                {
                    // A positive discount adds a second text line with "rabat" and the amount,
                    // after a \n\r pair.
                    Naglowek += "\n\r" + "rabat " + SqlKonw.Dec(RabatLinijki);
                }

                ZapisTmp = System.Text.Encoding.UTF8.GetBytes(Naglowek);

                for (int x = 0; x < ZapisTmp.Length; x++)
                {
                    DaneDoWyslania[x + IndeksTablicy] = ZapisTmp[x];
                }

                IndeksTablicy += ZapisTmp.Length;
                DaneDoWyslania[IndeksTablicy] = 27;
                IndeksTablicy++;
                DaneDoWyslania[IndeksTablicy] = 0x81;
                IndeksTablicy++;
                DaneDoWyslania[IndeksTablicy] = (byte)'a';
                IndeksTablicy++;

                Naglowek = Linijka.Wartosc.ToString("f2");
                ZapisTmp = System.Text.Encoding.UTF8.GetBytes(Naglowek);

                for (int x = 0; x < ZapisTmp.Length; x++)
                {
                    DaneDoWyslania[x + IndeksTablicy] = ZapisTmp[x];
                }

                IndeksTablicy += ZapisTmp.Length;
                DaneDoWyslania[IndeksTablicy] = 27;
                IndeksTablicy++;
                DaneDoWyslania[IndeksTablicy] = 0x82;
                IndeksTablicy++;
                DaneDoWyslania[IndeksTablicy] = StawkaVAT(Linijka.StawkaVAT); // naliczenie VAT
                IndeksTablicy++;

                // Copies only the bytes used so far, so the printer never receives the unused rest
                // of the 1000-byte buffer.
                ZapisTmp = new byte[IndeksTablicy];

                for (int x = 0; x < IndeksTablicy; x++)
                {
                    ZapisTmp[x] = DaneDoWyslania[x];

                }

                if (RozkazCygnus(ZapisTmp, false))
                {
                    return EnumWynikLinijki.Poprawnie;
                }
            }
            else
            {
                KaucjePobrane += Linijka.Wartosc;
                return EnumWynikLinijki.Poprawnie;
            }
            return EnumWynikLinijki.Innyblad;
        }


        /// <summary>
        /// Starts an invoice with C and the invoice number passed through StringNieDluzszyNiz with
        /// 20. Both deposit sums are cleared first so nothing carries over from an earlier
        /// document.
        /// </summary>
        protected override bool WydrukujNaglowekFaktury()
        {
            KaucjeZwrocone = 0;
            KaucjePobrane = 0;
            return RozkazCygnus("C" + StringNieDluzszyNiz(DaneParagonu.NumerFaktury, 20), false);
        }

        /// <summary>
        /// Starts a receipt with the bare C command, clearing the deposit sums first.
        /// </summary>
        protected override bool WydrukujNaglowekParagonu()
        {
            KaucjeZwrocone = 0;
            KaucjePobrane = 0;
            return RozkazCygnus("C", false);
        }

        /// <summary>
        /// Sends 'T' ESC 0x81 'a' followed by the document total minus KaucjePobrane as text from
        /// SqlKonw.Dec; e.g. a SumaDokumentu of 50 with 2 in deposits sends the text for 48. This
        /// is the first step of both summary methods.
        /// </summary>
        protected bool PodsumujTransakcje()
        {
            byte[] CzescTablicy = System.Text.Encoding.UTF8.GetBytes(SqlKonw.Dec(SumaDokumentu() - KaucjePobrane));
            byte[] DaneDoWyslania = new byte[4 + CzescTablicy.Length];

            for (int x = 0; x < CzescTablicy.Length; x++)
            {
                DaneDoWyslania[x + 4] = CzescTablicy[x];
            }

            DaneDoWyslania[0] = (byte)'T';
            DaneDoWyslania[1] = 27;
            DaneDoWyslania[2] = 0x81;
            DaneDoWyslania[3] = (byte)'a';

            if (!RozkazCygnus(DaneDoWyslania, false))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Closes an invoice in a fixed order: the total, Ra with the payment form, i with the
        /// buyer lines, j with the NIP, and finally E; the first command that fails stops the
        /// sequence and returns false.
        /// </summary>
        protected override bool WydrukujPodsumowanieFaktury()
        {
            if (!PodsumujTransakcje())
            {
                return false;
            }

            if (!RozkazCygnus("Ra" + StringNieDluzszyNiz(System.Text.Encoding.UTF8.GetString(Kodowanie.GetBezOgonkow(DaneParagonu.FormaPlatnosci)), 20), false))
            {
                return false;
            }

            // The first buyer name line is always sent. The second and third name lines, the
            // street and the city follow only when they are not blank, each joined by DaneStale.LF
            // and passed through StringNieDluzszyNiz with 40.
            string TrescInfo = "i" + System.Text.Encoding.UTF8.GetString(Kodowanie.GetLatin2(StringNieDluzszyNiz(DaneParagonu.NazwaKlienta1, 40)));
            if (DaneParagonu.NazwaKlienta2.Trim().Length > 0)
            {
                TrescInfo += DaneStale.LF + System.Text.Encoding.UTF8.GetString(Kodowanie.GetLatin2(StringNieDluzszyNiz(DaneParagonu.NazwaKlienta2, 40)));
            }
            if (DaneParagonu.NazwaKlienta3.Trim().Length > 0)
            {
                TrescInfo += DaneStale.LF + System.Text.Encoding.UTF8.GetString(Kodowanie.GetLatin2(StringNieDluzszyNiz(DaneParagonu.NazwaKlienta3, 40)));
            }
            if (DaneParagonu.Ulica.Trim().Length > 0)
            {
                TrescInfo += DaneStale.LF + System.Text.Encoding.UTF8.GetString(Kodowanie.GetLatin2(StringNieDluzszyNiz(DaneParagonu.Ulica, 40)));
            }
            if (DaneParagonu.Miasto.Trim().Length > 0)
            {
                TrescInfo += DaneStale.LF + System.Text.Encoding.UTF8.GetString(Kodowanie.GetLatin2(StringNieDluzszyNiz(DaneParagonu.Miasto, 40)));
            }

            if (!RozkazCygnus(TrescInfo, false))
            {
                return false;
            }

            if (!RozkazCygnus("j" + DaneParagonu.NIP.Trim(), false))
            {
                return false;
            }

            return RozkazCygnus("E", false);
        }

        /// <summary>
        /// Closes a receipt with the total, Ra with the payment form, RR with the bill number, an
        /// optional deposit entry, then E.
        /// </summary>
        protected override bool WydrukujPodsumowanieParagonu()
        {
            if (!PodsumujTransakcje())
            {
                return false;
            }

            if (!RozkazCygnus("Ra" + StringNieDluzszyNiz(System.Text.Encoding.UTF8.GetString(Kodowanie.GetBezOgonkow(DaneParagonu.FormaPlatnosci)), 20), false))
            {
                return false;
            }

            if (!RozkazCygnus("RR" + DaneParagonu.NumerRachunku.Trim(), false))
            {
                return false;
            }



            // When deposits were collected, sends 'r' 'a' ESC 0x81 "1 * amount" ESC 0x82 amount, a
            // single quantity of the whole sum; e.g. with a dot decimal separator, 1.5 in deposits
            // sends "1 * 1.50" and "1.50".
            if (KaucjePobrane > 0)
            {
                string ZapisTmp2 = "";
                int IndeksTablicy = 4;
                byte[] DaneDoWyslania = new byte[1000];
                byte[] ZapisTmp = new byte[0]{};


                DaneDoWyslania[0] = (byte)'r';
                DaneDoWyslania[1] = (byte)'a';
                DaneDoWyslania[2] = 27;
                DaneDoWyslania[3] = 0x81;

                ZapisTmp2 = "1 * " + KaucjePobrane.ToString("f2").Replace(',', '.');

                ZapisTmp = System.Text.Encoding.UTF8.GetBytes(ZapisTmp2);

                for (int x = 0; x < ZapisTmp.Length; x++)
                {
                    DaneDoWyslania[x + IndeksTablicy] = ZapisTmp[x];
                }

                IndeksTablicy += ZapisTmp.Length;
                DaneDoWyslania[IndeksTablicy] = 27;
                IndeksTablicy++;
                DaneDoWyslania[IndeksTablicy] = 0x82;

                IndeksTablicy++;

                ZapisTmp2 = KaucjePobrane.ToString("f2");
                ZapisTmp = System.Text.Encoding.UTF8.GetBytes(ZapisTmp2);

                for (int x = 0; x < ZapisTmp.Length; x++)
                {
                    DaneDoWyslania[x + IndeksTablicy] = ZapisTmp[x];
                }

                IndeksTablicy += ZapisTmp.Length;

                ZapisTmp = new byte[IndeksTablicy];
                for (int x = 0; x < IndeksTablicy; x++)
                {
                    ZapisTmp[x] = DaneDoWyslania[x];
                }

                if (!RozkazCygnus(ZapisTmp, false))
                {
                    return false;
                }
            }

            return RozkazCygnus("E", false);
        }

        /// <summary>
        /// Sends Lb with the name from NazwaTowaruCygnus in Latin2, then LF and the VAT letter. If
        /// the printer accepts it, the normalised name is returned. Otherwise the name is prefixed
        /// with the rate's value from Decimal2StringKrotko, or with "0" when that value is zero or
        /// less.
        /// </summary>
        protected override string SprawdzBazeTowarowa(string Nazwa, byte Stawka)
        {
            string KodKreskowyTowaru;
            
            Nazwa = NazwaTowaruCygnus(Nazwa);

            byte[] DaneDoWyslania = new byte[Nazwa.Length + 4];

            byte[] TrescZnakow = Kodowanie.GetLatin2(Nazwa);

            DaneDoWyslania[0] = (byte)'L';
            DaneDoWyslania[1] = (byte)'b';

            for (int x = 0; x < TrescZnakow.Length; x++)
            {
                DaneDoWyslania[x + 2] = TrescZnakow[x];
            }

            DaneDoWyslania[2 + TrescZnakow.Length] = 10;
            DaneDoWyslania[3 + TrescZnakow.Length] = StawkaVAT(Stawka);

            if (RozkazCygnus(DaneDoWyslania, false))
            {
                return Nazwa;
            }

            decimal WartoscStawkiLokalna = WartoscStawki(Stawka);
            if (WartoscStawkiLokalna > 0)
            {
                KodKreskowyTowaru = Decimal2StringKrotko(WartoscStawkiLokalna);
            }
            else
            {
                KodKreskowyTowaru = "0";
            }
            return KodKreskowyTowaru + Nazwa;
        }

        /// <summary>
        /// Prints a non-fiscal order slip: a separator header, DaneParagonu.Opis, one line per
        /// item's NazwaTowaruBezNormalizacji, a footer and Koniec. As in RaportKoncaZmiany, the
        /// port is opened here and closed on every exit, and a failure after the header still sends
        /// Koniec; the last two failures leave KomunikatBledu unchanged.
        /// </summary>
        public override bool WydrukujZamowienie()
        {

            try
            {
                PortRS.Open();
            }
            catch (Exception e)
            {
                KomunikatBledu = e.Message;
                return false;
            }
            if (!WydrukDokumentuNiefskalnego("XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX", RodzajWydrukuNiefiskalnegoCygnus.Poczatek))
            {
                System.Threading.Thread.Sleep(200);
                PortRS.Close();
                KomunikatBledu += "Błąd nagłowka zamówienia";
                return false;
            }

            if (!WydrukDokumentuNiefskalnego(DaneParagonu.Opis, RodzajWydrukuNiefiskalnegoCygnus.Linijka))
            {
                System.Threading.Thread.Sleep(200);
                WydrukDokumentuNiefskalnego("", RodzajWydrukuNiefiskalnegoCygnus.Koniec);
                PortRS.Close();
                KomunikatBledu += "Błąd nagłowka zamówienia/rachunku";
                return false;
            }

            foreach (RozkazDFLinijka Linijka in DaneParagonu.Linijki)
            {
                if (!WydrukDokumentuNiefskalnego(Linijka.NazwaTowaruBezNormalizacji, RodzajWydrukuNiefiskalnegoCygnus.Linijka))
                {
                    System.Threading.Thread.Sleep(200);
                    WydrukDokumentuNiefskalnego("", RodzajWydrukuNiefiskalnegoCygnus.Koniec);
                    PortRS.Close();
                    KomunikatBledu += "Błąd linijki zamówienia/rachunku";
                    return false;
                }
            }

            if (!WydrukDokumentuNiefskalnego("XXXXXXXX    KONIEC WYDRUKU  XXXXXXXX", RodzajWydrukuNiefiskalnegoCygnus.Linijka))
            {
                System.Threading.Thread.Sleep(200);
                WydrukDokumentuNiefskalnego("", RodzajWydrukuNiefiskalnegoCygnus.Koniec);
                PortRS.Close();
                return false;
            }

            if (!WydrukDokumentuNiefskalnego("", RodzajWydrukuNiefiskalnegoCygnus.Koniec))
            {
                System.Threading.Thread.Sleep(200);
                PortRS.Close();
                return false;
            }

            System.Threading.Thread.Sleep(200);
            PortRS.Close();

            return true;
        }

        /// <summary>
        /// Splits text into the display's two lines. Text containing a line break uses its first
        /// two parts as given. Otherwise the trimmed text fills the top line with its first 20
        /// characters and the bottom line with the next 20, e.g. a 30-character text puts
        /// characters 21 to 30 below. The two command results are not checked.
        /// </summary>
        public override void WyslanieDoWyswietlacza(string TekstDoWyslania)
        {
            string[] ZapisTmp2;
            string LinijkaGora = "";
            string LinijkaDol = "";
            ZapisTmp2 = TekstDoWyslania.Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
            if (ZapisTmp2.Length > 1)
            {
                LinijkaGora = ZapisTmp2[0];
                LinijkaDol = ZapisTmp2[1];
            }
            else
            {
                TekstDoWyslania = TekstDoWyslania.Trim();
                LinijkaGora = StringNieDluzszyNiz(TekstDoWyslania, 20);

                if (TekstDoWyslania.Length > 20)
                {
                    LinijkaDol = StringNieDluzszyNiz(TekstDoWyslania.Substring(20), 20);
                }
            }
            RozkazCygnus(LinijkaWyswietlacza(LinijkaGora, (byte)'0'), false);
            RozkazCygnus(LinijkaWyswietlacza(LinijkaDol, (byte)'1'), false);
        }

        /// <summary>
        /// Builds KD followed by seven 4-character fields for rate numbers 1 to 7, looked up by
        /// VAT_Nr in StawkiVAT. A missing number gives "????", an exempt rate "====", and any other
        /// rate VAT_Procent times 100 with no decimals, zero-padded, e.g. 8 gives "0800". When
        /// numbers repeat, the first match wins.
        /// </summary>
        protected override bool WyslanieStawekVAT()
        {
            string TrescLokalna = "KD";

            OpisStawkiVAT Stawka;

            for (int x = 1; x < 8; x++)
            {
                Stawka = null;

                foreach (OpisStawkiVAT Stawka2 in StawkiVAT)
                {
                    if (Stawka2.VAT_Nr == x)
                    {
                        Stawka = Stawka2;
                        break;
                    }
                }

                if (Stawka == null)
                {
                    TrescLokalna += "????";
                }
                else
                {
                    if (Stawka.VAT_CzyZwolniona)
                    {
                        TrescLokalna += "====";
                    }
                    else
                    {
                        TrescLokalna += (Stawka.VAT_Procent * 100).ToString("f0").PadLeft(4, '0');
                    }
                }
            }

            return RozkazCygnus(TrescLokalna, false);
        }

        /// <summary>
        /// Builds 'G' ESC 0x81, the line number byte and then the text, casting each character's
        /// code straight to a byte.
        /// </summary>
        protected byte[] LinijkaWyswietlacza(string Tresc, byte Numer)
        {
            byte[] DaneDoWyslania = new byte[4 + Tresc.Length];
            for (int x = 0; x < Tresc.Length; x++)
            {
                DaneDoWyslania[x + 4] = (byte)Tresc[x];
            }

            DaneDoWyslania[0] = (byte)'G';
            DaneDoWyslania[1] = 27;
            DaneDoWyslania[2] = 0x81;
            DaneDoWyslania[3] = Numer;

            return DaneDoWyslania;
        }

        /// <summary>
        /// Exempt rates map to 'G' before the switch is reached; numbers 1 to 7 map to 'A' to 'G',
        /// and any other number falls back to 'A'.
        /// </summary>
        protected byte StawkaVAT(byte NumerStawki)
        {
            if (CzyStawkaJestZwolniona(NumerStawki))
            {
                return (byte)'G';
            }
            else switch (NumerStawki)
            {
                case 1: return (byte)'A';
                case 2: return (byte)'B';
                case 3: return (byte)'C';
                case 4: return (byte)'D';
                case 5: return (byte)'E';
                case 6: return (byte)'F';
                case 7: return (byte)'G';
            }
            return (byte)'A';
        }

        /// <summary>
        /// Trims and upper-cases the name, passes it through StringNieDluzszyNiz with 39, and turns
        /// &lt;, &gt;, =, _ and [ into dots; e.g. a short name such as " kawa&lt;duza&gt; " becomes
        /// "KAWA.DUZA.".
        /// </summary>
        protected string NazwaTowaruCygnus(string NazwaTowaru)
        {
            return StringNieDluzszyNiz(NazwaTowaru.Trim().ToUpper(), 39).Replace('<', '.').Replace('>', '.').Replace('=', '.').Replace('_', '.').Replace('[', '.');
        }
    }
}
