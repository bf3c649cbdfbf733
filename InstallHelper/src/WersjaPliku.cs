/*
 * Reads version strings from files: the report definition file carries its version in a tagged
 * text line, and other files in their version resource. Every failure path ends in an empty string
 * rather than an exception. The class also checks whether a string holds a four-part version.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace InstallHelper
{
    public static class WersjaPliku
    {
        public static bool CzyPoprawnyFormatWersjiPliku(string wersja)
        {
            Regex reg = new Regex(@"\d+[.]\d+[.]\d+[.]\d+", RegexOptions.Singleline);
            Match m = reg.Match(wersja);

            return !String.IsNullOrEmpty(m.Value);
        }

        public static string PobierzWersjePliku(string plik)
        {
            LogowanieInstallHelpera Log = new LogowanieInstallHelpera();
            Log.Zapisz("pobieranie wersji pliku: " + plik);

            if (!File.Exists(plik))
            {
                Log.Zapisz("brak pliku: " + plik);
                return string.Empty;
            }

            // Any path containing raporty.dat, in any letter case, goes to the text parser instead
            // of FileVersionInfo.
            if (plik.ToLower().Contains(StaleAktualizacji.NAZWA_PLIKU_DEFINICJE_RAPORTOW.ToLower()))
            {
                Log.Zapisz("pobieranie wersji raportów");

                string wersja = PobierzWersjePlikuRaporow(plik);

                Log.Zapisz("pobrana wersja raportów: " + wersja);

                return wersja;
            }

            try
            {
                Log.Zapisz("pobieranie wersji pliku " + plik);
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(plik);

                Log.Zapisz("pobrana wersja: " + info.ProductVersion + " pliku " + plik);
                return info.ProductVersion;
            }
            catch (Exception ex)
            {
                // A version-resource read error is only logged, and the method falls through to
                // the empty result.
                Log.Zapisz("niepowodzenie: " + ex.Message);
            }

            return string.Empty;
        }

        private static string PobierzWersjePlikuRaporow(string plik)
        {
            if (!File.Exists(plik))
            {
                return string.Empty;
            }

            try
            {
                string[] linie = File.ReadAllLines(plik);

                // The scan runs from the last line back, so the last line holding both tags wins.
                for (int i = linie.Length - 1; i >= 0; i--)
                {
                    if (linie[i].Contains("<Wersja>") && linie[i].Contains("</Wersja>"))
                    {
                        string linia = linie[i];
                        // 8 is the length of "<Wersja>". In "<Wersja>1.0.5</Wersja>" the start is
                        // 0+8 and the length is 13-0-8, giving "1.0.5".
                        return linia.Substring(linia.IndexOf("<Wersja>") + 8, linia.IndexOf("</Wersja>") - linia.IndexOf("<Wersja>") - 8);
                    }
                }
            }
            catch (Exception ex)
            {
                // A read error is shown in a message box with Raporty.DAT on its first line, and
                // then an empty version is returned.
                System.Windows.Forms.MessageBox.Show("Raporty.DAT\r\n" + ex.Message);
                return string.Empty;
            }

            return string.Empty;
        }
    }
}
