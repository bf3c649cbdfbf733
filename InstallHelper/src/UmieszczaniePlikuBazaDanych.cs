/*
 * Stores files in the database as rows of the temporary file type, each with its byte-sum hash and
 * version; ZatwierdzPliki commits the temporary rows and UsunNieuzytePliki removes them. Saves use
 * the connection held in the field, while commit and removal each create a new one.
 */
using System.Data.SqlClient;


namespace InstallHelper
{
    public class UmieszczaniePlikuBazaDanych : IUmieszczaniePliku
    {
        private SqlPolaczenieInstallHelpera _polaczenie = new SqlPolaczenieInstallHelpera();

        public void Konfiguruj(object konfiguracja)
        {
        }

        public void UsunNieuzytePliki()
        {
            SqlKomendyInstallHelper.UsunPlikiTymczasoweAktualizacji(new SqlPolaczenieInstallHelpera());
        }

        public int ZapiszPlik(string nazwaPliku ,string wersja,byte[] plik)
        {
            // An empty array passes this check and is saved with an empty hash.
            if (string.IsNullOrEmpty(nazwaPliku) || plik == null)
            {
                return -1;
            }
            var trescPliku = plik;

            var skrotPliku = GeneratorSkrotuPlikow.PobierzSkrotPliku(plik);
            return SqlKomendyInstallHelper.EdytujPlik(_polaczenie, 0, nazwaPliku, StaleAktualizacji.ID_TYPU_PLIKU_TYMCZASOWEGO, trescPliku, skrotPliku, wersja);
        }

        public void ZatwierdzPliki()
            {            
            SqlKomendyInstallHelper.ZatwierdzPlikiTymczasoweAplikacji(new SqlPolaczenieInstallHelpera());
        }
    }
}
