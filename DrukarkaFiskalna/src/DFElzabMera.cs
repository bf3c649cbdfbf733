/*
 * Drives an ELZAB fiscal printer over a serial port or TCP by sending short binary ESC command
 * frames through KomendaElzab. KomendaElzab picks the transport set up earlier and, when asked,
 * checks a one-byte reply. UstawKomunikacje must run first: it chooses TCP or RS, stores the
 * address or port and at once queries the printer's identification. Public queries wrap their work
 * in OtworzPort and ZamknijPort, so a serial port is closed only by the call that opened it, while
 * a TCP connection is always dropped afterwards. The protected receipt and report methods override
 * DF and read the receipt from DaneParagonu.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Narzedzia;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Drukarki ELZAB (Mera i pochodne: Mera E, FP600, ESC, ZETA, D10, STX) po RS albo TCP
    /// (opis połączenia bez "COM": adres[:port], domyślnie port 8000). Komendy binarne ESC:
    /// ESC '!' początek paragonu, ESC 'L' linijka, ESC 7 + kwota (grosze, 4 bajty) podsumowanie
    /// i ESC '$' zatwierdzenie, ESC 'T' status, ESC 'I' identyfikacja; wydruk niefiskalny to blok
    /// "s93" z liniami "77" zakończony ESC 'Q'. Potwierdzeniem komendy jest bajt 6.
    /// Stara Mera nie drukuje faktur (robią to Mera E, ZETA i ESC w DFElzabMeraE).
    /// </summary>
    public class DFElzabMera : DF
    {
        #region Stałe
        /// <summary>
        /// Prefix byte of every command frame except the single-byte cancel.
        /// </summary>
        private const byte ESC = 0x1B;
        /// <summary>
        /// Single reply byte that confirms an accepted command; KomendaElzab stores any other byte
        /// in BladWykonaniaRozkazu.
        /// </summary>
        private const byte ACK = 6;
        /// <summary>
        /// Receipt item names are cut or dot-padded to exactly this many characters before
        /// encoding.
        /// </summary>
        private const int DLUGOSCNAZWY = 28;
        /// <summary>
        /// Used when the TCP description has no port, or has one that does not parse as an integer.
        /// </summary>
        private const int PORTDOMYSLNY = 8000;
        #endregion

        public DFElzabMera()
        {
            // Starting value only; OdczytajInformacje replaces it with the type the device
            // reports, once the reply has three slash-separated fields.
            TypDrukarki = "ELZAB";
        }

        #region Komunikacja
        /// <summary>
        /// Wysyła komendę; gdy OczekiwanaOdpowiedz > 0, czyta jeden bajt odpowiedzi i porównuje.
        /// CzyPoczekac daje drukarce czas (Poczekaj) po komendzie.
        /// </summary>
        protected bool KomendaElzab(byte[] Komenda, int OczekiwanaOdpowiedz, bool CzyPoczekac)
        {
            // The transport is chosen on every call from CzyPolaczenieEthernet, so
            // UstawKomunikacje must have set it and the matching address or port beforehand.
            bool Wynik = CzyPolaczenieEthernet ? WyslijKomunikatTCP(Komenda) : WyslijRS(Komenda);
            if (!Wynik)
            {
                // A failed TCP send closes the connection so the next command starts on a fresh
                // one. A message already set by the transport is kept, and the generic text is
                // only a fallback.
                if (CzyPolaczenieEthernet) Rozlacz();
                if (KomunikatBledu.Length == 0) KomunikatBledu = "Błąd wysyłki komendy do drukarki";
                return false;
            }
            // Zero means no reply is read here, either because the caller reads it itself (status,
            // identification) or because none is checked.
            if (OczekiwanaOdpowiedz > 0)
            {
                byte[] Odpowiedz = OdczytajOdpowiedz(1);
                if (Odpowiedz.Length == 0)
                {
                    WyslijKomunikatBledu("Brak odpowiedzi drukarki");
                    return false;
                }
                // Any byte other than the expected one, e.g. 3 where 6 was awaited, is kept in
                // BladWykonaniaRozkazu for the caller, and the command counts as failed.
                if (Odpowiedz[0] != OczekiwanaOdpowiedz)
                {
                    BladWykonaniaRozkazu = Odpowiedz[0];
                    WyslijKomunikatBledu("Błędna odpowiedź drukarki " + Odpowiedz[0].ToString());
                    return false;
                }
            }
            // The pause follows only a successful command, so failures return at once.
            if (CzyPoczekac) Poczekaj();
            return true;
        }

        /// <summary>
        /// Serial reads go straight to OdbierzRS. Over TCP, up to ten chunks from
        /// OdczytajOdpowiedzTCP(100) are chained with SumaTabel until at least IloscBajtow bytes
        /// have arrived or the connection is reported lost. Whole chunks are appended, so the
        /// result may hold more bytes than asked for, and fewer (possibly none) after ten tries.
        /// </summary>
        private byte[] OdczytajOdpowiedz(int IloscBajtow)
        {
            if (!CzyPolaczenieEthernet) return OdbierzRS(IloscBajtow);
            byte[] Odpowiedz = new byte[0];
            for (int Proba = 0; Proba < 10 && Odpowiedz.Length < IloscBajtow && !CzyBrakKomunikacjiTCP; Proba++)
            {
                Odpowiedz = SumaTabel(Odpowiedz, OdczytajOdpowiedzTCP(100));
            }
            return Odpowiedz;
        }

        /// <summary>
        /// Przerwa po komendzie, zanim drukarka przyjmie następną
        /// </summary>
        protected virtual void Poczekaj()
        {
            // Fixed 100 ms; subclasses can override it to change the gap after commands sent with
            // CzyPoczekac set.
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// Komenda podsumowania paragonu: ESC 7 i suma w groszach
        /// </summary>
        protected virtual byte[] KomendaPodsumowania()
        {
            // The amount is converted to grosze first: a document sum of 12.34 gives 1234, which
            // BajtyZDecimal turns into the four bytes placed after ESC and 7.
            byte[] Kwota = BajtyZDecimal(SumaDokumentuBezKaucji() * 100);
            return new byte[] { ESC, 0x07, Kwota[0], Kwota[1], Kwota[2], Kwota[3] };
        }

        private static byte[] Polacz(byte[] Poczatek, byte[] Reszta)
        {
            // Concatenates into a new array without changing either input, so literal command
            // prefixes can be reused safely across calls.
            byte[] Wynik = new byte[Poczatek.Length + Reszta.Length];
            Buffer.BlockCopy(Poczatek, 0, Wynik, 0, Poczatek.Length);
            Buffer.BlockCopy(Reszta, 0, Wynik, Poczatek.Length, Reszta.Length);
            return Wynik;
        }
        #endregion

        #region Ustawienia i informacje
        public override string NazwaDrukarki()
        {
            return "Elzab Mera";
        }

        public override void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT)
        {
            NumerZwolnionejStawkiVAT = pNumerZwolnionejStawkiVAT;
            // Because of upper-casing, any text containing COM anywhere, in any letter case,
            // selects the serial path; everything else is treated as TCP.
            Parametry = Parametry.Trim().ToUpper();
            if (!Parametry.Contains("COM"))
            {
                CzyPolaczenieEthernet = true;
                PortRS = null;
                // Address and port may be split by a comma, bar, semicolon or colon. For example,
                // "KASA:9100" gives AdresIP "KASA" and Port 9100, while "KASA" alone or "KASA:X"
                // gives port 8000. Fields after the second are ignored.
                string[] Argumenty = Parametry.Split(new char[] { ',', '|', ';', ':' });
                AdresIP = Argumenty[0].Trim();
                if (Argumenty.Length < 2 || !int.TryParse(Argumenty[1].Trim(), out Port)) Port = PORTDOMYSLNY;
            }
            else
            {
                CzyPolaczenieEthernet = false;
                // If the serial port cannot be configured, identification is skipped and the error
                // from UstawPortRS stands.
                if (!UstawPortRS(Parametry)) return;
            }
            // Checks the new settings at once by asking the printer for its identification, which
            // also fills TypDrukarki, WersjaDrukarki and NumerUnikatowy.
            OdczytajInformacje();
        }

        /// <summary>
        /// ESC 'I': odpowiedź tekstowa "typ/wersja/numer unikatowy"
        /// </summary>
        public override string OdczytajInformacje()
        {
            // True only when this call opened the serial port, so the finally block closes only
            // what this call opened.
            bool CzyOtwartoPort = OtworzPort();
            try
            {
                // Expected response 0 leaves the reply unread by KomendaElzab, so it can be read
                // as text right after.
                if (!KomendaElzab(new byte[] { ESC, (byte)'I' }, 0, false)) return string.Empty;
                // At least three bytes are awaited, and more may be collected over TCP. The text
                // is split on slashes, so "X/Y/Z" sets type X, version Y and number Z. A reply
                // with fewer than three fields leaves the stored values untouched and is returned
                // as received.
                string Odpowiedz = Kodowanie.BajtyNaString(OdczytajOdpowiedz(3)).Trim();
                string[] Pola = Odpowiedz.Split('/');
                if (Pola.Length >= 3)
                {
                    TypDrukarki = Pola[0].Trim();
                    WersjaDrukarki = Pola[1].Trim();
                    NumerUnikatowy = Pola[2].Trim();
                }
                else if (Odpowiedz.Length == 0)
                {
                    // Only an empty reply raises an error; a non-empty reply with too few fields
                    // is returned without one.
                    WyslijKomunikatBledu("Brak odpowiedzi na pytanie o identyfikację drukarki");
                }
                return Odpowiedz;
            }
            finally
            {
                ZamknijPort(CzyOtwartoPort);
            }
        }

        /// <summary>
        /// ESC 'T': drugi bajt odpowiedzi to status drukarki, 0 - brak błędu
        /// </summary>
        public override bool OdczytajStatusSzybko()
        {
            // With no serial port configured there is nothing to ask, so the method fails without
            // setting a message.
            if (!CzyPolaczenieEthernet && PortRS == null) return false;
            bool CzyOtwartoPort = OtworzPort();
            try
            {
                if (!KomendaElzab(new byte[] { ESC, 0x54 }, 0, false)) return false;
                // The first reply byte is not inspected; the status is the second.
                byte[] Odpowiedz = OdczytajOdpowiedz(2);
                if (Odpowiedz.Length < 2)
                {
                    WyslijKomunikatBledu("Błąd odebrania statusu drukarki");
                    return false;
                }
                // Stored even when zero, so a successful check clears an earlier error code.
                BladWykonaniaRozkazu = Odpowiedz[1];
                if (Odpowiedz[1] != 0)
                {
                    KomunikatBledu = "Drukarka sygnalizuje błąd " + Odpowiedz[1].ToString();
                    return false;
                }
                return true;
            }
            finally
            {
                ZamknijPort(CzyOtwartoPort);
            }
        }

        private bool OtworzPort()
        {
            // Returns false over TCP, when there is no port and when the port is already open, so
            // in each of those cases the caller must not close it. An exception while opening is
            // reported and also yields false.
            if (CzyPolaczenieEthernet || PortRS == null || PortRS.IsOpen) return false;
            try
            {
                PortRS.Open();
                return true;
            }
            catch (Exception ex)
            {
                WyslijKomunikatBledu(ex.Message);
                return false;
            }
        }

        private void ZamknijPort(bool CzyOtwartoPort)
        {
            // A TCP connection is always dropped after a public query, whatever OtworzPort
            // returned.
            if (CzyPolaczenieEthernet)
            {
                Rozlacz();
                return;
            }
            if (!CzyOtwartoPort || PortRS == null || !PortRS.IsOpen) return;
            try
            {
                // Pauses 200 ms before closing. A failure while closing is appended to
                // KomunikatBledu instead of being thrown.
                System.Threading.Thread.Sleep(200);
                PortRS.Close();
            }
            catch (Exception ex)
            {
                KomunikatBledu += ex.Message;
            }
        }
        #endregion

        #region Paragon
        protected override bool WydrukujNaglowekParagonu()
        {
            // The start command must be confirmed with ACK and is followed by the standard pause.
            return KomendaElzab(new byte[] { ESC, 0x21 }, ACK, true);
        }

        /// <summary>
        /// ESC 'L', nazwa (28 znaków Latin 2), litera stawki, ilość w tysięcznych i cena
        /// w groszach (po 4 bajty). Opakowania zwrotne nie są sprzedażą fiskalną - pomijane.
        /// </summary>
        protected override EnumWynikLinijki WydrukujLinijkeParagonu(int NumerLinijki, ref int NumerLinijkiParagonu)
        {
            // An index past the receipt's line list is logged and reported as a generic error
            // instead of throwing.
            if (DaneParagonu.Linijki.Count <= NumerLinijki)
            {
                ZapiszDoLogu("Brak linijki paragonu o numerze " + NumerLinijki.ToString());
                return EnumWynikLinijki.Innyblad;
            }
            RozkazDFLinijka Linijka = DaneParagonu.Linijki[NumerLinijki];
            // Skipped lines report success but do not advance NumerLinijkiParagonu, so that count
            // only covers lines actually sent.
            if (Linijka.CzyOpakowanieZwrotne) return EnumWynikLinijki.Poprawnie;
            // The name is trimmed, cut to 28 characters and padded with dots, so "Chleb" becomes
            // "Chleb" followed by 23 dots.
            string Nazwa = StringNieDluzszyNiz(Linijka.NazwaTowaru.Trim(), DLUGOSCNAZWY).PadRight(DLUGOSCNAZWY, '.');
            // Quantity is sent in thousandths and price in grosze: 1.5 pieces at 2.99 give 1500
            // and 299, four bytes each.
            byte[] Ilosc = BajtyZDecimal(Linijka.Ilosc * 1000);
            byte[] Cena = BajtyZDecimal(Linijka.CenaBrutto * 100);
            // The frame is ESC and L, then the Latin 2 name, then the VAT letter byte, then the
            // quantity bytes and the price bytes.
            byte[] Komenda = Polacz(Polacz(new byte[] { ESC, (byte)'L' }, Kodowanie.GetLatin2(Nazwa)),
                new byte[] { (byte)Linijka.StawkaVATLiterami, Ilosc[0], Ilosc[1], Ilosc[2], Ilosc[3], Cena[0], Cena[1], Cena[2], Cena[3] });
            // Lines are sent without the pause; only the ACK is awaited.
            if (!KomendaElzab(Komenda, ACK, false)) return EnumWynikLinijki.Innyblad;
            NumerLinijkiParagonu++;
            return EnumWynikLinijki.Poprawnie;
        }

        protected override bool WydrukujPodsumowanieParagonu()
        {
            // The amount is sent without reading a reply, and only the following ESC 0x24 must be
            // acknowledged. If sending the amount fails, that second command is not sent.
            if (!KomendaElzab(KomendaPodsumowania(), 0, true)) return false;
            return KomendaElzab(new byte[] { ESC, 0x24 }, ACK, true);
        }

        /// <summary>
        /// CAN: przerwanie otwartego paragonu
        /// </summary>
        protected override void AnulujParagon()
        {
            // A single byte with no ESC prefix. No reply is read, and only a successful send is
            // logged.
            if (KomendaElzab(new byte[] { 0x18 }, 0, true)) ZapiszDoLogu("Anulowano paragon");
        }

        protected override bool WydrukujNaglowekFaktury()
        {
            // All three invoice steps fail with the same message, so an invoice never starts on
            // this model.
            WyslijKomunikatBledu("Drukarka " + NazwaDrukarki() + " nie drukuje faktur");
            return false;
        }

        protected override bool WydrukujLinijkeFaktury(int NumerLinijki)
        {
            WyslijKomunikatBledu("Drukarka " + NazwaDrukarki() + " nie drukuje faktur");
            return false;
        }

        protected override bool WydrukujPodsumowanieFaktury()
        {
            WyslijKomunikatBledu("Drukarka " + NazwaDrukarki() + " nie drukuje faktur");
            return false;
        }
        #endregion

        #region Wydruki niefiskalne, raporty, szuflada, wyświetlacz
        /// <summary>
        /// Wydruk niefiskalny: "s93", linie "77tekst" (do 38 znaków), ESC 'Q'
        /// </summary>
        protected bool WydrukNiefiskalny(List<string> Linie)
        {
            // The frame starts with s93. Each line adds 77, the trimmed text cut to 38 characters,
            // and LF, so "Stolik 4" adds "77Stolik 4" and LF. ESC and Q close the frame. An empty
            // list still sends s93 followed by ESC Q.
            StringBuilder Polecenie = new StringBuilder("s93");
            foreach (string Linia in Linie)
            {
                Polecenie.Append("77").Append(StringNieDluzszyNiz(Linia.Trim(), 38)).Append(DaneStale.LF);
            }
            Polecenie.Append((char)ESC).Append('Q');
            // The whole frame is encoded without Polish diacritics and must be confirmed with ACK.
            return KomendaElzab(Kodowanie.GetBezOgonkow(Polecenie.ToString()), ACK, true);
        }

        public override bool WydrukujZamowienie()
        {
            List<string> Linie = new List<string>();
            // Operator and description are printed only when not blank, ahead of one line per item
            // name.
            if (DaneParagonu.Operator.Trim().Length > 0) Linie.Add(DaneParagonu.Operator);
            if (DaneParagonu.Opis.Trim().Length > 0) Linie.Add(DaneParagonu.Opis);
            foreach (RozkazDFLinijka Linijka in DaneParagonu.Linijki)
            {
                Linie.Add(Linijka.NazwaTowaruBezNormalizacji);
            }
            return WydrukNiefiskalny(Linie);
        }

        /// <summary>
        /// ESC '%': raport dobowy; drukowanie trwa, więc po nim jest dłuższa przerwa
        /// </summary>
        public override bool RaportDobowy()
        {
            if (!KomendaElzab(new byte[] { ESC, 0x25 }, ACK, true)) return false;
            // Adds 4 s on top of the 100 ms from Poczekaj, so the call blocks about 4.1 s after an
            // acknowledged report.
            System.Threading.Thread.Sleep(4000);
            return true;
        }

        /// <summary>
        /// Raport zmiany jako wydruk niefiskalny linijek rozkazu
        /// </summary>
        protected override bool RaportKoncaZmiany()
        {
            // A title and the current local time come first, then one line per item with its value
            // formatted by KonwersjaDecimal. WydrukNiefiskalny cuts any line over 38 characters.
            List<string> Linie = new List<string>() { "RAPORT ZMIANY", DateTime.Now.ToString("yyyy-MM-dd HH:mm") };
            foreach (RozkazDFLinijka Linijka in DaneParagonu.Linijki)
            {
                Linie.Add(Linijka.NazwaTowaruBezNormalizacji + " " + KonwersjaDecimal(Linijka.Wartosc));
            }
            return WydrukNiefiskalny(Linie);
        }

        /// <summary>
        /// ESC '&amp;' i daty od, do (rok-2000, miesiąc, dzień)
        /// </summary>
        protected override bool RaportOkresowy(DateTime OdDnia, DateTime DoDnia)
        {
            // Each date is sent as year minus 2000, then month, then day. The byte casts keep only
            // the low eight bits, so years must lie between 2000 and 2255 to arrive intact.
            byte[] Komenda = { ESC, 0x26, (byte)(OdDnia.Year - 2000), (byte)OdDnia.Month, (byte)OdDnia.Day,
                               (byte)(DoDnia.Year - 2000), (byte)DoDnia.Month, (byte)DoDnia.Day };
            return KomendaElzab(Komenda, ACK, true);
        }

        /// <summary>
        /// ESC 'W': otwarcie szuflady
        /// </summary>
        public override bool OtwarcieSzuflady()
        {
            // Confirmed with ACK but sent without the pause.
            return KomendaElzab(new byte[] { ESC, (byte)'W' }, ACK, false);
        }

        /// <summary>
        /// ESC 'D' i 20 znaków tekstu
        /// </summary>
        public override void WyslanieDoWyswietlacza(string TekstDoWyslania)
        {
            // Null becomes empty text and line breaks become spaces. The result is cut or
            // space-padded to exactly 20 characters, so "Suma 5,00" gets 11 trailing spaces.
            string Tekst = StringNieDluzszyNiz((TekstDoWyslania ?? string.Empty).Replace(DaneStale.LF, ' ').Replace(DaneStale.ENTER, ' '), 20).PadRight(20);
            // The result is ignored and no reply is read, so the caller is not told when a display
            // update fails.
            KomendaElzab(Polacz(new byte[] { ESC, (byte)'D' }, Kodowanie.GetBezOgonkow(Tekst)), 0, false);
        }

        public override bool KopiaPamieci()
        {
            // Reports success without contacting the printer.
            return true;
        }

        /// <summary>
        /// Stawek VAT sterownik nie programuje - robi to serwis przy fiskalizacji
        /// </summary>
        protected override bool WyslanieStawekVAT()
        {
            // Always fails with a message, so the VAT rates must already be stored in the device.
            WyslijKomunikatBledu("Drukarka " + NazwaDrukarki() + " nie przyjmuje stawek VAT od programu");
            return false;
        }
        #endregion
    }
}
