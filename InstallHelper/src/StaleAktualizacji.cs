/*
 * Shared settings for the update and install code, kept as public static fields that any code can
 * reassign at run time.
 */
using System.IO;

namespace InstallHelper
{
    /// <summary>
    /// Przechowuje informacje typu stałego
    /// </summary>
    public static class StaleAktualizacji
    {
        // potrzebne do pobierania plikow za pomoca ftp

        public static string KATALOG_TYMCZASOWY_POBIERZANIA_AKTUALIZACJI = Path.Combine(Wspolne.DaneAplikacji, "temp");

        /// <summary>
        /// Sent together with DOMYSLNY_UZYTKOWNIK_FTP as the credentials for every FTP download
        /// attempt.
        /// </summary>
        public static string DOMYSLNE_HASLO_FTP = "<FTP_PASSWORD>";

        public static string DOMYSLNY_ADRES_SERWERA_FTP = "ftp.updates.example";

        public static string DOMYSLNY_UZYTKOWNIK_FTP = "update";

        public static int ID_TYPU_PLIKU_TYMCZASOWEGO = 4;

        /// <summary>
        /// PobieraniePlikuFtp uses this as its total number of download attempts.
        /// </summary>
        public static int ILOSC_PROB_POBIERANIA_PLIKU = 3;

        /// <summary>
        /// WersjaPliku matches this name anywhere in a path, ignoring case, to choose the
        /// report-version parser.
        /// </summary>
        public static string NAZWA_PLIKU_DEFINICJE_RAPORTOW = "Raporty.dat";

        /// <summary>
        /// InstanceNameHelper compares an uppercased instance name against this and maps a match to
        /// localhost.
        /// </summary>
        public static string NAZWA_DOMYSLNEJ_INSTANCJI = "MSSQLSERVER";

        public static string LOCALHOST = "localhost";

        public static string PLIK_FLAGA = "DownloadCompleted.txt";

        public static string PLIK_ROZRUCHOWY = "StartZALTARENGastronomia.exe";

        public static string PLIK_LISTY_PLIKOW = "ListaPlikow.txt";

        public static string NAZWA_USLUGI_SYNCHRONIZACJI = "ZALTARENSerwis";

        public static string NAZWA_USLUGI_REMOTING = "RemotingSQL";

        public static string DOMYSLNA_NAZWA_BAZY_DANYCH = "ZALTARENGastronomia";

        public static string DOMYSLNA_NAZWA_BAZY_DEMONSTRACYJNEJ = "ZALTARENGastronomia_Demo";

        public static string DOMYSLNY_PLIK_BAZY_DEMONSTRACYJNEJ = "ZALTARENGastronomia_Demo.bak";
    }
}
