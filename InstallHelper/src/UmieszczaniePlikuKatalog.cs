/*
 * Writes files under a folder set through Konfiguruj, which keeps the folder unchanged when given
 * null. UsunNieuzytePliki deletes every file below it, subfolders included, but leaves the
 * folders; ZatwierdzPliki has nothing to do since written files are already in place. Until a
 * folder is set it is empty, so names resolve against the current directory.
 */
using System;
using System.IO;

namespace InstallHelper
{
    public class UmieszczaniePlikuKatalog : IUmieszczaniePliku
    {
        string _katalog = string.Empty;

        public void Konfiguruj(object konfiguracja)
        {
            if (konfiguracja == null)
            {
                return;
            }
            _katalog = konfiguracja.ToString();
        }
      
        public void UsunNieuzytePliki()
        {
            if (Directory.Exists(_katalog))
            {
                var pliki = Directory.GetFiles(_katalog, "*.*", SearchOption.AllDirectories);
                foreach (var plik in pliki)
                {
                    File.Delete(plik);
                }
            }
        }

        public int ZapiszPlik(string nazwaPliku, string wersja ,byte[] plik)
        {
            if (string.IsNullOrEmpty(nazwaPliku) || plik == null || plik.Length == 0)
            {
                return -1;
            }
            var trescPliku = plik;
            // A name may include subfolders, e.g. Raporty\a.repx under C:\Cel gives
            // C:\Cel\Raporty\a.repx; a rooted name replaces the folder.
            var sciezkaPliku = Path.Combine(_katalog, nazwaPliku);

            var katalog = sciezkaPliku.Replace(Path.GetFileName(sciezkaPliku), string.Empty);
            try
            {
                if (!Directory.Exists(katalog))
                {
                    Directory.CreateDirectory(katalog);
                }
                File.WriteAllBytes(sciezkaPliku, trescPliku);
                return 0;
            }
            catch (Exception exc)
            {
                // Failures are shown to the user and reported as -1 rather than thrown.
                System.Windows.Forms.MessageBox.Show(exc.Message);
                return -1;
            }
        }

        public void ZatwierdzPliki()
        { }
    }
}
