/*
 * Runs an unattended SQL Server Express installation configured through the setter methods, which
 * must be called before Instaluj. Instaluj chooses between two install paths by the exact text of
 * the version setting. For "SQL Express 2005" it extracts the package to a temp folder, runs the
 * extracted setup.exe, deletes the folder, and sets the SQL Browser service to start
 * automatically, then starts it. Any other value runs a newer-style Express installer directly. A
 * non-zero setup exit code returns null; otherwise it returns a description of the sa login for
 * localhost\instance.
 */
using System;
using System.IO;

namespace InstallHelper
{
    /// <summary>
    /// Wprowadzenie instalacji SQL serwera dla metody wywoływanej.
    /// </summary>
    public class InstallSqlServer
    {

        #region Zmienne prywatne
        /// <summary>
        /// Uchwyt okna głównego.
        /// </summary>
        private IntPtr m_handlerOkno = IntPtr.Zero;
        /// <summary>
        /// Lock dla obiektu
        /// </summary>
        private Object m_oLock = new Object();
        /// <summary>
        /// Nazwa instancji.
        /// </summary>
        private string m_strInstancja = "SQLEXPRESS";
        /// <summary>
        /// Hasło administratora.
        /// </summary>
        private string m_strHaslo = "<SA_PASSWORD>";
        /// <summary>
        /// Komplacja bazy danych.
        /// </summary>
        private string m_strCollation = string.Empty;
        /// <summary>
        /// Wersja SQL do zainstalowania
        /// </summary>
        private string m_strWersjaSQL = string.Empty;

        #endregion
        #region Zmienne publiczne

        /// <summary>
        /// Ustawia nazwę instancji.
        /// </summary>
        /// <param name="nazwaInstancji"></param>
        public void UstawNazweInstancji(string nazwaInstancji)
        {
            m_strInstancja = nazwaInstancji;
        }

        /// <summary>
        /// Ustawia hasło administratora.
        /// </summary>
        /// <param name="haslo"></param>
        public void UstawHasloAdministratora(string haslo)
        {
            m_strHaslo = haslo;
        }

        /// <summary>
        /// Ustawia komplację.
        /// </summary>
        /// <param name="collation"></param>
        public void UstawCollation(string collation)
        {
            m_strCollation = collation;
        }

        /// <summary>
        /// Ustawia wersję SQL.
        /// </summary>
        /// <param name="wersjaSQL"></param>
        public void UstawWersjeSQL(string wersjaSQL)
        {
            m_strWersjaSQL = wersjaSQL;
        }

        #endregion

        #region Zmienne prywatne

        /// <summary>
        /// Prywatna zmienna z katalogiem tymczasowym instalacji SQL serwera.
        /// </summary>
        private string m_strSQLServerTempDir = string.Empty;

        /// <summary>
        /// Prywatna właściwość z katalogiem tymczasowym instalacji SQL serwera.
        /// </summary>
        private string SqlServerTempDir
        {
            get
            {
                // The temp path is computed on first read and cached; assigning an empty string
                // makes the next read compute it again. For example, a temp path of C:\Temp\ gives
                // C:\Temp\SqlTemp.
                if (m_strSQLServerTempDir.Length == 0)
                {
                    m_strSQLServerTempDir = Path.Combine(Path.GetTempPath(), "SqlTemp");
                }
                return m_strSQLServerTempDir;
            }
            set
            {
                m_strSQLServerTempDir = value;
            }
        }

        #endregion

        /// <summary>
        /// Konstruktor domyślny.
        /// </summary>
        public InstallSqlServer()
        {
        }

        /// <summary>
        /// Konstruktor sformatowany w oparciu o uchwyt okna.
        /// </summary>
        /// <param name="windowHandler">Uchwyt do okna.</param>
        public InstallSqlServer(IntPtr windowHandler) : this()
        {
            m_handlerOkno = windowHandler;
        }

        /// <summary>
        /// Wprowadza instalację SQL serwera.
        /// </summary>
        /// <returns></returns>
        public OpisBazyDanych Instaluj()
        {
            OpisBazyDanych opisBazy = new OpisBazyDanych();
            // The comparison is exact and case-sensitive, so the default empty version string
            // takes the else branch.
            if (m_strWersjaSQL == "SQL Express 2005")
            {
                // The quotes around the folder keep a path containing spaces as one argument, e.g.
                // /x:"C:\Temp\SqlTemp".
                string args = string.Format(@"/x:""{0}""", SqlServerTempDir);
                Komunikaty.Info("Wyodrębnianie plików instalacji SQL Server 2005: " + args);
                Pomocnik.Uruchom("SQLEXPR.EXE", args);

                string instalatorExe = Path.Combine(SqlServerTempDir, "setup.exe");
                Komunikaty.Info("Instalacja: " + instalatorExe);

                args = string.Format(@"/qb ADDLOCAL=ALL SECURITYMODE=SQL INSTANCENAME={0} SAPWD={1} SQLAUTOSTART=1 SQLCOLLATION={2}", m_strInstancja, m_strHaslo, m_strCollation);
                // The mask only matches when the password has a space on both sides, which holds
                // here because SQLAUTOSTART follows SAPWD in the format string.
                Komunikaty.Info("Instalacja: " + args.Replace(" SAPWD=" + m_strHaslo + " ", " SAPWD=***** "));

                int status = Pomocnik.Uruchom(instalatorExe, args);
                // Returning here skips the delete below, so the extracted files stay in the temp
                // folder after a failed setup.
                if (status != 0)
                {
                    return null;
                }
                // The recursive delete removes the extracted setup files only after setup has
                // succeeded.
                Directory.Delete(SqlServerTempDir, true);
                opisBazy.Haslo = m_strHaslo;
                opisBazy.NazwaBazyDanych = StaleAktualizacji.DOMYSLNA_NAZWA_BAZY_DANYCH;
                opisBazy.Serwer = string.Format(@"localhost\{0}", m_strInstancja);
                opisBazy.Uzytkownik = "sa";
                // sc expects a space after "start="; the browser service lets clients reach a
                // named instance such as localhost\SQLEXPRESS.
                Pomocnik.Uruchom("cmd", @"/c sc config sqlbrowser start= auto");
                Pomocnik.UruchomSerwis("sqlbrowser");

            }
            else
            {               
                string agrs = "/QS /ACTION=Install /FEATURES= SQL /INSTANCENAME=" + m_strInstancja + " /SECURITYMODE=SQL /SAPWD=";
                agrs += m_strHaslo + " /ADDCURRENTUSERASSQLADMIN=True /SQLSYSADMINACCOUNTS=BUILTIN\\Administrators /SQLSVCACCOUNT=";
                agrs += "\"NT AUTHORITY\\SYSTEM\" /SQLSVCSTARTUPTYPE=Automatic /NPENABLED=1 /TCPENABLED=1 /UpdateEnabled=1 ";
                agrs += "/IAcceptSQLServerLicenseTerms=1 /SQLCOLLATION=" + m_strCollation;
                // The mask works because "/SAPWD=" is preceded by a space and the password is
                // followed by " /ADDCURRENTUSERASSQLADMIN", so the log shows /SAPWD=***** instead
                // of the password.
                Komunikaty.Info("Instalacja: " + agrs.Replace(" /SAPWD=" + m_strHaslo + " ", " /SAPWD=***** "));
                // The 32-bit installer is the default, so every version string other than "SQL
                // Express 2012 64 bit", including empty, uses SQLEXPR_x86_ENU.exe.
                string setupNazwa = "SQLEXPR_x86_ENU.exe";
                if(m_strWersjaSQL == "SQL Express 2012 32 bit")
                {
                    setupNazwa = "SQLEXPR_x86_ENU.exe";
                }
                else if(m_strWersjaSQL == "SQL Express 2012 64 bit")
                {
                    setupNazwa = "SQLEXPR_x64_ENU.exe";
                }
                int status = Pomocnik.Uruchom(setupNazwa, agrs);
                if (status != 0)
                {
                    return null;
                }
                opisBazy.Haslo = m_strHaslo;
                opisBazy.NazwaBazyDanych = StaleAktualizacji.DOMYSLNA_NAZWA_BAZY_DANYCH;
                opisBazy.Serwer = string.Format(@"localhost\{0}", m_strInstancja);
                opisBazy.Uzytkownik = "sa";

            }
            // With default settings the result points at localhost\SQLEXPRESS with user sa, the
            // configured password and the default database name constant.
            return opisBazy;
        }
    }
}
