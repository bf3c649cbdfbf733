using System.Collections.Generic;
using System.IO;

namespace InstallHelper
{
    /// <summary>
    /// Uploads program files into the database. Old temporary entries are cleared, each file is
    /// written, and then the set is confirmed only when every write succeeded.
    /// </summary>
    public class UpgradeBinariowAplikacji
    {
        private SqlPolaczenieInstallHelpera _polaczenie;
        /// <summary>
        /// Funkcja do upgrade'u pojedynczego pliku binarnego
        /// </summary>
        /// <param name="plik"></param>
        private int UpgradePliku(string plik)
        {
            var bytes = File.ReadAllBytes(plik);
            var fi = new FileInfo(plik);
            // Hash and version are stored with the contents, and PobierzSkrotyPlikow reads hashes
            // back from the database.
            var hash = GeneratorSkrotuPlikow.PobierzSkrotPliku(bytes);
            var wersja = WersjaPliku.PobierzWersjePliku(plik);

            // Always sends id 0 and group 4, and saves only the file name, not its folder; the
            // result code (below 0 on failure) is returned to the caller.
            return SqlKomendyInstallHelper.EdytujPlik(_polaczenie, 0, fi.Name, 4, bytes, hash,wersja);
        }
        /// <summary>
        /// Stops at the first missing file, so nothing is uploaded unless every path exists.
        /// </summary>
        private bool Waliduj(List<string> listaPlikow)
        {
            foreach (var plik in listaPlikow)
            {
                if (!File.Exists(plik))
                {
                    Komunikaty.Error(Wspolne.Napis("Wskazany plik nie istnieje: ") + plik, null);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Funkcja do upgrade'u plików binarnych. Pliki zapisywane są w bazie danych
        /// </summary>
        /// <param name="opisBazy"></param>
        /// <param name="listaPlikow"></param>
        public void UpgradeBinariow(OpisBazyDanych opisBazy, List<string> listaPlikow)
        {

            if (opisBazy == null)
            {
                Komunikaty.Error(Wspolne.Napis("Brak podanej definicji połączenia do bazy danych"),null);
                return;
            }
            if (listaPlikow == null || listaPlikow.Count == 0) {
                Komunikaty.Error(Wspolne.Napis("Brak Podanych plików do upgrade'u"), null);
                return;
            }
            if (!Waliduj(listaPlikow))
                return;

            _polaczenie = opisBazy.PobierzPolaczenie();

            //zerujemy pliki w tabeli z plikami tymczasowymi
            SqlKomendyInstallHelper.UsunPlikiTymczasoweAktualizacji(_polaczenie);

            // The first failed upload stops the loop, and the set is then left unconfirmed.
            foreach (var plik in listaPlikow)
                if (UpgradePliku(plik) < 0)
                    return;

            //zatwierdzamy pliki, które zostały zaktualizowane ---znaczy je jako aktualne
            SqlKomendyInstallHelper.ZatwierdzPlikiTymczasoweAplikacji(_polaczenie);
        }
    }
}
