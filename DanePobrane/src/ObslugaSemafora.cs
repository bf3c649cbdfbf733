/*
 * Runs a background loop that repeatedly queries fnSEM_Semafory() for one row of per-topic change
 * times and turns each newer time into one of the static events below. Start creates the thread
 * that runs OdczytSemafora, and Stop asks that thread to leave its loop, waiting up to a minute
 * before aborting it. The loop keeps the last handled time of each column in m_listStanyZapisane.
 * WywolajZdarzenieZmianyRachunkow writes to that same list from the caller's thread, so a change
 * raised locally is not reported a second time by the poller. Alongside dispatch, the loop raises
 * connection-lost and connection-restored events, rebuilds its connection after failures and flags
 * an idle logged-in user for logout.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Narzedzia;
using System.Threading;
using System.Data;
using System.Collections;
using PrintSpooler;
using System.Windows.Forms;

namespace DanePobrane
{
    /// <summary>
    /// Every event except eventZmianaRachunkowPOS raised through WywolajZdarzenieZmianyRachunkow is
    /// raised only inside OdczytSemafora, so nothing fires until Start has launched the polling
    /// thread.
    /// </summary>
    public static class ObslugaSemafora
    {

        #region "Zdarzenia"
        /// <summary>
        /// Every event is raised with a null sender. Apart from the direct eventZmianaRachunkowPOS
        /// call in WywolajZdarzenieZmianyRachunkow, they are raised on the polling thread, so
        /// handlers run there and not on the UI thread. eventKNFRefresh, eventPOCRefresh and
        /// eventZmianaBazyKontrahentow receive the loop's single EventArgsSemafor with Zdarzenie
        /// set to the change kind; the rest receive EventArgs.Empty.
        /// </summary>
        public static event System.EventHandler eventBrakPolaczeniaSQL;
        public static event System.EventHandler eventPrzywroconoPolaczenieSQL;
        public static event System.EventHandler eventZmianaRachunkowPOS;
        public static event System.EventHandler eventWiadomosciRefresh;
        public static event System.EventHandler eventKDSRefresh;
        public static event System.EventHandler eventRezerwacjeTymczasoweRefresh;
        public static event System.EventHandler eventRezerwacjeRefresh;
        public static event System.EventHandler eventBonownikRefresh;
        public static event System.EventHandler eventPOCRefresh;
        public static event System.EventHandler eventKNFRefresh;
        public static event System.EventHandler eventCRMRefresh;
        public static event System.EventHandler eventZmianaHouseKeeping;
        public static event System.EventHandler eventZmianaStatusowPokoi;
        public static event System.EventHandler eventZamkniecieZmiany;
        public static event System.EventHandler eventZmianaOtwartejZmiany;
        public static event System.EventHandler eventZmianaSterowan;
        public static event System.EventHandler eventZmianaArtykulowUkrytych;
        public static event System.EventHandler eventZmianaArtykulow;
        public static event System.EventHandler eventZmianaKategorii;
        public static event System.EventHandler eventZdarzenieInne;
        public static event System.EventHandler eventZmianaMeldunkow;
        public static event System.EventHandler eventZmianaDokumentowMagazynowych;
        public static event System.EventHandler eventZmianaDokumentowSprzedazy;
        public static event System.EventHandler eventZmianaPolecenDF;
        public static event System.EventHandler eventPrzyjecieRachunkuZZewnatrz;
        public static event System.EventHandler eventPrzyjecieRezerwacjiZZewnatrz;
        public static event System.EventHandler eventZmianaBazyTawarow;
        public static event System.EventHandler eventZmianaBazyKontrahentow;
        public static event System.EventHandler eventZmianaFakturVAT;
        public static event System.EventHandler eventZmianaINF;
        public static event System.EventHandler eventZmianaPRC;
        public static event System.EventHandler eventZmianaCen;
        #endregion

        #region "Pola prywatne"
        /// <summary>
        /// Links failed polls to the next good one. eventBrakPolaczeniaSQL fires on each failed
        /// poll, but this flag is cleared when the restored event is raised, so the restored event
        /// fires once per outage.
        /// </summary>
        private static bool m_bWystapilBrakPolaczenia = false;
        /// <summary>
        /// Loop exit flag. Stop sets it and Start clears it. The loop also sets it itself when the
        /// ZABIJODCZYT value is "1", and then the loop body never runs.
        /// </summary>
        private static bool m_bStop = false;
        /// <summary>
        /// Pause in milliseconds after each cycle, on top of a fixed 50 ms. It is 3000 unless
        /// SEMSleep holds a value, and 0 if that value is not an integer. Because the field is
        /// static, a value taken from SEMSleep stays for later runs if SEMSleep is empty then.
        /// </summary>
        private static int m_iSleep = 3000;
        /// <summary>
        /// The poller writes "1" here when the logged-in user has been idle past
        /// CzasWylogowaniaRecepcjonistyWSekundach and no modal non-MDI form is open. This class
        /// writes no other value.
        /// </summary>
        public static string m_strSygnalDoWylogowaniaRecepcjonisty = string.Empty;
        /// <summary>
        /// Column names read from the semaphore row. Position matters: the index of a name is the
        /// case number in the dispatch switch. Index 0 is never dispatched, because the loop starts
        /// at 1.
        /// </summary>
        private static string[] m_ListaNazw = new string[] { };
        /// <summary>
        /// Last handled change time per column name, shared by the polling thread and callers of
        /// WywolajZdarzenieZmianyRachunkow, so every access locks the list itself. A column fires
        /// only when its clamped read time is later than the value stored here, or when it is
        /// forced on first sight.
        /// </summary>
        private static SortedList<string, DateTime> m_listStanyZapisane = new SortedList<string, DateTime>();
        /// <summary>
        /// True from the moment Stop is called until the loop has closed its connection and exited.
        /// </summary>
        private static bool m_bStopping = false;
        /// <summary>
        /// Starts true because no thread is running yet. The polling thread sets it false when it
        /// begins and true after it leaves the loop; Stop waits on this value.
        /// </summary>
        private static bool m_bStopped = true;
        /// <summary>
        /// Gates the SEM_WyjscieZRachunkuPOS case: only when true does a change there set m_Pobudka
        /// on the PrintSpoolerEngineZamowienia instance.
        /// </summary>
        private static bool m_bCzyObslugujemyZamowienia = false;
        /// <summary>
        /// While true, and with automatic refresh on and subscribers present, reservation changes
        /// are neither raised nor stored, so they stay pending.
        /// </summary>
        private static bool m_CzyOtwarteOknoRezerwacji = false;
        /// <summary>
        /// Thread created by each Start call and aborted by Stop after its wait.
        /// </summary>
        private static Thread m_Watek = null;
        /// <summary>
        /// Must equal m_ListaNazw[1]. WywolajZdarzenieZmianyRachunkow writes under this key so that
        /// it moves forward the same entry the poller checks for that column.
        /// </summary>
        private static string NazwaKolumnyZmianyRachunkow = "SEM_ZmianaRachunkowPOS";
        #endregion

        #region "Properties"
        public static bool _Stopping
        {
            get
            {
                return m_bStopping;
            }
        }

        public static bool _Stopped
        {
            get
            {
                return m_bStopped;
            }
        }

        public static bool _CzyObslugujemyZamowienia
        {
            get { return m_bCzyObslugujemyZamowienia; }
            set { m_bCzyObslugujemyZamowienia = value; }
        }

        public static bool _CzyOtwarteOknoRezerwacji
        {
            get { return m_CzyOtwarteOknoRezerwacji; }
            set { m_CzyOtwarteOknoRezerwacji = value; }
        }
        #endregion


        /// <summary>
        /// Moves the stored time of the SEM_ZmianaRachunkowPOS column to one second ahead, then
        /// raises eventZmianaRachunkowPOS. Example: a call at 12:00:00 stores 12:00:01. A poll at
        /// 12:00:03 that reads 12:00:00 compares 12:00:00 &gt; 12:00:01, gets false and stays
        /// silent, while a later change stamped 12:00:05 passes. With no subscribers, nothing is
        /// stored and nothing is raised.
        /// </summary>
        public static void WywolajZdarzenieZmianyRachunkow()
        {
            if (eventZmianaRachunkowPOS != null)
            {
                lock (m_listStanyZapisane)
                {
                    DateTime dtZgloszony = DateTime.MinValue;

                    // The key may be absent if the poller has not yet seen this column, hence Add
                    // on the first call and an index set afterwards.
                    if (!m_listStanyZapisane.TryGetValue(NazwaKolumnyZmianyRachunkow, out dtZgloszony))
                    {
                        m_listStanyZapisane.Add(NazwaKolumnyZmianyRachunkow, DateTime.Now.AddSeconds(1));
                    }
                    else
                    {
                        m_listStanyZapisane[NazwaKolumnyZmianyRachunkow] = DateTime.Now.AddSeconds(1);
                    }

                }

                // Raised after the lock is released, on the caller's thread, so the poller is not
                // kept waiting on m_listStanyZapisane while handlers run.
                eventZmianaRachunkowPOS(null, EventArgs.Empty);



            }
        }

        #region OdczytSemafora()
        /// <summary>
        /// Body of the polling thread; it runs until m_bStop is set. Each cycle does the
        /// idle-logout check, the query, a 50 ms pause, dispatch if SEM_Timestamp has risen, and
        /// then a pause of m_iSleep ms. On leaving the loop it closes the connection and marks
        /// itself stopped.
        /// </summary>
        private static void OdczytSemafora()
        {
            string strZapytanie=string.Empty;
            // One args object is reused for every dispatch and its Zdarzenie is overwritten on
            // each change, so a handler that keeps the reference sees later values.
            EventArgsSemafor evArg = new EventArgsSemafor();
            // Holds the current index into m_ListaNazw during dispatch.
            int iNrJezyka = 1;
            int iConnTimeout = 1;
            int iCommTimeout = 1;
            int iConnTimeoutOdczytany = 1;
            int iCommTimeoutOdczytany = 1;
            // A missing or unparsable value leaves the variable at 0, TryParse's result on
            // failure, and the checks below then keep the default of 1. Example: "15" gives 15,
            // while "0" or "x" gives 1.
            int.TryParse(Semafory._WartoscSemafora("SemConnTimeout"), out iConnTimeoutOdczytany);
            int.TryParse(Semafory._WartoscSemafora("SemCommTimeout"), out iCommTimeoutOdczytany);
            if (iConnTimeoutOdczytany > 0)
            {
                iConnTimeout = iConnTimeoutOdczytany;
            }
            if (iCommTimeoutOdczytany > 0)
            {
                iCommTimeout = iCommTimeoutOdczytany;
            }
            DateTime dtWczytana = DateTime.MinValue;
            DateTime dtJezykTczytany = DateTime.MinValue;
            SqlCommand cmd;
            SqlDataReader dr = null;
            // Holds one table "T" into which each poll's row is loaded. It is cleared before every
            // read, so a failed read leaves no stale row.
            DataSet dsJezyk = new DataSet();
            bool bZablokowacSemafor = false;

            dsJezyk.Tables.Add("T");
            // When the value is "1", m_bStop is set before the loop, so the thread goes straight
            // to closing the connection and reporting itself stopped.
            if (Semafory._WartoscSemafora("ZABIJODCZYT") == "1")
            {
                m_bStop = true;
            }
            // Read only once per run, so a change to SEMSleep takes effect at the next Start.
            if (Semafory._WartoscSemafora("SEMSleep").Length > 0)
            {
                if (!int.TryParse(Semafory._WartoscSemafora("SEMSleep"), out m_iSleep))
                {
                    m_iSleep = 0;
                }
            }
            // Starting at 0 means the first successful poll with a positive SEM_Timestamp
            // evaluates every column.
            long ltTimestampPoprzedni = 0;
            m_bStopped = false;
            m_ListaNazw = new string[] {
                    "AktualnyCzas" ,"SEM_ZmianaRachunkowPOS", "SEM_ZmianaRachunkowPOSKDS", "SEM_ZmianaRezerwacji",
                    "SEM_ZmianaMeldunkow", "SEM_ZmianaDokumentowMagazynowych", "SEM_ZmianaDokumentowSprzedazy",
                    "SEM_ZmianaParametrow", "SEM_ZmianaRozkazowCentrali", "SEM_ZmianaRozkazowBonownika", "SEM_ZmianaPolecenDF",
                    "SEM_PrzyjecieRachunkuZZewnatrz", "SEM_PrzyjecieRezerwacjiZZewnatrz", 
                    "SEM_ZmienionoBazeTowarow", "SEM_ZmienionoBazeKontrahentow",
                    "SEM_WyslanoWiadomosc", "SEM_ZmianaFakturVAT", 
                    "SEM_ZmianaTabeliRezerwacjiTymczasowych", "SEM_WyjscieZRachunkuPOS",
                    "SEM_ZmianaWCRM", "SEM_ZmianaHousekeeping","SEM_ZmianaStatusowPokoi" , 
                    "SEM_ZamkniecieZmiany","SEM_ZmianaSterowan","SEM_ZmianaArtykulowUkrytych",
                    "SEM_ZmianaOtwartejZmiany","SEM_ZmianaArtykulow","SEM_ZmianaKategorii",
                    "SEM_ZmianaINF",
                    "SEM_ZmianaPRC",
                    "SEM_ZmianaCen"
                                      };

            strZapytanie = @"select * from fnSEM_Semafory()";
            bool bCzasUplynal = false;
            uint dwIdleTime = 0;
            // The connection timeout is passed to PodajConnectionString. CommandTimeout below is
            // in seconds, as SqlCommand defines it.
            string strConnection = new SqlPolaczenie().PodajConnectionString(iConnTimeout);
            SqlConnection cn = new SqlConnection(strConnection);
            cmd = new SqlCommand(strZapytanie, cn);
            cmd.CommandType = CommandType.Text;
            cmd.CommandTimeout = iCommTimeout;
            try
            {
                // A failed first open is ignored. The first ExecuteReader then throws on the
                // closed connection, and the catch below rebuilds the connection.
                cn.Open();
            }
            catch { }
            while (!m_bStop)
            {
                //ustalam czy będziemy wylogowywali Recepcjonistę
                if (ZalogowanyUzytkownik.IDPracownika > 0 && DanePobraneKlasa.CzasWylogowaniaRecepcjonistyWSekundach>0)
                {
                    // Reset on each check. It is set true when an open form blocks the logout
                    // signal for this cycle.
                    bCzasUplynal = false;
                    dwIdleTime = Narzedzia.IdleTimeFinder.GetIdleTime();
                    if (dwIdleTime > DanePobraneKlasa.CzasWylogowaniaRecepcjonistyWSekundach)
                    {
                        try
                        {
                            foreach (Form frm in System.Windows.Forms.Application.OpenForms)
                            {
                                // Only a modal form that is not an MDI container counts, and the
                                // first one found ends the scan.
                                if (!frm.IsMdiContainer && frm.Modal)
                                {
                                    bCzasUplynal = true;
                                    break;
                                }
                            }
                        }
                        catch (InvalidOperationException)
                        {
                            // OpenForms is enumerated from this non-UI thread. If the collection
                            // changes during enumeration, the exception is treated like finding a
                            // modal form, so no signal is set this cycle.
                            bCzasUplynal = true;
                        }
                        if (!bCzasUplynal)
                        {
                            bZablokowacSemafor = false;
                            object objSygnal = m_strSygnalDoWylogowaniaRecepcjonisty;
                            try
                            {
                                // Enter with a ref flag means the finally block calls Exit only if
                                // the lock was actually taken.
                                Monitor.Enter(objSygnal, ref bZablokowacSemafor);
                                m_strSygnalDoWylogowaniaRecepcjonisty = "1";
                            }
                            finally
                            {
                                if (bZablokowacSemafor) Monitor.Exit(objSygnal);
                            }
                        }
                    }
                }

                try
                {
                    // Clearing first guarantees that the row check further down sees no row when
                    // this read fails.
                    dsJezyk.Clear();
                    // SingleResult because only the first result set is used, and only its first
                    // row.
                    dr = cmd.ExecuteReader(CommandBehavior.SingleResult);
                    dsJezyk.Tables["T"].Load(dr);
                }
                catch (Exception)
                {
                    // On any read failure, listeners are told the connection is lost, and the
                    // connection and command are rebuilt. The retry command uses the same
                    // iCommTimeout. The restored event fires on the first
                    // later poll that returns a row.
                    m_bWystapilBrakPolaczenia = true;
                    if (eventBrakPolaczeniaSQL != null)
                    {
                        eventBrakPolaczeniaSQL(null, EventArgs.Empty);
                    }
                    try
                    {
                        if (cn.State != ConnectionState.Closed) cn.Close();
                    }
                    catch { }
                    // A fresh connection string is requested on every failure, using the same
                    // connection timeout as at startup.
                    strConnection = new SqlPolaczenie().PodajConnectionString(iConnTimeout);
                    cn = new SqlConnection(strConnection);
                    cmd = new SqlCommand(strZapytanie, cn);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = iCommTimeout;
                    dsJezyk.Clear();
                    // bardzo częsty błąd dotyczy błędu Login failed for user retail_user.  problem z odczytem uprawnień w pierwszym momencie tej petli odczytywania semafora
                    //wiec dajemy szansę na ponowne próby
                    bool bTrudnaSytuacja = false;
                    // A failed reopen is otherwise ignored and the next cycle tries again. Only
                    // SqlException 4060, which the comment above ties to the database not opening,
                    // leads on to the check through master.
                    try
                    {
                        cn.Open();
                    }
                    catch (Exception ex1)
                    {
                        if (ex1 is SqlException)
                        {
                            SqlException sqlex = ex1 as SqlException;
                            if (sqlex.Number == 4060)
                            {
                                bTrudnaSytuacja = true;
                            }
                        }

                    }
                    if (bTrudnaSytuacja)
                    {
                        // nie można otworzyć bazy = może chodzić o pojednyczą zmienioną nazwę bazy - wtedy nawet omijamy moznośc szybkiego restartu 
                        bool bZostawilemMastera = false;
                        // The master connection string is made by replacing the exact text
                        // "Database=" plus BazaDanych with "Database=master". String.Replace
                        // leaves the string unchanged if the database is named in another form.
                        string strPodstawowyConnectionString = cn.ConnectionString;
                        strPodstawowyConnectionString = strPodstawowyConnectionString.Replace("Database=" + KonfiguracjaPolaczenia.BazaDanych, "Database=master");
                        SqlConnection cnMaster = new SqlConnection(strPodstawowyConnectionString);
                        try
                        {
                            cnMaster.Open();
                            string strBaza = KonfiguracjaPolaczenia.BazaDanych ?? string.Empty;
                            // Closing brackets are doubled so the name stays inside one bracketed
                            // identifier. A null BazaDanych becomes an empty name.
                            SqlCommand cmdMaster = new SqlCommand("USE [" + strBaza.Replace("]", "]]") + "];");
                            cmdMaster.Connection = cnMaster;
                            cmdMaster.ExecuteNonQuery();
                            
                        }
                        catch (Exception ex2)
                        {
                            if (ex2 is SqlException)
                            {
                                SqlException sqlex2 = ex2 as SqlException;
                                if (sqlex2.Number == 924)
                                {
                                    //database is in use 

                                    bZostawilemMastera = true;
                                }
                            }
                        }
                        // The process exits with code -101 only when switching to the database
                        // fails with 924. Any other outcome lets the loop continue and retry on
                        // the next cycle.
                        if (bZostawilemMastera)
                        {
                            Environment.Exit(-101);
                        }


                    }

                }
                // A fixed 50 ms pause is added to every cycle, whether the read failed or not.
                Thread.Sleep(50);
                // to jest znailezione bo błąd Object reference not set to an instance of an object
                bool bBlad = false;
                // After a failure dsJezyk was cleared, so this block runs only after a successful
                // read.
                if (dsJezyk != null && dsJezyk.Tables.Count > 0 && dsJezyk.Tables[0].Rows.Count > 0)
                {
                    if (m_bWystapilBrakPolaczenia)
                    {
                        m_bWystapilBrakPolaczenia = false;
                        if (eventPrzywroconoPolaczenieSQL != null)
                        {
                            eventPrzywroconoPolaczenieSQL(null, EventArgs.Empty);
                        }
                    }
                    // Index 0, AktualnyCzas, is never dispatched.
                    iNrJezyka = 1;
                    //pierwsze pole nie zawiera nazwy, ale daje timestamp ostatniej zmiany w semaforach
                    if (ltTimestampPoprzedni < WalkaZNullami.Long2Long(dsJezyk.Tables[0].Rows[0]["SEM_Timestamp"]))
                    {
                        // The timestamp is recorded before any column is handled. Columns are
                        // therefore evaluated again only when SEM_Timestamp next rises, including
                        // ones skipped or left pending in this pass.
                        ltTimestampPoprzedni = WalkaZNullami.Long2Long(dsJezyk.Tables[0].Rows[0]["SEM_Timestamp"]);
                        bool bWymuszenie = false;
                        // Walks indices 1 to 30, each matching the switch case of the same number.
                        while (iNrJezyka < m_ListaNazw.Length)
                        {
                            var dtDzisiaj = DateTime.Now;
                            // Despite its name, this is one second before now. Read times later
                            // than that are clamped down to it, so a value stamped within the last
                            // second is stored lower than it is and fires again if it is still
                            // current at the next evaluation. Example: at 10:00:00.0, a value of
                            // 09:59:59.8 is stored as 09:59:59.0.
                            DateTime dtMinusGodzina = dtDzisiaj.AddSeconds(-1);
                            bWymuszenie = false;
                            // True means the read time is stored after dispatch and the change
                            // counts as handled. Only the open-reservation-window branch clears
                            // it.
                            bBlad = true;
                            try
                            {
                                dtWczytana = WalkaZNullami.DateTime2DateTime(dsJezyk.Tables[0].Rows[0][m_ListaNazw[iNrJezyka]]);
                                if (dtWczytana > dtMinusGodzina)
                                {
                                    dtWczytana = dtMinusGodzina;
                                }
                            }
                            catch
                            {
                                // A missing or unconvertible column is skipped without touching
                                // its stored time.
                                iNrJezyka++;
                                continue;
                            }
                            bool bzablokowano = false;

                            try
                            {
                                Monitor.Enter(m_listStanyZapisane, ref bzablokowano);
                                // On first sight of a column, 2000-01-01 is stored, so any later
                                // read time fires. A DBNull value on first sight forces one
                                // dispatch regardless of the comparison.
                                if (!m_listStanyZapisane.TryGetValue(m_ListaNazw[iNrJezyka], out dtJezykTczytany))
                                {
                                    dtJezykTczytany = new DateTime(2000, 1, 1);
                                    m_listStanyZapisane.Add(m_ListaNazw[iNrJezyka], dtJezykTczytany);
                                    if (dsJezyk.Tables[0].Rows[0][m_ListaNazw[iNrJezyka]] is DBNull)
                                    {
                                        bWymuszenie = true;
                                    }
                                }
                            }
                            finally
                            {
                                if (bzablokowano) Monitor.Exit(m_listStanyZapisane);
                            }
                            if (dtWczytana > dtJezykTczytany || bWymuszenie)
                            {
                                try
                                {

                                    // The case number is the index in m_ListaNazw, so inserting or
                                    // reordering names there changes which event fires for which
                                    // column.
                                    switch (iNrJezyka)
                                    {
                                        default:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.Inne;
                                            if (eventZdarzenieInne != null)
                                            {
                                                eventZdarzenieInne(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 1:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaRachunkowPOS;
                                            if (eventZmianaRachunkowPOS != null)
                                            {
                                                eventZmianaRachunkowPOS(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 2:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaRachunkowPOSKDS;
                                            if (eventKDSRefresh != null)
                                            {
                                                eventKDSRefresh(null, EventArgs.Empty);
                                            }
                                            break;

                                        case 3:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaRezerwacji;
                                            // With automatic refresh off, the change is stored as
                                            // handled without raising anything. With refresh on
                                            // but no subscribers, it is also stored.
                                            if (Narzedzia.Parametry.PAR_AutomatyczneOdswiezanieDiagramuRezerwacji == false)
                                            {
                                                bBlad = true;
                                            }
                                            else if (eventRezerwacjeRefresh != null)
                                            {
                                                // An open reservation window leaves bBlad false, so
                                                // the time is not stored and the change stays
                                                // pending for the next evaluation.
                                                if (_CzyOtwarteOknoRezerwacji)
                                                {
                                                    bBlad = false;
                                                }
                                                else
                                                {
                                                    eventRezerwacjeRefresh(null, EventArgs.Empty);
                                                }

                                            }
                                            break;
                                        case 4:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaMeldunkow;
                                            if (eventZmianaMeldunkow != null)
                                            {
                                                eventZmianaMeldunkow(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 5:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaDokumentowMagazynowych;
                                            if (eventZmianaDokumentowMagazynowych != null)
                                            {
                                                eventZmianaDokumentowMagazynowych(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 6:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaDokumentowSprzedazy;
                                            if (eventZmianaDokumentowSprzedazy != null)
                                            {
                                                eventZmianaDokumentowSprzedazy(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 7:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaParametrow;
                                            if (eventKNFRefresh != null)
                                            {
                                                eventKNFRefresh(null, evArg);
                                            }
                                            break;
                                        case 8:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaRozkazowCentrali;
                                            if (eventPOCRefresh != null)
                                            {
                                                eventPOCRefresh(null, evArg);
                                            }
                                            break;
                                        case 9:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaRozkazowBonownika;
                                            if (eventBonownikRefresh != null)
                                            {
                                                eventBonownikRefresh(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 10:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaPolecenDF;
                                            if (eventZmianaPolecenDF != null)
                                            {
                                                eventZmianaPolecenDF(null, EventArgs.Empty);
                                            }
                                            break;

                                        case 11:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.PrzyjecieRachunkuZZewnatrz;
                                            if (eventPrzyjecieRachunkuZZewnatrz != null)
                                            {
                                                eventPrzyjecieRachunkuZZewnatrz(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 12:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.PrzyjecieRezerwacjiZZewnatrz;
                                            if (eventPrzyjecieRezerwacjiZZewnatrz != null)
                                            {
                                                eventPrzyjecieRezerwacjiZZewnatrz(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 13:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmienionoBazeTowarow;
                                            if (eventZmianaBazyTawarow != null)
                                            {
                                                eventZmianaBazyTawarow(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 14:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmienionoBazeKontrahentow;
                                            if (eventZmianaBazyKontrahentow != null)
                                            {
                                                eventZmianaBazyKontrahentow(null, evArg);
                                            }
                                            break;
                                        case 15:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.WyslanoWiadomosc;
                                            if (eventWiadomosciRefresh != null)
                                            {
                                                eventWiadomosciRefresh(null, EventArgs.Empty);
                                            }
                                            else
                                            {
                                                //jeżeli nie mamy tego zdarzenia musimy wymsuic powtórzenie tego zdarzenia
                                                // i ponownie je w tej metodzie obsłużyc
                                                dtWczytana = dtWczytana.AddYears(-1000);
                                            }
                                            break;
                                        case 16:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaFakturVAT;
                                            if (eventZmianaFakturVAT != null)
                                            {
                                                eventZmianaFakturVAT(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 17:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaTabeliRezerwacjiTymczasowych;
                                            if (eventRezerwacjeTymczasoweRefresh != null)
                                            {
                                                eventRezerwacjeTymczasoweRefresh(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 18:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.WyjscieZRachunkuPOS;
                                            if (_CzyObslugujemyZamowienia)
                                            {
                                                // Only sets the flag on the instance returned by
                                                // Get. No event is raised, and the time is stored as
                                                // handled.
                                                PrintSpoolerEngineZamowienia.Get().m_Pobudka = true;


                                            }
                                            
                                            break;
                                        case 19:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaCRM;
                                            if (eventCRMRefresh != null)
                                            {
                                                eventCRMRefresh(null, EventArgs.Empty);
                                            }
                                            break;

                                        case 20:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaHouseKeeping;
                                            if (eventZmianaHouseKeeping != null)
                                            {
                                                eventZmianaHouseKeeping(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 21:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaStatusowPokoi;
                                            if (eventZmianaStatusowPokoi != null)
                                            {
                                                eventZmianaStatusowPokoi(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 22:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZamkniecieZmiany;
                                            if (eventZamkniecieZmiany != null)
                                            {
                                                eventZamkniecieZmiany(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 23:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaSterowan;
                                            if (eventZmianaSterowan != null)
                                            {
                                                eventZmianaSterowan(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 24:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaArtykulowUkrytych;
                                            if (eventZmianaArtykulowUkrytych != null)
                                            {
                                                eventZmianaArtykulowUkrytych(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 25:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaOtwartejZmiany;
                                            if (eventZmianaOtwartejZmiany != null)
                                            {
                                                eventZmianaOtwartejZmiany(null, EventArgs.Empty);
                                            }
                                            break;

                                        case 26:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaArtykulow;
                                            if (eventZmianaArtykulow != null)
                                            {
                                                eventZmianaArtykulow(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 27:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaKategorii;
                                            if (eventZmianaKategorii != null)
                                            {
                                                eventZmianaKategorii(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 28:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaINF;
                                            if (eventZmianaINF != null)
                                            {
                                                eventZmianaINF(null, EventArgs.Empty);
                                            }
                                            break;

                                        case 29:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaPRC;
                                            if (eventZmianaPRC != null)
                                            {
                                                eventZmianaPRC(null, EventArgs.Empty);
                                            }
                                            break;
                                        case 30:
                                            evArg.Zdarzenie = EnumRodzajZdarzenia.ZmianaCen;
                                            if (eventZmianaCen != null)
                                            {
                                                eventZmianaCen(null, EventArgs.Empty);
                                            }
                                            break;
                                    }
                                    // Stores the clamped read time so the same change is not
                                    // raised again. It is skipped for a pending reservation
                                    // change, and also when a handler threw, because the catch
                                    // below swallows the exception before this point is reached.
                                    if (bBlad)
                                    {
                                        bool bZablokowacSemafor2 = false;
                                        try
                                        {
                                            Monitor.Enter(m_listStanyZapisane, ref bZablokowacSemafor2);
                                            m_listStanyZapisane[m_ListaNazw[iNrJezyka]] = dtWczytana;
                                        }
                                        finally
                                        {
                                            if (bZablokowacSemafor2) Monitor.Exit(m_listStanyZapisane);
                                        }
                                    }

                                }
                                catch (Exception)
                                {
                                }
                            }
                            iNrJezyka++;
                        }
                    
                    }


                }
                // The main pause between cycles. With m_iSleep at 0, each cycle waits only the
                // fixed 50 ms plus query time.
                Thread.Sleep(m_iSleep);
            }
            try
            {
                // Closing here, then clearing m_bStopping and setting m_bStopped, tells Stop that
                // the thread finished on its own, so Stop's wait ends early.
                if (cn.State != ConnectionState.Closed) cn.Close();
            }
            catch { }
            m_bStopping = false;
            m_bStopped = true;

        }
        #endregion

        /// <summary>
        /// Signals the loop to end, then checks m_bStopped every 100 ms for up to 600 tries, which
        /// is 60 seconds, and calls Abort afterwards in either case. Any exception from Abort is
        /// swallowed, including the one from a null m_Watek when Start never ran. Because
        /// m_bStopped starts true, a call made before Start skips the wait.
        /// </summary>
        public static void Stop()
        {
            m_bStop = true;
            m_bStopping = true;
            int iMax = 600;
            while (m_bStopped == false && iMax > 0)
            {
                iMax--;
                Thread.Sleep(100);
            }
            try
            {
                m_Watek.Abort();
            }
            catch { }


        }

        /// <summary>
        /// Clears both stop flags and runs OdczytSemafora on a new background thread, so the
        /// process can exit without waiting for it. Each call creates another thread and replaces
        /// m_Watek. Any startup exception is swallowed.
        /// </summary>
        public static void Start()
        {

            try
            {
                m_bStop = false;
                m_bStopping = false;
                m_Watek = new Thread(OdczytSemafora);
                m_Watek.Name = "ObslugaSemafora";
                m_Watek.IsBackground = true;
                m_Watek.Priority = ThreadPriority.Normal;
                m_Watek.Start();
            }
            catch { }
        }


    }
}
