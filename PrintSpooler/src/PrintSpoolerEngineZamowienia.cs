/*
 * Runs the order print spooler for this workstation. Start reads the PSZ definitions from the
 * database, keeps those assigned to this station or machine, takes a database lock on each one,
 * then validates and loads its schema and starts one background thread running PetlaPSZ. That
 * thread keeps fetching the bills waiting for orders, generates their order lines when needed, and
 * renders them through every enabled schema to a text resource, a file, a fiscal printer or a
 * report. After a successful output it deletes the printed lines. Start, Stop and Zakoncz share
 * m_dtPSZ and m_listPSZ with the loop and coordinate with it through the single-permit semaforPSZ.
 * Errors go to a bounded queue exposed by OstatniBlad and OstatnieBledy, and failed spooler/bill
 * pairs are retried after a growing delay.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using System.IO;
using System.Threading;
using Narzedzia;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

namespace PrintSpooler
{
    /// <summary>
    /// Obtained through Get as one shared instance. The constructor only prepares the loop thread;
    /// Start launches it and Zakoncz makes it leave after its current pass.
    /// </summary>
    public class PrintSpoolerEngineZamowienia
    {
        /// <summary>
        /// Raised synchronously from the OstatniBlad setter for each non-empty error, on whichever
        /// thread set it, so handlers may run on the loop thread.
        /// </summary>
        public event EventHandler eventBladSpoolera;

        /// <summary>
        /// Backing field for Get. It is set on the first call and reused afterwards.
        /// </summary>
        protected static PrintSpoolerEngineZamowienia m_SpoolerEngineZamowienia = null;
        /// <summary>
        /// PSZ definition rows as last read by PobierzListePSZ. Start, Stop and the loop all
        /// iterate these rows, so the loop also visits rows whose schema was never loaded and skips
        /// them through the m_listPSZ lookup.
        /// </summary>
        DataTable m_dtPSZ = new DataTable();
        /// <summary>
        /// Loaded schemas keyed by PSZ_ID. An entry exists for each row Start loaded, even when its
        /// lock or test failed, so Wlaczony, not the presence of the key, tells whether a schema is
        /// active.
        /// </summary>
        SortedList<Byte, SchematZamowienia> m_listPSZ = new SortedList<byte, SchematZamowienia>();

        /// <summary>
        /// Holds at most 20 error strings, oldest first. The OstatniBlad setter drops the oldest
        /// one before it adds a twenty-first.
        /// </summary>
        private Queue m_qBledy = new Queue();
        /// <summary>
        /// Joins all queued errors, oldest first, each followed by a newline. An error longer than
        /// 250 characters is cut to its first 250 characters plus "...", so a 300-character error
        /// shows 250 characters and "...". Returns an empty string when nothing was recorded.
        /// </summary>
        public string OstatnieBledy
        {
            get
            {
                string strTmp = "";
                string strErr;
                foreach (Object obj in m_qBledy)
                {
                    strErr = (string)obj;
                    if (strErr.Length > 250)
                        strErr = strErr.Substring(0, 250) + "...";
                    strTmp += strErr + '\n';
                }
                return strTmp;
            }
        }
        public string OstatniBlad
        {

            get
            {
                // The newest error is the last one enqueued, so it is the last element of the
                // array.
                if (m_qBledy.Count > 0)
                {
                    Object[] errors = m_qBledy.ToArray();
                    return (string)errors[(errors.Length - 1)];
                }
                return "";
            }

            // An empty value is stored in m_strOstatniBlad but is not queued, logged or reported
            // through the event. Assigning "" therefore neither clears the queue nor changes what
            // the getter returns.
            set
            {
                m_strOstatniBlad = value;
                if (m_strOstatniBlad.Length > 0)
                {
                    // Keeps the queue at 20 entries: when 20 are already held, the oldest is
                    // removed before the new one is added.
                    if (m_qBledy.Count >= 20)
                        m_qBledy.Dequeue();
                    m_qBledy.Enqueue(m_strOstatniBlad);

                    ZLog(m_strOstatniBlad);

                    // Handlers run before the setter returns, so a slow handler delays the thread
                    // that reported the error.
                    if (eventBladSpoolera != null)
                        eventBladSpoolera(this, new System.EventArgs());
                }
            }
        }

        private string m_strOstatniBlad;

        /// <summary>
        /// Always logs. The two-argument overload lets verbose loop messages be switched off by a
        /// flag.
        /// </summary>
        protected void ZLog(string p_strKomunikat)
        {
            ZLog(p_strKomunikat, true);
        }

        /// <summary>
        /// Writes the message to the console and through m_logowanie when p_bLoguj is true;
        /// otherwise it does nothing.
        /// </summary>
        protected void ZLog(string p_strKomunikat, Boolean p_bLoguj)
        {
            if (p_bLoguj)
            {
                Console.WriteLine(p_strKomunikat);
                m_logowanie.Zapisz(p_strKomunikat);
            }
        }
        /// <summary>
        /// Log writer for Katalogi.PrintSpoolerLog. ZLog uses it for every message, including each
        /// error recorded through OstatniBlad.
        /// </summary>
        Logowanie m_logowanie = new Logowanie(Katalogi.PrintSpoolerLog);

        /// <summary>
        /// Loop condition of PetlaPSZ. Start sets it true before launching the thread and Zakoncz
        /// sets it false, after which the loop exits once its current pass and idle wait finish.
        /// </summary>
        private bool m_bDzialaj = true;
        /// <summary>
        /// True once Start has launched the thread. While it is true, Start, Stop and Zakoncz take
        /// semaforPSZ before touching shared state and release it afterwards.
        /// </summary>
        private bool m_bSemaforPSZDziala = false;
        /// <summary>
        /// Single-permit semaphore shared by the loop and the control methods. It starts with no
        /// free permit, so the loop's first WaitOne blocks until Start releases it.
        /// </summary>
        private static Semaphore semaforPSZ;
        public Thread watekPSZ;
        /// <summary>
        /// Length of the idle wait between passes over the bill list. It is spent in 100 ms steps
        /// so that m_Pobudka can end it early.
        /// </summary>
        private const int ILEMILISEKUNDSPAC = 10000;
        /// <summary>
        /// Number of consecutive failed reads of the bill list tolerated before the loop calls
        /// Zakoncz. The count resets only when a non-empty list is read.
        /// </summary>
        private const int ILEKOLEJNYCHBLEDOWSQLTOLEROWAC = 100;


        /// <summary>
        /// Prepares the background loop thread but does not start it; Start launches it.
        /// </summary>
        public PrintSpoolerEngineZamowienia()
        {
            // Initial count 0 and maximum 1, so only one permit exists. Each Release must pair
            // with an earlier WaitOne, because releasing an already free permit throws
            // SemaphoreFullException.
            semaforPSZ = new Semaphore(0, 1);

            watekPSZ = new Thread(new ThreadStart(PetlaPSZ));
            watekPSZ.Name = "PetlaPSZ";
            watekPSZ.IsBackground = true;
            watekPSZ.Priority = ThreadPriority.Normal;
        }

        /// <summary>
        /// Creates the shared instance on the first call and returns the same instance afterwards.
        /// </summary>
        public static PrintSpoolerEngineZamowienia Get()
        {
            if (m_SpoolerEngineZamowienia == null)
                m_SpoolerEngineZamowienia = new PrintSpoolerEngineZamowienia();
            return m_SpoolerEngineZamowienia;
        }

        /// <summary>
        /// Returns the number of spoolers started when every loaded one started. Otherwise it
        /// returns the negative count of those that failed, or -1 when the PSZ list cannot be read.
        /// Example: if three rows qualify and two start, 2 - 3 = -1 is returned; if all three
        /// start, 3 is returned.
        /// </summary>
        public int Start()
        {
            ZLog(Napisy.Napis("Wejście do startu"));
            try
            {
                // Temporary files are removed first, including report layouts written by TestPSZ.
                // The first failed delete ends the cleanup and is only logged, so Start continues.
                string[] filePaths = Directory.GetFiles(Katalogi.PrintSpoolerTemp);
                foreach (string filePath in filePaths)
                {
                    File.Delete(filePath);
                }
            }
            catch
            {
                ZLog(Napisy.Napis("Nie udało się usuwanie plików tymczasowych"));
            }
            ZLog(Napisy.Napis("Po usuwaniu plików tymczasowych"));

            // If the loop is already running, Start waits for the permit so the loop sits between
            // bills while the lists are rebuilt. Otherwise a fresh semaphore with no free permit
            // replaces the old one.
            if (m_bSemaforPSZDziala)
                semaforPSZ.WaitOne();
            else
                semaforPSZ = new Semaphore(0, 1);

            // Each Start rebuilds the schemas from scratch, so the ContainsKey check below only
            // matters for a PSZ_ID that repeats within one read, and a repeat keeps its first
            // schema object.
            m_listPSZ.Clear();
            m_dtPSZ = new DataTable();

            // After a failed read, the permit taken above is given back so that a running loop is
            // not left blocked, and -1 is returned.
            if (!PobierzListePSZ(false))
            {
                if (m_bSemaforPSZDziala)
                    semaforPSZ.Release();
                return -1;
            }


            int iLadowano = 0;      //Ile spoolerow byly przewidziane do uruchomienia
            int iWystartowano = 0;  //Ile rzeczywiscie wystartowalo

            // Rows are handled in table order. Qualifying unblocked rows are counted in iLadowano,
            // and fully enabled ones in iWystartowano.
            for (int i = 0; i < m_dtPSZ.Rows.Count; i++)
            {
                DataRow drPSZ = m_dtPSZ.Rows[i];
                string strNazwa = WalkaZNullami.String2String(drPSZ["PSZ_Nazwa"]);
                byte byPSZID = WalkaZNullami.Byte2Byte(drPSZ["PSZ_ID"]);
                int iSTAID = WalkaZNullami.Int2Int(drPSZ["PSZ_STAID"]);
                string strMachineName = WalkaZNullami.String2String(drPSZ["PSZ_NazwaKomputeraObslugujacego"]);
                bool bZablokowany = WalkaZNullami.Bool2Bool(drPSZ["PSZ_CzyZablokowany"]);

                // A row belongs to this instance when PSZ_STAID equals Parametry.STAID, or when
                // PSZ_STAID is 0 and PSZ_NazwaKomputeraObslugujacego matches the machine name,
                // ignoring case. Blocked rows are skipped and not counted, so they never make the
                // result negative.
                if (iSTAID == Parametry.STAID || (iSTAID == 0 && strMachineName.ToUpper() == Environment.MachineName.ToString().ToUpper()))
                {
                    if (!bZablokowany)
                    {
                        iLadowano++;
                        ZLog(Napisy.Napis("Ladowanie PSZ:") + strNazwa);

                        if (!m_listPSZ.ContainsKey(byPSZID))
                        {
                            try
                            {
                                SchematZamowienia schemat = new SchematZamowienia(drPSZ);
                                m_listPSZ.Add(byPSZID, schemat);
                            }
                            catch (Exception ex)
                            {
                                ZLog(Napisy.Napis("Porażka przy powołaniu schematu PSZ: ") + strNazwa + "\r\n" + ex.Message);
                                // A schema that cannot be created ends the whole loop over rows,
                                // so later rows are not loaded. Its row is already counted in
                                // iLadowano, which makes the return value negative.
                                break;
                            }
                        }
                        ZLog(Napisy.Napis("Zaladowano PSZ:") + strNazwa);

                        bool bSukces = false;
                        // Number of lock attempts, 180 by default. A non-empty PSZ.IloscProbBlokad
                        // value replaces it; an unparsable value leaves 0, because TryParse sets
                        // its out argument to 0 when it fails.
                        int iIloscProb = 180;
                        if (Semafory._WartoscSemafora("PSZ.IloscProbBlokad") != string.Empty)
                            int.TryParse(Semafory._WartoscSemafora("PSZ.IloscProbBlokad"), out iIloscProb);
                        // A value of 1 or less skips locking and treats the lock as taken.
                        // Otherwise a one-second pause follows each failed attempt: "5" allows up
                        // to five tries over about five seconds, and the default 180 allows about
                        // three minutes.
                        if (iIloscProb > 1)
                        {
                            for (int probaBlokady = 0; probaBlokady < iIloscProb; probaBlokady++)
                            {
                                bSukces = ZalozBlokadePSZ(byPSZID);
                                if (bSukces)
                                    break;
                                Thread.Sleep(1000);
                            }
                        }
                        else
                        {
                            ZLog(Napisy.Napis("Blokady zignorowane " ) + strNazwa);
                            bSukces = true;
                        }

                        // A failed lock leaves the schema in m_listPSZ with Wlaczony false, so
                        // Stop and the loop ignore it.
                        if (!bSukces)
                        {
                            ZLog(Napisy.Napis("Porażka przy blokadzie PSZ: ") + strNazwa);
                        }
                        else
                        {
                            ZLog(Napisy.Napis("Sukces przy blokadzie PSZ: ") + strNazwa);

                            // TestPSZ validates the row and loads the schema text or report
                            // layout. If it fails, the lock is released again so this instance
                            // does not keep the spooler locked.
                            bSukces = TestPSZ(drPSZ);

                            if (!bSukces)
                            {
                                ZLog(Napisy.Napis("Porażka przy tescie PSZ: ") + strNazwa);
                                ZdejmijBlokadePSZ(byPSZID);
                            }
                            else
                            {
                                ZLog(Napisy.Napis("Sukces przy tescie PSZ: ") + strNazwa);

                                //tu juz mozna zalzyc PSZ
                                m_listPSZ[byPSZID].Wlaczony = true;
                                ZLog(Napisy.Napis("Włączono spooler zamówień ") + strNazwa);

                                iWystartowano++;
                            }
                        }
                    }
                }
            }

            ZLog(Napisy.Napis("Wystartowanych spoolerów") + ":" + iWystartowano.ToString());

            // The thread is started only when at least one spooler started. If the thread is
            // already alive, it picks up the rebuilt schemas on its next bill.
            if (iWystartowano > 0)
            {
                if (!watekPSZ.IsAlive)
                {
                    ZLog(Napisy.Napis("Przygotowany do startu wątku spoolera zamówień"));                    
                    m_bDzialaj = true;
                    try
                    {
                        // A Thread object can be started only once. If this one ran before and has
                        // ended, Start throws, and a new thread is created and started in its
                        // place.
                        watekPSZ.Start();
                    }
                    catch
                    {
                        watekPSZ = new Thread(new ThreadStart(PetlaPSZ));
                        watekPSZ.Name = "PrintSpoolerEngineZamowieni";
                        watekPSZ.IsBackground = true;
                        watekPSZ.Priority = ThreadPriority.Normal;
                        watekPSZ.Start();
                    }

                    // From here on the permit rule applies, and the release below lets the newly
                    // started loop begin its first pass.
                    m_bSemaforPSZDziala = true;
                }
                else
                {
                    ZLog(Napisy.Napis("Wątek spoolera zamówień jest już wystartowany"));
                }
            }

            // When no spooler started and the thread never ran, nothing is released here and the
            // semaphore keeps no free permit.
            if (m_bSemaforPSZDziala)
            {
                ZLog(Napisy.Napis("Zwolnienie semafora"));
                semaforPSZ.Release();
            }

            ZLog(Napisy.Napis("Wyjście ze startu"));

            if (iLadowano > iWystartowano)
            {
                ZLog(Napisy.Napis("Nie wszystkie spoolery wystartowaly") + ": " + iLadowano.ToString() + "/" + iWystartowano.ToString());
                return iWystartowano - iLadowano;
            }
            else
            {
                ZLog(Napisy.Napis("Uruchomionych spoolerow") + ": " + iLadowano.ToString() + "/" + iWystartowano.ToString());
                return iWystartowano;
            }
        }

        /// <summary>
        /// Disables every active schema, clears it and releases its database lock, then returns how
        /// many were stopped. Holding the permit keeps the loop from using a schema while it is
        /// being cleared. The entries stay in m_listPSZ with Wlaczony false, and the loop skips
        /// them.
        /// </summary>
        public int Stop()
        {
            ZLog(Napisy.Napis("Wejście do stopu"));

            int iWylaczono = 0;

            if (m_bSemaforPSZDziala)
                semaforPSZ.WaitOne();

            // Only schemas with Wlaczony true are counted and unlocked; those that failed their
            // lock or test were already dealt with in Start.
            for (int i = 0; i < m_dtPSZ.Rows.Count; i++)
            {
                DataRow drPSZ = m_dtPSZ.Rows[i];
                string strNazwa = WalkaZNullami.String2String(drPSZ["PSZ_Nazwa"]);
                byte byPSZID = WalkaZNullami.Byte2Byte(drPSZ["PSZ_ID"]);

                if (m_listPSZ.ContainsKey(byPSZID) && m_listPSZ[byPSZID].Wlaczony)
                {
                    m_listPSZ[byPSZID].Wlaczony = false;
                    m_listPSZ[byPSZID].WyczyscSchemat();

                    ZLog(Napisy.Napis("Zatrzymano spooler zamowień") + " " + strNazwa);

                    ZdejmijBlokadePSZ(byPSZID);
                    iWylaczono++;
                }
            }

            if (m_bSemaforPSZDziala)
                semaforPSZ.Release();

            ZLog(Napisy.Napis("Wyjście ze stopu"));
            return iWylaczono;
        }

        /// <summary>
        /// Stops all schemas, then clears m_bDzialaj under the permit so that the loop leaves after
        /// its current idle wait. Returns false only when Stop reports a negative count.
        /// </summary>
        public bool Zakoncz()
        {
            if (this.Stop() < 0)
                return false;

            if (m_bSemaforPSZDziala)
                semaforPSZ.WaitOne();

            m_bDzialaj = false;

            if (m_bSemaforPSZDziala)
                semaforPSZ.Release();

            // Cleared after the last release, so the next Start builds a new semaphore instead of
            // waiting on this one.
            m_bSemaforPSZDziala = false;
            return true;
        }

        /// <summary>
        /// Checks a PSZ row and prepares its schema for output. The check fails for a blocked row,
        /// for a PSZ_PSTID of 0, or for a PSZ_PSTID of 1, 2 or 4 with an empty PSZ_Zasob. Text-type
        /// schemas then get their schema text and report schemas their layout bytes. Each failure
        /// is recorded through OstatniBlad and returns false, and the caller then releases the
        /// lock.
        /// </summary>
        private bool TestPSZ(DataRow drPSZ)
        {
            string strPSZNazwa = WalkaZNullami.String2String(drPSZ["PSZ_Nazwa"]);
            byte byPSZID = WalkaZNullami.Byte2Byte(drPSZ["PSZ_ID"]);
            byte byPSZPSTID = WalkaZNullami.Byte2Byte(drPSZ["PSZ_PSTID"]);
            bool bCzyZablokowany = WalkaZNullami.Bool2Bool(drPSZ["PSZ_CzyZablokowany"]);
            string strZasob = WalkaZNullami.String2String(drPSZ["PSZ_Zasob"]);
            int iPlkIdSchematu = WalkaZNullami.Int2Int(drPSZ["PSZ_PLKID"]);

            if (bCzyZablokowany)
            {
                this.OstatniBlad = Napisy.Napis("Zablokowany PSZ:") + " " + strPSZNazwa;
                return false;
            }
            
            if (byPSZPSTID == 0)
            {
                this.OstatniBlad = Napisy.Napis("Brak typu wyniku PSZ:") + " " + strPSZNazwa;
                return false;
            }
            if (byPSZPSTID == 1 || byPSZPSTID == 2 || byPSZPSTID == 4)
            {
                if (strZasob.Length == 0)
                {
                    this.OstatniBlad = Napisy.Napis("Brak definicji zasobu PSZ:") + " " + strPSZNazwa;
                    return false;
                }
            }

            // The branch follows the schema's TypWyniku, not PSZ_PSTID, and the three text output
            // types share one loader.
            if (m_listPSZ[byPSZID].TypWyniku == EnumTypWynikuSpoolera.TekstowaNaZasob ||
                m_listPSZ[byPSZID].TypWyniku == EnumTypWynikuSpoolera.TxtDoPliku ||
                m_listPSZ[byPSZID].TypWyniku == EnumTypWynikuSpoolera.FiskalNaZasob)
            {
                string strSchematBezBazy = "";

                // With PSZ_PLKID 0, the schema text comes from SchematPSZ<PSZ_ID>.txt in
                // Katalogi.PrintSpoolerDane, read as UTF-8; for example, PSZ_ID 7 gives
                // SchematPSZ7.txt. Otherwise the text is fetched from the database by the schema's
                // PLKID.
                if (iPlkIdSchematu == 0)
                {
                    if (!File.Exists(Path.Combine(Katalogi.PrintSpoolerDane, "SchematPSZ" + byPSZID.ToString().Trim() + ".txt")))
                    {
                        this.OstatniBlad = Napisy.Napis("Brak pliku TXT dla PSZ") + ": " + strPSZNazwa;
                        return false;
                    }
                    try
                    {
                        strSchematBezBazy = File.ReadAllText(Path.Combine(Katalogi.PrintSpoolerDane, "SchematPSZ" + byPSZID.ToString().Trim() + ".txt"), Encoding.UTF8);
                    }
                    catch (Exception ex)
                    {
                        this.OstatniBlad = Napisy.Napis("Nie można odczytać pliku") + " " + Path.Combine(Katalogi.PrintSpoolerDane, "SchematPSZ" + byPSZID.ToString().Trim() + ".txt") + " " + Napisy.Napis("dla PSZ") + ": " + strPSZNazwa + '\n' + Napisy.Napis("Szczegóły") + ":\n" + ex.Message;
                        return false;
                    }
                }
                else
                {
                    // An empty result counts as a failed read. Text from the database is decoded
                    // by PobierzZBazyPlikSchematu with the system default encoding, not UTF-8.
                    strSchematBezBazy = PobierzZBazyPlikSchematu(m_listPSZ[byPSZID].PLKID, false);
                    if (strSchematBezBazy.Length == 0)
                    {
                        this.OstatniBlad = Napisy.Napis("Nie udało się odczytać z bazy pliku TXT dla PSZ") + ": " + strPSZNazwa;
                        return false;
                    }
                }

                try
                {
                    // WczytajSchemat parses the text, and any exception it throws fails the test
                    // with its message.
                    m_listPSZ[byPSZID].WczytajSchemat(strSchematBezBazy);
                }
                catch (Exception ex)
                {
                    this.OstatniBlad = Napisy.Napis("Nie udało się zrozumieć pliku schematu") + "\n" + ex.Message;
                    return false;
                }

                // File output needs its target folder. The folder named by Zasob is created if it
                // is missing, and a folder that cannot be created fails the test.
                if (m_listPSZ[byPSZID].TypWyniku == EnumTypWynikuSpoolera.TxtDoPliku)
                {
                    if (!Directory.Exists(m_listPSZ[byPSZID].Zasob))
                    {
                        try 
                        {
                            Directory.CreateDirectory(m_listPSZ[byPSZID].Zasob);
                        }
                        catch (Exception ex)
                        {
                            this.OstatniBlad = Napisy.Napis("Nie można utworzyć folderu") + ": " + m_listPSZ[byPSZID].Zasob + "\n" + ex.Message;
                            return false;
                        }
                    }
                }
            }
            else if (m_listPSZ[byPSZID].TypWyniku == EnumTypWynikuSpoolera.MELLELIA)
            {
                // These bytes end up in PlikMELLELIA and are handed to DrukujRaport at print time.
                byte[] bPlikMELLELIA;

                // Report output needs a layout. It is read from SchematPSZ<id>.mellelia when PLKID is
                // 0, and from the database otherwise.
                if (iPlkIdSchematu == 0)
                {
                    if (!File.Exists(Path.Combine(Katalogi.PrintSpoolerDane, "SchematPSZ" + byPSZID.ToString().Trim() + ".mellelia")))
                    {
                        this.OstatniBlad = Napisy.Napis("Brak pliku MELLELIA dla PSZ") + ": " + strPSZNazwa;
                        return false;
                    }
                    try
                    {
                        bPlikMELLELIA = File.ReadAllBytes(Path.Combine(Katalogi.PrintSpoolerDane, "SchematPSZ" + byPSZID.ToString().Trim() + ".mellelia"));
                    }
                    catch (Exception ex)
                    {
                        this.OstatniBlad = Napisy.Napis("Nie można odczytać pliku") + " " + Path.Combine(Katalogi.PrintSpoolerDane, "SchematPSZ" + byPSZID.ToString().Trim() + ".mellelia") + " " + Napisy.Napis("dla PSZ") + ": " + strPSZNazwa + '\n' + Napisy.Napis("Szczegóły") + ":\n" + ex.Message;
                        return false;
                    }
                }
                else
                {
                    // A null result from the database fails the test. Bytes read from a file skip
                    // the layout check below.
                    bPlikMELLELIA = PobierzZBazyPlikRaportu(m_listPSZ[byPSZID].PLKID, false);
                    if (bPlikMELLELIA == null)
                    {
                        this.OstatniBlad = Napisy.Napis("Nie udało się odczytać z bazy pliku MELLELIA dla PSZ") + ": " + strPSZNazwa;
                        return false;
                    }



                    DateTime dt = DateTime.Now;
                    // The temporary file name joins the parts of the current time with
                    // underscores, without zero padding. Start deletes everything in
                    // Katalogi.PrintSpoolerTemp on its next call.
                    string strNazwaPliku = dt.Year.ToString() + "_" + dt.Month.ToString() + "_" + dt.Day.ToString() + "_" + dt.Hour.ToString() + "_" + dt.Minute.ToString() + "_" + dt.Second.ToString() + "_" + dt.Millisecond.ToString() + ".mellelia";
                    File.WriteAllBytes(Path.Combine(Katalogi.PrintSpoolerTemp, strNazwaPliku), bPlikMELLELIA);

                    XtraReport report = new XtraReport();
                    try
                    {
                        // LoadLayout only checks that the stored bytes load as an XtraReport
                        // layout. The report object is not kept, and an exception fails the test.
                        report.LoadLayout(Path.Combine(Katalogi.PrintSpoolerTemp, strNazwaPliku));
                    }
                    catch (Exception ex)
                    {
                        this.OstatniBlad = Napisy.Napis("Niepowodzenie przy ustawieniu layoutu") + Napisy.Napis("dla PSZ") + ": " + strPSZNazwa + '\n' + Napisy.Napis("Szczegóły") + ":\n" + ex.Message;
                        return false;
                    }
                }

                // The raw bytes, not the loaded report, are kept on the schema.
                m_listPSZ[byPSZID].PlikMELLELIA = bPlikMELLELIA;
            }
            return true;
        }

        /// <summary>
        /// PSZ locks are keyed by the spooler id and RSP locks by DSRID. Each helper returns the
        /// result of SqlBlokady unchanged.
        /// </summary>
        private bool ZalozBlokadePSZ(byte p_byPSZID)
        {
            return SQLDostep.SqlBlokady.Get().Zaloz(EnumTypBlokadySQL.PSZ, p_byPSZID);
        }

        private bool ZdejmijBlokadePSZ(byte p_byPSZID)
        {
            return SQLDostep.SqlBlokady.Get().Zdejmij(EnumTypBlokadySQL.PSZ, p_byPSZID);
        }

        /// <summary>
        /// Taken around order-line generation only when PSZ.DSRLOCK is "1".
        /// </summary>
        private bool ZablokujZadanieSpooleraDlaRachunku(long p_lDSRID)
        {
            return SQLDostep.SqlBlokady.Get().Zaloz(EnumTypBlokadySQL.RSP, p_lDSRID);
        }

        private bool OdblokujZadanieSpooleraDlaRachunku(long p_lDSRID)
        {
            return SQLDostep.SqlBlokady.Get().Zdejmij(EnumTypBlokadySQL.RSP, p_lDSRID);
        }

        /// <summary>
        /// Refills m_dtPSZ from the database. A null data set leaves the table empty but still
        /// returns true, so Start then loads nothing and returns 0.
        /// </summary>
        private bool PobierzListePSZ(bool p_bPominSemafor)
        {
            m_dtPSZ.Clear();
            DataSet dsTmpPSZ = null;

            try
            {
                dsTmpPSZ = PrintSpoolerOperacjeSQL.PobierzListePSZ(p_bPominSemafor);
                if (dsTmpPSZ != null)
                {
                    m_dtPSZ.Merge(dsTmpPSZ.Tables[0]);
                    dsTmpPSZ.Dispose();
                }
            }
            catch (Exception ex)
            {
                this.OstatniBlad = Napisy.Napis("Nie udało się odczytać listy PSZ") + "\r\n" + ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first table of pending bills, or null after recording the error. A null data
        /// set is turned into an exception so that it is reported like any other failure.
        /// SQLDostepException supplies its text through _Opis rather than Message.
        /// </summary>
        private DataTable PobierzListePSL(bool p_bPominSemafor, bool p_bCzyOpoznioneNatychmiast, bool p_bPomijajUkryte)
        {
            try
            {
                DataSet dsPSZ = PrintSpoolerOperacjeSQL.PobierzPSLListe(p_bPominSemafor, p_bCzyOpoznioneNatychmiast, p_bPomijajUkryte);
                if (dsPSZ == null)
                    throw new Exception(Napisy.Napis("Problem z połączeniem do bazy danych"));
                return dsPSZ.Tables[0];
            }
            catch (SQLDostep.SQLDostepException ex)
            {
                this.OstatniBlad = Napisy.Napis("Nie udało się odczytać listy rachunków niezamówionych.") + "\r\n" + ex._Opis;
                return null;
            }
            catch (Exception ex)
            {
                this.OstatniBlad = Napisy.Napis("Nie udało się odczytać listy rachunków niezamówionych.") + "\r\n" + ex.Message;
                return null;
            }
        }


        /// <summary>
        /// Returns null after recording the error when the read throws. PetlaPSZ treats null as a
        /// failed pass for that bill.
        /// </summary>
        private DataSet PobierzPSL(long p_lDSRID, byte p_byPSZID, bool p_bPominSemafor)
        {
            DataSet dsPSL = null;
            try
            {
                dsPSL = PrintSpoolerOperacjeSQL.PobierzPSL(p_lDSRID, p_byPSZID, p_bPominSemafor);
            }
            catch (Exception ex)
            {
                this.OstatniBlad = Napisy.Napis("Nie udało odczytać listy PSL dla rachunku") + p_lDSRID.ToString() + "\r\n" + ex.Message;
            }
            return dsPSL;
        }

        /// <summary>
        /// A result below zero is recorded and returned as is. A missing data set or any exception
        /// gives -10, and every other result gives 1, so a stored value of 0 also counts as
        /// success.
        /// </summary>
        private int spPSL_Generuj(long p_lDSRID, int p_iOPRID, bool p_bPominSemafor)
        {
            try
            {
                DataSet dsPSL = PrintSpoolerOperacjeSQL.spPSL_Generuj(p_lDSRID, p_iOPRID, p_bPominSemafor);
                if (dsPSL != null)
                {
                    int iWynik;
                    // Only the first cell of the first row is read. An empty result table throws
                    // here, and the catch turns that into -10.
                    iWynik = Convert.ToInt32(dsPSL.Tables[0].Rows[0][0]);
                    dsPSL.Dispose();
                    if (iWynik < 0)
                    {
                        this.OstatniBlad = "GenerujPSL = " + iWynik.ToString();
                        return iWynik;
                    }
                }
                else
                    return -10;
            }
            catch (Exception ex)
            {
                this.OstatniBlad = Napisy.Napis("Nie udało się przygotować zamówień dla rachunku") + " " + p_lDSRID.ToString() + "\r\n" + ex.Message;
                return -10;
            }
            return 1;
        }

        /// <summary>
        /// Returns an empty string when the database returns no file, and TestPSZ treats that as a
        /// failure.
        /// </summary>
        private string PobierzZBazyPlikSchematu(int p_PLKID, bool p_bPominSemafor)
        {
            byte[] bBitStrumien = PrintSpoolerOperacjeSQL.PobierzPLK(p_PLKID, p_bPominSemafor);
            if (bBitStrumien == null)
                return "";
            return System.Text.Encoding.Default.GetString(bBitStrumien);
        }

        /// <summary>
        /// Returns whatever PobierzPLK returns, and TestPSZ treats null as a failure.
        /// </summary>
        private byte[] PobierzZBazyPlikRaportu(int p_iIDPliku, bool p_bPominSemafor)
        {
            return PrintSpoolerOperacjeSQL.PobierzPLK(p_iIDPliku, p_bPominSemafor);
        }

        /// <summary>
        /// Body of the background thread. Each pass takes the permit, reads the pending bills,
        /// generates order lines where needed and sends them through every enabled schema. The
        /// permit is released for one second between bills and again after the pass, followed by an
        /// idle wait of about ten seconds. Retry state lives only in the two dictionaries below and
        /// is lost when the thread ends.
        /// </summary>
        private void PetlaPSZ()
        {
            // Zmienne pomocnicze
            bool bStopienSzczegolow_Logowanie = false;              //pokazuje logi pomocnicze
            bool bStopienSzczegolow_BlokudRSP = false;
            bool bStopienSzczegolow_Semafory = true;                // pomija semafory przy operacjach na bazie
            bool bStopienSzczegolow_OpoznioneUsuwajNatychmiast = Parametry.PAR_CzyZamowieniaOpoznioneGenerowacNatychmiast;
            bool bStopienSzczegolow_PokazujRekordyNieWydrukowane = true;
            bool bStopienSzczegolow_ZapisyDoBazyLogowania = false;
            bool bStopienSzczegolow_NatychmiastTestujZle = false;  //gdy wlaczone i wystapi blad na pojedynczym PSZ - to zleci natychmiast jego powtorzenie - uwaga !!! W SKRAJNYM PRZYPADKU MOZE POWSTAC PETLA !!! SUPER ROZWIAZANIE DO TESTOW I USUWANIA DUZEJ ILOSCI ZAMOWIEN DLA JEDNEGO PSZ
            // Backoff data per "<PSZID>_<DSRID>" key. The multiplier counts consecutive failures,
            // up to 30, and dictRecoveryTime holds the earliest time that key may be tried again.
            Dictionary<string, int> dictRecoveryTimeMultipl = new Dictionary<string, int>();
            Dictionary<string, DateTime> dictRecoveryTime = new Dictionary<string, DateTime>();

            // Sprawdzenie parametrów dostępu 
            if (Semafory._WartoscSemafora("PSZ.LOG") == "1")
                bStopienSzczegolow_Logowanie = true;
            // Like PSZ.LOG, these settings are read once when the thread starts, so later changes
            // do not affect the running loop.
            if (Semafory._WartoscSemafora("PSZ.DSRLOCK") == "1")
                bStopienSzczegolow_BlokudRSP = true;
            // PSZ.USESEM "1" clears the flag that is passed to the database calls as their
            // skip-semaphore argument. By default they skip semaphores, and "1" makes them use
            // them.
            if (Semafory._WartoscSemafora("PSZ.USESEM") == "1")
                bStopienSzczegolow_Semafory = false;
            if (Semafory._WartoscSemafora("PSZ.NOQ") == "1")
                bStopienSzczegolow_NatychmiastTestujZle = true;
            // PSZ.PrintHidden "1" clears the value passed to PobierzListePSL as p_bPomijajUkryte.
            if (Semafory._WartoscSemafora("PSZ.PrintHidden") == "1")
                bStopienSzczegolow_PokazujRekordyNieWydrukowane = false;
            if (Semafory._WartoscSemafora("PSZ.ShowOrd1") == "1")
                bStopienSzczegolow_ZapisyDoBazyLogowania = true;

            ZLog(Napisy.Napis("Start pętli głównej"));

            // Pętla główna programu!
            int iImobile = 0;
            while (m_bDzialaj)
            {
                // The permit is held during the list read and during each bill, so Start and Stop
                // can only change the schemas between bills or during the idle wait.
                semaforPSZ.WaitOne();

                DataTable dtPSLLista = this.PobierzListePSL(bStopienSzczegolow_Semafory, bStopienSzczegolow_OpoznioneUsuwajNatychmiast, bStopienSzczegolow_PokazujRekordyNieWydrukowane);
                // An empty list is not an error, but it does not reset iImobile either; only a
                // non-empty read does.
                if (dtPSLLista == null)
                {
                    ZLog(Napisy.Napis("Blad przy odczycie listy rachunków do obsłużenia."));
                    iImobile++;
                    // On the 101st consecutive failed read, the loop gives back the permit so
                    // Zakoncz can stop all schemas and clear m_bDzialaj. It then retakes the
                    // permit so the release after the list stays paired, and the while condition
                    // ends the loop after the idle wait.
                    if (iImobile > ILEKOLEJNYCHBLEDOWSQLTOLEROWAC)
                    {
                        ZLog(Napisy.Napis("Przekroczono dozwoloną ilość kolejnych błędów - zatrzymanie."));
                        semaforPSZ.Release();
                        Zakoncz();
                        semaforPSZ.WaitOne();
                    }
                }
                else if (dtPSLLista.Rows.Count > 0)
                {
                    ZLog("Pobrana lista PSL. Ilosc = " + dtPSLLista.Rows.Count, bStopienSzczegolow_Logowanie);

                    //usuwanie z listy rachunkow, ktore zostana zadysponowane
                    long lDSRIDPoprzedni = 0;
                    // Rows are only marked as deleted inside the foreach and are removed by
                    // AcceptChanges afterwards. A row whose PSZID has no loaded schema is dropped.
                    // So is a row that repeats the DSRID of the last kept row, because the inner
                    // loop below already visits every schema for a bill. Example: 5/2, 5/3, 6/2
                    // (DSRID/PSZID) keeps the first and third rows.
                    foreach (DataRow dr in dtPSLLista.Rows)
                    {
                        // Rows with PSZID 0 bypass both filters and do not update lDSRIDPoprzedni.
                        if (WalkaZNullami.Byte2Byte(dr["PSZID"]) > 0)
                        {
                            if (!m_listPSZ.ContainsKey(Convert.ToByte(dr["PSZID"])))
                            {
                                dr.Delete();
                                continue;
                            }
                            if (WalkaZNullami.Long2Long(dr["DSRID"]) == lDSRIDPoprzedni)
                            {
                                dr.Delete();
                                continue;
                            }
                            lDSRIDPoprzedni = Convert.ToInt64(dr["DSRID"]);
                        }
                    }
                    dtPSLLista.AcceptChanges();
                    
                    ZLog("Ilosc po filtrowaniu = " + dtPSLLista.Rows.Count, bStopienSzczegolow_Logowanie);

                    //jest cos do roboty
                    iImobile = 0;
                    for (int iRachunkiWLiscie = 0; iRachunkiWLiscie < dtPSLLista.Rows.Count; iRachunkiWLiscie++)
                    {
                        DataRow drRachunek = dtPSLLista.Rows[iRachunkiWLiscie];

                        //klucz do słownika
                        long lDSRID = WalkaZNullami.Long2Long(drRachunek["DSRID"]);
                        byte byPSZIDRachunku = WalkaZNullami.Byte2Byte(drRachunek["PSZID"]);
                        string strKluczSlownika = String.Empty;
                        // The key is "<PSZID>_<DSRID>", so PSZID 3 and DSRID 1234 give "3_1234".
                        // Rows with PSZID 0 get an empty key and are never delayed.
                        if (byPSZIDRachunku > 0)
                            strKluczSlownika = byPSZIDRachunku.ToString().Trim() + "_" + lDSRID.ToString().Trim();

                        ZLog("Rachunek = " + lDSRID, bStopienSzczegolow_Logowanie);

                        // The bill is handled when it has no key, has no recorded retry time, or
                        // its retry time has passed. Otherwise it is skipped in this pass, but the
                        // one-second release and sleep below still happen.
                        if (strKluczSlownika.Length <= 0 || !dictRecoveryTime.ContainsKey(strKluczSlownika) || !(DateTime.Now < dictRecoveryTime[strKluczSlownika]))
                        {

                            bool bObslugaNiepowiodla = false;
                            // CzyGenerowacZamowienie true means the order lines must be generated
                            // first; false means printing can start at once.
                            bool bZamowionoSciagRsp = !WalkaZNullami.Bool2Bool(drRachunek["CzyGenerowacZamowienie"]);

                            //generowanie linijek PSL, jezeli nie bylo jeszcze przygotowane
                            if (!bZamowionoSciagRsp)
                            {
                                ZLog("Generowanie linijek zamowienia", bStopienSzczegolow_Logowanie);
                                bool bZablokowanoRSP = false;
                                // Without PSZ.DSRLOCK, the RSP lock is treated as taken.
                                if (bStopienSzczegolow_BlokudRSP)
                                    bZablokowanoRSP = this.ZablokujZadanieSpooleraDlaRachunku(lDSRID);
                                else
                                    bZablokowanoRSP = true;

                                if (bZablokowanoRSP)
                                {
                                    int iPSL_Generuj = this.spPSL_Generuj(lDSRID, 1, bStopienSzczegolow_Semafory);
                                    if (iPSL_Generuj > 0)
                                    {
                                        ZLog("Przygotowano wydruk", bStopienSzczegolow_Logowanie);
                                        bZamowionoSciagRsp = true;
                                    }
                                    else
                                    {
                                        ZLog("Nie udało się przygotować wydruku", bStopienSzczegolow_Logowanie);
                                        // A positive result lets printing follow in the same pass.
                                        // A result below -1, including the -10 for read errors,
                                        // marks the bill as failed and starts backoff. A result of
                                        // -1 only leaves the bill for a later pass.
                                        if (iPSL_Generuj < -1)
                                            bObslugaNiepowiodla = true;
                                    }
                                    // When locking is used, the RSP lock is released whether
                                    // generation succeeded or not, and a failed release is
                                    // recorded as an error.
                                    if (bStopienSzczegolow_BlokudRSP)
                                        if (!this.OdblokujZadanieSpooleraDlaRachunku(lDSRID))
                                            this.OstatniBlad = Napisy.Napis("Nie udało się odblokować rachunku") + " " + lDSRID.ToString();
                                        else
                                            ZLog("Odblokowano rachunek", bStopienSzczegolow_Logowanie);
                                }
                                else
                                    ZLog("Nie udało się zablokować rachunku", bStopienSzczegolow_Logowanie);
                            }

                            if (bZamowionoSciagRsp)
                            {
                                ZLog("Wygenerowane linijki zamowienia", bStopienSzczegolow_Logowanie);
                                // Every PSZ row is tried for the bill, not only the PSZID of the
                                // list row. PobierzPSL returns this bill's lines for that schema,
                                // and a schema with no lines is skipped.
                                for (int i = 0; i < m_dtPSZ.Rows.Count; i++)
                                {
                                    DataRow drPSZ = m_dtPSZ.Rows[i];
                                    string strPSZNazwa = WalkaZNullami.String2String(drPSZ["PSZ_Nazwa"]);

                                    int iIlePSZÓWNaRaz = 1;
                                    // A name ending in "*" followed by one digit sets the number
                                    // of copies, so "Bar*3" gives 3. A name of two characters or
                                    // fewer, a non-digit after "*", or a 0 falls back to 1.
                                    // Because only one digit is read, 9 is the largest count
                                    // reached.
                                    if (strPSZNazwa.Length > 2 && strPSZNazwa.Substring(strPSZNazwa.Length - 2, 1) == "*")
                                    {
                                        if (!int.TryParse(strPSZNazwa.Substring(strPSZNazwa.Length - 1, 1), out iIlePSZÓWNaRaz))
                                            iIlePSZÓWNaRaz = 1;
                                        if (iIlePSZÓWNaRaz < 1 || iIlePSZÓWNaRaz > 10)
                                            iIlePSZÓWNaRaz = 1;
                                    }

                                    // Petle wuchodzace dla ilosci zamowien do wydruku
                                    byte byPSZID = WalkaZNullami.Byte2Byte(drPSZ["PSZ_ID"]);

                                    // A PSZ row whose schema failed to load in Start has no entry
                                    // here and is skipped.
                                    if (m_listPSZ.ContainsKey(byPSZID))
                                    {
                                        if (!m_listPSZ[byPSZID].Wlaczony)    //po podniesieniu semafora cos go wylaczylo, a tu jeszcze obiekt tego listPSZ istnieje, ale jest wylaczony
                                        {
                                            ZLog("Wyłączony PSZ  = " + strPSZNazwa, bStopienSzczegolow_Logowanie);
                                            continue;
                                        }

                                        ZLog("Czytanie linijek dla PSZ = " + strPSZNazwa, bStopienSzczegolow_Logowanie);

                                        //pobranie danych do wydruku dla danego rachunku i PSZ
                                        DataSet dsPSL = this.PobierzPSL(lDSRID, byPSZID, bStopienSzczegolow_Semafory);

                                        // A missing data set or table marks the bill as failed,
                                        // while an empty table only means this schema has nothing
                                        // to print.
                                        if (dsPSL == null || dsPSL.Tables.Count == 0)
                                        {
                                            ZLog("Nie udało się odczytać tabeli", bStopienSzczegolow_Logowanie);
                                            bObslugaNiepowiodla = true;
                                            if (dsPSL != null)
                                                dsPSL.Dispose();
                                            continue;
                                        }

                                        if (dsPSL.Tables[0].Rows.Count == 0)
                                        {
                                            ZLog("Brak linijek", bStopienSzczegolow_Logowanie);
                                            dsPSL.Dispose();
                                            continue;
                                        }

                                        ZLog("Wczytanie danych do schematu", bStopienSzczegolow_Logowanie);

                                        bool bSchematWykonany = false;
                                        // WczytajDane loads the lines into the schema before any
                                        // output. For the text types, PodajTrescWydruku then
                                        // renders them.
                                        m_listPSZ[byPSZID].WczytajDane(dsPSL);

                                        if (m_listPSZ[byPSZID].TypWyniku == EnumTypWynikuSpoolera.TekstowaNaZasob || m_listPSZ[byPSZID].TypWyniku == EnumTypWynikuSpoolera.TxtDoPliku || m_listPSZ[byPSZID].TypWyniku == EnumTypWynikuSpoolera.FiskalNaZasob)
                                        {
                                            ZLog("Obsluga schematu TXT", bStopienSzczegolow_Logowanie);
                                            bSchematWykonany = true;

                                            string strTrescWydruku = "";
                                            try
                                            {
                                                strTrescWydruku = m_listPSZ[byPSZID].PodajTrescWydruku(bStopienSzczegolow_ZapisyDoBazyLogowania);
                                            }
                                            catch (Exception ex)
                                            {
                                                OstatniBlad = '[' + byPSZID.ToString() + ']' + Napisy.Napis("Błąd w schemacie") + ": " + ex.Message;
                                                strTrescWydruku = null;
                                            }                                            

                                            // An exception during rendering leaves a null text,
                                            // which marks the row as failed without any output
                                            // attempt.
                                            if (strTrescWydruku == null)
                                            {                        
                                                ZLog("Brak treści wydruku", bStopienSzczegolow_Logowanie);                                                
                                                drRachunek["CzyBlad"] = true;
                                            }
                                            else
                                            {
                                                //tutaj jest wywolanie zewnetrznych kopiarek i drukarek w wersji tekstowej
                                                try
                                                {
                                                    if (m_listPSZ[byPSZID].TypWyniku == EnumTypWynikuSpoolera.TekstowaNaZasob)
                                                    {
                                                        // A Zasob containing a backslash is treated as a
                                                        // path and the text is copied there; otherwise it is
                                                        // printed to Zasob. Each copy number from 1 to N is
                                                        // passed on, and the first failed copy stops the
                                                        // rest.
                                                        if (m_listPSZ[byPSZID].Zasob.IndexOf(@"\") >= 0) //kopiowanie na UNC
                                                        {
                                                            ZLog("Drukarka tekstowa - kopiowanie", bStopienSzczegolow_Logowanie);
                                                            bool bOpsugaZZ = false;
                                                            for (int ileRazy = 1; ileRazy <= iIlePSZÓWNaRaz; ileRazy++)
                                                            {
                                                                bOpsugaZZ = !PrintSpoolerWykonanie.KopiujDoZasobu(m_listPSZ[byPSZID].Zasob, strTrescWydruku, ileRazy);
                                                                if (bOpsugaZZ)
                                                                    break;
                                                            }                                                            
                                                            // CzyBlad reflects the last copy attempted, which is
                                                            // the failed one if any failed.
                                                            drRachunek["CzyBlad"] = bOpsugaZZ;
                                                        }
                                                        else //drukowac na drukarke
                                                        {
                                                            ZLog("Drukarka tekstowa - drukowanie", bStopienSzczegolow_Logowanie);
                                                            bool bOpsugaZZ = false;
                                                            for (int ileRazy = 1; ileRazy <= iIlePSZÓWNaRaz; ileRazy++)
                                                            {
                                                                bOpsugaZZ = !PrintSpoolerWykonanie.DrukujDoZasobu(m_listPSZ[byPSZID].Zasob, strTrescWydruku, ileRazy);
                                                                if (bOpsugaZZ)
                                                                    break;
                                                            }                                                        
                                                            drRachunek["CzyBlad"] = bOpsugaZZ;
                                                        }
                                                    }
                                                    else if (m_listPSZ[byPSZID].TypWyniku == EnumTypWynikuSpoolera.TxtDoPliku)
                                                    {
                                                        ZLog("Plik tekstowy", bStopienSzczegolow_Logowanie);
                                                        bool bOpsugaZZ = false;
                                                        for (int ileRazy = 1; ileRazy <= iIlePSZÓWNaRaz; ileRazy++)
                                                        {
                                                            bOpsugaZZ = !PrintSpoolerWykonanie.KopiujDoZasobu(m_listPSZ[byPSZID].Zasob, strTrescWydruku, ileRazy);
                                                            if (bOpsugaZZ)
                                                                break;
                                                        }
                                                        drRachunek["CzyBlad"] = bOpsugaZZ;
                                                    }
                                                    else if (m_listPSZ[byPSZID].TypWyniku == EnumTypWynikuSpoolera.FiskalNaZasob)
                                                    {
                                                        ZLog("Drukarka fiskalna", bStopienSzczegolow_Logowanie);
                                                        bool bOpsugaZZ = false;
                                                        for (int ileRazy = 1; ileRazy <= iIlePSZÓWNaRaz; ileRazy++)
                                                        {
                                                            // The fiscal printer call always passes 1 as its
                                                            // third argument, next to the copy number.
                                                            bOpsugaZZ = !PrintSpoolerWykonanie.DrukujNaDF(m_listPSZ[byPSZID].Zasob, strTrescWydruku, 1, ileRazy);
                                                            if (bOpsugaZZ)
                                                                break;
                                                        }
                                                        drRachunek["CzyBlad"] = bOpsugaZZ;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    OstatniBlad = ex.Message;
                                                    drRachunek["CzyBlad"] = true;
                                                }
                                                ZLog("Zakonczone generowanie wydruku/pliku", bStopienSzczegolow_Logowanie);
                                            }
                                        }
                                        else if (m_listPSZ[byPSZID].TypWyniku == EnumTypWynikuSpoolera.MELLELIA)
                                        {
                                            ZLog("Obsluga schematu RAP", bStopienSzczegolow_Logowanie);
                                            //MELLELIA
                                            bSchematWykonany = true;
                                            bool bSchematPrzerwanyPrzezBlad = false;

                                            //drukowany jest dataset i layout
                                            for (int ileRazy = 1; ileRazy <= iIlePSZÓWNaRaz; ileRazy++)
                                            {
                                                // The same dsPSL and layout bytes go to every copy,
                                                // and the data set is disposed only after the
                                                // removal step below.
                                                try
                                                {
                                                    bSchematPrzerwanyPrzezBlad = !PrintSpoolerWykonanie.DrukujRaport(m_listPSZ[byPSZID].Zasob, m_listPSZ[byPSZID].PlikMELLELIA, dsPSL, ileRazy);
                                                }
                                                catch (Exception ex)
                                                {
                                                    OstatniBlad = ex.Message;
                                                    bSchematPrzerwanyPrzezBlad = true;
                                                }
                                                if (bSchematPrzerwanyPrzezBlad) 
                                                    break;
                                            }
                                            // CzyBlad is set here, so either an exception or a
                                            // false result from DrukujRaport marks the report as
                                            // failed.
                                            drRachunek["CzyBlad"] = bSchematPrzerwanyPrzezBlad;
                                            ZLog("Zakonczone generowanie raportu", bStopienSzczegolow_Logowanie);
                                        }
                                        else if (m_listPSZ[byPSZID].TypWyniku == EnumTypWynikuSpoolera.NieWykonuj)
                                        {
                                            // NieWykonuj produces no output, but its lines are
                                            // still removed below, so only their status changes.
                                            bSchematWykonany = true;
                                            drRachunek["CzyBlad"] = false;
                                            ZLog("Tylko zmiana statusu", bStopienSzczegolow_Logowanie);
                                        }

                                        //usuniecie z PSL
                                        if (bSchematWykonany)
                                        {
                                            // A TypWyniku that matches none of the branches leaves
                                            // bSchematWykonany false, so its lines are neither
                                            // removed nor counted as a failure.
                                            ZLog("Była obsługa", bStopienSzczegolow_Logowanie);
                                            // CzyBlad holds the value just set for this schema. A
                                            // failure flags the key for backoff and keeps the
                                            // lines for the next try.
                                            if (WalkaZNullami.Bool2Bool(drRachunek["CzyBlad"]))
                                            {
                                                ZLog("Był błąd obsługi", bStopienSzczegolow_Logowanie);
                                                bObslugaNiepowiodla = true;
                                            }
                                            else
                                            {
                                                ZLog("Nie było błędu obsługi", bStopienSzczegolow_Logowanie);
                                                try
                                                {
                                                    // The printed lines are removed for this bill and
                                                    // schema. On success the backoff entries are
                                                    // cleared, so the next failure starts again at 10 s.
                                                    // The key used comes from the list row's PSZID, not
                                                    // from byPSZID.
                                                    if (!PrintSpoolerOperacjeSQL.UsunPSL(lDSRID, byPSZID))
                                                    {
                                                        OstatniBlad = '[' + byPSZID.ToString() + ']' + Napisy.Napis("Nie udało się oczyścić bazy zamówienia dla rachunku") + ": " + lDSRID.ToString();
                                                        drRachunek["CzyBlad"] = true;
                                                        bObslugaNiepowiodla = true;
                                                    }
                                                    else
                                                    {
                                                        ZLog("Usunięto z PSL", bStopienSzczegolow_Logowanie);
                                                        if (strKluczSlownika.Length > 0)
                                                        {
                                                            if (dictRecoveryTime.ContainsKey(strKluczSlownika))
                                                                dictRecoveryTime.Remove(strKluczSlownika);
                                                            if (dictRecoveryTimeMultipl.ContainsKey(strKluczSlownika))
                                                                dictRecoveryTimeMultipl.Remove(strKluczSlownika);
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // An exception here sets only the row's CzyBlad and
                                                    // leaves bObslugaNiepowiodla as it was.
                                                    OstatniBlad = '[' + byPSZID.ToString() + ']' + Napisy.Napis("Nie udało się oczyścić bazy zamówienia dla rachunku") + ": " + lDSRID.ToString() + " " + ex.Message;
                                                    drRachunek["CzyBlad"] = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            ZLog("Nie było obsługi", bStopienSzczegolow_Logowanie);
                                        }

                                        if (dsPSL != null)
                                            dsPSL.Dispose();
                                    }
                                }
                                // After any failed schema, and unless PSZ.NOQ is set, the
                                // multiplier grows by one up to 30 and the wait becomes multiplier
                                // × 10 s, giving 10 s, 20 s, 30 s and so on up to 300 s. Keys that
                                // are empty are simply tried again on the next pass.
                                if (bObslugaNiepowiodla && bStopienSzczegolow_NatychmiastTestujZle == false && strKluczSlownika.Length > 0)
                                {
                                    if (dictRecoveryTimeMultipl.ContainsKey(strKluczSlownika))
                                        dictRecoveryTimeMultipl[strKluczSlownika] = Math.Min(dictRecoveryTimeMultipl[strKluczSlownika] + 1, 30);
                                    else
                                        dictRecoveryTimeMultipl.Add(strKluczSlownika, 1);

                                    if (dictRecoveryTime.ContainsKey(strKluczSlownika))
                                        dictRecoveryTime[strKluczSlownika] = DateTime.Now.AddSeconds(dictRecoveryTimeMultipl[strKluczSlownika] * 10);
                                    else
                                        dictRecoveryTime.Add(strKluczSlownika, DateTime.Now.AddSeconds(dictRecoveryTimeMultipl[strKluczSlownika] * 10));
                                }
                            }
                        }

                        ZLog("Release/sleep/waitone - poczatek", bStopienSzczegolow_Logowanie);
                        // The permit is given up for one second between bills so that Start or
                        // Stop can run, then retaken before the next bill or the final release.
                        semaforPSZ.Release();
                        Thread.Sleep(1000);
                        semaforPSZ.WaitOne();
                        ZLog("Release/sleep/waitone - koniec", bStopienSzczegolow_Logowanie);
                    }
                }

                ZLog("Release po liscie PSL", bStopienSzczegolow_Logowanie);
                // Pairs with the WaitOne at the top of the pass, or with the retake after the last
                // bill, and leaves the permit free during the idle wait.
                semaforPSZ.Release();

                // Uśpienie programu na jakiś czas, w którym można przerwać pętlę
                ZLog("Spij", bStopienSzczegolow_Logowanie);
 
                // Waits about 10 s in 100 ms steps, and keeps waiting without limit while
                // m_Wstrzymuj is true. Setting m_Pobudka ends the wait at the next step and clears
                // both flags; when bStopienSzczegolow_Semafory is true, one extra second is slept
                // first.
                for (int iWait = 0; iWait < ILEMILISEKUNDSPAC || m_Wstrzymuj; iWait += 100)
                {
                    if (m_Pobudka)
                    {
                        if (bStopienSzczegolow_Semafory)
                            Thread.Sleep(1000);
                        ZLog("Pobudka", bStopienSzczegolow_Logowanie);
                        m_Pobudka = false;
                        m_Wstrzymuj = false;
                        break;
                    }
                    Thread.Sleep(100);
                }                
                ZLog("Obudzil sie", bStopienSzczegolow_Logowanie);
            }

            ZLog("Zakonczyl dzialanie", bStopienSzczegolow_Logowanie);
        }

        /// <summary>
        /// Set from outside to cut the current idle wait short. Only the loop thread reads it and
        /// clears it.
        /// </summary>
        public bool m_Pobudka { get; set; }
        /// <summary>
        /// While true, the idle wait keeps going past 10 s until m_Pobudka is set, and the loop
        /// clears it on wake-up.
        /// </summary>
        public bool m_Wstrzymuj { get; set; }

    }    
}
