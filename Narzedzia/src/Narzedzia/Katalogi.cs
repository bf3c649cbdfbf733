/*
 * Resolves the application's folders under the machine-wide common application data folder and
 * creates them on demand. It also provides a flattened key of the working directory and the
 * startup path. DaneAplikacji is the root that DebugLog and every PodKatalog-based property
 * combine with. A directory that cannot be created is reported through Wyjatki.Obsluz and comes
 * back as an empty string rather than an exception. LokalnyKatalog, DaneAplikacji, DebugLog and
 * Startup keep their first non-empty value in static fields, while the subfolder properties
 * recheck the disk on every access.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Narzedzia
{
    /// <summary>
    /// Ścieżki dostępu do katalogów.
    /// </summary>
    public class Katalogi
    {
        /// <summary>
        /// An empty string marks "not yet resolved". These fields are filled only with non-empty
        /// results, so a failed lookup is retried on the next access.
        /// </summary>
        private static string m_strLokalnyKatalog = "";
        private static string m_strDaneAplikacji = "";
        private static string m_strDebugLog = "";
        private static string m_strStartup = String.Empty;

        /// <summary>
        /// Nazwa podkatalogu aplikacji
        /// </summary>
        public static string NAZWAPODKATALOGU
        {
            get { return "ZALTAREN"; }
        }

        /// <summary>
        /// Katalog, w którym znajduje się aplikacja (pełna ścieżka dostępu).
        /// </summary>
        public static string LokalnyKatalog
        {
            get
            {

                // The result is not a usable path but a key: the current directory with ':', '\\',
                // '/', '%', space and '.' turned into '_' and then upper-cased. For example,
                // C:\Prog Files\App.1 becomes C__PROG_FILES_APP_1. The value is fixed at first
                // access, so later changes of the current directory are not reflected.
                if (m_strLokalnyKatalog.Length == 0)
                {
                    m_strLokalnyKatalog = Environment.CurrentDirectory.Replace(':', '_')
                        .Replace('\\', '_').Replace('/', '_').Replace('%', '_').Replace(' ', '_').Replace('.', '_').Trim().ToUpper();
                }

                return m_strLokalnyKatalog;
            }
        }

        /// <summary>
        /// Katalog z danymi aplikacji.
        /// </summary>
        public static string DaneAplikacji
        {
            get
            {
                if (m_strDaneAplikacji.Length == 0)
                {
                    // Creates CommonApplicationData plus NAZWAPODKATALOGU when it is absent. On
                    // failure the error is reported and an empty string is returned without
                    // caching, so the next access tries again. Meanwhile Path.Combine in dependent
                    // properties yields a bare relative name.
                    if (!Directory.Exists(Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        NAZWAPODKATALOGU)))
                    {
                        try { Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), NAZWAPODKATALOGU)); }
                        catch (Exception e)
                        {
                            Wyjatki.Obsluz(e, Napisy.Napis("Nie udało się utworzyć domyślnego katalogu aplikacji"));
                            return "";
                        }
                    }

                    m_strDaneAplikacji = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        NAZWAPODKATALOGU);
                }

                return m_strDaneAplikacji;
            }

        }

        /// <summary>
        /// Katalog do logu.
        /// </summary>
        public static string DebugLog
        {
            get
            {
                if (m_strDebugLog.Length == 0)
                {
                    // The DebugLog subfolder is cached only once it exists or has been created.
                    // Otherwise the empty result is returned and creation is retried next time.
                    if (TestujTworzenieKatalog(Path.Combine(Katalogi.DaneAplikacji, "DebugLog")))
                    {
                        m_strDebugLog = Path.Combine(Katalogi.DaneAplikacji, "DebugLog");
                    }
                }

                return m_strDebugLog;
            }
        }

        /// <summary>
        /// Katalog logu połączeń TCP.
        /// </summary>
        public static string TCPLog
        {
            get { return PodKatalog("TCPLog"); }
        }

        /// <summary>
        /// Katalog logu klienta XML (GarreTra).
        /// </summary>
        public static string GarreTraXmlClient
        {
            get { return PodKatalog("GarreTraXmlClient"); }
        }

        /// <summary>
        /// Katalog, do którego przenoszone są pliki odebrane z centrali telefonicznej (Telesis).
        /// </summary>
        public static string PlikiZCentralki
        {
            get { return PodKatalog("PlikiZCentralki"); }
        }

        /// <summary>
        /// Katalog logu wymiany z systemami zewnętrznymi (salda online).
        /// </summary>
        public static string PonLLog
        {
            get { return PodKatalog("PonLLog"); }
        }

        /// <summary>
        /// Katalog logu drukarek fiskalnych i czytników.
        /// </summary>
        public static string DrukarkaFiskalnaLog
        {
            get { return PodKatalog("DrukarkaFiskalnaLog"); }
        }

        /// <summary>
        /// Katalogi spoolera zamówień: pliki tymczasowe, schematy wydruków, log.
        /// </summary>
        public static string PrintSpoolerTemp
        {
            get { return PodKatalog("PrintSpoolerTemp"); }
        }

        public static string PrintSpoolerDane
        {
            get { return PodKatalog("PrintSpoolerDane"); }
        }

        public static string PrintSpoolerLog
        {
            get { return PodKatalog("PrintSpoolerLog"); }
        }

        /// <summary>
        /// Katalog logu przekazywania transakcji do systemów zewnętrznych (ePoints).
        /// </summary>
        public static string PrzekazTransakcjiLog
        {
            get { return PodKatalog("PrzekazTransakcjiLog"); }
        }

        /// <summary>
        /// Katalog logu przekazywania rezerwacji do zewnętrznego systemu rezerwacji (Espondi).
        /// </summary>
        public static string ZewnSysRezerwacjiLog
        {
            get { return PodKatalog("ZewnSysRezerwacjiLog"); }
        }

        /// <summary>
        /// Katalog plików tymczasowych.
        /// </summary>
        public static string Temp
        {
            get { return PodKatalog("Temp"); }
        }

        /// <summary>
        /// Ścieżka dostępu do aplikacji
        /// </summary>
        public static string Startup
        {
            get
            {
                if (m_strStartup.Length == 0)
                {
                    // Application.StartupPath is read once and kept for the rest of the process.
                    m_strStartup = Application.StartupPath;
                }

                return m_strStartup;
            }
        }

        /// <summary>
        /// Returns the named subfolder of DaneAplikacji after making sure it exists, or an empty
        /// string when it cannot be created. Nothing is cached, so each access checks the disk
        /// again.
        /// </summary>
        private static string PodKatalog(string p_strNazwa)
        {
            string strKatalog = Path.Combine(Katalogi.DaneAplikacji, p_strNazwa);
            return TestujTworzenieKatalog(strKatalog) ? strKatalog : "";
        }

        /// <summary>
        /// Returns true when the folder already exists or was just created. Any creation error is
        /// reported through Wyjatki.Obsluz with the path appended and yields false instead of
        /// propagating.
        /// </summary>
        public static bool TestujTworzenieKatalog(string p_strKatalogPelnaSciezka)
        {
            if (!Directory.Exists(p_strKatalogPelnaSciezka))
            {
                try { Directory.CreateDirectory(p_strKatalogPelnaSciezka); }
                catch (Exception e)
                {
                    Wyjatki.Obsluz(e, Napisy.Napis("Nie udało się utworzyć katalogu") + " " + p_strKatalogPelnaSciezka);
                    return false;
                }
            }

            return true;
        }
    }
}
