/*
 * Runs a fiscal printer service as a set of static worker threads that share flags and data. Start
 * loads the forbidden characters and the current VAT rates, then starts the printing loop and,
 * depending on parameters, threads that pull receipts from SQL, read an RS card reader, read an
 * EAN barcode reader and read a call system on a serial port. Orders enter the local queue
 * Baza.Singleton through WrzucRozkaz, either from callers or from the receipt-pulling thread;
 * DrukowanieParagonow takes one order per pass, routes or splits it between the two printers,
 * executes it and records the outcome. The loops end on m_bStop or their own reader stop flags,
 * and each sets a working flag that Zatrzymaj polls before it aborts threads. Results go out
 * through static events and into a dated log file.
 */
using System;
using System.IO;
using System.Threading;
using System.Data;
using Narzedzia;
using System.Collections.Generic;
using SQLDostep;
using System.IO.Ports;
using System.Linq;
using Newtonsoft.Json;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Every member is static, so the service exists once per process, and Start and Zatrzymaj
    /// control all of its threads together.
    /// </summary>
    public static class GlownaPetla
    {
        /// <summary>
        /// In the shown code this only changes the text of the RS reader's start log line.
        /// </summary>
        public static bool LogowanieCzytnikowRS = false;
        /// <summary>
        /// Starts at 9999 and is lowered by DrukowanieParagonow to the smaller limit of the
        /// configured printers; WrzucRozkaz splits any order with more lines than this into several
        /// queued orders.
        /// </summary>
        public static int MaksymalnaDlugoscParagonu = 9999;
        /// <summary>
        /// Created by the printing thread from the configured type and left null for type Brak. The
        /// instance is also the lock object that serialises calls to the printer between threads.
        /// </summary>
        public static DF Drukarka1 = null;
        public static DF Drukarka2 = null;
        //lista znaków zabronionych na drukarce
        public static List<char> ListaZnakowZabronionychDlaDF = new List<char>();
        //semafor od pomijania wyrejestrowania czytnika
        private static bool m_bSemaforPominWyrejestrowanieCzytnikaRS = false;
        //wątki pracy
        private static Thread m_WatekDrukowaniaParagonowGlowny;
        /// <summary>
        /// Thread handles are kept so that Zatrzymaj can abort threads that don't finish in time. A
        /// handle stays null when its feature is switched off in Start.
        /// </summary>
        private static Thread m_WatekPobierania;
        /// <summary>
        /// Both reader loops check their own stop flags below, not m_bStop, so only Zatrzymaj ends
        /// them.
        /// </summary>
        private static Thread m_WatekOdczytuCzytnikowRS;
        /// <summary>
        /// The EAN loop clears m_bStopCzytnikaEAN when it starts, and sets it itself when its port
        /// fails to open.
        /// </summary>
        private static Thread m_WatekOdczytuCzytnikowEAN;
        /// <summary>
        /// Started only when the call system type is above zero. The thread itself returns at once
        /// for type 1.
        /// </summary>
        private static Thread m_WatekNaganiaczy;
        //flaga czy maszyna wystartowala
        private static bool m_bWystartowala = false;
        /// <summary>
        /// OdczytCzytnikowEAN clears this on entry, so a reader thread started after Zatrzymaj runs
        /// again.
        /// </summary>
        private static bool m_bStopCzytnikaEAN = false;
        /// <summary>
        /// OdczytCzytnikowRS clears this on entry in the same way.
        /// </summary>
        private static bool m_bStopCzytnika = false;
        //flaga czy serwis wystartowąl
        public static bool _Wystartowala { get { return m_bWystartowala; } }
        /// <summary>
        /// Shared stop flag for the printing loop, the receipt-pulling loop and the call system
        /// loop. The printing thread also sets it when a serial printer never gets a port, which
        /// ends the other two loops as well.
        /// </summary>
        private static bool m_bStop = false;
        /// <summary>
        /// Overwritten by the RS reader thread with the chosen reader's capability, so it keeps its
        /// default true until that thread has started.
        /// </summary>
        public static bool CzyCzytnikRSDopinacDoIdentyfikacjiPracownikow = true;
        //flaga czy serwis ma zakończyc pracę
        public static bool _Stop
        {
            get { return m_bStop; }
            // Setting true stops the printing, receipt-pulling and call system loops but not the
            // card readers.
            set { m_bStop = value; }
        }
        //przechowuje wszelkie sprawdzone już towary
        public static SortedList<string, byte> SprawdzaneJuzTowary = new System.Collections.Generic.SortedList<string, byte>();
        //lista sprawdzonych towarów oraz ich nazw
        public static SortedList<string, string> SprawdzoneTowaryOrazIchNazwy = new SortedList<string, string>();

        //flaga czy pętla odczytujĄca z bazy coś pracuje
        private static bool m_bCzyPracujeDF = false;
        /// <summary>
        /// True only while the printing thread creates and configures printers; Zatrzymaj waits on
        /// it together with the flags below.
        /// </summary>
        private static bool m_bCzyDFStartuje = false;
        /// <summary>
        /// Set after the RS port is configured and cleared when the read loop exits. An early
        /// return before that point leaves it false, so Zatrzymaj does not wait for that thread.
        /// </summary>
        private static bool m_bCzyPracujeCzytnikKart = false;
        /// <summary>
        /// Set before the EAN port is opened and cleared after the port is closed.
        /// </summary>
        private static bool m_bCzyPracujeCzytnikEAN = false;
        /// <summary>
        /// Set only after the type 1 early return, so a call system of type 1 never holds up
        /// Zatrzymaj.
        /// </summary>
        private static bool m_bCzyPracujeNaganiacz = false;
        //numer założonej stawki VAT, która będzie zwolniona z obowiązku ukazania stawki VAT
        private static byte m_byNumerZwolnionejStawkiVAT = 5;
        //typ drukarki 1
        private static int m_iTypDrukarki1 = 0;
        //typ drukarki 2
        private static int m_iTypDrukarki2 = 0;
        //tu trzymamy ilosc bledow które wystąpiły od ostatniego zapisania licznika
        private static int m_iIloscBledow = 0;
        //numer wykonywanej operacji
        private static int m_iNumerOperacji = 1;
        //czy jest w trakcie obsługiwania jakiegoś rozkazu
        private static bool m_bTrwaObslugaRozkazu = false;
        //parametry komunikacji drukarka 1
        private static string m_strKomunikacjaDrukarka1 = string.Empty;
        //parametry komunikacji drukarka 2
        private static string m_strKomunikacjaDrukarka2 = string.Empty;
        //bufor doklejania loga
        private static string m_strNumerZapisuDoLogu = string.Empty;
        //bufor komunikatów błędów
        private static string m_strKomunikatBledu = string.Empty;
        //adres log
        private static string m_strPlikLogu = string.Empty;
        //wersja Programu
        private static string m_strWersjaProgramu = (Parametry.JezykKlawiaturyEkranowej == 1 ? DaneStale.WersjaProgramuDoPrezentacji : DaneStale.WersjaProgramu);
        //string powitalny wysyłany do wyświetlaczy
        private static string m_strKomunikatPowitalny = "S4H v." + (DaneStale.WersjaProgramuKrotka).Trim() + "";
        //lista podłączen
        private static SqlPolaczenie m_PolaczenieDrukowanieParagonow = new SqlPolaczenie();
        /// <summary>
        /// Each thread uses its own connection, so the receipt-pulling loop can close and reopen
        /// its connection without disturbing printing. The printing connection is also used by
        /// Start to read the server time and VAT rates.
        /// </summary>
        private static SqlPolaczenie m_PolaczenieWrzucanieParagonow = new SqlPolaczenie();
        /// <summary>
        /// Used only by the call system thread to record waiter calls.
        /// </summary>
        private static SqlPolaczenie m_PolaczenieOdczytNaganiacza = new SqlPolaczenie();
        /// <summary>
        /// Replaced with a new list on each WczytajStawkiVAT call and handed by reference to both
        /// printers when they start.
        /// </summary>
        public static List<OpisStawkiVAT> ListaPobranychStawekVAT = new List<OpisStawkiVAT>();
        /// <summary>
        /// Maps a rate letter to its percentage; only the first row seen for each letter is kept.
        /// </summary>
        public static SortedList<string, decimal> WartosciStawekVAT = new SortedList<string, decimal>();
        /// <summary>
        /// Looks up the percentage for a rate letter. An unknown letter returns 0, which a caller
        /// cannot tell apart from a real 0% rate.
        /// </summary>
        public static decimal WartoscStawki(string LiteraStawki)
        {
            decimal DaneStawki = 0;

            // TryGetValue does one lookup and leaves DaneStawki at 0 when the key is missing.
            if (WartosciStawekVAT.TryGetValue(LiteraStawki, out DaneStawki))
            {
                return DaneStawki;
            }
            else return 0;
        }
        /// <summary>
        /// Rebuilds the rate list and the letter map from the first table of the DataSet. The list
        /// is emptied before the null and empty checks, but the map is cleared only after them, so
        /// a null or tableless input returns false and leaves an empty list next to the old map.
        /// </summary>
        public static bool WczytajStawkiVAT(DataSet Stawki)
        {
            ListaPobranychStawekVAT = new List<OpisStawkiVAT>();
            if (Stawki == null) return false;
            if (Stawki.Tables.Count == 0) return false;
            WartosciStawekVAT.Clear();
            OpisStawkiVAT OS = null;
            string Litera = string.Empty;
            // Only Tables[0] is read; any further tables are ignored.
            foreach (DataRow Row in Stawki.Tables[0].Rows)
            {
                OS = new OpisStawkiVAT(Row);
                // Concatenating with string.Empty turns the letter into a non-null string key for
                // the map.
                Litera = OS.Litera + string.Empty;
                // When two rows share a letter, the first row's percentage stays in the map, while
                // every row is still added to the list below.
                if (!WartosciStawekVAT.Keys.Contains(Litera))
                {
                    WartosciStawekVAT.Add(Litera, OS.VAT_Procent);
                }
                ListaPobranychStawekVAT.Add(OS);
            }
            return true;
        }

        //wystąpił błąd
        #region wystapilBlad
        /// <summary>
        /// Event zostanie zawołany za każdym razem, gdy nastąpi błąd podczas pracy menadżera
        /// </summary>
        public static event EventHandler _onBladOgolnyZGlownejPetli;
        /// <summary>
        ///  Event zostanie zawołany za każdym razem, gdy drukarka 1 wyśle komunikat
        /// </summary>
        public static event EventHandler _onKomunikatOdDrukarki1;
        /// <summary>
        ///  Event zostanie zawołany za każdym razem, gdy drukarka 2 wyśle komunikat
        /// </summary>
        public static event EventHandler _onKomunikatOdDrukarki2;
        /// <summary>
        ///  Event zostanie zawołany za każdym razem, gdy odczytana zostanie karta w czytniku RS
        /// </summary>
        public static event EventHandler _onOdebranoCzytnikRS;
        //metoda odwłączająca wysyłanie komunikatów z eventu Read() z czytnika RS 
        public static void UnsubscribeEventonOdebranoCzytnikRS()
        {
            // When the semaphore read by the RS reader thread is set, nothing is removed, and
            // subscribers stay attached across unsubscribe calls.
            if (!m_bSemaforPominWyrejestrowanieCzytnikaRS)
            {
                if (_onOdebranoCzytnikRS != null)
                {
                    // The invocation list is copied first, so removing handlers does not change
                    // the sequence being iterated. Once every handler is gone the event is null,
                    // and the RS loop stops reading and reports that nobody is listening.
                    Delegate[] delegates = _onOdebranoCzytnikRS.GetInvocationList();
                    foreach (Delegate d in delegates)
                    {
                        _onOdebranoCzytnikRS -= (EventHandler)d;
                    }
                }
            }
        }
        /// <summary>
        ///  Event zostanie zawołany za każdym razem, gdy odczytana karta na czytniku EAN
        /// </summary>
        public static event EventHandler _onOdebranoCzytnikEAN;
        /// <summary>
        ///  Event zostanie zawołany za każdym razem, gdy odczytane zostanie przywołanie kelnera
        /// </summary>
        public static event EventHandler _onOdebranoPrzywolanie;
        #endregion

        //ustawianie pliku logu
        public static void UstawPlikLogu()
        {
            // Deletes old daily logs. The loop runs from 30 days back while the date is after 150
            // days back, so it covers days 30 to 149, which is 120 files; younger logs are kept
            // and older ones are left untouched.
            string LogUsuwany = string.Empty;
            for (DateTime Dat = DateTime.Today.AddDays(-30); Dat > DateTime.Today.AddDays(-150); Dat = Dat.AddDays(-1))
            {
                LogUsuwany = NazwaPlikuLogu(Dat);
                if (File.Exists(LogUsuwany))
                {
                    File.Delete(LogUsuwany);
                }
            }
            // The log path is fixed to today's file at this point and changes only when this
            // method runs again.
            m_strPlikLogu = NazwaPlikuLogu(DateTime.Today);
        }
        //wystartowanie serwisu drukarek
        #region wystartowanie serwisu
        public static bool Start(int pDrukarka1, int pDrukarka2, string pPolaczenie1, string pPolaczenie2)
        {
            //czy serwis nie zostal już wystartowany
            if (m_bWystartowala) return true;
            //znaki zabronione
            #region znaki zabronione
            ListaZnakowZabronionychDlaDF = new List<char>();
            // Default set of characters listed as forbidden on the printers; the semaphore below
            // can remove entries but cannot add any.
            ListaZnakowZabronionychDlaDF.Add('-');
            ListaZnakowZabronionychDlaDF.Add('\'');
            ListaZnakowZabronionychDlaDF.Add('~');
            ListaZnakowZabronionychDlaDF.Add('"');
            ListaZnakowZabronionychDlaDF.Add('*');
            ListaZnakowZabronionychDlaDF.Add('^');
            ListaZnakowZabronionychDlaDF.Add('#');
            ListaZnakowZabronionychDlaDF.Add('@');
            ListaZnakowZabronionychDlaDF.Add('%');
            ListaZnakowZabronionychDlaDF.Add('$');
            ListaZnakowZabronionychDlaDF.Add('&');
            ListaZnakowZabronionychDlaDF.Add(';');
            ListaZnakowZabronionychDlaDF.Add(',');
            ListaZnakowZabronionychDlaDF.Add('\\');
            ListaZnakowZabronionychDlaDF.Add('_');
            ListaZnakowZabronionychDlaDF.Add('|');
            ListaZnakowZabronionychDlaDF.Add('{');
            ListaZnakowZabronionychDlaDF.Add('}');
            ListaZnakowZabronionychDlaDF.Add('[');
            ListaZnakowZabronionychDlaDF.Add(']');
            ListaZnakowZabronionychDlaDF.Add('?');
            ListaZnakowZabronionychDlaDF.Add('/');
            ListaZnakowZabronionychDlaDF.Add('<');
            ListaZnakowZabronionychDlaDF.Add('>');
            ListaZnakowZabronionychDlaDF.Add('+');
            ListaZnakowZabronionychDlaDF.Add('=');
            // The semaphore holds decimal character codes separated by commas or semicolons. For
            // example, "45;95" removes '-' and '_' from the list. A non-numeric entry makes
            // Convert.ToInt32 throw out of Start.
            string ZnakiZabronione = Narzedzia.Semafory._WartoscSemafora("DF.WykluczeniaZLZZ");
            if (ZnakiZabronione.Length > 0)
            {
                string[] ZZ = ZnakiZabronione.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < ZZ.Length; i++)
                {
                    char Znak = Convert.ToChar(Convert.ToInt32(ZZ[i]));
                    if (ListaZnakowZabronionychDlaDF.Contains(Znak))
                    {
                        ListaZnakowZabronionychDlaDF.Remove(Znak);
                    }
                }
            }
            #endregion
            //ustawiamy plik logu
            UstawPlikLogu();
            //wczytywanie stawek VAT
            DateTime DaneCzas = SqlKomendy.CzasSQL(m_PolaczenieDrukowanieParagonow);
            // Rates are taken for the SQL server's current time, not the local clock, so the
            // printers get the rates valid on the server.
            WczytajStawkiVAT(SqlKomendy.VAT_Okres_PobierzDlaDaty(m_PolaczenieDrukowanieParagonow, DaneCzas)); 
            if (ListaPobranychStawekVAT != null)
            {
                // An empty result is reported through ZglosBlad, but Start carries on and starts
                // the threads.
                if (ListaPobranychStawekVAT.Count > 0)
                {
                    foreach (var OpisStawki in ListaPobranychStawekVAT)
                    {
                        // The first rate flagged as exempt sets the exempt rate number passed to
                        // UstawKomunikacje. If none is flagged, the previous value, 5 at first,
                        // stays.
                        if (OpisStawki.VAT_CzyZwolniona)
                        {
                            m_byNumerZwolnionejStawkiVAT = OpisStawki.VAT_Nr;
                            break;
                        }
                    }
                }
                else ZglosBlad("Brak aktualnych stawek VAT w bazie");
            }
            else ZglosBlad("Brak aktualnych stawek VAT w bazie");
            //przepisujemy uprzednio uustawione parametry
            m_iTypDrukarki1 = pDrukarka1;
            // Copied before any thread starts because the printing thread reads these fields right
            // after it starts.
            m_iTypDrukarki2 = pDrukarka2;
            m_strKomunikacjaDrukarka1 = pPolaczenie1;
            m_strKomunikacjaDrukarka2 = pPolaczenie2;
            //stop na false
            m_bStop = false;
            //rozpoczynanie pracy w nowych wątkach
            try
            {
                // The printing thread is started first. Foreground threads keep the process alive
                // until their loops end. If a later thread fails to start, Start returns false
                // with m_bWystartowala still false, while the threads already started keep
                // running.
                m_WatekDrukowaniaParagonowGlowny = new Thread(DrukowanieParagonow);
                m_WatekDrukowaniaParagonowGlowny.Name = "GlownaPetla_DrukowanieParagonow";
                m_WatekDrukowaniaParagonowGlowny.IsBackground = false;
                m_WatekDrukowaniaParagonowGlowny.Priority = ThreadPriority.Normal;
                m_WatekDrukowaniaParagonowGlowny.Start();
            }
            catch (Exception Wyjatek)
            {
                ZglosException(Wyjatek);
                return false;
            }
            //wyjątek na serwisach czysto przywołaniowych
            if (Parametry.CzyPrzyjmowanieParagonow)
            {
                // With every feature switched on, the pauses here and below add up to 1000 + 500 +
                // 500 + 100 + 250 = 2350 ms of blocking in Start.
                Thread.Sleep(1000);
                try
                {
                    m_WatekPobierania = new Thread(WrzucanieParagonow);
                    m_WatekPobierania.Name = "GlownaPetla_WrzucanieParagonow";
                    m_WatekPobierania.IsBackground = false;
                    m_WatekPobierania.Priority = ThreadPriority.Normal;
                    m_WatekPobierania.Start();
                }
                catch (Exception Wyjatek)
                {
                    ZglosException(Wyjatek);
                    return false;
                }
            }
            //wystartowanie odczytu czytnika RS
            if (Parametry.RodzajCzytnikaKart > 1)
            {
                // Started only for reader kinds above 1. Inside the thread, Brak and unlisted
                // kinds return at once. Reader threads run at AboveNormal priority, above the
                // printing thread.
                Thread.Sleep(500);    //Paczeramy
                try
                {
                    m_WatekOdczytuCzytnikowRS = new Thread(OdczytCzytnikowRS);
                    m_WatekOdczytuCzytnikowRS.Name = "GlownaPetla_OdczytCzytnikowRS";
                    m_WatekOdczytuCzytnikowRS.IsBackground = false;
                    m_WatekOdczytuCzytnikowRS.Priority = ThreadPriority.AboveNormal;
                    m_WatekOdczytuCzytnikowRS.Start();
                }
                catch (Exception Wyjatek)
                {
                    ZglosException(Wyjatek);
                    return false;
                }
            }
            //wystartowanie odczytu czytnika EAN, jeżeli nie włączona jest obsługa bezpośrednia
            if (Parametry.RCEID > 1 && !Parametry.CzyBezposredniaObslugaCzytnikaEAN)
            {
                // Not started when the EAN reader is handled directly, so this loop and direct
                // handling never read the same device.
                Thread.Sleep(500);    // Paczerami
                try
                {
                    m_WatekOdczytuCzytnikowEAN = new Thread(OdczytCzytnikowEAN);
                    m_WatekOdczytuCzytnikowEAN.Name = "GlownaPetla_OdczytCzytnikowEAN";
                    m_WatekOdczytuCzytnikowEAN.IsBackground = false;
                    m_WatekOdczytuCzytnikowEAN.Priority = ThreadPriority.AboveNormal;
                    m_WatekOdczytuCzytnikowEAN.Start();
                }
                catch (Exception Wyjatek)
                {
                    ZglosException(Wyjatek);
                    return false;
                }
            }
            //wystartowanie odczytu czytnika systemu przywoławczego w pętli Głównej
            if (Parametry.PAR_TypSystemuPrzywolawczego > 0)
            {
                // The call system thread runs at Lowest priority, below every other worker.
                Thread.Sleep(100);
                try
                {
                    m_WatekNaganiaczy = new Thread(OdczytNaganiacza);
                    m_WatekNaganiaczy.Name = "GlownaPetla_OdczytNaganiacza";
                    m_WatekNaganiaczy.IsBackground = false;
                    m_WatekNaganiaczy.Priority = ThreadPriority.Lowest;
                    m_WatekNaganiaczy.Start();
                }
                catch (Exception Wyjatek)
                {
                    ZglosException(Wyjatek);
                    return false;
                }
            }
            //Ustawienie że serwis wystartował
            m_bWystartowala = true;
            // The short pause comes after the flag is set, so a second Start call made during it
            // already returns true.
            Thread.Sleep(250);
            return true;
        }

        #endregion

        //odczyt naganiacza
        #region naganiacz
        public static void OdczytNaganiacza()
        {
            // Type 1 leaves before the working flag is set, so nothing is read and Zatrzymaj does
            // not wait for this thread.
            if (Parametry.PAR_TypSystemuPrzywolawczego == 1) return; // w przypadku pozostawienia włączonego telefonu brak sensu przywoływania kolejnych numerów
            m_bCzyPracujeNaganiacz = true;
            // Only a connection string containing "COM" is read; anything else skips the block,
            // and the finally clears the working flag.
            string PortPrzywolawczy = Parametry.PAR_PolaczenieSystemuPrzywolawczego;
            try
            {
                if (PortPrzywolawczy.Contains("COM"))
                {
                    // The port runs at 9600 baud, 8 data bits, no parity and one stop bit. The
                    // 5-second timeouts bound each read.
                    SerialPort MojRS = new SerialPort(PortPrzywolawczy, 9600, Parity.None, 8, StopBits.One);      
                    MojRS.ReadTimeout = 5000;
                    MojRS.WriteTimeout = 5000;
                    MojRS.ReadBufferSize = 512;
                    byte PoprzedniNumer = 0;
                    byte AktualnyNumer = 0;
                    DateTime PoprzedniaGodzina = System.DateTime.Now;
                    int Dlugosc = 0;
                    byte[] Odczyt = new byte[MojRS.ReadBufferSize];
                    // The port is opened and closed on every pass, so one pass lasts at most about
                    // 5 seconds of read plus the 200 ms pause in finally.
                    while (!m_bStop)
                    {
                        MojRS.Open();
                        try
                        {
                            // Read returns whatever bytes have arrived, up to 512, so one frame
                            // may hold several repeats of the same number.
                            Dlugosc = MojRS.Read(Odczyt, 0, Odczyt.Length);
                            if (Dlugosc > 0)
                            {
                                //Sprawdzenie czy we wczytanej tablicy znajdują się  same powtórzenia numeru lampy, w przeciwnym wypadku dostajemy Nulle 
                                bool PoprawnyOdczyt = true;
                                // A frame is accepted only when every byte equals the first. For
                                // example, 07 07 07 gives number 7, while 07 00 07 is discarded.
                                byte Wzorzec = Odczyt[0];
                                for (int StartOdczytu = 0; StartOdczytu < Dlugosc; StartOdczytu++)
                                {
                                    if (Odczyt[StartOdczytu]!=Wzorzec)
                                    {
                                        PoprawnyOdczyt = false;
                                        break;
                                    }
                                }
                                if (PoprawnyOdczyt)
                                {
                                //koniec Sprawdzenia
                                    AktualnyNumer = Odczyt[0];
                                    // Repeats are filtered: the same number within 10 seconds of
                                    // the last accepted one is ignored, while a new number or one
                                    // after more than 10 seconds passes and restarts the timer.
                                    if (AktualnyNumer!=PoprzedniNumer || System.DateTime.Now.AddSeconds(-10) > PoprzedniaGodzina)
                                    {
                                        PoprzedniaGodzina = System.DateTime.Now;
                                        PoprzedniNumer = AktualnyNumer;
                                        if (AktualnyNumer >= 0)
                                        {
                                            //w tym miejscu trzeba sprawdzić czy nie jest to REJ i wtedy zapisać do tabeli SSC, inaczej znaczy to że jest kelnerem
                                            //wygodną opcją jet zapis tego w SSC- w pozostałych przypadkach jest zapisany SSH ale tutaj nie ma SSH a jest tylko SSC
                                            SqlKomendy.spDSR_PrzywolajKelnera(m_PolaczenieOdczytNaganiacza, Parametry.STAID, 0, (long)0, (int)AktualnyNumer, (byte)0);
                                            // PoprzedniNumer already equals AktualnyNumer at this
                                            // point, so the event receives the accepted number as
                                            // a decimal string, passed as sender.
                                            string DoEventu = Convert.ToString(PoprzedniNumer);
                                            Naganiacz_WyslanieKomunikatu(DoEventu, new System.EventArgs());
                                        }
                                    }
                                }
                            }
                        }
                        catch (TimeoutException) { }
                        finally
                        {
                            // A read timeout is caught above, and this pause and close still run,
                            // so a quiet line just loops.
                            Thread.Sleep(200);
                            MojRS.Close();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any other exception, such as a port that cannot be opened, ends the whole loop.
                // It is only logged, and the thread is not restarted here.
                ZapiszDoLogu(System.DateTime.Now.ToLongTimeString() + " -> Naganiacz -> " + e.Message);
            }
            finally
            {
                m_bCzyPracujeNaganiacz = false;
            }
        }
        #endregion

        //odczyt czytników RS
        #region odczytCzytnikówRS
        /// <summary>
        /// uruchomienie oczekiwania na kartę na czytniku RS. W razie otrzymania informacji zbiera do niej 
        /// pasujące usługi i wysyła event z odczytanymi danymi
        /// </summary>
        public static void OdczytCzytnikowRS()
        {
            // Once this semaphore reads "1", UnsubscribeEventonOdebranoCzytnikRS no longer removes
            // handlers. The flag is not cleared again in this class.
            if (Narzedzia.Semafory._WartoscSemafora("PominWyrejestrowanieCzytnikaRS") == "1") m_bSemaforPominWyrejestrowanieCzytnikaRS = true;
            m_bStopCzytnika = false;
            CzytnikRSAbstrakcyjny Czytnik;
            // OstatnioOdczytany and OpoznienieOdczytu together filter repeated reads of the same
            // card.
            string OstatnioOdczytany = string.Empty;
            DateTime OpoznienieOdczytu = System.DateTime.Now;
            string OdczytKarty = string.Empty;
            //specjalna inicjalizacja dla każdej karty
            //switch
            switch (Narzedzia.Parametry.RodzajCzytnikaKart)
            {
                // Maps the configured reader kind to its class. Brak and any unlisted kind return
                // before the working flag is set.
                case EnumRodzajCzytnikaRSKart.Brak:
                    return;
                case EnumRodzajCzytnikaRSKart.Uniwersalny:
                    Czytnik = new CzytnikRSObvolio();
                    break;
                case EnumRodzajCzytnikaRSKart.Rogera:
                    Czytnik = new CzytnikRSROGER();
                    break;
                case EnumRodzajCzytnikaRSKart.Elnoro:
                    Czytnik = new CzytnikRSElnoro();
                    break;
                case EnumRodzajCzytnikaRSKart.BiBiMicroMade:
                    Czytnik = new CzytnikRSBiBiMicroMade();
                    break;
                case EnumRodzajCzytnikaRSKart.ASP:
                    Czytnik = new CzytnikRSAsp();
                    break;
                case EnumRodzajCzytnikaRSKart.GarretraRFID:
                    Czytnik = new CzytnikRSGARRETRARFID();
                    break;
                case EnumRodzajCzytnikaRSKart.Vivo:
                    Czytnik = new CzytnikRSVIVO();
                    break;
                case EnumRodzajCzytnikaRSKart.USBRoger:
                    Czytnik = new CzytnikUSBRoger();
                    break;
                case EnumRodzajCzytnikaRSKart.USBEZWAVE:
                    Czytnik = new CzytnikUSBEZWAVE();
                    break;
                case EnumRodzajCzytnikaRSKart.UPASR602HIDRS:
                    Czytnik = new CzytnikRSUnicardPASR602HIDRS();
                    break;
                case EnumRodzajCzytnikaRSKart.USBRogerHex:
                    Czytnik = new CzytnikUSBRogerHex();
                    break;
                case EnumRodzajCzytnikaRSKart.Salto:
                    Czytnik = new CzytnikSALTO();
                    break;
                case EnumRodzajCzytnikaRSKart.USBRogerRUD3:
                    Czytnik = new CzytnikUSBRogerRUD3();
                    break;
                case EnumRodzajCzytnikaRSKart.USBCOMMikrokontrolaTRDDESK:
                    Czytnik = new CzytnikUSBCOMMikrokontrolaTRDDESKUSBCOM();
                    break;
                case EnumRodzajCzytnikaRSKart.MikrokontrolaUniqueTRD_PEN:
                    Czytnik = new CzytnikMikrokontrolaUniqueTRDPen();
                    break;
                case EnumRodzajCzytnikaRSKart.Netronix:
                    Czytnik = new CzytnikNETRONIX();
                    break;
                case EnumRodzajCzytnikaRSKart.unicardPAS_R702_MRS:
                    Czytnik = new CzytnikUnicardPASR702MRS();
                    break;
                case EnumRodzajCzytnikaRSKart.NetronixPACMUG:
                    Czytnik = new CzytnikNetronixPACMUG();
                    break;
                case EnumRodzajCzytnikaRSKart.USBRogerRUD2Ver20:
                    Czytnik = new CzytnikUSBROGERRUD2VER20();
                    break;
                case EnumRodzajCzytnikaRSKart.OMNIKEY5021CL:
                    Czytnik = new CzytnikOMNIKEY5021CL();
                    break;
                case EnumRodzajCzytnikaRSKart.OMNIKEY5427CK:
                    Czytnik = new CzytnikOMNIKEY5427CK();
                    break;
                case EnumRodzajCzytnikaRSKart.GarretraSL500:
                    Czytnik = new CzytnikRSGarretraSL500();
                    break;
                case EnumRodzajCzytnikaRSKart.SportSoft16:
                    Czytnik = new CzytnikSportSoft16();
                    break;
                case EnumRodzajCzytnikaRSKart.OMNIKEY5427CKviaCustomReport:
                    Czytnik = new CzytnikOMNIKEY5427CKviaCustomReport();
                    break;
                case EnumRodzajCzytnikaRSKart.OMNIKEY5427CKInterfaceHID:
                    Czytnik = new CzytnikOMNIKEY5427CKInterfaceHID();
                    break;
                case EnumRodzajCzytnikaRSKart.Olo:
                    Czytnik = new CzytnikOlo();
                    break;
                case EnumRodzajCzytnikaRSKart.RFIDR11C:
                    Czytnik = new CzytnikRFIDR11C();
                    break;
                case EnumRodzajCzytnikaRSKart.USBFitnetM:
                    Czytnik = new CzytnikUSBFitnetM();
                    break;
                default:
                    return;
            }
            //koniec switch
            Czytnik.ZalogujOdczyt("Start czytnika " + Czytnik.NazwaCzytnika() + (LogowanieCzytnikowRS ? "Logowanie" : "Bez logowania"));
            // Published here so other code sees whether the chosen reader can identify employees.
            CzyCzytnikRSDopinacDoIdentyfikacjiPracownikow = Czytnik._CzyNadajeSieDoIdentyfikacjiPracownikow;
            //konfigurujemy czytnik
            Czytnik.OnWyslanieKomunikatu += Czytnik_WyslanieKomunikatu;
            //próba ustawienia portu
            if (!Czytnik.UstawPortRS(Narzedzia.Parametry.PolaczenieCzytnikaKart))
            {
                // A port setup failure is logged and ends the thread with no retry, leaving the
                // working flag false.
                Czytnik.ZalogujOdczyt("Błąd konfiguracji portu");
                return;
            }
            Czytnik.ZalogujOdczyt("Udana konfiguracja portu");
            // Set only after a successful port setup, which keeps Zatrzymaj from waiting on a
            // reader that never ran.
            m_bCzyPracujeCzytnikKart = true;
            //rozpoczynamy nasłuch na czytniku
            while (!m_bStopCzytnika)
            {
                // The reader is read only while someone subscribes to the RS event. Otherwise the
                // reader is told nobody is reading, and the loop waits 400 ms.
                if (_onOdebranoCzytnikRS != null)
                {
                    OdczytKarty = Czytnik.OdczytajCzytnik();
                    //sprawdzamy czy czytnik potrzebuje zapisywać
                    if (Czytnik.m_bCzyZapisywacDane)
                    {
                        // A pending write-back to the card is tried once. A failure goes through
                        // Czytnik_WyslanieKomunikatu, and the pending flag is cleared whether or
                        // not the write succeeded.
                        if (!Czytnik.ZapiszCzytnik())
                        {
                            Czytnik_WyslanieKomunikatu(Narzedzia.Napisy.Napis("Nie udało się zapisać danych na karcie"), new System.EventArgs());
                        }
                        Czytnik.m_bCzyZapisywacDane = false;
                    }
                    if (OdczytKarty.Length > 0)
                    {
                        // The same card within _Opoznienie seconds of the last raised read is
                        // skipped. For example, with 3 seconds, reads 2 s after a raise are
                        // dropped and a read 4 s after is raised. The continue skips the 400 ms
                        // pause.
                        if (OdczytKarty == OstatnioOdczytany && System.DateTime.Now.AddSeconds(-Czytnik._Opoznienie) <= OpoznienieOdczytu)
                        {
                            continue;
                        }
                        OpoznienieOdczytu = System.DateTime.Now;
                        OstatnioOdczytany = OdczytKarty;
                        // Checked again because handlers can be removed by
                        // UnsubscribeEventonOdebranoCzytnikRS while the read is in progress. The
                        // card string is passed as sender.
                        if (_onOdebranoCzytnikRS != null)
                        {
                            _onOdebranoCzytnikRS(OdczytKarty, System.EventArgs.Empty);
                        }
                        // An optional per-reader pause after each raised read. A zero or negative
                        // value skips it.
                        if (Czytnik._OpoznieniePoOdczycieWMilisekundach > 0)
                        {
                            Thread.Sleep(Czytnik._OpoznieniePoOdczycieWMilisekundach);
                        }
                    }
                    else
                    {
                        Thread.Sleep(400);
                    }
                }
                else
                {
                    Czytnik.RaportujNiktNieCzyta();
                    Thread.Sleep(400);
                }
            }
            // Cleared only when m_bStopCzytnika ends the loop, which lets Zatrzymaj stop waiting.
            m_bCzyPracujeCzytnikKart = false;
        }
        #endregion

        //odczyt czytników kodów kreskowych
        #region odczytCzytnikówEAN
        /// <summary>
        /// uruchomienie oczekiwania na kartę na czytniku EAN. W razie otrzymania informacji zbiera do niej 
        /// pasujące usługi i wysyła event z odczytanymi danymi
        /// </summary>
        public static void OdczytCzytnikowEAN()
        {
            m_bStopCzytnikaEAN = false;
            CzytnikRSAbstrakcyjny Czytnik;
            //specjalna inicjalizacja dla każdej karty
            switch (Narzedzia.Parametry.RCEID)
            {
                //czytnik standardowy, po RS
                case EnumRodzajCzytnikowKodowkreskowych.StandardowyCOM:
                    // Only the standard COM reader and the Magellan model are handled; other kinds
                    // return without setting the working flag.
                    Czytnik = new CzytnikEANStandardowy();
                    break;
                case EnumRodzajCzytnikowKodowkreskowych.MagellanHS2300:
                    Czytnik = new CzytnikEANMagellan2300HS();
                    break;
                default:
                    return;
            }
            Czytnik.OnWyslanieKomunikatu += Czytnik_WyslanieKomunikatu;
            // The return value is not checked; whether the port can be used is judged by m_PortRS
            // below.
            Czytnik.UstawPortRS(Parametry.PolaczenieCzytnikaKodowKreskowych);
            //jeżeli używamy czytnika RS otwieramy ręcznie port
            if (Czytnik._CzyUzywamyPortuRS)
            {
                // For port-based readers, a null port ends the thread. The working flag is set
                // before Open, so a failed open still passes through the close and the flag reset
                // below.
                if (Czytnik.m_PortRS != null)
                {
                    m_bCzyPracujeCzytnikEAN = true;
                    try
                    {
                        Czytnik.m_PortRS.Open();
                    }
                    catch (Exception e)
                    {
                        ZapiszDoLogu(e.Message);
                        // A failed open sets the stop flag, so the read loop is skipped and the
                        // method goes straight to closing.
                        m_bStopCzytnikaEAN = true;
                    }
                }
                else return;
            }
            string OstatnioOdczytany = string.Empty;
            DateTime OpoznienieOdczytu = System.DateTime.Now;
            string OdczytKarty = string.Empty;
            //rozpoczynamy nasłuch na czytniku
            while (!m_bStopCzytnikaEAN)
            {
                OdczytKarty = Czytnik.OdczytajCzytnik();
                if (OdczytKarty.Length > 0)
                {
                    // The same filter as the RS loop with the condition inverted. A new code or
                    // one after _Opoznienie seconds updates the filter state even when no handler
                    // is attached.
                    if (OdczytKarty != OstatnioOdczytany || System.DateTime.Now.AddSeconds(-Czytnik._Opoznienie) > OpoznienieOdczytu)
                    {
                        OpoznienieOdczytu = System.DateTime.Now;
                        OstatnioOdczytany = OdczytKarty;
                        if (_onOdebranoCzytnikEAN != null)
                        {
                            _onOdebranoCzytnikEAN(OdczytKarty, System.EventArgs.Empty);
                        }
                    }
                }
                else
                {
                    Thread.Sleep(400);
                }
            }
            try
            {
                // Any exception from closing, including a reader without a port, is swallowed so
                // that the working flag below is still cleared.
                Thread.Sleep(200);
                //zamykanie portu po weyjściu z pętli
                Czytnik.m_PortRS.Close();
            }
            catch (Exception) { }
            m_bCzyPracujeCzytnikEAN = false;
        }

        #endregion

        //zapis statusu wykonania paragonu do bazy danych
        #region zapisDoBazyDanych
        public static bool ZapiszStatusWydrukuParagonu(RozkazDF R, bool Wynik)
        {
            //zabezpieczenie
            if (m_PolaczenieDrukowanieParagonow == null || R.Rozkaz != EnumRodzajOperacji.Paragon) return true;

            List<long> DSLID = new List<long>();
            string ListaDSLID = string.Empty;
            // Collects distinct DSLID values from all line links. For values 5, 7, 5 the list gets
            // two entries, 5 and 7, each formatted by SqlKonw.Lon and followed by a pipe.
            foreach (var L in R.Linijki)
            {
                foreach (var P in L.Powiazania)
                {
                    if (!DSLID.Contains(P.DSLID))
                    {
                        DSLID.Add(P.DSLID);
                        ListaDSLID += SqlKonw.Lon(P.DSLID) + "|";
                    }
                }
            }
            // Writes the order's identifiers, the printer's receipt number and control code, the
            // success flag and the DSLID list in one call.
            if (!SqlKomendy.ZapiszInformacjeOParagonie(m_PolaczenieDrukowanieParagonow, R.PFNID, R.DFNID, R.DSRID, R.FVNID, R.NumerParagonu, R.KodKontrolny, Wynik, ListaDSLID, R.DSNID, R.OPRID))
                return false;
            return true;
        }
        public static bool ZapiszWykonanieRozkazu(RozkazDF R, bool Wynik)
        {
            // The order is removed from the local queue first. Because && short-circuits, a failed
            // removal skips the database status, and true means both steps succeeded.
            if (Baza.Singleton.Usun(R) && ZapiszStatusWydrukuParagonu(R, Wynik)) return true;
            return false;
        }
        #endregion

        //WYKONYWANIE PRACY DRUKAREK
        #region wykonywanie pracy drukarek
        /// <summary>
        /// główna pętla obsługi dla drukarki 1 i 2
        /// </summary>
        public static void DrukowanieParagonow()
        {
            // Runs on the printing thread. It creates and configures both printers, then loops
            // taking one queued order per pass until m_bStop is set.
            ZapiszDoLogu("Start obsługi drukarek fiskalnych " + (Narzedzia.Parametry.CzySzybkiWydrukParagonow ? "Szybki wydruk paragonów" : "Standardowy wydruk paragonów") + "");
            // A non-empty first advert text replaces the default greeting with both advert texts
            // converted from ISO to Windows-1250 and joined by DaneStale.LF.
            if (Parametry.TekstReklamowy1.Length > 0)
                m_strKomunikatPowitalny = Kodowanie.ZmienKodowanieCiaguZnakow(Parametry.TekstReklamowy1, EnumKodowanieZnakow.ISO, EnumKodowanieZnakow.Windows_1250) + DaneStale.LF + Kodowanie.ZmienKodowanieCiaguZnakow(Parametry.TekstReklamowy2, EnumKodowanieZnakow.ISO, EnumKodowanieZnakow.Windows_1250);

            // Groups the parts of a split receipt by split key; it is rebuilt for each receipt.
            SortedList<int, RozkazDF> ListaPosortowanychRozkazow = new SortedList<int, RozkazDF>();
            // The per-printer order lists are rebuilt for every order taken from the queue.
            List<RozkazDF> ListaRozkazowDD1 = new List<RozkazDF>();
            List<RozkazDF> ListaRozkazowDD2 = new List<RozkazDF>();
            List<RozkazDF> ListaRozkazow = new List<RozkazDF>();
            // Holds the queued order itself. Retries, results and numbers are written to it even
            // when split parts are what the printers receive.
            RozkazDF BufroRozkazu = new RozkazDF(EnumRodzajOperacji.Brak);
            RozkazDF PodzielonyRozkaz;
            //licznik ogólny
            Int16 CounterStart = 0;
            string KodyKontrolneParagonu = "";
            // Cleared here as well as in Start, so a set flag left from earlier does not stop this
            // loop at once.
            m_bStop = false;
            // Brak leaves printer 1 null, and any type not listed gets a DFWirtualna. The default
            // label's place inside the switch does not change which case matches.
            switch ((EnumRodzajDrukarki)m_iTypDrukarki1)
            {
                case EnumRodzajDrukarki.Brak: ZapiszDoLogu("Brak pierwszej drukarki fiskalnej"); break;
                default:
                    Drukarka1 = new DFWirtualna();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.PosnetThermal:
                    Drukarka1 = new DFPosnetThermal();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ELZABFP600:
                    Drukarka1 = new DFFP600();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ProtokolPOSNET:
                    Drukarka1 = new DFProtokolPOSNET();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.InnovaProfit:
                    Drukarka1 = new DFInnovaProfit();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.POSNETNOWYUSB:
                    Drukarka1 = new DFProtokolPOSNETUSB();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.DELIOPrime:
                    Drukarka1 = new DFDelioPrime();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.PolaczenieWewnetrzne:
                    Drukarka1 = new DFPolaczenieWewnetrzne();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.Quarto:
                    Drukarka1 = new DFQuarto();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.EMARPrinto:
                    Drukarka1 = new DFEMARPrinto();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ELZABMera:
                    Drukarka1 = new DFElzabMera();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ElzabMeraE:
                    Drukarka1 = new DFElzabMeraE();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.Temo:
                    Drukarka1 = new DFPosnetTemo();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.TorellAndros:
                    Drukarka1 = new DFTorellAndros();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.FasyShamal:
                    Drukarka1 = new DFFasyShamal();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.Vento:
                    Drukarka1 = new DFVento();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.CleanCashA:
                    Drukarka1 = new DFCleanCashA();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.CleanCashTraining:
                    Drukarka1 = new DFCleanCashTraining();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.PosnetThermalBezOdczytuStawek:
                    Drukarka1 = new DFPosnetThermalBezOdczytuStawek();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.EmarTorellDuo:
                    Drukarka1 = new DFEmarDUO();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.FarexTOPAZ:
                    Drukarka1 = new DFFarexTopaz();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.FarexFLEX:
                    Drukarka1 = new DFFarexFLEX();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.CYGNUSFVA:
                    Drukarka1 = new DFCYGNUS();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.INNOVADF1FV:
                    Drukarka1 = new DFInnovaDF1FVS();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.OPTIMUSWikingTermik:
                    Drukarka1 = new DFOptimusWikingTermik();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.POSNETThermalUSB:
                    Drukarka1 = new DFPosnetThermalUSB();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.POSNETThermal2FP:
                    Drukarka1 = new DFPosnetThermalZFormamiPlatnosci();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.NOVITUSBONO:
                    Drukarka1 = new DFNovitusBONO();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.NOVITUSHDe:
                    Drukarka1 = new DrukarkaNovitusHDe();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.UPOSFPT260FVA:
                    Drukarka1 = new DFUPOSFPT260FVA();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.UPOSERIDA:
                    Drukarka1 = new DFUposERIDA();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.EPSONTMT801FV:
                    Drukarka1 = new DFEpsonTMT801FV();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.POSNETEthernet:
                    Drukarka1 = new DFPosnetNowyProtokolEthernet();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.POSNETTEMOHS:
                    Drukarka1 = new DFPOSNETTEMOHS();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ELZABZETA:
                    Drukarka1 = new DrukarkaELZABZETA();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.EMARTEMPO:
                    Drukarka1 = new DFEmarTempo();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ELZABD10:
                    Drukarka1 = new DFELZABD10();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.NOVITUSHDeEtnernet:
                    Drukarka1 = new DFNOVITUSHDEEthernet();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.NOVITUSHDeXML:
                    Drukarka1 = new DFNovitusHDeXML();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ElcomEfoxRP80FT:
                    Drukarka1 = new DFElcomEfoxRP80FT();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.POSNETONLINE:
                    Drukarka1 = new DFPOSNETONLINE();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.POSNETONLINEETHERNET:
                    Drukarka1 = new DFPOSNETONLINEEthernet();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.NOVITUSONLINEXML:
                    Drukarka1 = new DFNOVITUSONLINEXML();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ELZABESCRS232:
                    Drukarka1 = new DFElzabESC();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ELZABESCETH:
                    Drukarka1 = new DFElzabESCEth();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ELZABSTX:
                    Drukarka1 = new DFElzabSTX();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.WirtualnaKasaFiskalna:
                    Drukarka1 = new DFWirtualnaKasaFiskalna();
                    ZapiszDoLogu(Drukarka1.NazwaDrukarki());
                    break;
            }
            // Same mapping for printer 2 with the same fallback for unlisted types.
            switch ((EnumRodzajDrukarki)m_iTypDrukarki2)
            {
                case EnumRodzajDrukarki.Brak: ZapiszDoLogu("Brak drugiej drukarki fiskalnej"); break;
                default:
                    Drukarka2 = new DFWirtualna();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.PosnetThermal:
                    Drukarka2 = new DFPosnetThermal();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ELZABFP600:
                    Drukarka2 = new DFFP600();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ProtokolPOSNET:
                    Drukarka2 = new DFProtokolPOSNET();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.POSNETNOWYUSB:
                    Drukarka2 = new DFProtokolPOSNETUSB();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.InnovaProfit:
                    Drukarka2 = new DFInnovaProfit();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.DELIOPrime:
                    Drukarka2 = new DFDelioPrime();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.PolaczenieWewnetrzne:
                    Drukarka2 = new DFPolaczenieWewnetrzne();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.Quarto:
                    Drukarka2 = new DFQuarto();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.EMARPrinto:
                    Drukarka2 = new DFEMARPrinto();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ELZABMera:
                    Drukarka2 = new DFElzabMera();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ElzabMeraE:
                    Drukarka2 = new DFElzabMeraE();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.Temo:
                    Drukarka2 = new DFPosnetTemo();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.TorellAndros:
                    Drukarka2 = new DFTorellAndros();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.FasyShamal:
                    Drukarka2 = new DFFasyShamal();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.Vento:
                    Drukarka2 = new DFVento();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.CleanCashA:
                    Drukarka2 = new DFCleanCashA();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.CleanCashTraining:
                    Drukarka2 = new DFCleanCashTraining();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.PosnetThermalBezOdczytuStawek:
                    Drukarka2 = new DFPosnetThermalBezOdczytuStawek();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.EmarTorellDuo:
                    Drukarka2 = new DFEmarDUO();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.FarexTOPAZ:
                    Drukarka2 = new DFFarexTopaz();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.FarexFLEX:
                    Drukarka2 = new DFFarexFLEX();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.CYGNUSFVA:
                    Drukarka2 = new DFCYGNUS();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.INNOVADF1FV:
                    Drukarka2 = new DFInnovaDF1FVS();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.OPTIMUSWikingTermik:
                    Drukarka2 = new DFOptimusWikingTermik();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.POSNETThermalUSB:
                    Drukarka2 = new DFPosnetThermalUSB();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.POSNETThermal2FP:
                    Drukarka2 = new DFPosnetThermalZFormamiPlatnosci();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.NOVITUSBONO:
                    Drukarka2 = new DFNovitusBONO();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.NOVITUSHDeEtnernet:
                    Drukarka2 = new DFNOVITUSHDEEthernet();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.NOVITUSHDe:
                    Drukarka2 = new DrukarkaNovitusHDe();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.UPOSFPT260FVA:
                    Drukarka2 = new DFUPOSFPT260FVA();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.UPOSERIDA:
                    Drukarka2 = new DFUposERIDA();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.EPSONTMT801FV:
                    Drukarka2 = new DFEpsonTMT801FV();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.POSNETEthernet:
                    Drukarka2 = new DFPosnetNowyProtokolEthernet();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.POSNETTEMOHS:
                    Drukarka2 = new DFPOSNETTEMOHS();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ELZABZETA:
                    Drukarka2 = new DrukarkaELZABZETA();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.EMARTEMPO:
                    Drukarka2 = new DFEmarTempo();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ELZABD10:
                    Drukarka2 = new DFELZABD10();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.NOVITUSHDeXML:
                    Drukarka2 = new DFNovitusHDeXML();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ElcomEfoxRP80FT:
                    Drukarka2 = new DFElcomEfoxRP80FT();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.POSNETONLINE:
                    Drukarka2 = new DFPOSNETONLINE();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.POSNETONLINEETHERNET:
                    Drukarka2 = new DFPOSNETONLINEEthernet();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.NOVITUSONLINEXML:
                    Drukarka2 = new DFNOVITUSONLINEXML();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ELZABESCRS232:
                    Drukarka2 = new DFElzabESC();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ELZABESCETH:
                    Drukarka2 = new DFElzabESCEth();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.ELZABSTX:
                    Drukarka2 = new DFElzabSTX();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
                case EnumRodzajDrukarki.WirtualnaKasaFiskalna:
                    Drukarka2 = new DFWirtualnaKasaFiskalna();
                    ZapiszDoLogu(Drukarka2.NazwaDrukarki());
                    break;
            }
            // With no printers the thread returns before the working flag is set, while the other
            // threads keep running.
            if (Drukarka1 == null && Drukarka2 == null)
            {
                ZapiszDoLogu("Brak drukarek fiskalnych");
                return;
            }
            if (Drukarka1 != null)
            {
                lock (Drukarka1)
                {
                    // Printer 1's limit replaces the starting 9999 outright, even if it is higher.
                    MaksymalnaDlugoscParagonu = Drukarka1.MaksymalnaDlugoscParagonu;
                    Drukarka1.DFTID = m_iTypDrukarki1;
                    Drukarka1.StawkiVAT = ListaPobranychStawekVAT;
                    Drukarka1.UstawListePrawidlowychStawek();
                    Drukarka1.Start();
                }
            }
            if (Drukarka2 != null)
            {
                lock (Drukarka2)
                {
                    // Keeps the smaller limit of the two printers. For example, 500 and 300 give
                    // 300.
                    if (MaksymalnaDlugoscParagonu > Drukarka2.MaksymalnaDlugoscParagonu)
                    {
                        MaksymalnaDlugoscParagonu = Drukarka2.MaksymalnaDlugoscParagonu;
                    }
                    Drukarka2.DFTID = m_iTypDrukarki2;
                    Drukarka2.StawkiVAT = ListaPobranychStawekVAT;
                    Drukarka2.UstawListePrawidlowychStawek();
                    Drukarka2.Start();
                }
            }
            // Marks printer setup as in progress so Zatrzymaj waits for it.
            m_bCzyDFStartuje = true;
            Int32 Licznik = 0;
            ZapiszDoLogu("Serwis wystartował");
            // A null setting is treated as empty, which skips communication setup for printer 1
            // but still leaves it in use for orders.
            if (m_strKomunikacjaDrukarka1 == null) m_strKomunikacjaDrukarka1 = string.Empty;
            //DRUKARKA 1
            if (Drukarka1 != null && m_strKomunikacjaDrukarka1.Length>0)
            {
                lock (Drukarka1)
                {
                    ZapiszDoLogu("Start ustawianie komunikacji drukarka numer 1");
                    // Subscribed before UstawKomunikacje so that messages sent during setup
                    // already reach _onKomunikatOdDrukarki1.
                    Drukarka1.WyslanieKomunikatu += new EventHandler(Drukarka1_WyslanieKomunikatu);
                    ZapiszDoLogu("Ustawiono zdarzenie wysyłania komunikatów");
                    try
                    {
                        // Setup exceptions are only logged; whether the printer works is judged
                        // later by the retry loop and CzyDrukarkiZyja.
                        Drukarka1.UstawKomunikacje(m_strKomunikacjaDrukarka1, m_byNumerZwolnionejStawkiVAT);
                        Drukarka1.UstawienieStartowe();
                    }
                    catch (Exception e) { ZapiszDoLogu("ustawienie komunikacji " + e.Message); }
                    ZapiszDoLogu("Ustawienie komunikacji zakończone");
                    // Types listed here have no PortRS to wait for. For the others, up to 10 more
                    // setup attempts run with 1.5 s between failures, so an absent port costs 11
                    // attempts and 15 s of pauses.
                    if ((EnumRodzajDrukarki)m_iTypDrukarki1 != EnumRodzajDrukarki.ProtokolPOSNET 
                        && (EnumRodzajDrukarki)m_iTypDrukarki1 != EnumRodzajDrukarki.POSNETNOWYUSB
                        && (EnumRodzajDrukarki)m_iTypDrukarki1 != EnumRodzajDrukarki.ELZABZETA
                        && (EnumRodzajDrukarki)m_iTypDrukarki1 != EnumRodzajDrukarki.ElzabMeraE
                        && (EnumRodzajDrukarki)m_iTypDrukarki1 != EnumRodzajDrukarki.NOVITUSHDeEtnernet
                        && (EnumRodzajDrukarki)m_iTypDrukarki1 != EnumRodzajDrukarki.POSNETEthernet
                        && (EnumRodzajDrukarki)m_iTypDrukarki1 != EnumRodzajDrukarki.NOVITUSHDeXML
                        && (EnumRodzajDrukarki)m_iTypDrukarki1 != EnumRodzajDrukarki.POSNETONLINEETHERNET
                        && (EnumRodzajDrukarki)m_iTypDrukarki1 != EnumRodzajDrukarki.NOVITUSONLINEXML
                        && (EnumRodzajDrukarki)m_iTypDrukarki1 != EnumRodzajDrukarki.ELZABESCETH
                        && (EnumRodzajDrukarki)m_iTypDrukarki1 != EnumRodzajDrukarki.ELZABSTX
                        && (EnumRodzajDrukarki)m_iTypDrukarki1 != EnumRodzajDrukarki.WirtualnaKasaFiskalna)
                    {
                        Licznik = 10;
                        while (Drukarka1.PortRS == null && Licznik > 0)
                        {
                            Licznik--;
                            try
                            {
                                Drukarka1.UstawKomunikacje(m_strKomunikacjaDrukarka1, m_byNumerZwolnionejStawkiVAT);
                                Drukarka1.UstawienieStartowe();
                            }
                            catch (Exception e) { ZapiszDoLogu("ustawienie komunikacji " + e.Message); }
                            if (Drukarka1.PortRS == null)
                                Thread.Sleep(1500);  //paczeramy
                        }
                        ZapiszDoLogu("Pętla sprawdzania czy PORT nie jest null zakończona");
                        // A missing port sets m_bStop, which skips the main loop and ends the
                        // receipt-pulling and call system loops. Printer 2 is still configured
                        // afterwards.
                        if (Drukarka1.PortRS == null) m_bStop = true;
                    }
                    else ZapiszDoLogu("Drukarka nie korzysta z połączenia RS232");
                    //odczytaj i wpisz do logów stan drukarki numer 1
                    try
                    {
                        // The printer's information string is logged and also stored through
                        // spLOG_Zapisz.
                        KodyKontrolneParagonu = Drukarka1.OdczytajInformacje();
                    }
                    catch (Exception e) { ZapiszDoLogu("Odczytanie informacji " + e.Message); }
                    ZapiszDoLogu("Odczytanie informacji zakończone " + KodyKontrolneParagonu);
                    SqlKomendy.spLOG_Zapisz(m_PolaczenieDrukowanieParagonow, 0, EnumRodzajPracy.Serwis_Paragonow, EnumSkadZapytanieParagon.Serwis, Parametry.STAID, 0, string.Empty, KodyKontrolneParagonu);
                    // "NOTEXT" anywhere in the greeting, in any letter case, suppresses sending it
                    // to the display.
                    if (!m_strKomunikatPowitalny.ToUpper().Contains("NOTEXT"))
                    {
                        try
                        {
                            Drukarka1.WyslanieDoWyswietlacza(m_strKomunikatPowitalny);
                        }
                        catch (Exception e) { ZapiszDoLogu("Wysłanie do logu " + e.Message); }
                    }
                }
                ZapiszDoLogu("Wysyłanie do wyświetlacza zakończone");
            }           
            ZapiszDoLogu("Badanie pierwszej drukarki zakończone" + (m_bStop ? "STOP" : ""));
            //DRUKARKA 2
            if (Drukarka2 != null && m_strKomunikacjaDrukarka2.Length > 0)
            {
                // Same steps as for printer 1, with its own message handler.
                lock (Drukarka2)
                {
                    Drukarka2.WyslanieKomunikatu += new EventHandler(Drukarka2_WyslanieKomunikatu);
                    try
                    {
                        Drukarka2.UstawKomunikacje(m_strKomunikacjaDrukarka2, m_byNumerZwolnionejStawkiVAT);
                        Drukarka2.UstawienieStartowe();
                    }
                    catch (Exception e) { ZapiszDoLogu("ustawienie komunikacji " + e.Message); }
                    ZapiszDoLogu("ustawienie komunikacji zakończone");
                    // The same non-serial type list as for printer 1 decides whether the port
                    // retry loop runs.
                    if ((EnumRodzajDrukarki)m_iTypDrukarki2 != EnumRodzajDrukarki.ProtokolPOSNET && (EnumRodzajDrukarki)m_iTypDrukarki2 != EnumRodzajDrukarki.POSNETNOWYUSB && (EnumRodzajDrukarki)m_iTypDrukarki2 != EnumRodzajDrukarki.ELZABZETA
                        && (EnumRodzajDrukarki)m_iTypDrukarki2 != EnumRodzajDrukarki.ElzabMeraE && (EnumRodzajDrukarki)m_iTypDrukarki2 != EnumRodzajDrukarki.NOVITUSHDeEtnernet && (EnumRodzajDrukarki)m_iTypDrukarki2 != EnumRodzajDrukarki.POSNETEthernet
                        && (EnumRodzajDrukarki)m_iTypDrukarki2 != EnumRodzajDrukarki.NOVITUSHDeXML
                        && (EnumRodzajDrukarki)m_iTypDrukarki2 != EnumRodzajDrukarki.POSNETONLINEETHERNET && (EnumRodzajDrukarki)m_iTypDrukarki2 != EnumRodzajDrukarki.NOVITUSONLINEXML
                        && (EnumRodzajDrukarki)m_iTypDrukarki2 != EnumRodzajDrukarki.ELZABESCETH && (EnumRodzajDrukarki)m_iTypDrukarki2 != EnumRodzajDrukarki.ELZABSTX
                        && (EnumRodzajDrukarki)m_iTypDrukarki2 != EnumRodzajDrukarki.WirtualnaKasaFiskalna)
                    {
                        Licznik = 10;
                        while (Drukarka2.PortRS == null && Licznik > 0)
                        {
                            Licznik--;
                            try
                            {
                                Drukarka2.UstawKomunikacje(m_strKomunikacjaDrukarka2, m_byNumerZwolnionejStawkiVAT);
                                Drukarka2.UstawienieStartowe();
                            }
                            catch (Exception e) { ZapiszDoLogu("Ustawienie komunikacji ponownie " + e.Message); }
                            if (Drukarka2.PortRS == null)
                                Thread.Sleep(1500);  //paczeramy
                        }
                        ZapiszDoLogu("Koniec badania czy port nie jest nullem");
                        // As for printer 1, a missing port stops the main loop and the pulling
                        // loops.
                        if (Drukarka2.PortRS == null) m_bStop = true;
                    }
                    //odczytaj i wpisz do logów stan drukarki numer 2
                    try
                    {
                        KodyKontrolneParagonu = Drukarka2.OdczytajInformacje();
                    }
                    catch (Exception e) { ZapiszDoLogu("Odczytanie informacji " + e.Message); }
                    ZapiszDoLogu("Odczytano informacje " + KodyKontrolneParagonu);
                    SqlKomendy.spLOG_Zapisz(m_PolaczenieDrukowanieParagonow, 0, EnumRodzajPracy.Serwis_Paragonow, EnumSkadZapytanieParagon.Serwis, Parametry.STAID, 0, string.Empty, KodyKontrolneParagonu);
                    if (!m_strKomunikatPowitalny.ToUpper().Contains("NOTEXT"))
                    {
                        try
                        {
                            Drukarka2.WyslanieDoWyswietlacza(m_strKomunikatPowitalny);
                        }
                        catch (Exception e) { ZapiszDoLogu("Wysłanie do wyświetlacza " + e.Message); }
                    }
                }
            }
            ZapiszDoLogu("Badanie drugiej drukarki drukarki zakończone" + (m_bStop ? "STOP" : ""));
            // The working flag is set even when m_bStop is already true. It is then cleared right
            // after the skipped loop.
            m_bCzyDFStartuje = false;
            m_bCzyPracujeDF = true;//rozpoczołem pętlę obsługi
            // Starting from MinValue makes the first printer error loggable at once. Later ones
            // are logged at most every 3 minutes.
            DateTime OstatniBlad = DateTime.MinValue;
            int KluczPodzialu = 0;
            RozkazDF Rozkaz = null;
            List<RozkazDF> ListaRozkazowZBazy = null;
            // Remembers that the last health check failed, so recovery can reset the retry count
            // of the next order.
            bool CzyDrukarkiDzialaly = true;
            bool CzyKontroler = false;
            bool ZmienionoLicznik = false;
            bool CzyBladPobrania = false;
            //wrzucanie rozkazów do drukarek
            while (!m_bStop)
            {
                ZmienionoLicznik = false;
                // The health check runs at the top of a pass only while the last result was false.
                // After that it is repeated only when orders are waiting.
                if (!CzyKontroler)
                {
                    CzyKontroler = CzyDrukarkiZyja;
                    if (!CzyKontroler)
                    {
                        Thread.Sleep(2000);
                        CzyDrukarkiDzialaly = CzyKontroler;
                        if (DateTime.Now.Subtract(OstatniBlad).TotalMinutes > 3)
                        {
                            ZapiszDoLogu("Błąd drukarek fiskalnych");
                            OstatniBlad = DateTime.Now;
                        }
                        continue;
                    }
                }
                ListaRozkazow = null;
                KluczPodzialu = 0;
                // A fetch error is logged, but the returned list is still used.
                ListaRozkazowZBazy = Baza.Singleton.ListaRozkazow(out CzyBladPobrania);
                if (CzyBladPobrania)
                {
                    ZapiszDoLogu("Błąd pobrania rozkazów -> " + Baza.Singleton.OstatniBlad);
                }
                if (ListaRozkazowZBazy.Count > 0)
                {
                    //szybkie drukowanie - kontrola listy raportów szuflady aby nie otwierać szuflady milion razy
                    if (ListaRozkazowZBazy.Count > 30)
                    {
                        RozkazDF Pozostawiony = ListaRozkazowZBazy.Where(X => X.Rozkaz == EnumRodzajOperacji.OtwarcieSzuflady).FirstOrDefault();
                        if (Pozostawiony != null)
                        {
                            foreach (var RozkazUsuwany in ListaRozkazowZBazy.Where(X => X.Rozkaz == EnumRodzajOperacji.OtwarcieSzuflady && X != Pozostawiony))
                            {
                                Baza.Singleton.Usun(RozkazUsuwany);
                            }
                            ListaRozkazowZBazy.RemoveAll(X => X.Rozkaz == EnumRodzajOperacji.OtwarcieSzuflady && X != Pozostawiony);
                        }
                    }
                    //koniec szybkie drukowanie   
                    CzyKontroler = CzyDrukarkiZyja;
                    // If the printers are dead now, no order is taken, and the next pass waits at
                    // the top.
                    if (CzyKontroler)
                    {
                        // Recovery after a failed check sets ZmienionoLicznik, which resets the
                        // chosen order's attempt count to 0.
                        if (!CzyDrukarkiDzialaly)
                        {
                            CzyDrukarkiDzialaly = CzyKontroler;
                            ZmienionoLicznik = true;
                        }
                        // Picks the order with the fewest attempts. It runs if it has at most 3
                        // attempts, its last try was 30 s or more ago, or printers just recovered.
                        // For example, an order with 5 attempts tried 10 s ago waits, and the pass
                        // goes idle.
                        BufroRozkazu = ListaRozkazowZBazy.OrderBy(R => R.IloscProbWykonaniaRozkazu).FirstOrDefault();
                        if (BufroRozkazu.IloscProbWykonaniaRozkazu <= 3 || DateTime.Now.Subtract(BufroRozkazu.OstatniaProbaWydruku).TotalSeconds >= 30 || ZmienionoLicznik)
                        {
                            if (ZmienionoLicznik)
                            {
                                BufroRozkazu.IloscProbWykonaniaRozkazu = 0;
                            }
                            BufroRozkazu.OdbierzPoZapisie();
                            ListaRozkazow = new List<RozkazDF>() { BufroRozkazu };
                        }
                    }
                }
                // Cleared each pass. ZapiszDoLogu appends file-open errors to it.
                m_strKomunikatBledu = string.Empty;
                //wykonywanie pierwszego rozkazu
                if (ListaRozkazow != null)
                {
                    m_bTrwaObslugaRozkazu = true;
                    CounterStart = 0;
                    Rozkaz = ListaRozkazow[0];
                    ListaRozkazowDD1 = new List<RozkazDF>();
                    ListaRozkazowDD2 = new List<RozkazDF>();
                    switch (Rozkaz.Rozkaz)
                    {
                        // Single-printer documents go to printer 2 when it exists and any line is
                        // marked for it; otherwise they go to printer 1.
                        case EnumRodzajOperacji.Zamowienie:
                        case EnumRodzajOperacji.Faktura:
                        case EnumRodzajOperacji.OtwarcieSzuflady:
                        case EnumRodzajOperacji.RaportZmiany:
                        case EnumRodzajOperacji.RaportOkresowy:
                        case EnumRodzajOperacji.WydrukPotwierdzeniaKartyKredytowej:
                        case EnumRodzajOperacji.WydrukParagonuProForma:
                        case EnumRodzajOperacji.WydrukDuzegoNumerka:
                        case EnumRodzajOperacji.WydrukKopiiParagonu:
                        case EnumRodzajOperacji.WydrukKopiiFaktury:
                        case EnumRodzajOperacji.RaportKoncaDniaTerminal:
                                if (Drukarka2 != null)
                                {
                                    if (Rozkaz.Linijki.FindAll(X => X.NumerDF == EnumNumerDrukarkiFiskalnej.Dwojka).Count > 0)
                                    {
                                        ListaRozkazowDD2.Add(Rozkaz);
                                    }
                                    else ListaRozkazowDD1.Add(Rozkaz);
                                }
                                else ListaRozkazowDD1.Add(Rozkaz);
                                break;
                        case EnumRodzajOperacji.Paragon:
                            // A receipt with no lines is removed from the local queue before
                            // routing.
                            if (Rozkaz.Linijki.Count == 0) Baza.Singleton.Usun(Rozkaz);
                            // Receipts are split by key: the line's printer number times
                            // 1,000,000, or 1,000,000 with one printer, plus the VAT rate number
                            // when separate receipts per rate are on. For example, one printer
                            // with rates 1 and 2 gives keys 1,000,001 and 1,000,002, so two
                            // receipts.
                            if (Drukarka2 != null || Parametry.CzyOsobneParagonyNaKazdaStawkeVAT)
                            {//paragon na dwie drukarki jeżeli jest ich więcej niż jedna
                                ListaPosortowanychRozkazow = new SortedList<int, RozkazDF>();
                                foreach (RozkazDFLinijka Linijka in Rozkaz.Linijki)
                                {
                                    if (Drukarka2 != null)
                                    {
                                        KluczPodzialu = 1000000 * ((Linijka.NumerDF == EnumNumerDrukarkiFiskalnej.Dwojka) ? EnumNumerDrukarkiFiskalnej.Dwojka : EnumNumerDrukarkiFiskalnej.Jedynka);
                                    }
                                    else KluczPodzialu = 1000000;
                                    if (Parametry.CzyOsobneParagonyNaKazdaStawkeVAT)
                                    {
                                        KluczPodzialu += Linijka.StawkaVAT;
                                    }
                                    if (!ListaPosortowanychRozkazow.TryGetValue(KluczPodzialu, out PodzielonyRozkaz))
                                    {
                                        PodzielonyRozkaz = new RozkazDF(EnumRodzajOperacji.Brak);
                                        // Each part copies the header of the original order. The
                                        // paid amount is zeroed so it does not repeat on every
                                        // part.
                                        PodzielonyRozkaz.PobierzNaglowek(Rozkaz);
                                        PodzielonyRozkaz.KwotaZaplacona = 0;
                                        ListaPosortowanychRozkazow.Add(KluczPodzialu, PodzielonyRozkaz);
                                    }
                                    // Parts join each printer's list once, in the order of their
                                    // first line, not in key order.
                                    PodzielonyRozkaz.Linijki.Add(Linijka);
                                    if (Drukarka2 != null && Linijka.NumerDF == EnumNumerDrukarkiFiskalnej.Dwojka)
                                    {
                                        if (!ListaRozkazowDD2.Contains(PodzielonyRozkaz)) ListaRozkazowDD2.Add(PodzielonyRozkaz);
                                    }
                                    else if (!ListaRozkazowDD1.Contains(PodzielonyRozkaz)) ListaRozkazowDD1.Add(PodzielonyRozkaz);
                                }
                            }
                            else ListaRozkazowDD1.Add(Rozkaz);
                            break;
                        // These orders go to both printers when printer 2 exists.
                        case EnumRodzajOperacji.RaportDobowy:
                        case EnumRodzajOperacji.WyslanieDoWyswietlacza:
                        case EnumRodzajOperacji.KopiaKarty:
                        case EnumRodzajOperacji.WyslanieStawekVAT:
                        case EnumRodzajOperacji.UstawienieCzasu:
                        case EnumRodzajOperacji.Status:
                            ListaRozkazowDD1.Add(Rozkaz);
                            if (Drukarka2 != null) ListaRozkazowDD2.Add(Rozkaz);
                            break;
                        case EnumRodzajOperacji.Brak: break;
                    }
                    //wykonywanie z listy poleceń listy drukarkowej
                    string KomunikatBledu = string.Empty;
                    string KodyKontrolne = string.Empty;
                    bool PrzerwijBoBladKrytyczny = false;
                    // Despite its name, this flag marks the first order of a list. The printer's
                    // delay is skipped before it and applied between the following ones; for
                    // example, 3 parts give 2 delays.
                    bool CzyNieWykonywacDrukarkaDwa = false;
                    if (Drukarka1 != null)
                    {
                        CzyNieWykonywacDrukarkaDwa = true;
                        foreach (RozkazDF R in ListaRozkazowDD1)
                        {
                            if (CzyNieWykonywacDrukarkaDwa)
                                CzyNieWykonywacDrukarkaDwa = false;
                            else
                                Thread.Sleep(Drukarka1.CzasOpoznieniaPrzedKolejnymRozkazemMilisekund);
                            lock (Drukarka1)
                            {
                                // On failure, the queued order gets one more attempt and the error
                                // text. A critical error deletes it; otherwise it is updated for a
                                // retry. The break leaves later parts unsent and also skips
                                // printer 2.
                                if (!Drukarka1.WykonajRozkaz(R))
                                {
                                    BufroRozkazu.IloscProbWykonaniaRozkazu = 1 + BufroRozkazu.IloscProbWykonaniaRozkazu;
                                    BufroRozkazu.Wynik = "Błąd:" + Drukarka1.OdczytajKomunikatBledu.Trim() + "";
                                    BufroRozkazu.PFNID = R.PFNID;
                                    if (R.CzyBladKrytyczny)
                                    {
                                        Baza.Singleton.Usun(BufroRozkazu);
                                    }
                                    else Baza.Singleton.Zmien(BufroRozkazu);
                                    PrzerwijBoBladKrytyczny = true;
                                    KomunikatBledu = "Błąd:" + Drukarka1.OdczytajKomunikatBledu.Trim() + "";
                                    // A removal flag on the queued order or on the part also
                                    // writes a failed status, which removes the order from the
                                    // queue.
                                    if (BufroRozkazu.CzyUsunacRozkazZKolejki || R.CzyUsunacRozkazZKolejki)
                                    {
                                        ZapiszWykonanieRozkazu(BufroRozkazu, false);
                                    }//z powodu błędu skasowano komendę
                                    break;
                                }
                                BufroRozkazu.PFNID = R.PFNID;
                                BufroRozkazu.NumerParagonu = Drukarka1.NumerParagonu;
                                // A receipt number of zero or below is stored as 1.
                                if (BufroRozkazu.NumerParagonu <= 0) BufroRozkazu.NumerParagonu = 1;
                                BufroRozkazu.KodKontrolny = Drukarka1.KodKontrolnyParagonu;
                                BufroRozkazu.Wynik = "OK";
                                // With several parts, the first success already removes the queued
                                // order; each later part repeats the write with its own PFNID and
                                // number.
                                if (Drukarka1.CzyZapisywacFiskalizacje)
                                {
                                    ZapiszWykonanieRozkazu(BufroRozkazu, true);
                                }
                                else Baza.Singleton.Usun(BufroRozkazu);
                                ZapiszDoLogu("Zakończono wykonywanie rozkazu " + BufroRozkazu.ID);
                            }
                        }
                    }
                    // Printer 2 runs only when printer 1 had no failure in this pass.
                    if (Drukarka2 != null && !PrzerwijBoBladKrytyczny)
                    {
                        CzyNieWykonywacDrukarkaDwa = true;
                        foreach (RozkazDF R in ListaRozkazowDD2)
                        {
                            if (CzyNieWykonywacDrukarkaDwa)
                                CzyNieWykonywacDrukarkaDwa = false;
                            else
                                Thread.Sleep(Drukarka2.CzasOpoznieniaPrzedKolejnymRozkazemMilisekund);
                            lock (Drukarka2)
                            {
                                // A printer 2 failure always keeps the order for a retry. It is
                                // dropped with a failed status after more than 5 attempts or when
                                // a removal flag is set.
                                if (!Drukarka2.WykonajRozkaz(R))
                                {
                                    PrzerwijBoBladKrytyczny = true;
                                    KomunikatBledu += Drukarka2.OdczytajKomunikatBledu.Trim();
                                    BufroRozkazu.IloscProbWykonaniaRozkazu = 1 + BufroRozkazu.IloscProbWykonaniaRozkazu;
                                    BufroRozkazu.Wynik = KomunikatBledu;
                                    BufroRozkazu.PFNID = R.PFNID;
                                    Baza.Singleton.Zmien(BufroRozkazu);
                                    if (BufroRozkazu.IloscProbWykonaniaRozkazu > 5 || BufroRozkazu.CzyUsunacRozkazZKolejki || R.CzyUsunacRozkazZKolejki)
                                    {
                                        ZapiszWykonanieRozkazu(BufroRozkazu, false);
                                    }//z powodu błędu skasowano rozkaz
                                    break;
                                }
                                KomunikatBledu = "OK";
                                var NumerParagonuDF2 = Drukarka2.NumerParagonu;
                                KodyKontrolne += Drukarka2.KodKontrolnyParagonu;
                                BufroRozkazu.NumerParagonu = Drukarka2.NumerParagonu;
                                if (BufroRozkazu.NumerParagonu <= 0) BufroRozkazu.NumerParagonu = 1;
                                BufroRozkazu.KodKontrolny = Drukarka2.KodKontrolnyParagonu;
                                BufroRozkazu.Wynik = "OK";
                                BufroRozkazu.PFNID = R.PFNID;
                                if (Drukarka2.CzyZapisywacFiskalizacje)
                                {
                                    ZapiszWykonanieRozkazu(BufroRozkazu, true);
                                }
                                else Baza.Singleton.Usun(BufroRozkazu);
                            }
                        }
                    }
                    m_bTrwaObslugaRozkazu = false;
                }
                else
                {
                    // When idle, the loop pauses 500 ms per pass. After 120 idle passes, about 60
                    // s, one pass logs a connection check instead of pausing. The counter restarts
                    // after each handled order.
                    CounterStart++;
                    if (CounterStart > 120)
                    {
                        CounterStart = 0;
                        ZapiszDoLogu("Kontrola połączenia z drukarką");
                    }
                    else
                    {
                        Thread.Sleep(500);
                    }
                }
            }
            ZapiszDoLogu("Koniec pętli");
            m_bCzyPracujeDF = false;
        }
        #endregion

        //pobieranie do bazy
        #region wrzucanie rozkazów
        public static void WrzucanieParagonow()
        {
            // Runs while m_bStop is false. It pulls one receipt header per pass from SQL into the
            // local queue and waits between passes according to whether anything was taken.
            DataSet Paragon = new DataSet();
            RozkazDF Rozkaz = new RozkazDF(EnumRodzajOperacji.Brak);
            bool Pobrane = false;
            ZapiszDoLogu("Start pobierania paragonów z bazy danych jako " + Environment.MachineName.Trim().ToUpper() + "");
            while (!m_bStop)
            {
                Pobrane = false;
                try
                {
                    // The connection is closed if open and reopened every pass. A failure here or
                    // in the fetch is logged and treated as nothing fetched.
                    if (m_PolaczenieWrzucanieParagonow.Connection.State == ConnectionState.Open) m_PolaczenieWrzucanieParagonow.Close();
                    m_PolaczenieWrzucanieParagonow.Open();
                    Paragon = SqlKomendy.PobranieNaglowkaParagonu(m_PolaczenieWrzucanieParagonow);
                }
                catch (Exception e)
                {
                    ZapiszDoLogu(e.Message);
                    Paragon = null;
                }
                if (Paragon != null)
                {
                    // Only Tables[0] and its first row are used. A result without an "ID" column
                    // leaves Pobrane false, so the long wait follows.
                    if (Paragon.Tables[0].Rows.Count > 0)
                    {
                        //sprawdzenie czy istnieje kolumna "ID"
                        if (Paragon.Tables[0].Columns.Contains("ID"))
                        {
                            try
                            {
                                // The order comes from the JSON in column DFN_Rozkaz. ID and DFNID
                                // are both set from the row's ID.
                                Rozkaz = JsonConvert.DeserializeObject<RozkazDF>(WalkaZNullami.String2String(Paragon.Tables[0].Rows[0]["DFN_Rozkaz"]));
                                Rozkaz.ID = WalkaZNullami.Int2Int(Paragon.Tables[0].Rows[0]["ID"]);
                                Rozkaz.DFNID = WalkaZNullami.Int2Int(Paragon.Tables[0].Rows[0]["ID"]);
                                // Queued without waiting. Duplicates that WrzucRozkaz rejects
                                // still return true, so they are marked as fetched too and are not
                                // pulled again; a false result leaves the row to be retried.
                                if (WrzucRozkaz(Rozkaz, false))
                                {
                                    SqlKomendy.ZapiszPobranieParagonu(m_PolaczenieWrzucanieParagonow, Rozkaz.DFNID);
                                    Pobrane = true;
                                }
                            }
                            catch (Exception e)
                            {
                                ZapiszDoLogu("Pobranie rozkazu " + e.Message);
                                Rozkaz = null;
                            }
                        }
                    }
                    else Paragon = null;
                }
                //sprawdź czy pobierzesz od razu ponownie
                if (Pobrane)
                {
                    // After a successful fetch the next pass comes after 250 ms. Otherwise it
                    // waits the configured interval, for example 5 gives 5000 ms.
                    System.Threading.Thread.Sleep(250);
                }
                else
                {
                    System.Threading.Thread.Sleep(Parametry.PAR_InterwalOdbieraniaParagonow * 1000);
                }
            }
        }
        #endregion

        #region właściwości i mini metody
        /// <summary>
        /// A printer that is not configured counts as alive, so with both null this returns true.
        /// Each check holds the printer's lock so it never overlaps a running order.
        /// </summary>
        public static bool CzyDrukarkiZyja
        {
            get
            {
                if (Drukarka1 != null)
                {
                    lock (Drukarka1)
                    {
                        if (!Drukarka1.CzyZyje()) return false;
                    }
                }
                if (Drukarka2 != null)
                {
                    lock (Drukarka2)
                    {
                        if (!Drukarka2.CzyZyje()) return false;
                    }
                }
                return true;
            }
        }
        public static bool WrzucRozkaz(RozkazDF Polecenie)
        {
            // The one-argument form waits for receipts to leave the queue.
            return WrzucRozkaz(Polecenie, true);
        }
        public static bool WrzucRozkaz(RozkazDF Polecenie, bool CzyMamCzekac)
        {
            // Adds an order to the local queue, splitting it when it has too many lines. It can
            // then wait until a receipt leaves the queue.
            if (Polecenie == null)
            {
                ZapiszDoLogu("Polecenie jest null");
                return false;
            }
            //kontrola dwóch terminali otwierających szuflady. Nie ma sensu wrzucać do bazy 10 rozkazów. Wystarczy jeden.
            if (Polecenie.Rozkaz == EnumRodzajOperacji.OtwarcieSzuflady && Baza.Singleton.CzyJestRozkazTypu(Polecenie.Rozkaz)) return true;
            //kontrola dubla raportu dobowego
            if (Polecenie.Rozkaz == EnumRodzajOperacji.RaportDobowy && Baza.Singleton.CzyJestRozkazTypu(Polecenie.Rozkaz))
            {
                ZapiszDoLogu("Odrzucono zdublowany raport dobowy");
                return true;
            }
            //kontrola dublowania raportu okresowego
            if (Polecenie.Rozkaz == EnumRodzajOperacji.RaportOkresowy &&
                Narzedzia.Semafory._WartoscSemafora("DF.RO.AllowMultiOrder") != "1" &&
                Baza.Singleton.CzyJestRozkazTypu(Polecenie.Rozkaz))
            {
                ZapiszDoLogu("Odrzucono zdublowany raport okresowy");
                return true;
            }
            //kontrola dubla paragonu
            if (Polecenie.Rozkaz == EnumRodzajOperacji.Paragon && Baza.Singleton.CzyJestIdentycznyParagon(Polecenie))
            {
                ZapiszDoLogu("Odrzucono identyczny paragon");
                return true;
            }
            //trzymamy klucze ustawionych wyżej elementów
            long DBID = 0;
            List<long> UtworzoneDBID = new List<long>();
            ZapiszDoLogu("Wrzucanie rozkazu " + Polecenie.ID + " " + Polecenie.Rozkaz);
            // Orders within the limit are queued as one entry, and its local key is kept for the
            // wait below.
            if (Polecenie.Linijki.Count <= MaksymalnaDlugoscParagonu)
            {
                try
                {
                    if (!Baza.Singleton.Dodaj(Polecenie, out DBID))
                    {
                        ZapiszDoLogu("Nieudane wrzucanie rozkazu do bazy lokalnej");
                        return false;
                    }
                    UtworzoneDBID.Add(DBID);
                }
                catch (Exception e)
                {
                    ZapiszDoLogu("Błąd przy wrzucaniu rozkazu do bazy " + e.Message);
                    ZglosException(e);
                    return false;
                }
            }
            else//dodajemy tyle rozkazów do bazy lokalnej, ile jest to potrzebne do podzielenia paragonu na rozkazy
            {
                // The part count is the line count divided by the limit, rounded up. For example,
                // 25 lines with a limit of 10 give 3 orders of 10, 10 and 5 lines, each with the
                // original header.
                int IloscRozkazow = Convert.ToInt32(Math.Ceiling((decimal)Polecenie.Linijki.Count / (decimal)MaksymalnaDlugoscParagonu));
                RozkazDF[] PodzialRozkazu = new RozkazDF[IloscRozkazow];
                int StartLiniiRozkazu = 0;
                for (int j = 0; j < IloscRozkazow; j++)
                {
                    PodzialRozkazu[j] = new RozkazDF(EnumRodzajOperacji.Brak);
                    PodzialRozkazu[j].PobierzNaglowek(Polecenie);
                    for (int i = StartLiniiRozkazu; i < StartLiniiRozkazu + MaksymalnaDlugoscParagonu && i < Polecenie.Linijki.Count; i++)
                    {
                        PodzialRozkazu[j].Linijki.Add(Polecenie.Linijki[i]);
                    }
                    StartLiniiRozkazu += MaksymalnaDlugoscParagonu;
                }
                for (int j = 0; j < IloscRozkazow; j++)
                {
                    try
                    {
                        // A failure part-way returns false while earlier parts stay queued.
                        if (!Baza.Singleton.Dodaj(PodzialRozkazu[j], out DBID))
                        {
                            ZapiszDoLogu("Nieudane wrzucanie rozkazu do bazy lokalnej podzielone");
                            return false;
                        }
                        UtworzoneDBID.Add(DBID);
                    }
                    catch (Exception e)
                    {
                        ZapiszDoLogu("Błąd przy wrzucaniu rozkazu do bazy podzielone " + e.Message);
                        ZglosException(e);
                        return false;
                    }
                }
            }
            // Without waiting, true means only that the order was queued.
            if (!CzyMamCzekac) return true;
            //Nie sprawdzamy obecności rozkazu we wszelkich raportach.
            if (Parametry.PAR_CzasOczekiwaniaNaOdpowiedzDF > 0 && Polecenie.Rozkaz == EnumRodzajOperacji.Paragon)
            {
                //mamy ustawiony czas sprawdzania czy drukarka nie wyrzuciła błędu (czy rozkaz nie zginął)
                int LicznikNaCzas = 0;
                bool WszystkieRozkazySkasowane = true;
                while (LicznikNaCzas < Parametry.PAR_CzasOczekiwaniaNaOdpowiedzDF)
                {
                    WszystkieRozkazySkasowane = true;
                    foreach (var ID in UtworzoneDBID)
                    {
                        if (Baza.Singleton.CzyJest(ID))
                        {
                            WszystkieRozkazySkasowane = false;
                            break;
                        }
                    }
                    if (WszystkieRozkazySkasowane)
                    {
                        break;
                    }
                    LicznikNaCzas++;
                    Thread.Sleep(1000);
                }
                // For example, with a wait of 10, ten checks that still find an order give false;
                // the orders stay queued and may still print later.
                if (LicznikNaCzas >= Parametry.PAR_CzasOczekiwaniaNaOdpowiedzDF)
                {
                    return false;
                }
            }
            return true;
        }
        public static void WyslijDoWyswietlaczaDrukarki(string NapisDoWyslania)
        {
            // Display text is queued like any order. Since it is not a receipt, WrzucRozkaz
            // returns as soon as it is queued.
            RozkazDF Rozkaz = new RozkazDF(EnumRodzajOperacji.WyslanieDoWyswietlacza);
            Rozkaz.Opis = NapisDoWyslania;
            WrzucRozkaz(Rozkaz);
        }
        #endregion

        #region EVENTY postępującego przetwarzania

        //zgłoszenie błędu od wszelkiego rodzaju exceptionu
        public static void ZglosException(Exception p_ex)
        {
            // Only the message goes on; the stack trace is not logged.
            ZglosBlad(p_ex.Message);
        }
        //zgłoszenie błędu od ogólnego komunikatu z błędem
        public static void ZglosBlad(string p_strKomunikat)
        {
            // The message is logged first and then passed as sender to subscribers of the general
            // error event.
            ZapiszDoLogu(p_strKomunikat);
            if (_onBladOgolnyZGlownejPetli != null)
                _onBladOgolnyZGlownejPetli(p_strKomunikat, EventArgs.Empty);
        }
        //zapis do pliku LOG
        public static void ZapiszDoLogu(string Komunikat)
        {
            // The lock serialises writers from all threads so their lines do not interleave in the
            // file.
            lock (m_strNumerZapisuDoLogu)
            {
                m_strNumerZapisuDoLogu = "gsfdasfdas";
                StreamWriter SW = null;
                // Up to 5 attempts to open the file for appending, 250 ms apart. Open errors are
                // appended to m_strKomunikatBledu, and if all fail the line is dropped without an
                // exception.
                for (int i = 5; SW == null && i > 0; i--)
                {
                    try
                    {
                        SW = new StreamWriter(m_strPlikLogu, true);
                    }
                    catch (Exception e)
                    {
                        SW = null;
                        m_strKomunikatBledu += e.Message;
                        Thread.Sleep(250);
                    }
                }
                if (SW == null) return;
                try
                {
                    // Each line starts with day-month and time to milliseconds, with no year, then
                    // an arrow and the message.
                    SW.WriteLine(System.DateTime.Now.ToString("dd-MM HH:mm:ss.fff") + " -> " + Komunikat);
                    SW.Close();
                }
                catch (Exception)
                {
                    return;
                }
            }
        }
        #endregion

        //zatrzymanie serwisu
        public static void Zatrzymaj()
        {
            // This stops the RS card reader, the EAN reader and the main loops.
            m_bStopCzytnika = true;
            // m_bWystartowala is not cleared here, so a later Start call returns true without
            // starting threads.
            m_bStopCzytnikaEAN = true;
            //ustawianie stop na true
            m_bStop = true;
            //czekamy chwile na wyskoczenie z metod, jeżeli ktoś wyskakuje MAX 60sekund, 
            //inaczej ubijamy biznesy
            int Licznik = 600;
            // Waits up to 600 × 100 ms = 60 s while any working flag is set. The receipt-pulling
            // thread has no flag and is not waited for.
            while (Licznik > 0 && (m_bCzyDFStartuje || m_bCzyPracujeDF || m_bCzyPracujeCzytnikEAN || m_bCzyPracujeCzytnikKart || m_bCzyPracujeNaganiacz))
            {
                Licznik--;
                Thread.Sleep(100);
            }
            // After a timeout, every thread is aborted. Null handles and any other exception are
            // swallowed by the empty catches.
            if (Licznik < 1)
            {
                try { m_WatekPobierania.Abort(); }
                catch { };
                try { m_WatekDrukowaniaParagonowGlowny.Abort(); }
                catch { };
                try { m_WatekOdczytuCzytnikowEAN.Abort(); }
                catch { };
                try { m_WatekOdczytuCzytnikowRS.Abort(); }
                catch { };
                try { m_WatekNaganiaczy.Abort(); }
                catch { };
            }
        }
        private static string NazwaPlikuLogu(DateTime DataLogu)
        {
            // Month and day have no leading zeros, so month 3 day 7 gives a name ending in
            // _3_7.TXT, which UstawPlikLogu must build the same way to delete it.
            return Path.Combine(Narzedzia.Katalogi.DrukarkaFiskalnaLog, "LOG_DF" + DataLogu.Year + "_" + 
                DataLogu.Month + "_" + DataLogu.Day + ".TXT");
        }

        #region eventy
        /// <summary>
        /// Reader messages are sent out through the printer 1 message event, with the text passed
        /// as sender.
        /// </summary>
        private static void Czytnik_WyslanieKomunikatu(object sender, EventArgs e)
        {
            string Komunikat = WalkaZNullami.String2String(sender);
            if (_onKomunikatOdDrukarki1 != null)
                _onKomunikatOdDrukarki1(Komunikat, EventArgs.Empty);
        }
        static void Drukarka2_WyslanieKomunikatu(object sender, EventArgs e)
        {
            // Every message from printer 2 increases m_iIloscBledow before it is forwarded as
            // text.
            m_iIloscBledow++;
            string Komunikat = Convert.ToString(sender);
            if (_onKomunikatOdDrukarki2 != null)
                _onKomunikatOdDrukarki2(Komunikat, EventArgs.Empty);
        }
        static void Drukarka1_WyslanieKomunikatu(object sender, EventArgs e)
        {
            // Same counting and forwarding for printer 1.
            m_iIloscBledow++;
            string Komunikat = Convert.ToString(sender);
            if (_onKomunikatOdDrukarki1 != null)
                _onKomunikatOdDrukarki1(Komunikat, EventArgs.Empty);
        }
        static void Naganiacz_WyslanieKomunikatu(object sender, EventArgs e)
        {
            // Passes the call number string on as sender to subscribers of the call event.
            if (_onOdebranoPrzywolanie != null)
                _onOdebranoPrzywolanie(sender, EventArgs.Empty);
        }
        #endregion
    }
}
