/*
 * Connects to a Slican exchange over TCP to fetch call records and phone status changes, and to
 * send commands that set a phone's call limit (which also blocks or unblocks it) and its wake-up
 * alarm. Ustaw must run first: it reads the poll delay, parses "host[:port]" into a TCPPolaczenie,
 * sends WHO and compares the exchange clock with the PC clock. Each command goes through
 * Zapytanie, which connects, sends one framed command via Pisz, reads via Czytaj until a real
 * reply arrives, then disconnects. OdczytajRozmowy polls GNC/GCF in a loop and hands COR lines to
 * ZapiszRozmowe and HSR lines to ZapiszZmianeStatusu.
 */
using System;

using Narzedzia;
namespace Centralki
{
    /// <summary>
    /// Obsługa centrali Slican przez Ethernet - odczytuje rozmowy i zmiany statusów telefonów
    /// oraz ustawia blokadę, limit i budzenie na telefonach.
    /// </summary>

    public class CentralaSlicanEthernet : CentralaAbstrakcyjna
    {
        #region stałe i zmienne
        /// <summary>
        /// Stays null until Ustaw creates it, so Ustaw has to run before any method that talks to
        /// the exchange. The object is reused for every command, and Zapytanie opens and closes the
        /// link around each one.
        /// </summary>
        private Narzedzia.TCPPolaczenie m_tcpPolaczenie = null;
        public Narzedzia.TCPPolaczenie _TCPPolaczenie
        {
            get
            {
                return m_tcpPolaczenie;
            }
        }
        /// <summary>
        /// Pause in milliseconds between consecutive polls in OdczytajRozmowy, set by Ustaw from
        /// the "POCDelay" semaphore.
        /// </summary>
        private int m_iOpoznienie = 10;
        #endregion

        #region start i stop centrali
        public override void Ustaw(string p_strAdresIP, string p_strHaslo, SqlPolaczenie p_sqlPolaczenie)
        {
            m_iOpoznienie = 10;
            // int.TryParse sets the out value to 0 when it fails, so the fallback to 10 must be
            // written again here; without it an unreadable semaphore would give a zero delay.
            if (!int.TryParse(Narzedzia.Semafory._WartoscSemafora("POCDelay"), out m_iOpoznienie))
                m_iOpoznienie = 10;

            m_strAdresIPCentrali = p_strAdresIP;
            m_strHasloCentrali = p_strHaslo;
            m_sqlPolaczenie = p_sqlPolaczenie;

            // Sprawdzamy czy nam działa połączenie.
            // Fizycznie połączymy się dopiero przy pierwszej próbie komunikacji z centralką
            try
            {
                // Defaults, used when the address has no ":"; the host is then the whole address
                // string.
                string strIP = "127.0.0.1";
                int iPort = 5527;

                // Splits at the first ":" into host and port, so "host:6000" gives host "host" and
                // port 6000; a non-numeric port makes Convert.ToInt32 throw, and Ustaw passes that
                // exception on.
                if (m_strAdresIPCentrali.Contains(":"))
                {
                    strIP = m_strAdresIPCentrali.Substring(0, m_strAdresIPCentrali.IndexOf(":"));
                    iPort = System.Convert.ToInt32(p_strAdresIP.Substring(m_strAdresIPCentrali.IndexOf(":") + 1).Trim());
                }
                else
                {
                    strIP = m_strAdresIPCentrali;
                }
                m_tcpPolaczenie = new TCPPolaczenie(strIP, iPort, false);

                DateTime dtCzasPC = DateTime.Now;
                // WHO also tests whether the exchange can be reached. An empty reply means
                // Zapytanie used up its retry budget or the send failed, and Ustaw then throws.
                string strOdp = Zapytanie("WHO");
                if (strOdp.Length == 0)
                {
                    throw new Exception(Narzedzia.Napisy.Napis("Brak odpowiedzi od centrali na komunikat WHO"));
                }
                ZapiszDoLogu(Narzedzia.Napisy.Napis("Komunikacja z centralą") + ": " + strOdp);

                // Odpowiedź: WHO gggggg ttttttttt YYYY.MM.DD hh.mm.ss
                // YYYY.MM.DD hh.mm.ss – aktualny zegar centrali
                string[] strOdpCzesci = strOdp.Split(" ".ToCharArray());
                // If the reply does not have exactly five space-separated parts, or the date
                // cannot be read below, only a log entry is written and Ustaw returns normally,
                // skipping the clock check.
                if (strOdpCzesci.Length != 5)
                {
                    ZapiszDoLogu(Narzedzia.Napisy.Napis("Nieprawidłowa długość odpowiedzi na komunikat WHO"));
                    return;
                }

                DateTime dtCzasCentrali = DateTime.MinValue;
                try
                {
                    // Fixed positions: part 3 "YYYY.MM.DD" gives year at 0..3, month at 5..6, day
                    // at 8..9; part 4 "hh.mm.ss" gives hour, minute and second at 0, 3 and 6.
                    dtCzasCentrali = new DateTime(
                        System.Convert.ToInt32(strOdpCzesci[3].Substring(0, 4)),
                        System.Convert.ToInt32(strOdpCzesci[3].Substring(5, 2)),
                        System.Convert.ToInt32(strOdpCzesci[3].Substring(8, 2)),
                        System.Convert.ToInt32(strOdpCzesci[4].Substring(0, 2)),
                        System.Convert.ToInt32(strOdpCzesci[4].Substring(3, 2)),
                        System.Convert.ToInt32(strOdpCzesci[4].Substring(6, 2)));
                }
                catch (Exception exc)
                {
                    ZapiszDoLogu(Narzedzia.Napisy.Napis("Nie udało się odczytać czasu centrali") + "\r\n" + exc.Message);
                    return;
                }

                // The clocks may differ by up to 180 seconds in either direction. A 181-second gap
                // throws, which stops setup until the clocks are synchronised.
                if (Math.Abs(dtCzasCentrali.Subtract(dtCzasPC).TotalSeconds) > 180)
                {
                    string strMsg = Narzedzia.Napisy.Napis("Występuje znacząca różnica czasu między komputerem, a centralą.") + "\r\n" +
                        dtCzasPC.ToShortDateString() + " " + dtCzasPC.ToShortTimeString() + " <- " + Narzedzia.Napisy.Napis("Czas komputera") + "\r\n" +
                        dtCzasCentrali.ToShortDateString() + " " + dtCzasCentrali.ToShortTimeString() + " <- " + Narzedzia.Napisy.Napis("Czas centrali") + "\r\n" +
                        Narzedzia.Napisy.Napis("Proszę zsynchronizować zegary.");
                    throw new Exception(strMsg);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }


        public override void Zakoncz()
        {
        }
        #endregion

        #region Zapisywanie rozmów z centrali
        /// <summary>
        /// Odczytuje nieodczytane rozmowy z centrali i zapisuje je do bazy danych
        /// </summary>
        public override bool OdczytajRozmowy()
        {
            // Caps how many passes may return records. The check after each pass tests the value
            // before it is decremented, so the 202nd such pass returns false.
            int iProba = 200;
            bool bPowtorz = true;
            while (bPowtorz)
            {
                bPowtorz = false;
                string strOdp = string.Empty;
                // A requested start day is used only once: it is sent as GCF and then cleared, so
                // later passes fall back to GNC (next record).
                if (_OdczytajOdDnia != DateTime.MinValue)
                {
                    DateTime dtTmp = _OdczytajOdDnia;
                    strOdp = Zapytanie("GCF " + dtTmp.Year.ToString() + "." + dtTmp.Month.ToString("D2") + "." + dtTmp.Day.ToString("D2"));
                    _OdczytajOdDnia = DateTime.MinValue;
                }
                else
                {
                    strOdp = Zapytanie("GNC");
                }

                // After an `NCR reply it waits the poll delay and sends GNC again, and the lines
                // of that second reply are the ones processed.
                if (strOdp.Contains("`NCR"))
                {
                    System.Threading.Thread.Sleep(m_iOpoznienie);
                    strOdp = Zapytanie("GNC");
                }

                // An `NA reply makes it ask, through GCF, for records from the day returned by
                // DataOstaniejRozmowy.
                if (strOdp.Contains("`NA"))
                {// Szukamy najstarszej rozmowy którą chcemy pobrać
                    DateTime dtOstania = DataOstaniejRozmowy();
                    System.Threading.Thread.Sleep(m_iOpoznienie);
                    strOdp = Zapytanie("GCF " + dtOstania.Year.ToString() + "." + dtOstania.Month.ToString("D2") + "." + dtOstania.Day.ToString("D2"));
                }

                string strLinia;
                // Each reply line starts with the backtick that Ramka also uses, so characters
                // 1..3 hold the record type; lines of four characters or fewer cannot hold a type
                // and are skipped.
                foreach (string strKomunikat in strOdp.Split(new string[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    strLinia = strKomunikat;
                    if (strLinia.Contains("`EMPTY"))
                        continue;
                    if (strLinia.Length <= 4)
                        continue;
                    if (strLinia.Substring(1, 3) != "COR" && strLinia.Substring(1, 3) != "HSR")
                        continue;

                    // Any COR or HSR line in this reply triggers another pass. The loop ends with
                    // true on the first reply that carries no such line.
                    bPowtorz = true;
                    if (strLinia.Substring(1, 3) == "COR")
                    {
                        // [2] data rozmowy (RRRR.MM.DD)
                        // [3] czas (GG:MM)
                        // [4] numer aparatu
                        // [5] numer wybrany
                        // [6] ilość impulsów
                        // [7] czas trwania rozmowy w sekundach
                        // [8] koszt rozmowy
                        string[] strKomunikatCzesci = strLinia.Trim().Split(' ');
                        // At least nine parts are required, since index 8 (cost) is the highest
                        // one read; extra parts are ignored. Any parse failure below returns false
                        // at once and drops the rest of this reply, while records already saved
                        // stay saved.
                        if (strKomunikatCzesci.Length < 9)
                        {
                            ZapiszDoLogu(Narzedzia.Napisy.Napis("Błędna odpowiedź") + " COR " + Narzedzia.Napisy.Napis("Zła liczba parametrów"));
                            return false;
                        }

                        DateTime dtPoczatek = DateTime.MinValue;
                        int iCzasTrwania = 0;
                        int iIleImp = 0;
                        Decimal decRozmowaKoszt = 0;
                        try
                        {
                            // The record time is given only to the minute, so seconds are always
                            // 0.
                            dtPoczatek = new DateTime(
                                System.Convert.ToInt32(strKomunikatCzesci[2].Substring(0, 4)),
                                System.Convert.ToInt32(strKomunikatCzesci[2].Substring(5, 2)),
                                System.Convert.ToInt32(strKomunikatCzesci[2].Substring(8, 2)),
                                System.Convert.ToInt32(strKomunikatCzesci[3].Substring(0, 2)),
                                System.Convert.ToInt32(strKomunikatCzesci[3].Substring(3, 2)),
                                0);
                        }
                        catch (Exception exc)
                        {
                            ZapiszDoLogu(Narzedzia.Napisy.Napis("Błędna odpowiedź") + " COR " + Narzedzia.Napisy.Napis("Zły format daty") + ": " + exc.Message);
                            return false;
                        }

                        if (!int.TryParse(strKomunikatCzesci[7], out iCzasTrwania))
                        {
                            ZapiszDoLogu(Narzedzia.Napisy.Napis("Błędna odpowiedź") + " COR " + Narzedzia.Napisy.Napis("Czas trwania rozmowy"));
                            return false;
                        }

                        if (!int.TryParse(strKomunikatCzesci[6], out iIleImp))
                        {
                            ZapiszDoLogu(Narzedzia.Napisy.Napis("Błędna odpowiedź") + " COR " + Narzedzia.Napisy.Napis("Ilość impulsów"));
                            return false;
                        }

                        // Both "." and "," are replaced by DaneStale.KROPKA before parsing, so the
                        // exchange's cost text is read the same way whichever separator it uses.
                        if (!decimal.TryParse(strKomunikatCzesci[8].Replace(".", Narzedzia.DaneStale.KROPKA).Replace(",", Narzedzia.DaneStale.KROPKA), out decRozmowaKoszt))
                        {
                            ZapiszDoLogu(Narzedzia.Napisy.Napis("Błędna odpowiedź") + " COR " + Narzedzia.Napisy.Napis("Koszt rozmowy"));
                            return false;
                        }

                        // The logged time is taken as the end of the call and the start is derived
                        // from it: 10:05 with duration 90 gives start 10:03:30 and end 10:05:00.
                        // The "_" padding is removed from the dialled number (index 5) and the
                        // extension (index 4).
                        if (!ZapiszRozmowe(strKomunikatCzesci[5].Replace("_", ""), strKomunikatCzesci[4].Replace("_", ""),
                            dtPoczatek.AddSeconds(-1 * iCzasTrwania), dtPoczatek, iIleImp, decRozmowaKoszt))
                        {
                            ZapiszDoLogu(Narzedzia.Napisy.Napis("Nie udało się zapisać rozmowy do bazy danych"));
                            return false;
                        }
                    }
                    else if (strLinia.Substring(1, 3) == "HSR")
                    {
                        // [2] data zdarzenia (RRRR.MM.DD)
                        // [3] czas zdarzenia (GG:MM)
                        // [4] numer aparatu
                        // [5] numer statusu i PIN operatora
                        string[] strKomunikatCzesci = strLinia.Trim().Split(' ');
                        // HSR must have exactly six parts; the last one joins the status digit and
                        // the operator PIN with no space.
                        if (strKomunikatCzesci.Length != 6)
                        {
                            ZapiszDoLogu(Narzedzia.Napisy.Napis("Błędna odpowiedź") + " HSR " + Narzedzia.Napisy.Napis("Zła liczba parametrów"));
                            return false;
                        }

                        DateTime dtZdarzenie = DateTime.MinValue;
                        try
                        {
                            dtZdarzenie = new DateTime(
                                System.Convert.ToInt32(strKomunikatCzesci[2].Substring(0, 4)),
                                System.Convert.ToInt32(strKomunikatCzesci[2].Substring(5, 2)),
                                System.Convert.ToInt32(strKomunikatCzesci[2].Substring(8, 2)),
                                System.Convert.ToInt32(strKomunikatCzesci[3].Substring(0, 2)),
                                System.Convert.ToInt32(strKomunikatCzesci[3].Substring(3, 2)),
                                0);
                        }
                        catch (Exception exc)
                        {
                            ZapiszDoLogu(Narzedzia.Napisy.Napis("Błędna odpowiedź") + " HSR " + Narzedzia.Napisy.Napis("Zły format daty") + ": " + exc.Message);
                            return false;
                        }
                        string strTelefon = strKomunikatCzesci[4].Replace("_", "");
                        string strZdarzenie = strKomunikatCzesci[5].Replace("_", "");
                        // Defaults apply when part 5 is empty after "_" is removed: status 2 and
                        // operator 0.
                        int iNowyStatus = 2;
                        int iOperator = 0;
                        // The first character is the status and the rest is the PIN, so "31234"
                        // gives status 3 and operator 1234, and "3" alone gives status 3 and
                        // operator 0.
                        if (strZdarzenie.Length > 0)
                        {
                            if (!int.TryParse(strZdarzenie.Substring(0, 1), out iNowyStatus))
                            {
                                ZapiszDoLogu(Narzedzia.Napisy.Napis("Błędna odpowiedź") + " HSR " + Narzedzia.Napisy.Napis("Oczekiwano numer statusu"));
                                return false;
                            }
                        }
                        if (strZdarzenie.Length > 1)
                        {
                            if (!int.TryParse(strZdarzenie.Substring(1).Trim(), out iOperator))
                            {
                                ZapiszDoLogu(Narzedzia.Napisy.Napis("Błędna odpowiedź") + " HSR " + Narzedzia.Napisy.Napis("Oczekiwano PIN operatora"));
                                return false;
                            }
                        }
                        if (!ZapiszZmianeStatusu(iNowyStatus, iOperator, strTelefon, dtZdarzenie))
                        {
                            ZapiszDoLogu(Narzedzia.Napisy.Napis("Nie udało się zapisać zmiany statusu do bazy danych"));
                            return false;
                        }
                    }
                }
                // Post-decrement: the values 200 down to 0 pass the test and -1 fails it.
                if (iProba-- < 0)
                    return false;
                System.Threading.Thread.Sleep(m_iOpoznienie);
            }
            return true;
        }
        #endregion

        #region Obsługa telefonów
        /// <summary>
        /// Zmiana stanu telefonu na telefon oddzwaniający
        /// </summary>
        /// <param name="p_iTelefon"></param>
        /// <returns></returns>
        public override bool Zablokuj(int p_iTelefon)
        {
            // The exchange takes a four-character extension padded with "_": 12 becomes "12__",
            // and 12345 is cut to "1234". Limit 0000 marks the phone as blocked, as PodajStan
            // reads it.
            string strTelefon = (p_iTelefon.ToString() + "____").Substring(0, 4);
            string strOdp = Zapytanie("SSL " + strTelefon + " 0000");
            return strOdp.Contains("OK");
        }
        /// <summary>
        /// Zmiana stanu telefonu na telefon zwykły
        /// </summary>
        /// <param name="p_iTelefon"></param>
        /// <returns></returns>
        public override bool Odblokuj(int p_iTelefon)
        {
            string strTelefon = (p_iTelefon.ToString() + "____").Substring(0, 4);
            // Limit 9999 is the value PodajStan reports as unblocked.
            string strOdp = Zapytanie("SSL " + strTelefon + " 9999");
            return strOdp.Contains("OK");
        }
        /// <summary>
        /// Ustawia limit rozmowy na telefonie
        /// </summary>
        /// <param name="p_iTelefon"></param>
        /// <returns></returns>
        public override bool UstawLimit(int p_iTelefon, decimal p_decLimit)
        {
            string strTelefon = (p_iTelefon.ToString() + "____").Substring(0, 4);
            // The limit is rounded to a whole number and capped at 9999, then zero-padded to four
            // digits: 25.6 becomes "0026". A limit that rounds to 0 or reaches 9999 sends the same
            // command as Zablokuj or Odblokuj.
            int iLimit = (int)Math.Round(p_decLimit);
            if (iLimit > 9999)
                iLimit = 9999;
            string strLimit = iLimit.ToString("D4");
            string strOdp = Zapytanie("SSL " + strTelefon + " " + strLimit);
            return strOdp.Contains("OK");
        }
        /// <summary>
        /// Włącza budzik na telefonie o okreslonej godzinie
        /// </summary>
        /// <param name="p_iTelefon"></param>
        /// <returns></returns>
        public override bool UstawBudzik(int p_iTelefon, DateTime p_dtCzasBudzenia)
        {
            string strTelefon = (p_iTelefon.ToString() + "____").Substring(0, 4);
            // Only the hour and minute are sent, so the date part of p_dtCzasBudzenia is ignored:
            // 06:30 sends "06:30".
            string strAlarm = p_dtCzasBudzenia.Hour.ToString("D2") + ":" + p_dtCzasBudzenia.Minute.ToString("D2");
            string strOdp = Zapytanie("SAC " + strTelefon + " " + strAlarm);
            return strOdp.Contains("OK");
        }
        /// <summary>
        /// Wyłącza budzik na telefonie
        /// </summary>
        /// <param name="p_iTelefon"></param>
        /// <returns></returns>
        public override bool WylaczBudzik(int p_iTelefon)
        {
            string strTelefon = (p_iTelefon.ToString() + "____").Substring(0, 4);
            // "99:99" is the alarm value that PodajStan treats as no wake-up set.
            string strAlarm = "99:99";
            string strOdp = Zapytanie("SAC " + strTelefon + " " + strAlarm);
            return strOdp.Contains("OK");
        }
        /// <summary>
        /// Informacja o stanie telefonu (stan, blokada, alarm), raczej nie używane
        /// </summary>
        /// <param name="p_iTelefon"></param>
        /// <returns></returns>
        public override string PodajStan(int p_iTelefon)
        {
            // Odpowiedź, np.: OO GSD 1008 1 1008 21-12-08 0000 99:99 B 0%0%0 0
            // [6] limit (0000 - zablokowany, 9999 - odblokowany), [7] budzenie, [8] stan aparatu
            string strTelefon = (p_iTelefon.ToString() + "____").Substring(0, 4);
            string strOdp = Zapytanie("GSD " + strTelefon);
            // Needs at least nine space-separated fields; an empty reply from Zapytanie gives
            // fewer and returns the read-error text.
            string[] strParametry = strOdp.Trim().Split(" ".ToCharArray());
            string strWynik = string.Empty;
            if (strParametry.Length < 9)
                return Narzedzia.Napisy.Napis("BŁĄD ODCZYTU");
            // Index 8 holds the phone state as a letter; a letter other than B, R or O leaves the
            // state text empty, and only the limit and alarm parts follow.
            if (strParametry[8] == "B")
                strWynik = Narzedzia.Napisy.Napis("ZAJĘTY");
            else if (strParametry[8] == "R")
                strWynik = Narzedzia.Napisy.Napis("STAN OK");
            else if (strParametry[8] == "O")
                strWynik = Narzedzia.Napisy.Napis("USZKODZONY");
            // Index 6 is the limit: 0000 and 9999 are reported as blocked and unblocked, and any
            // other value is shown as a number.
            if (strParametry[6] == "0000")
                strWynik += " " + Narzedzia.Napisy.Napis("ZABLOK.");
            else if (strParametry[6] == "9999")
                strWynik += " " + Narzedzia.Napisy.Napis("ODBLOK.");
            else
                strWynik += " " + Narzedzia.Napisy.Napis("LIMIT") + " " + strParametry[6];
            // The alarm is added to the text only when index 7 differs from "99:99".
            if (strParametry[7] != "99:99")
                strWynik += " " + Narzedzia.Napisy.Napis("BUDZENIE") + " " + strParametry[7];
            return strWynik;
        }
        #endregion

        #region Komunikacja z centralką

        private string Ramka(string p_strKomunikat)
        {
            // Every frame is a backtick, the command and CRLF, so Ramka("BUSY") gives the exact
            // text Zapytanie compares replies against.
            return string.Format("`{0}" + "\r\n", p_strKomunikat);
        }
        /// <summary>
        /// Wysyla komunikat bez rozłączenia
        /// </summary>
        /// <param name="p_strKomunikat"></param>
        /// <returns></returns>
        private bool Pisz(string p_strKomunikat)
        {
            ZapiszDoLogu("K->C: " + p_strKomunikat);
            // A false result from ZapiszRozlacz makes Zapytanie return an empty string without
            // reading.
            return m_tcpPolaczenie.ZapiszRozlacz(Ramka(p_strKomunikat));
        }

        private string Czytaj()
        {
            // An empty string here counts in Zapytanie as no reply yet.
            string strOdp = m_tcpPolaczenie.CzytajRozlacz(5000);
            ZapiszDoLogu("C->K: " + strOdp);
            return strOdp;
        }
        /// <summary>
        /// Metoda sprawdza aktywność połączenia i jeżeli otwarte wysyła komunikat do centralki,
        ///   potem oczekuje na odpowiedź, jeżeli nie będzie odpowiedzi w wyznaczonym czasie, lub nie
        ///   będzie można połączyć się z centralką metoda zwraca pusty string
        /// </summary>
        private string Zapytanie(string p_strKomunikat)
        {
            // Retry budget of roughly seconds: a failed connect or a WAIT costs 5, and BUSY or an
            // empty read costs 10. If every connect fails, 18 tries bring it to 0, and the 19th
            // makes it -5 and returns empty after about 95 s of sleeping.
            int i = 90;
            bool bCzyPrzerwa = true;
            while (bCzyPrzerwa)
            {
                bool bPolaczone = false;
                try
                {
                    m_tcpPolaczenie.Polacz();
                    bPolaczone = true;
                }
                catch
                {
                    System.Threading.Thread.Sleep(5000);
                    i -= 5;
                }
                if (bPolaczone)
                {
                    bCzyPrzerwa = false;
                    // Mamy połączenie
                    if (!Pisz(p_strKomunikat))
                    {
                        return string.Empty;
                    }
                    // A short pause after sending, before the first read.
                    System.Threading.Thread.Sleep(100);

                    bool bCzytajPonownie = true;
                    while (bCzytajPonownie)
                    {
                        bCzytajPonownie = false;
                        string strOdp = Czytaj();
                        // BUSY leaves the read loop and sets the outer loop to connect again and
                        // resend the whole command.
                        if (strOdp == Ramka("BUSY"))
                        {
                            System.Threading.Thread.Sleep(10000);
                            i -= 10;
                            bCzyPrzerwa = true;
                        }
                        else if (strOdp == Ramka("WAIT"))
                        {
                            System.Threading.Thread.Sleep(5000);
                            i -= 5;
                            bCzytajPonownie = true;
                        }
                        else if (strOdp.Length == 0)
                        {
                            System.Threading.Thread.Sleep(5000);
                            i -= 10;
                            bCzytajPonownie = true;
                        }
                        else
                        {
                            // Any other text counts as the answer, including error replies. The
                            // connection is closed before returning, so each command uses its own
                            // connection.
                            m_tcpPolaczenie.Rozlacz();
                            System.Threading.Thread.Sleep(100);
                            return strOdp;
                        }
                        if (i < 0)
                        {
                            m_tcpPolaczenie.Rozlacz();
                            System.Threading.Thread.Sleep(100);
                            return string.Empty;
                        }
                    }
                }
                // Checked after a failed connect or a BUSY, so the budget also ends repeated
                // resend attempts.
                if (i < 0 && m_tcpPolaczenie != null)
                {
                    m_tcpPolaczenie.Rozlacz();
                    System.Threading.Thread.Sleep(100);
                    return string.Empty;
                }
            }
            m_tcpPolaczenie.Rozlacz();
            System.Threading.Thread.Sleep(100);
            return string.Empty;
        }
        #endregion
    }
}
