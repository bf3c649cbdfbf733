/*
 * Abstract base of fiscal printer drivers. WykonajRozkaz stores the command in DaneParagonu, opens
 * a closed serial port and dispatches by command kind to the abstract driver operations.
 * Afterwards it closes what it opened or drops the TCP link. Receipts pass a VAT-rate check and an
 * optional tax-step renaming before printing, either in one call or as header, lines and summary,
 * and any failed step cancels the receipt. Drivers use the serial, TCP and HTTP helpers and report
 * errors through WyslijKomunikatBledu. Nothing is logged until Start has run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Narzedzia;
using Newtonsoft.Json;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Baza sterowników drukarek fiskalnych. Rozdziela rozkaz (WykonajRozkaz) na operacje
    /// sterownika (nagłówek, linijki, podsumowanie paragonu lub faktury, raporty, wydruki
    /// niefiskalne) i daje sterownikom komunikację: port szeregowy (PortRS), TCP (AdresIP, Port)
    /// oraz HTTP z treścią JSON.
    /// </summary>
    public abstract class DF
    {
        #region Stałe
        //czas oczekiwania na pierwsze bajty odpowiedzi z portu szeregowego
        private const int CZASOCZEKIWANIARS = 500;
        //czas nawiązania połączenia TCP
        private const int CZASPOLACZENIATCP = 3000;
        //wzór dużych cyfr (5 kolumn na 7 wierszy) dla wydruku dużego numerka
        private static readonly string[] m_tab_strDuzeCyfry = new string[]
        {
            " ### |#   #|#  ##|# # #|##  #|#   #| ### ",
            "  #  | ##  |  #  |  #  |  #  |  #  | ### ",
            " ### |#   #|    #|  ## | #   |#    |#####",
            " ### |#   #|    #|  ## |    #|#   #| ### ",
            "   # |  ## | # # |#  # |#####|   # |   # ",
            "#####|#    |#### |    #|    #|#   #| ### ",
            " ### |#    |#### |#   #|#   #|#   #| ### ",
            "#####|    #|   # |  #  | #   | #   | #   ",
            " ### |#   #|#   #| ### |#   #|#   #| ### ",
            " ### |#   #|#   #| ####|    #|    #| ### "
        };
        #endregion

        #region Pola
        /// <summary>
        /// PolaczZSerwerem sets the client and its stream together, and Rozlacz clears both
        /// together.
        /// </summary>
        private TcpClient m_tcpClient = null;
        private NetworkStream m_StrumienTCP = null;
        /// <summary>
        /// Filled by UstawListePrawidlowychStawek. While the list is empty, SprawdzStawkiLinijek
        /// accepts every rate.
        /// </summary>
        private List<byte> m_ListaPrawidlowychStawek = new List<byte>();
        private string m_strNumerUnikatowy = string.Empty;
        private string m_strKodKontrolnyParagonu = string.Empty;
        private int m_iNumerParagonu = 0;
        //czy GlownaPetla uruchomiła drukarkę (Start); wcześniej log serwisu nie ma pliku
        private bool m_bCzyWystartowana = false;

        /// <summary>
        /// Rodzaj drukarki (EnumRodzajDrukarki) nadany przez GlownaPetla
        /// </summary>
        public int DFTID = 0;
        /// <summary>
        /// Stawki VAT obowiązujące (wspólne dla obu drukarek)
        /// </summary>
        public List<OpisStawkiVAT> StawkiVAT = new List<OpisStawkiVAT>();
        /// <summary>
        /// Port szeregowy drukarki; null, gdy drukarka pracuje po TCP albo port nie dał się ustawić
        /// </summary>
        public SerialPort PortRS = null;

        //rozkaz w trakcie wykonywania
        protected RozkazDF DaneParagonu = new RozkazDF(EnumRodzajOperacji.Brak);
        //ostatni komunikat błędu i numer błędu odczytany z drukarki
        protected string KomunikatBledu = string.Empty;
        /// <summary>
        /// Cleared by Start and at the beginning of every command.
        /// </summary>
        protected int BladWykonaniaRozkazu = 0;
        protected int NumerBleduMechanizmuDrukujacego = 0;
        //komunikacja TCP
        protected bool CzyPolaczenieEthernet = false;
        protected string AdresIP = string.Empty;
        protected int Port = 0;
        /// <summary>
        /// Set when a connect, send or read over TCP fails or the printer closes the link. Only a
        /// successful connect clears it.
        /// </summary>
        protected bool CzyBrakKomunikacjiTCP = false;
        //numer stawki VAT zwolnionej (przekazany w UstawKomunikacje)
        protected byte NumerZwolnionejStawkiVAT = 5;
        //licznik pakietów protokołów numerujących ramki
        protected byte NumerKolejnegoPakietu = 0;
        //typ i wersja odczytane z drukarki
        protected string TypDrukarki = string.Empty;
        protected string WersjaDrukarki = string.Empty;
        //połączenie z bazą danych sterowników korzystających z SQL
        protected SqlPolaczenie Polaczenie = new SqlPolaczenie();
        #endregion

        #region Zdarzenia
        /// <summary>
        /// Komunikat drukarki (sender to treść komunikatu)
        /// </summary>
        public event EventHandler WyslanieKomunikatu;
        #endregion

        #region Właściwości
        /// <summary>
        /// Numer unikatowy drukarki odczytany w OdczytajInformacje
        /// </summary>
        public string NumerUnikatowy
        {
            get { return m_strNumerUnikatowy; }
            // Null is stored as an empty string, so readers never see null.
            protected set { m_strNumerUnikatowy = value ?? string.Empty; }
        }

        /// <summary>
        /// Numer ostatnio wydrukowanego paragonu (0 gdy drukarka go nie podała)
        /// </summary>
        public int NumerParagonu
        {
            get { return m_iNumerParagonu; }
            protected set { m_iNumerParagonu = value; }
        }

        public string KodKontrolnyParagonu
        {
            get { return m_strKodKontrolnyParagonu; }
            protected set { m_strKodKontrolnyParagonu = value ?? string.Empty; }
        }

        public string OdczytajKomunikatBledu
        {
            get { return KomunikatBledu ?? string.Empty; }
        }

        /// <summary>
        /// Największa liczba linijek jednego paragonu; dłuższe GlownaPetla dzieli
        /// </summary>
        public virtual int MaksymalnaDlugoscParagonu { get { return 9999; } }
        /// <summary>
        /// Czy wynik wydruku zapisywać w bazie (ZapiszInformacjeOParagonie)
        /// </summary>
        public virtual bool CzyZapisywacFiskalizacje { get { return true; } }
        public virtual int CzasOpoznieniaPrzedKolejnymRozkazemMilisekund { get { return 200; } }
        /// <summary>
        /// Paragony do tej liczby linijek drukowane są jednym WydrukujParagonOnline; 0 wyłącza
        /// </summary>
        public virtual int IloscLinijekDlaParagonuOnLine { get { return 0; } }
        public virtual int MaksymalnaDlugoscDuzegoNumerka { get { return 6; } }
        /// <summary>
        /// Przerwa w odbiorze z portu szeregowego, po której odpowiedź uznaje się za kompletną
        /// </summary>
        public virtual int CzasOczekiwaniaNaSkompletowanieOdpowiedziWMs { get { return 30; } }
        /// <summary>
        /// Czy drukarka sama rozlicza zaliczki w linijkach (bez osobnej komendy zaliczki)
        /// </summary>
        public virtual bool CzyKompensataZaliczek { get { return true; } }

        /// <summary>
        /// When true, the status is queried after the last line, and a printer that does not answer
        /// gets the receipt cancelled.
        /// </summary>
        protected virtual bool CzyPytacOStatusWTrakcieDruku { get { return true; } }
        /// <summary>
        /// When false, a receipt of deposit lines only is skipped and still reported as success.
        /// </summary>
        protected virtual bool CzyMozliwaObslugaSamychOpakowan { get { return false; } }
        /// <summary>
        /// When true, DrukujParagon moves deposit lines after all sale lines before printing.
        /// </summary>
        protected virtual bool CzyOsobnoDrukowacOpakowania { get { return false; } }
        /// <summary>
        /// Czy zapisywać do logu bajty wysyłane i odbierane
        /// </summary>
        protected virtual bool CzyDopisywacTekstyDoLogu { get { return false; } }
        /// <summary>
        /// Used as the wait for the first byte when OdczytajOdpowiedzTCP gets 0 or less.
        /// </summary>
        protected virtual int DomyslnyCzasOczekiwaniaTCP { get { return 250; } }
        /// <summary>
        /// A gap longer than this between TCP chunks ends the answer.
        /// </summary>
        protected virtual int MozliwaPrzerwaWTransmisjiTCPMilisekund { get { return 30; } }

        /// <summary>
        /// Czy rozkaz składa się tylko z opakowań zwrotnych
        /// </summary>
        protected bool CzyZawieraTylkoOpakowaniaZwrotne
        {
            // The Count check matters because All is true for an empty list. An empty command is
            // not deposits-only.
            get { return DaneParagonu.Linijki.Count > 0 && DaneParagonu.Linijki.All(L => L.CzyOpakowanieZwrotne); }
        }
        #endregion

        #region Operacje sterownika
        public abstract string NazwaDrukarki();
        public abstract string OdczytajInformacje();
        public abstract void UstawKomunikacje(string Parametry, byte pNumerZwolnionejStawkiVAT);
        public abstract void WyslanieDoWyswietlacza(string TekstDoWyslania);
        public abstract bool OdczytajStatusSzybko();
        public abstract bool KopiaPamieci();
        public abstract bool OtwarcieSzuflady();
        public abstract bool RaportDobowy();
        public abstract bool WydrukujZamowienie();
        protected abstract void AnulujParagon();
        protected abstract bool RaportKoncaZmiany();
        protected abstract bool RaportOkresowy(DateTime OdDnia, DateTime DoDnia);
        protected abstract bool WydrukujNaglowekParagonu();
        /// <summary>
        /// NumerLinijkiParagonu is passed by ref so the driver can change it.
        /// WydrukujParagonLinijkami rewinds it to its earlier value before a retry.
        /// </summary>
        protected abstract EnumWynikLinijki WydrukujLinijkeParagonu(int NumerLinijki, ref int NumerLinijkiParagonu);
        protected abstract bool WydrukujPodsumowanieParagonu();
        protected abstract bool WydrukujNaglowekFaktury();
        protected abstract bool WydrukujLinijkeFaktury(int NumerLinijki);
        protected abstract bool WydrukujPodsumowanieFaktury();
        protected abstract bool WyslanieStawekVAT();

        /// <summary>
        /// Ustawienia po nawiązaniu komunikacji
        /// </summary>
        public virtual bool UstawienieStartowe()
        {
            return true;
        }

        public virtual bool DrukowanieRachunkuProforma()
        {
            return WydrukujZamowienie();
        }

        public virtual bool WydrukujKODQR(string Kod)
        {
            WyslijKomunikatBledu("Drukarka " + NazwaDrukarki() + " nie drukuje kodów QR");
            return false;
        }

        public virtual bool WydrukKopiiDokumentuZPamieciFiskalnej(int Numer, bool CzyParagon, DateTime Od, DateTime Do)
        {
            WyslijKomunikatBledu("Drukarka " + NazwaDrukarki() + " nie drukuje kopii z pamięci");
            return false;
        }

        protected virtual bool UstawCzas(DateTime Czas)
        {
            WyslijKomunikatBledu("Drukarka " + NazwaDrukarki() + " nie ustawia czasu");
            return false;
        }

        protected virtual bool WydrukPotwierdzeniaKK(bool CzyOryginal)
        {
            // The default ignores CzyOryginal, so the original and every copy print the same order
            // printout.
            return WydrukujZamowienie();
        }

        /// <summary>
        /// Cały paragon jednym ciągiem (nagłówek, linijki, podsumowanie)
        /// </summary>
        protected virtual bool WydrukujParagonOnline()
        {
            // The default falls back to separate steps, so a one-call receipt exists only where a
            // driver overrides this.
            return WydrukujParagonLinijkami();
        }

        /// <summary>
        /// Dla drukarek blokujących nazwę towaru na stawce: gdy towar był już sprzedany w niższej
        /// stawce, zwraca nazwę poprzedzoną wartością stawki (inny towar dla drukarki).
        /// Sprawdzone nazwy pamięta GlownaPetla.
        /// </summary>
        protected virtual string SprawdzBazeTowarowa(string Nazwa, byte Stawka)
        {
            // The key is trimmed and upper-cased, so 'chleb ' and 'Chleb' count as one item.
            string Klucz = Nazwa.Trim().ToUpper();
            string NazwaPoSprawdzeniu;
            // Both dictionaries are static in GlownaPetla and shared, so they are locked while
            // read and updated.
            lock (GlownaPetla.SprawdzaneJuzTowary)
            {
                byte StawkaPoprzednia;
                // First time the item is seen: its rate is remembered and the name stays
                // unchanged.
                if (!GlownaPetla.SprawdzaneJuzTowary.TryGetValue(Klucz, out StawkaPoprzednia))
                {
                    GlownaPetla.SprawdzaneJuzTowary.Add(Klucz, Stawka);
                    return Nazwa;
                }
                // The same rate, or one of equal or lower percent, keeps the name and makes this
                // rate the remembered one.
                if (StawkaPoprzednia == Stawka || WartoscStawki(Stawka) <= WartoscStawki(StawkaPoprzednia))
                {
                    GlownaPetla.SprawdzaneJuzTowary[Klucz] = Stawka;
                    return Nazwa;
                }
                // Example with rate 1 at 23 and rate 2 at 8: 'Chleb' seen at rate 2, then asked at
                // rate 1, becomes '23Chleb'. The remembered rate stays 2, so a later rate-2 sale
                // keeps 'Chleb'.
                NazwaPoSprawdzeniu = Decimal2StringKrotko(WartoscStawki(Stawka)) + Nazwa;
                GlownaPetla.SprawdzoneTowaryOrazIchNazwy[Klucz + "|" + Stawka.ToString()] = NazwaPoSprawdzeniu;
            }
            return NazwaPoSprawdzeniu;
        }

        /// <summary>
        /// Drukuje linijki dużego numerka jako wydruk niefiskalny (zamówienie)
        /// </summary>
        protected virtual bool WydrukujDuzyNumerWnetrze(List<string> X, string NR)
        {
            RozkazDF Numerek = new RozkazDF(EnumRodzajOperacji.Zamowienie);
            // The numerek borrows the header of the command being run.
            Numerek.PobierzNaglowek(DaneParagonu);
            // The kind is set again after PobierzNaglowek so it is Zamowienie whatever the header
            // copy brought.
            Numerek.Rozkaz = EnumRodzajOperacji.Zamowienie;
            Numerek.Opis = NR;
            foreach (string Linia in X)
            {
                Numerek.Linijki.Add(new RozkazDFLinijka(Linia, EnumNumerDrukarkiFiskalnej.Jedynka));
            }
            // DaneParagonu is swapped because WydrukujZamowienie works on it. The finally block
            // restores the outer command even when printing throws.
            RozkazDF Poprzedni = DaneParagonu;
            DaneParagonu = Numerek;
            try
            {
                return WydrukujZamowienie();
            }
            finally
            {
                DaneParagonu = Poprzedni;
            }
        }

        protected virtual string PodajOpisBledu(int p_iKodBledu)
        {
            return "Błąd drukarki numer " + p_iKodBledu.ToString();
        }
        #endregion

        #region Start i stan
        public void Start()
        {
            // Logging is enabled only from here on; ZapiszDoLogu drops messages before this.
            m_bCzyWystartowana = true;
            KomunikatBledu = string.Empty;
            BladWykonaniaRozkazu = 0;
            ZapiszDoLogu("Start drukarki typu " + DFTID.ToString());
        }

        /// <summary>
        /// Zapamiętuje numery stawek z StawkiVAT; paragon z linijką w innej stawce jest odrzucany
        /// </summary>
        public void UstawListePrawidlowychStawek()
        {
            // A new list is built on each call, and a rate number appearing twice is stored once.
            m_ListaPrawidlowychStawek = new List<byte>();
            // With StawkiVAT null the list stays empty, which turns the rate check off.
            if (StawkiVAT == null) return;
            foreach (OpisStawkiVAT Stawka in StawkiVAT)
            {
                if (!m_ListaPrawidlowychStawek.Contains(Stawka.VAT_Nr)) m_ListaPrawidlowychStawek.Add(Stawka.VAT_Nr);
            }
        }

        /// <summary>
        /// Czy drukarka odpowiada
        /// </summary>
        public bool CzyZyje()
        {
            try
            {
                // Driver exceptions become false plus an error message, so callers only see a
                // bool.
                return OdczytajStatusSzybko();
            }
            catch (Exception ex)
            {
                WyslijKomunikatBledu(ex.Message);
                return false;
            }
        }
        #endregion

        #region Wykonanie rozkazu
        /// <summary>
        /// Wykonuje rozkaz. Port szeregowy jest otwierany na czas rozkazu (o ile był zamknięty),
        /// połączenie TCP zamykane po rozkazie. Po paragonie NumerParagonu to numer podany przez
        /// sterownik w DaneParagonu.NumerWydrukuFiskalnego.
        /// </summary>
        public virtual bool WykonajRozkaz(RozkazDF Rozkaz)
        {
            // Results of the previous command are cleared first, so nothing leaks into this one,
            // including when it is null.
            KomunikatBledu = string.Empty;
            BladWykonaniaRozkazu = 0;
            NumerParagonu = 0;
            KodKontrolnyParagonu = string.Empty;
            if (Rozkaz == null)
            {
                WyslijKomunikatBledu("Brak rozkazu");
                return false;
            }
            DaneParagonu = Rozkaz;
            ZapiszDoLogu("Wykonanie rozkazu " + Rozkaz.Rozkaz.ToString() + " " + Rozkaz.ID.ToString());
            bool CzyOtwartoPort = false;
            // Only a closed serial port is opened, and CzyOtwartoPort records this so the finally
            // block closes only what was opened here.
            if (!CzyPolaczenieEthernet && PortRS != null && !PortRS.IsOpen)
            {
                try
                {
                    PortRS.Open();
                    CzyOtwartoPort = true;
                }
                catch (Exception ex)
                {
                    WyslijKomunikatBledu("Błąd otwarcia portu " + PortRS.PortName + " " + ex.Message);
                    return false;
                }
            }
            bool Wynik = false;
            try
            {
                // Any exception from a driver becomes a false result with its message.
                Wynik = WykonajOperacje(Rozkaz);
            }
            catch (Exception ex)
            {
                WyslijKomunikatBledu(ex.Message);
                Wynik = false;
            }
            finally
            {
                // A TCP link is always dropped after a command, so the next command reconnects.
                if (CzyPolaczenieEthernet)
                {
                    Rozlacz();
                }
                else if (CzyOtwartoPort && PortRS != null && PortRS.IsOpen)
                {
                    try
                    {
                        Thread.Sleep(200);
                        PortRS.Close();
                    }
                    catch (Exception ex)
                    {
                        ZapiszDoLogu(ex.Message);
                    }
                }
            }
            // A failure always leaves a non-empty message; a driver's own message is kept when it
            // set one.
            if (!Wynik && KomunikatBledu.Trim().Length == 0)
            {
                KomunikatBledu = "Błąd wykonania rozkazu " + Rozkaz.Rozkaz.ToString();
            }
            return Wynik;
        }

        private bool WykonajOperacje(RozkazDF Rozkaz)
        {
            switch (Rozkaz.Rozkaz)
            {
                case EnumRodzajOperacji.Paragon:
                    return DrukujParagon();
                case EnumRodzajOperacji.Faktura:
                    return DrukujFakture();
                case EnumRodzajOperacji.Zamowienie:
                case EnumRodzajOperacji.RaportKoncaDniaTerminal:
                    // An order or terminal report without lines counts as done and prints nothing.
                    if (Rozkaz.Linijki.Count == 0) return true;
                    return WydrukujZamowienie();
                case EnumRodzajOperacji.OtwarcieSzuflady:
                    return OtwarcieSzuflady();
                case EnumRodzajOperacji.RaportDobowy:
                    return RaportDobowy();
                case EnumRodzajOperacji.WyslanieDoWyswietlacza:
                    WyslanieDoWyswietlacza(Rozkaz.Opis);
                    return true;
                case EnumRodzajOperacji.KopiaKarty:
                    return KopiaPamieci();
                case EnumRodzajOperacji.RaportZmiany:
                    return RaportKoncaZmiany();
                case EnumRodzajOperacji.RaportOkresowy:
                    return RaportOkresowy(Rozkaz.DataWystawienia, Rozkaz.Termin);
                case EnumRodzajOperacji.WyslanieStawekVAT:
                    return WyslanieStawekVAT();
                case EnumRodzajOperacji.UstawienieCzasu:
                    return UstawCzas(DateTime.Now);
                case EnumRodzajOperacji.WydrukPotwierdzeniaKartyKredytowej:
                    // The original prints first, then IloscKopii - 1 copies. IloscKopii 3 gives
                    // one original and two copies; 0 or 1 gives the original only. The first
                    // failure stops the run.
                    if (!WydrukPotwierdzeniaKK(true)) return false;
                    for (int Kopia = 1; Kopia < Rozkaz.IloscKopii; Kopia++)
                    {
                        if (!WydrukPotwierdzeniaKK(false)) return false;
                    }
                    return true;
                case EnumRodzajOperacji.WydrukParagonuProForma:
                    return DrukowanieRachunkuProforma();
                case EnumRodzajOperacji.WydrukDuzegoNumerka:
                    return WydrukujDuzyNumer(Rozkaz.Opis);
                case EnumRodzajOperacji.WydrukKopiiParagonu:
                    // The issue date is passed as both ends of the range.
                    return WydrukKopiiDokumentuZPamieciFiskalnej(Rozkaz.NumerParagonu, true, Rozkaz.DataWystawienia, Rozkaz.DataWystawienia);
                case EnumRodzajOperacji.WydrukKopiiFaktury:
                    return WydrukKopiiDokumentuZPamieciFiskalnej(Rozkaz.NumerParagonu, false, Rozkaz.DataWystawienia, Rozkaz.DataWystawienia);
                case EnumRodzajOperacji.Status:
                    return OdczytajStatusSzybko();
                default:
                    WyslijKomunikatBledu("Brak rozkazu");
                    return false;
            }
        }

        /// <summary>
        /// Paragon: kontrola stawek, nazwy towarów wg bazy towarowej drukarki, potem wydruk
        /// jednym ciągiem (online) albo nagłówek, linijki i podsumowanie. Błąd anuluje paragon.
        /// </summary>
        private bool DrukujParagon()
        {
            // An empty receipt succeeds without printing, and NumerParagonu stays 0.
            if (DaneParagonu.Linijki.Count == 0) return true;
            if (CzyZawieraTylkoOpakowaniaZwrotne && !CzyMozliwaObslugaSamychOpakowan)
            {
                ZapiszDoLogu("Paragon zawiera tylko opakowania zwrotne, których drukarka nie obsługuje - pominięty");
                return true;
            }
            // A line in an unknown rate stops the receipt before anything reaches the printer.
            if (!SprawdzStawkiLinijek()) return false;
            if (CzyOsobnoDrukowacOpakowania)
            {
                // Relative order is kept within each group: A, deposit1, B becomes A, B, deposit1.
                DaneParagonu.Linijki = DaneParagonu.Linijki.Where(L => !L.CzyOpakowanieZwrotne)
                    .Concat(DaneParagonu.Linijki.Where(L => L.CzyOpakowanieZwrotne)).ToList();
            }
            // Only sale lines are renamed; deposit lines keep their names.
            if (Parametry.CzyKontrolaSchodkaPodatkowego)
            {
                foreach (RozkazDFLinijka Linijka in DaneParagonu.Linijki.Where(L => !L.CzyOpakowanieZwrotne))
                {
                    Linijka.NazwaTowaru = SprawdzBazeTowarowa(Linijka.NazwaTowaru, Linijka.StawkaVAT);
                }
            }
            bool Wynik;
            // With a threshold of 20, a 15-line receipt prints in one call and a 25-line one step
            // by step. A threshold of 0 never uses the one-call print.
            if (IloscLinijekDlaParagonuOnLine > 0 && DaneParagonu.Linijki.Count <= IloscLinijekDlaParagonuOnLine)
            {
                Wynik = WydrukujParagonOnline();
            }
            else
            {
                Wynik = WydrukujParagonLinijkami();
            }
            if (!Wynik) return false;
            // The number comes from DaneParagonu.NumerWydrukuFiskalnego, which the driver fills
            // while printing.
            NumerParagonu = DaneParagonu.NumerWydrukuFiskalnego;
            return true;
        }

        private bool WydrukujParagonLinijkami()
        {
            if (!WydrukujNaglowekParagonu())
            {
                // The default message is set only when the driver left none, so a specific driver
                // message wins.
                if (KomunikatBledu.Trim().Length == 0) KomunikatBledu = "Błąd nagłówka paragonu";
                AnulujParagon();
                return false;
            }
            // The printer's line counter starts at 1 and is kept apart from the list index i,
            // because the driver moves it through the ref argument.
            int NumerLinijkiParagonu = 1;
            for (int i = 0; i < DaneParagonu.Linijki.Count; i++)
            {
                int NumerPrzedWydrukiem = NumerLinijkiParagonu;
                EnumWynikLinijki WynikLinijki = WydrukujLinijkeParagonu(i, ref NumerLinijkiParagonu);
                if (WynikLinijki == EnumWynikLinijki.SchodekPodatkowy)
                {
                    //drukarka nie przyjęła towaru w tej stawce - drukujemy go pod nazwą ze stawką
                    RozkazDFLinijka Linijka = DaneParagonu.Linijki[i];
                    ZapiszDoLogu("Schodek podatkowy " + Linijka.NazwaTowaru);
                    // Example: 'Chleb' in a rate of 23 is retried as '23Chleb', which the printer
                    // takes as another item. The new name stays on the line.
                    Linijka.NazwaTowaru = Decimal2StringKrotko(WartoscStawki(Linijka.StawkaVAT)) + Linijka.NazwaTowaru;
                    // The counter is rewound so the retry prints under the same printer line
                    // number.
                    NumerLinijkiParagonu = NumerPrzedWydrukiem;
                    WynikLinijki = WydrukujLinijkeParagonu(i, ref NumerLinijkiParagonu);
                }
                // After a retry, any result other than Poprawnie fails the receipt, including a
                // second SchodekPodatkowy.
                if (WynikLinijki != EnumWynikLinijki.Poprawnie)
                {
                    if (KomunikatBledu.Trim().Length == 0) KomunikatBledu = "Błąd linijki paragonu " + (i + 1).ToString();
                    AnulujParagon();
                    return false;
                }
            }
            if (CzyPytacOStatusWTrakcieDruku && !OdczytajStatusSzybko())
            {
                if (KomunikatBledu.Trim().Length == 0) KomunikatBledu = "Błąd statusu drukarki w trakcie paragonu";
                AnulujParagon();
                return false;
            }
            if (!WydrukujPodsumowanieParagonu())
            {
                if (KomunikatBledu.Trim().Length == 0) KomunikatBledu = "Błąd podsumowania paragonu";
                AnulujParagon();
                return false;
            }
            return true;
        }

        private bool DrukujFakture()
        {
            if (DaneParagonu.Linijki.Count == 0) return true;
            if (!SprawdzStawkiLinijek()) return false;
            // Header and summary failures set no message here; WykonajRozkaz then adds a generic
            // one if the driver gave none.
            if (!WydrukujNaglowekFaktury())
            {
                AnulujParagon();
                return false;
            }
            for (int i = 0; i < DaneParagonu.Linijki.Count; i++)
            {
                if (!WydrukujLinijkeFaktury(i))
                {
                    if (KomunikatBledu.Trim().Length == 0) KomunikatBledu = "Błąd linijki faktury " + (i + 1).ToString();
                    AnulujParagon();
                    return false;
                }
            }
            if (!WydrukujPodsumowanieFaktury())
            {
                AnulujParagon();
                return false;
            }
            NumerParagonu = DaneParagonu.NumerWydrukuFiskalnego;
            return true;
        }

        /// <summary>
        /// Linijka w stawce spoza listy prawidłowych stawek to błąd krytyczny - ponowienie nic
        /// nie zmieni, więc rozkaz jest usuwany z kolejki
        /// </summary>
        private bool SprawdzStawkiLinijek()
        {
            // An empty list of valid rates turns the check off.
            if (m_ListaPrawidlowychStawek.Count == 0) return true;
            foreach (RozkazDFLinijka Linijka in DaneParagonu.Linijki)
            {
                // Deposit lines are never checked against the list.
                if (Linijka.CzyOpakowanieZwrotne) continue;
                if (!m_ListaPrawidlowychStawek.Contains(Linijka.StawkaVAT))
                {
                    // Both flags stay on the command object, which the caller holds after the
                    // call.
                    DaneParagonu.CzyBladKrytyczny = true;
                    DaneParagonu.CzyUsunacRozkazZKolejki = true;
                    WyslijKomunikatBledu("Nieprawidłowa stawka VAT " + Linijka.StawkaVAT.ToString() + " towaru " + Linijka.NazwaTowaru);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Duży numerek: cyfry z opisu rysowane znakami '#' (7 wierszy)
        /// </summary>
        private bool WydrukujDuzyNumer(string Numer)
        {
            // Only digits are kept, so 'A-12/3' gives 123. Text without digits fails.
            string Cyfry = WyluskajSameCyfry(Numer);
            if (Cyfry.Length == 0)
            {
                WyslijKomunikatBledu("Brak numeru do wydruku");
                return false;
            }
            // Only the last digits are kept: 1234567 with a limit of 6 prints 234567.
            if (Cyfry.Length > MaksymalnaDlugoscDuzegoNumerka) Cyfry = Cyfry.Substring(Cyfry.Length - MaksymalnaDlugoscDuzegoNumerka);
            List<string> Wiersze = new List<string>();
            for (int Wiersz = 0; Wiersz < 7; Wiersz++)
            {
                StringBuilder Linia = new StringBuilder();
                foreach (char Cyfra in Cyfry)
                {
                    if (Linia.Length > 0) Linia.Append(' ');
                    // Cyfra - '0' selects the table row, splitting on '|' gives 7 parts and Wiersz
                    // picks one. Each part is 5 characters, joined by one space, so 6 digits make
                    // rows of 35 characters.
                    Linia.Append(m_tab_strDuzeCyfry[Cyfra - '0'].Split('|')[Wiersz]);
                }
                Wiersze.Add(Linia.ToString());
            }
            return WydrukujDuzyNumerWnetrze(Wiersze, Cyfry);
        }
        #endregion

        #region Komunikaty i log
        /// <summary>
        /// Ustawia komunikat błędu, zapisuje go do logu i wysyła zdarzeniem WyslanieKomunikatu
        /// </summary>
        protected void WyslijKomunikatBledu(string Komunikat)
        {
            // Null becomes an empty string, so KomunikatBledu is never null.
            KomunikatBledu = Komunikat ?? string.Empty;
            ZapiszDoLogu(KomunikatBledu);
            // The handler is read into a local first, so an unsubscribe between the null check and
            // the call cannot raise a null reference.
            EventHandler Zdarzenie = WyslanieKomunikatu;
            if (Zdarzenie != null)
            {
                // The sender is the message string itself, not this driver.
                Zdarzenie(KomunikatBledu, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Zapis do logu serwisu drukarek (GlownaPetla), gdy drukarka pracuje w serwisie
        /// </summary>
        protected void ZapiszDoLogu(string Komunikat)
        {
            // Before Start, messages are dropped rather than logged.
            if (!m_bCzyWystartowana) return;
            GlownaPetla.ZapiszDoLogu(GetType().Name + " -> " + Komunikat);
        }

        private void ZapiszDoLogu(byte[] Dane, bool CzyWyslane)
        {
            // Byte dumps are written only when the driver asks for them, never in fast receipt
            // mode, and never for empty arrays.
            if (!CzyDopisywacTekstyDoLogu || Parametry.CzySzybkiWydrukParagonow || Dane.Length == 0) return;
            ZapiszDoLogu((CzyWyslane ? "PC -> DF " : "PC <- DF ") + ZamianaStringiBajty.BajtyNaStringZeSpacjami(Dane));
        }
        #endregion

        #region Port szeregowy
        /// <summary>
        /// Ustawia PortRS wg opisu "COMn[,prędkość[,bity danych[,parzystość N/O/E/M/S[,bity stopu]]]]"
        /// i sprawdza, że port da się otworzyć; przy błędzie PortRS jest null
        /// </summary>
        protected virtual bool UstawPortRS(string OpisPortu)
        {
            // Example: 'COM3,19200,8,E,2' gives COM3, 19200 baud, 8 data bits, even parity and 2
            // stop bits. 'COM1' alone gives 9600, 8, no parity and 1 stop bit.
            string[] ParametryPortu = (OpisPortu ?? string.Empty).Trim().Split(new char[] { ',' });
            try
            {
                // An open port is closed first, because SerialPort does not allow changing
                // PortName while open.
                if (PortRS != null && PortRS.IsOpen) PortRS.Close();
                // An existing SerialPort object is reused, so callers holding PortRS keep the same
                // instance.
                if (PortRS == null) PortRS = new SerialPort();
                PortRS.PortName = ParametryPortu[0].Trim();
                PortRS.BaudRate = ParametryPortu.Length > 1 && ParametryPortu[1].Trim().Length > 0 ? Convert.ToInt32(ParametryPortu[1].Trim()) : 9600;
                PortRS.DataBits = ParametryPortu.Length > 2 && ParametryPortu[2].Trim().Length > 0 ? Convert.ToInt32(ParametryPortu[2].Trim()) : 8;
                // Parity letters are case-insensitive, and any letter other than O, E, M or S
                // means no parity.
                switch (ParametryPortu.Length > 3 ? ParametryPortu[3].Trim().ToUpper() : "N")
                {
                    case "O": PortRS.Parity = Parity.Odd; break;
                    case "E": PortRS.Parity = Parity.Even; break;
                    case "M": PortRS.Parity = Parity.Mark; break;
                    case "S": PortRS.Parity = Parity.Space; break;
                    default: PortRS.Parity = Parity.None; break;
                }
                // Only '1.5' and '2' change the stop bits; anything else gives one.
                switch (ParametryPortu.Length > 4 ? ParametryPortu[4].Trim() : "1")
                {
                    case "1.5": PortRS.StopBits = StopBits.OnePointFive; break;
                    case "2": PortRS.StopBits = StopBits.Two; break;
                    default: PortRS.StopBits = StopBits.One; break;
                }
                // The read timeout uses the same 500 ms as OdbierzRS's wait for the first bytes.
                PortRS.ReadTimeout = CZASOCZEKIWANIARS;
                PortRS.WriteTimeout = 2000;
                // Opening and closing once checks that the port exists and is free; a non-numeric
                // speed or bit count also ends up in the catch.
                PortRS.Open();
                PortRS.Close();
                return true;
            }
            catch (Exception ex)
            {
                WyslijKomunikatBledu("Błąd ustawienia portu " + OpisPortu + " " + ex.Message);
                // PortRS is null after a failure, so WykonajRozkaz skips opening it and WyslijRS
                // reports a missing port.
                PortRS = null;
                return false;
            }
        }

        /// <summary>
        /// Wysyła bajty do portu szeregowego (zamknięty port jest otwierany)
        /// </summary>
        protected bool WyslijRS(byte[] Dane)
        {
            // A missing port only sets the message; it is not logged or sent through the event.
            if (PortRS == null)
            {
                KomunikatBledu = "Brak portu szeregowego";
                return false;
            }
            try
            {
                // A closed port is opened on demand and left open afterwards.
                if (!PortRS.IsOpen) PortRS.Open();
                PortRS.Write(Dane, 0, Dane.Length);
            }
            catch (Exception ex)
            {
                WyslijKomunikatBledu("Błąd wysyłania do portu " + PortRS.PortName + " " + ex.Message);
                return false;
            }
            // Only bytes that were written are logged.
            ZapiszDoLogu(Dane, true);
            return true;
        }

        /// <summary>
        /// Wysyła komendę tekstową (ASCII; polskie litery bez ogonków)
        /// </summary>
        protected bool WyslijRS(string Dane)
        {
            return WyslijRS(Kodowanie.GetBezOgonkow(Dane));
        }

        /// <summary>
        /// Odbiera odpowiedź z portu: czeka do pół sekundy, aż będzie co najmniej
        /// p_iIloscBajtow bajtów (0 - jakiekolwiek), potem czyta, dopóki dane napływają
        /// </summary>
        protected byte[] OdbierzRS(int p_iIloscBajtow)
        {
            // Unlike WyslijRS, this never opens the port; a closed port gives an empty answer.
            if (PortRS == null || !PortRS.IsOpen) return new byte[0];
            List<byte> Wynik = new List<byte>();
            try
            {
                // 0 means at least 1 byte: the loop waits until that many bytes are buffered or
                // 500 ms pass.
                int Oczekiwane = Math.Max(1, p_iIloscBajtow);
                DateTime Koniec = DateTime.Now.AddMilliseconds(CZASOCZEKIWANIARS);
                while (PortRS.BytesToRead < Oczekiwane && DateTime.Now < Koniec)
                {
                    Thread.Sleep(10);
                }
                // Each chunk is followed by a pause of
                // CzasOczekiwaniaNaSkompletowanieOdpowiedziWMs, so reading ends at the first pause
                // longer than that. A silent printer gives an empty array.
                while (PortRS.BytesToRead > 0)
                {
                    byte[] Bufor = new byte[PortRS.BytesToRead];
                    int Odczytane = PortRS.Read(Bufor, 0, Bufor.Length);
                    Wynik.AddRange(Bufor.Take(Odczytane));
                    Thread.Sleep(CzasOczekiwaniaNaSkompletowanieOdpowiedziWMs);
                }
            }
            catch (Exception ex)
            {
                // Bytes read before an error are still returned.
                WyslijKomunikatBledu("Błąd odbioru z portu " + PortRS.PortName + " " + ex.Message);
            }
            byte[] Odpowiedz = Wynik.ToArray();
            ZapiszDoLogu(Odpowiedz, false);
            return Odpowiedz;
        }
        #endregion

        #region TCP
        /// <summary>
        /// Łączy z drukarką pod AdresIP:Port (o ile nie jest już połączona)
        /// </summary>
        protected bool PolaczZSerwerem()
        {
            // A live connection is reused, so several sends within one command share one link.
            if (m_tcpClient != null && m_tcpClient.Connected && m_StrumienTCP != null) return true;
            // Leftovers of a half-open connection are cleared before a new attempt.
            Rozlacz();
            try
            {
                m_tcpClient = new TcpClient();
                IAsyncResult Laczenie = m_tcpClient.BeginConnect(AdresIP, Port, null, null);
                // The connect attempt is given 3 seconds; on timeout the client is dropped.
                if (!Laczenie.AsyncWaitHandle.WaitOne(CZASPOLACZENIATCP))
                {
                    Rozlacz();
                    CzyBrakKomunikacjiTCP = true;
                    WyslijKomunikatBledu("Brak połączenia z drukarką " + AdresIP + ":" + Port.ToString());
                    return false;
                }
                // EndConnect throws when the connection was refused, which lands in the catch.
                m_tcpClient.EndConnect(Laczenie);
                // NoDelay turns off Nagle's algorithm, so short command frames are sent at once.
                m_tcpClient.NoDelay = true;
                m_StrumienTCP = m_tcpClient.GetStream();
                CzyBrakKomunikacjiTCP = false;
                return true;
            }
            catch (Exception ex)
            {
                Rozlacz();
                CzyBrakKomunikacjiTCP = true;
                WyslijKomunikatBledu("Brak połączenia z drukarką " + AdresIP + ":" + Port.ToString() + " " + ex.Message);
                return false;
            }
        }

        protected bool WyslijKomunikatTCP(byte[] Dane)
        {
            // Sending connects on demand.
            if (!PolaczZSerwerem()) return false;
            try
            {
                m_StrumienTCP.Write(Dane, 0, Dane.Length);
                m_StrumienTCP.Flush();
            }
            catch (Exception ex)
            {
                CzyBrakKomunikacjiTCP = true;
                Rozlacz();
                WyslijKomunikatBledu("Błąd wysyłania do drukarki " + AdresIP + " " + ex.Message);
                return false;
            }
            ZapiszDoLogu(Dane, true);
            return true;
        }

        /// <summary>
        /// Czeka na odpowiedź do p_iCzasOczekiwania ms (0 - DomyslnyCzasOczekiwaniaTCP), potem
        /// czyta, dopóki kolejne części przychodzą w odstępach do MozliwaPrzerwaWTransmisjiTCPMilisekund.
        /// Zamknięte przez drukarkę połączenie ustawia CzyBrakKomunikacjiTCP.
        /// </summary>
        protected byte[] OdczytajOdpowiedzTCP(int p_iCzasOczekiwania)
        {
            if (m_tcpClient == null || m_StrumienTCP == null)
            {
                CzyBrakKomunikacjiTCP = true;
                return new byte[0];
            }
            List<byte> Wynik = new List<byte>();
            try
            {
                // Example with 0 passed: up to 250 ms for the first byte, then each later chunk
                // must follow within 30 ms.
                int Czas = p_iCzasOczekiwania > 0 ? p_iCzasOczekiwania : DomyslnyCzasOczekiwaniaTCP;
                Socket Gniazdo = m_tcpClient.Client;
                DateTime Koniec = DateTime.Now.AddMilliseconds(Czas);
                while (true)
                {
                    if (Gniazdo.Available > 0)
                    {
                        byte[] Bufor = new byte[Gniazdo.Available];
                        int Odczytane = m_StrumienTCP.Read(Bufor, 0, Bufor.Length);
                        Wynik.AddRange(Bufor.Take(Odczytane));
                        // Every chunk resets the deadline to the short gap, so a long answer is
                        // read to its end.
                        Koniec = DateTime.Now.AddMilliseconds(MozliwaPrzerwaWTransmisjiTCPMilisekund);
                        continue;
                    }
                    // A socket that is readable with no bytes available has been closed by the
                    // printer.
                    if (Gniazdo.Poll(0, SelectMode.SelectRead) && Gniazdo.Available == 0)
                    {
                        //drukarka zamknęła połączenie
                        CzyBrakKomunikacjiTCP = true;
                        Rozlacz();
                        break;
                    }
                    // When the deadline passes, whatever arrived is returned, possibly nothing.
                    if (DateTime.Now >= Koniec) break;
                    Thread.Sleep(5);
                }
            }
            catch (Exception ex)
            {
                CzyBrakKomunikacjiTCP = true;
                Rozlacz();
                WyslijKomunikatBledu("Błąd odbioru z drukarki " + AdresIP + " " + ex.Message);
            }
            byte[] Odpowiedz = Wynik.ToArray();
            ZapiszDoLogu(Odpowiedz, false);
            return Odpowiedz;
        }

        protected void Rozlacz()
        {
            try
            {
                // Errors while closing are ignored, because the link is being discarded anyway.
                if (m_StrumienTCP != null) m_StrumienTCP.Close();
                if (m_tcpClient != null) m_tcpClient.Close();
            }
            catch (Exception)
            {
            }
            // Both fields are cleared, so the next PolaczZSerwerem builds a new client.
            m_StrumienTCP = null;
            m_tcpClient = null;
        }
        #endregion

        #region HTTP
        /// <summary>
        /// Wysyła żądanie HTTP (treść jako JSON) i zwraca treść odpowiedzi; pusty napis przy błędzie
        /// </summary>
        protected string WyslijZadanieDoSerweraIPobierzOdpowiedz(string Adres, object Tresc, EnumRodzajKomunikacji RodzajKomunikacji)
        {
            try
            {
                // The |= adds TLS 1.2 and keeps the protocols already enabled process-wide.
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
                HttpWebRequest Zadanie = (HttpWebRequest)WebRequest.Create(Adres);
                switch (RodzajKomunikacji)
                {
                    case EnumRodzajKomunikacji.GET: Zadanie.Method = "GET"; break;
                    case EnumRodzajKomunikacji.DELETE: Zadanie.Method = "DELETE"; break;
                    // Any kind other than GET and DELETE is sent as POST.
                    default: Zadanie.Method = "POST"; break;
                }
                Zadanie.Accept = "application/json";
                Zadanie.Timeout = 15000;
                // A GET never carries a body, even when Tresc is given.
                if (Tresc != null && RodzajKomunikacji != EnumRodzajKomunikacji.GET)
                {
                    byte[] Bajty = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Tresc));
                    Zadanie.ContentType = "application/json; charset=utf-8";
                    Zadanie.ContentLength = Bajty.Length;
                    using (Stream Strumien = Zadanie.GetRequestStream())
                    {
                        Strumien.Write(Bajty, 0, Bajty.Length);
                    }
                }
                ZapiszDoLogu(Zadanie.Method + " " + Adres);
                // A non-success HTTP status makes GetResponse throw, so it ends in the catch with
                // an empty string.
                using (HttpWebResponse Odpowiedz = (HttpWebResponse)Zadanie.GetResponse())
                using (StreamReader Czytnik = new StreamReader(Odpowiedz.GetResponseStream(), Encoding.UTF8))
                {
                    return Czytnik.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                WyslijKomunikatBledu("Błąd komunikacji z " + Adres + " " + ex.Message);
                return string.Empty;
            }
        }
        #endregion

        #region Formatowanie
        protected string StringNieDluzszyNiz(string Tekst, int Dlugosc)
        {
            if (Tekst == null) return string.Empty;
            // Text longer than Dlugosc is cut at the end, and null gives an empty string.
            return Tekst.Length > Dlugosc ? Tekst.Substring(0, Dlugosc) : Tekst;
        }

        /// <summary>
        /// Kwota z kropką i dwoma miejscami, np. 12.50
        /// </summary>
        protected string KonwersjaDecimal(decimal Wartosc)
        {
            return KonwersjaDecimal(Wartosc, 2);
        }

        protected string KonwersjaDecimal(decimal Wartosc, int IloscMiejsc)
        {
            // Rounds half away from zero with a dot: 2.345 gives 2.35, -2.345 gives -2.35, and 3
            // with IloscMiejsc 0 gives 3.
            return Math.Round(Wartosc, IloscMiejsc, MidpointRounding.AwayFromZero).ToString("F" + IloscMiejsc.ToString(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Liczba bez zbędnych zer, np. 23, 5.5
        /// </summary>
        protected string Decimal2StringKrotko(decimal Wartosc)
        {
            // 23.00 gives 23, and 5.50 gives 5.5.
            return Wartosc.ToString("0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Cztery bajty liczby całkowitej (od najmłodszego)
        /// </summary>
        protected byte[] BajtyZDecimal(decimal Wartosc)
        {
            // The sign is dropped and the value rounded: 1000 gives E8 03 00 00 and -5 gives 05 00
            // 00 00. A value above uint.MaxValue throws OverflowException to the caller.
            uint Liczba = (uint)Math.Round(Math.Abs(Wartosc), 0, MidpointRounding.AwayFromZero);
            return new byte[] { (byte)(Liczba & 0xFF), (byte)((Liczba >> 8) & 0xFF), (byte)((Liczba >> 16) & 0xFF), (byte)((Liczba >> 24) & 0xFF) };
        }

        protected byte[] SumaTabel(byte[] Jedna, byte[] Druga)
        {
            // The result is the first array followed by the second.
            byte[] Wynik = new byte[Jedna.Length + Druga.Length];
            Buffer.BlockCopy(Jedna, 0, Wynik, 0, Jedna.Length);
            Buffer.BlockCopy(Druga, 0, Wynik, Jedna.Length, Druga.Length);
            return Wynik;
        }

        protected bool CzyTablicaBajtowZawieraZnak(byte[] Tablica, byte Znak)
        {
            // Tells whether the byte occurs anywhere in the array.
            return Array.IndexOf(Tablica, Znak) >= 0;
        }

        protected string WyluskajSameCyfry(string Tekst)
        {
            if (Tekst == null) return string.Empty;
            // Keeps the characters char.IsDigit accepts, in their order.
            return new string(Tekst.Where(char.IsDigit).ToArray());
        }
        #endregion

        #region Stawki i sumy
        /// <summary>
        /// Procent stawki o numerze NumerStawki (0, gdy nieznana)
        /// </summary>
        protected decimal WartoscStawki(byte NumerStawki)
        {
            // The first entry with a matching number wins. An unknown number gives 0, which
            // SprawdzBazeTowarowa then treats as the lowest rate.
            if (StawkiVAT != null)
            {
                foreach (OpisStawkiVAT Stawka in StawkiVAT)
                {
                    if (Stawka.VAT_Nr == NumerStawki) return Stawka.VAT_Procent;
                }
            }
            return 0;
        }

        protected bool CzyStawkaJestZwolniona(byte NumerStawki)
        {
            if (StawkiVAT != null)
            {
                foreach (OpisStawkiVAT Stawka in StawkiVAT)
                {
                    if (Stawka.VAT_Nr == NumerStawki) return Stawka.VAT_CzyZwolniona;
                }
            }
            // A number missing from StawkiVAT is exempt only when it equals
            // NumerZwolnionejStawkiVAT, 5 by default.
            return NumerStawki == NumerZwolnionejStawkiVAT;
        }

        /// <summary>
        /// Suma wszystkich linijek, z kaucjami (pobrana kaucja dodatnia, zwrócona ujemna)
        /// </summary>
        protected decimal SumaDokumentu()
        {
            // Sale lines and deposit lines are added together.
            return DaneParagonu.Linijki.Sum(L => L.Wartosc);
        }

        /// <summary>
        /// Suma sprzedaży fiskalnej (bez opakowań zwrotnych)
        /// </summary>
        protected decimal SumaDokumentuBezKaucji()
        {
            return DaneParagonu.Linijki.Where(L => !L.CzyOpakowanieZwrotne).Sum(L => L.Wartosc);
        }

        protected decimal SumaKaucjiWplaconych()
        {
            // Deposit lines split by the sign of Ilosc: positive counts as paid in, negative as
            // paid out, and zero falls in neither sum.
            return DaneParagonu.Linijki.Where(L => L.CzyOpakowanieZwrotne && L.Ilosc > 0).Sum(L => L.WartoscDodatnia);
        }

        protected decimal SumaKaucjiWyplaconych()
        {
            return DaneParagonu.Linijki.Where(L => L.CzyOpakowanieZwrotne && L.Ilosc < 0).Sum(L => L.WartoscDodatnia);
        }
        #endregion
    }
}
