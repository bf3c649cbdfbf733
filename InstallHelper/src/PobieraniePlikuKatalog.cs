using System;
using System.IO;

namespace InstallHelper
{
    /// <summary>
    /// Pobiera pliki z katalogu podanego jako konfiguracja (np. katalog plików aktualizacji).
    /// </summary>
    public class PobieraniePlikuKatalog : IPobieraniePliku
    {
        string _katalog = string.Empty;

        /// <summary>
        /// A null configuration keeps the previous folder.
        /// </summary>
        public void Konfiguruj(object konfiguracja)
        {
            if (konfiguracja == null)
            {
                return;
            }
            _katalog = konfiguracja.ToString();
        }

        /// <summary>
        /// The name is taken relative to the folder; a full path is read as it is. A missing file
        /// returns null at once, as in the database variant; a read that fails is tried
        /// ILOSC_PROB_POBIERANIA_PLIKU times.
        /// </summary>
        public byte[] PobierzPlik(string nazwaPliku)
        {
            string sciezkaPliku = Path.Combine(_katalog, nazwaPliku);
            if (!File.Exists(sciezkaPliku))
            {
                return null;
            }

            int licznik = 0;
            Exception wyjatek = null;
            while (licznik < StaleAktualizacji.ILOSC_PROB_POBIERANIA_PLIKU)
            {
                try
                {
                    return File.ReadAllBytes(sciezkaPliku);
                }
                catch (Exception ex)
                {
                    wyjatek = ex;
                }
                licznik++;
            }

            throw new BladPobieraniaPlikuException(nazwaPliku, wyjatek);
        }
    }
}
