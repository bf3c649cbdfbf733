/*
 * Downloads a file by name from an FTP server set once through Konfiguruj. It retries a fixed
 * number of times before raising BladPobieraniaPlikuException with the last error.
 */
using System;
using System.Net;

namespace InstallHelper
{
    public class PobieraniePlikuFtp:IPobieraniePliku
    {
        string _urlSerweraFTP = String.Empty;

        public void Konfiguruj(object konfiguracja)
        {
            // A null configuration keeps the current address, which starts empty.
            if (konfiguracja == null)
            {
                return;
            }
            _urlSerweraFTP = konfiguracja.ToString();
        }

        public byte[] PobierzPlik(string nazwaPliku)
        {        
            string url = string.Empty;

            if (_urlSerweraFTP.StartsWith("ftp://"))
            {
                url = string.Format("{0}/{1}", _urlSerweraFTP, nazwaPliku);
            }
            else
            {
                url = string.Format("ftp://{0}/{1}", _urlSerweraFTP, nazwaPliku);
            }

            int licznik = 0;
            Exception wyjatek = null;

            // With ILOSC_PROB_POBIERANIA_PLIKU at 3 there are up to three attempts, each with a
            // new WebClient and the fixed FTP credentials; the first success returns at once.
            while (licznik < StaleAktualizacji.ILOSC_PROB_POBIERANIA_PLIKU)
            {
                try
                {
                    WebClient webClient = new WebClient();
                    NetworkCredential credentials = new NetworkCredential(StaleAktualizacji.DOMYSLNY_UZYTKOWNIK_FTP, StaleAktualizacji.DOMYSLNE_HASLO_FTP);
                    webClient.Credentials = credentials;

                    return webClient.DownloadData(url);
                }
                catch (Exception ex)
                {
                    wyjatek = ex;
                }
                finally
                {
                    licznik++;
                }
            }

            throw new BladPobieraniaPlikuException(nazwaPliku, wyjatek);
        }
    }
}
