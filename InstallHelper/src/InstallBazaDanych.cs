/*
 * Creates, updates or restores the application database by building a command line for the
 * external S4HdbStart.exe tool and then, for create and update, running the database start
 * procedure over SQL. Each public entry point copies server, database, user and password from an
 * OpisBazyDanych into the instance fields, and the later steps read only those fields, so the copy
 * must come first. ZainstalujBaze asks Pomocnik to start the SQL Server service, runs the tool in
 * update or create mode, then calls SqlKomendyInstallHelper.StartBazy. The demonstration install
 * runs the tool with a restore action, then repairs the database and updates it through
 * AktualizujBazeDanych.
 */
using System;
using System.ServiceProcess;
using System.Data.SqlClient;
using System.IO;


namespace InstallHelper
{
    public class InstallBazaDanych
    {
        private LogowanieInstallHelpera _log = new LogowanieInstallHelpera();
        private IntPtr _parentWindowHandler = IntPtr.Zero;

        public InstallBazaDanych()
        { }

        public InstallBazaDanych(IntPtr windowHandler)
        {
            _parentWindowHandler = windowHandler;
        }

        /// <summary>
        /// Database name, instance, user and password start from these defaults. Each public entry
        /// point given a non-null description overwrites them, and the new values stay for any
        /// later call on the same object.
        /// </summary>
        private String m_strBaza = StaleAktualizacji.DOMYSLNA_NAZWA_BAZY_DANYCH;

        /// <summary>
        /// Short instance name. PobierzNazweInstancji turns it into the server name used for the
        /// tool and for connections, while the raw value builds the service name in ZainstalujBaze.
        /// </summary>
        String m_strInstancja = "sqlexpress"; 
        
        String m_strUzytkownik = "sa";
      
        String m_strHaslo = "<SA_PASSWORD>";

        /// <summary>
        /// Data file folder set by UstawKatalog. When non-empty it is sent as -f in create and
        /// demonstration modes and is not sent in update mode.
        /// </summary>
        String m_strKatalog = String.Empty;

        String m_strCollation = String.Empty;


        /// <summary>
        /// Builds a fresh description from the current fields on every read, so it reflects
        /// whatever the last entry point copied in.
        /// </summary>
        private OpisBazyDanych AktualnyOpisBazyDanych
        {
            get
            {
                OpisBazyDanych opisBazy = new OpisBazyDanych();
                opisBazy.Serwer = InstanceNameHelper.PobierzNazweInstancji(m_strInstancja);
                opisBazy.NazwaBazyDanych = m_strBaza;
                opisBazy.Uzytkownik = m_strUzytkownik;
                opisBazy.Haslo = m_strHaslo;
                return opisBazy;
            }
        }

        /// <summary>
        /// Writes start and end log entries around the connection request and around the repair
        /// call, so a start entry with no matching end entry shows which step did not finish.
        /// </summary>
        private void NaprawBazePoAktualizacji(OpisBazyDanych opisBazy){
            _log.Zapisz(Wspolne.Napis("Polaczenie dla naprawy - poczatek"));            
            SqlPolaczenieInstallHelpera polaczenie = opisBazy.PobierzPolaczenie();
            _log.Zapisz(Wspolne.Napis("Polaczenie dla naprawy - koniec"));            
            _log.Zapisz(Wspolne.Napis("Procedura naprawy - poczatek"));            
            SqlKomendyInstallHelper.NaprawBazePoAktualizacji(polaczenie);
            _log.Zapisz(Wspolne.Napis("Procedura naprawy - koniec"));
        }

        /// <summary>
        /// p_iWynik ends as the tool's exit code, or -100 when S4HdbStart.exe is not found. The
        /// start procedure runs in both cases, and its own result is not checked.
        /// </summary>
        private OpisBazyDanych ZainstalujBaze(bool czyAktualizacja, string strKatalogArchiwizacji,out int p_iWynik)
        {
            p_iWynik = 0;

            // With the default instance the quoted name is "sql server (sqlexpress)". The quotes
            // keep the name with spaces together as one argument.
            Pomocnik.UruchomSerwis(String.Format("\"sql server ({0})\"", m_strInstancja));

            String nazwaInstancji = InstanceNameHelper.PobierzNazweInstancji(m_strInstancja);

            String strParametry = String.Empty;

            int iWynik = -1000;


            // A relative path, so the check looks in the process's current directory rather than
            // the program folder.
            if (File.Exists("S4HdbStart.exe"))
            {

                SqlPolaczenieInstallHelpera polaczenie = new SqlPolaczenieInstallHelpera();
                SzyfrowanieDESInstallHelpera szyfr = new SzyfrowanieDESInstallHelpera();
                // Only the encrypted form of the password goes on the command line.
                string hasloZaszyfrowane = szyfr.SzyfrujString(m_strHaslo);

                // Every mode starts with -s server -u user -p encrypted password -d database; with
                // the defaults the user is sa and the database is DOMYSLNA_NAZWA_BAZY_DANYCH.
                strParametry = string.Format("-s {0} -u {1} -p {2} -d {3} ",
                                nazwaInstancji, m_strUzytkownik, hasloZaszyfrowane, m_strBaza);


                if (czyAktualizacja)
                {
                    //domyslny katalog z kopia archiwalna bazy
                    strParametry += " -a BACKUPNOMSGUPDATELOG ";
                    if (!String.IsNullOrEmpty(strKatalogArchiwizacji))
                    {
                        // The backup folder is wrapped in single quotes, while the -f folder below
                        // uses double quotes.
                        strParametry += String.Format(" -b '{0}' ", strKatalogArchiwizacji);
                    }                    
                }
                else
                {
                    strParametry += " -a CREATELOG ";

                    if (!String.IsNullOrEmpty(m_strKatalog))
                    { 
                        strParametry += " -f \"" + m_strKatalog + "\" ";
                    }
                }

                // The mere presence of en.sem in the current directory adds -l US.
                if (File.Exists("en.sem"))
                {
                    strParametry += " -l US ";
                }
               
                // The full parameter string, including the encrypted password, is logged only when
                // the sqlpass semaphore is set.
                if(Wspolne._CzySemafor("sqlpass"))
                    _log.Zapisz("Parametry uruchomieniowe S4HdbStart: " + strParametry);
                iWynik = Pomocnik.Uruchom("S4HdbStart.exe", strParametry);
                p_iWynik = iWynik;
            }
            else
            {
                p_iWynik = -100;
                _log.Zapisz("Brak pliku S4HdbStart.exe"); 
            }
            
            // The returned description carries the resolved server name and the plain password
            // from the fields.
            OpisBazyDanych opisBazyOut = new OpisBazyDanych();
            opisBazyOut.Serwer = nazwaInstancji;
            opisBazyOut.NazwaBazyDanych = m_strBaza;
            opisBazyOut.Uzytkownik = m_strUzytkownik;
            opisBazyOut.Haslo = m_strHaslo;
            _log.Zapisz("Uruchomienie procedury startowej bazy danych");
            SqlKomendyInstallHelper.StartBazy(opisBazyOut.PobierzPolaczenie());
            _log.Zapisz("Procedura startowa zakończona");
            return opisBazyOut;
        }

        /// <summary>
        /// Returns -200 for a null description without touching the fields. Otherwise it returns
        /// the tool's exit code, or -100 when the tool is missing.
        /// </summary>
        public int AktualizujBazeDanych(OpisBazyDanych opisBazy, string strKatalogArchiwizacji)
        {
            if (opisBazy == null)
            {
                return -200;
            }

            m_strBaza = opisBazy.NazwaBazyDanych;
            m_strInstancja = opisBazy.Serwer;
            m_strUzytkownik = opisBazy.Uzytkownik;
            m_strHaslo = opisBazy.Haslo;

            _log.Zapisz("Wywołanie aktualizacji bazy danych");

            Int32 iWynik = 0;
            // Runs in update mode; the description that ZainstalujBaze returns is dropped here.
            ZainstalujBaze(true, strKatalogArchiwizacji,out iWynik);
            
            return iWynik;
        }

        /// <summary>
        /// A null description keeps the current fields. Returns null when the tool exits non-zero
        /// or is missing (-100); otherwise it returns a new description built from the fields.
        /// </summary>
        public OpisBazyDanych InstalujBaze(OpisBazyDanych opisBazy, string strKatalogArchiwizacji)
        {
            Int32 iWynik = 0;
            OpisBazyDanych opisBazyOut = new OpisBazyDanych();
            if (opisBazy != null)
            {
                m_strBaza = opisBazy.NazwaBazyDanych;
                m_strInstancja = opisBazy.Serwer;
                m_strUzytkownik = opisBazy.Uzytkownik;
                m_strHaslo = opisBazy.Haslo;
            }
            opisBazyOut=ZainstalujBaze(false, strKatalogArchiwizacji,out iWynik);
            if (iWynik != 0)
            {
                _log.Zapisz("Tworzenie bazy danych nie powiodło się, kod: " + iWynik);
                return null;
            }
            return AktualnyOpisBazyDanych;
        }

        public void InstalujBazeDemonstracyjna(OpisBazyDanych opisBazy, string plikBazyDemonstracyjnej)
        {
            int iWynik=0;
            OpisBazyDanych opisBazyOut=new OpisBazyDanych();
            if (opisBazy != null)
            {
                m_strBaza = opisBazy.NazwaBazyDanych;
                m_strInstancja = opisBazy.Serwer;
                m_strUzytkownik = opisBazy.Uzytkownik;
                m_strHaslo = opisBazy.Haslo;
            }

            String nazwaInstancji = InstanceNameHelper.PobierzNazweInstancji(m_strInstancja);


            if (File.Exists("S4HdbStart.exe"))
            {

                SqlPolaczenieInstallHelpera polaczenie = new SqlPolaczenieInstallHelpera();
                SzyfrowanieDESInstallHelpera szyfr = new SzyfrowanieDESInstallHelpera();
               
                string hasloZaszyfrowane = szyfr.SzyfrujString(m_strHaslo);

                // The database name here is the fixed demonstration name, not m_strBaza.
                string strParametry = string.Format("-s {0} -u {1} -p {2} -d {3} ",
                    nazwaInstancji, m_strUzytkownik, hasloZaszyfrowane, StaleAktualizacji.DOMYSLNA_NAZWA_BAZY_DEMONSTRACYJNEJ);

                strParametry += " -a RESTORENOMSGUPDATELOG ";

                // The backup file argument is always added, even when plikBazyDemonstracyjnej is
                // empty.
                strParametry += string.Format(" -b '{0}' ", plikBazyDemonstracyjnej);

                if (!string.IsNullOrEmpty(m_strKatalog))
                {
                    strParametry += " -f \"" + m_strKatalog + "\" ";
                }

                if (File.Exists("en.sem"))
                {
                    strParametry += " -l US ";
                }


                if (Wspolne._CzySemafor("sqlpass"))
                    _log.Zapisz("Parametry uruchomieniowe S4HdbStart: " + strParametry);


                iWynik = Pomocnik.Uruchom("S4HdbStart.exe", strParametry);

            }
            else
            {
                _log.Zapisz("Brak pliku S4HdbStart.exe"); 
            }

            // Repair and structure update run whether or not the tool was found or succeeded.
            NaprawianieBazy.NaprawBaze(opisBazy, string.Empty,EnumSposobAktualizacji.Brak);

            _log.Zapisz("Aktualizacja struktury bazy danych");

            // With a null opisBazy this call returns -200 and changes nothing; its result is
            // ignored here.
            AktualizujBazeDanych(opisBazy, String.Empty);

            _log.Zapisz("Aktualizacja struktury bazy danych zakończona");

            _log.Zapisz("Aktualizacja bazy danych zakończona");
        }

        public void UstawCollation(string collation)
        {
            m_strCollation = collation;
        }

        /// <summary>
        /// Must be called before InstalujBaze or InstalujBazeDemonstracyjna, which read the folder
        /// when they build the command line.
        /// </summary>
        public void UstawKatalog(String katalogPlikow)
        {
            m_strKatalog = katalogPlikow;
        }
    }
}
