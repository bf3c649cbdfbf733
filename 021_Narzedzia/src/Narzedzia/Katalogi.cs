using System;
using System.IO;

namespace Narzedzia
{
    /// <summary>
    /// Ścieżki dostępu do katalogów.
    /// </summary>
    public class Katalogi
    {
        private static string m_strDaneAplikacji = "";

        /// <summary>
        /// Nazwa podkatalogu aplikacji
        /// </summary>
        public static string NAZWAPODKATALOGU
        {
            get { return "ZALTAREN"; }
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
                    string strKatalog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), NAZWAPODKATALOGU);
                    if (!TestujTworzenieKatalog(strKatalog))
                    {
                        return "";
                    }
                    m_strDaneAplikacji = strKatalog;
                }

                return m_strDaneAplikacji;
            }
        }

        /// <summary>
        /// Katalog plików tymczasowych.
        /// </summary>
        public static string Temp
        {
            get
            {
                string strKatalog = Path.Combine(DaneAplikacji, "Temp");
                TestujTworzenieKatalog(strKatalog);
                return strKatalog;
            }
        }

        public static bool TestujTworzenieKatalog(string p_strKatalogPelnaSciezka)
        {
            if (!Directory.Exists(p_strKatalogPelnaSciezka))
            {
                try { Directory.CreateDirectory(p_strKatalogPelnaSciezka); }
                catch (Exception e)
                {
                    Wyjatki.Obsluz(e);
                    return false;
                }
            }

            return true;
        }
    }
}
