namespace InstallHelper
{
    /// <summary>
    /// Połączenie z bazą według konfiguracji instalatora (KonfiguracjaPolaczeniaInstallHelpera):
    /// Narzedzia.SqlPolaczenie z danymi serwera tej konfiguracji. OpisBazyDanych podmienia je
    /// przez mSerwer, mUzytkownik, mHaslo i mBazaDanych.
    /// </summary>
    public class SqlPolaczenieInstallHelpera : Narzedzia.SqlPolaczenie
    {
        /// <summary>
        /// Without the installer's settings (in the program's own process, where Podstawa downloads
        /// the update's files through this part) the connection is the program's
        /// (Narzedzia.KonfiguracjaPolaczenia).
        /// </summary>
        public SqlPolaczenieInstallHelpera()
            : base(true)
        {
            if (KonfiguracjaPolaczeniaInstallHelpera.Serwer.Length > 0)
            {
                mSerwer = KonfiguracjaPolaczeniaInstallHelpera.Serwer;
                mHaslo = KonfiguracjaPolaczeniaInstallHelpera.Haslo;
                mUzytkownik = KonfiguracjaPolaczeniaInstallHelpera.Uzytkownik;
                mBazaDanych = KonfiguracjaPolaczeniaInstallHelpera.BazaDanych;
            }
        }
    }
}
