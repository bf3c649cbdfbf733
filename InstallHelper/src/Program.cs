/*
 * Entry point that picks a mode from the number of command-line arguments. Five arguments download
 * the report definitions into Raporty.dat in a given folder. Two arguments call
 * GeneratorSkrotuPlikow with a result file and that folder's Aktualizacja.xml. Otherwise the first
 * argument selects configuration removal or the lite installer, and no arguments open the full
 * installer window. The count checks come first, so a two-argument call never reaches the keyword
 * branch.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace InstallHelper
{
    public class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            #region Pobranie raportow DAT

            // The arguments are, in order: server, user, password, database name, target folder.
            if (args.Length == 5)
            {
                string serwer = args[0];
                string uzytkownik = args[1];
                string haslo = args[2];
                string nazwabazy = args[3];
                string katalog = args[4];

                PobieraniePlikow pobieranie = new PobieraniePlikow();
                pobieranie.PobierzRaporty(
                    new OpisBazyDanych() { Serwer = serwer, Uzytkownik = uzytkownik, Haslo = haslo, NazwaBazyDanych = nazwabazy },
                    System.IO.Path.Combine(katalog, "Raporty.dat"));

                return;
            }

            #endregion

            #region Symulacja tworzenia pliku aktualizacji

            if (args.Length == 2)
            {
                string folder = args[0];
                string plikWynikowy = args[1];

                GeneratorSkrotuPlikow.GenerujSkrotyPlikowDoPliku(plikWynikowy, System.IO.Path.Combine(folder, "Aktualizacja.xml"));

                return;
            }

            #endregion

            if (args.Length > 0)
            {
                // Matched case-sensitively anywhere in the argument. An argument that matches
                // neither this nor LITE does nothing.
                if (args[0].Contains("UK"))        //Usuwanie konfiguracji
                {
                    KonfiguracjaPolaczeniaInstallHelpera.UsunPlik();
                }
                else
                {
                    if (args[0].ToUpper().Contains("LITE"))
                    {
                        try
                        {
                            // Setting the working folder to the executable's folder makes relative
                            // paths resolve there, whatever folder the program was launched from.
                            System.IO.Directory.SetCurrentDirectory(Application.StartupPath);

                            FrmInstalacja okno = new FrmInstalacja(true);
                            okno.ShowDialog();
                        }
                        catch (Exception ex)
                        {
                            // Komunikaty.Error then logs the exception chain and shows a second
                            // box with the same text.
                            System.Windows.Forms.MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Komunikaty.Error(ex.Message, ex);
                        }
                    }
                }
            }
            else
            {
                try
                {
                    System.IO.Directory.SetCurrentDirectory(Application.StartupPath);

                    FrmInstalacja okno = new FrmInstalacja();
                    okno.ShowDialog();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Komunikaty.Error(ex.Message, ex);
                }
            }
        }
    }
}
