/*
 * Runs an installation from one window. The constructor fills the fields with defaults and any
 * saved connection. UstawDostepnosc then enables fields by the server-setup checkbox and the
 * database kind. The Instaluj button calls Instaluj, which chains these steps: optional server
 * setup, a connection test, the database step, saving the connection and placing the application
 * files. Every step reports through PokazKomunikat to both the log box and the log file. A failing
 * step calls Blad, which shows an error and returns false, so the steps after it are skipped. Any
 * exception is caught in btnInstaluj_Click.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace InstallHelper
{
    /// <summary>
    /// Główne okno instalatora: instalacja serwera SQL (InstallSqlServer), utworzenie,
    /// odtworzenie, aktualizacja albo podłączenie bazy danych (InstallBazaDanych przez
    /// S4HdbStart.exe), zapis połączenia i umieszczenie plików aplikacji z katalogu bin w bazie
    /// (FrmAktualizacjaBinariow). W wersji lite bez instalacji serwera SQL.
    /// </summary>
    public partial class FrmInstalacja : Form
    {
        /// <summary>
        /// InstalujSerwerSQL passes the combo's text to UstawWersjeSQL, not its index, so renaming
        /// an entry changes the value passed on.
        /// </summary>
        private static readonly string[] WERSJE_SQL = new string[] { "SQL Express 2005", "SQL Express 2012 32 bit", "SQL Express 2012 64 bit" };
        /// <summary>
        /// The collation field is also given to InstallBazaDanych in InstalujBaze, even when no
        /// server is being installed.
        /// </summary>
        private const string DOMYSLNA_COLLATION = "Polish_CI_AS";

        /// <summary>
        /// This is set once in the constructor. It only hides the server group and adds " (lite)"
        /// to the window title.
        /// </summary>
        private readonly bool m_bLite;
        /// <summary>
        /// Receives every message that PokazKomunikat shows in the log box.
        /// </summary>
        private LogowanieInstallHelpera _log = new LogowanieInstallHelpera();

        public FrmInstalacja()
            : this(false)
        {
        }

        public FrmInstalacja(bool lite)
        {
            m_bLite = lite;
            InitializeComponent();

            cbWersjaSQL.Items.AddRange(WERSJE_SQL);
            // Index 1 preselects the second entry, "SQL Express 2012 32 bit".
            cbWersjaSQL.SelectedIndex = 1;
            tbInstancja.Text = "SQLEXPRESS";
            tbCollation.Text = DOMYSLNA_COLLATION;

            foreach (string serwer in ZnaneSerweryLokalne())
            {
                cbSerwer.Items.Add(serwer);
            }
            // The first registered instance is used if there is one; otherwise the field falls
            // back to LOCALHOST followed by \SQLEXPRESS.
            cbSerwer.Text = cbSerwer.Items.Count > 0 ? cbSerwer.Items[0].ToString() : string.Format(@"{0}\SQLEXPRESS", StaleAktualizacji.LOCALHOST);
            tbUzytkownik.Text = "sa";
            tbBazaDanych.Text = StaleAktualizacji.DOMYSLNA_NAZWA_BAZY_DANYCH;
            // The connection an earlier installation saved fills the database fields.
            if (KonfiguracjaPolaczeniaInstallHelpera.Serwer.Length > 0)
            {
                cbSerwer.Text = KonfiguracjaPolaczeniaInstallHelpera.Serwer;
                tbUzytkownik.Text = KonfiguracjaPolaczeniaInstallHelpera.Uzytkownik;
                tbHaslo.Text = KonfiguracjaPolaczeniaInstallHelpera.Haslo;
                // An empty saved database name keeps the default name set just above.
                if (KonfiguracjaPolaczeniaInstallHelpera.BazaDanych.Length > 0)
                {
                    tbBazaDanych.Text = KonfiguracjaPolaczeniaInstallHelpera.BazaDanych;
                }
            }
            cbRodzajBazy.Items.AddRange(RodzajBazyDanych.WszystkieElementy);
            // This raises cbRodzajBazy_SelectedIndexChanged. For Produkcyjna, a saved database
            // name equal to the demonstration default is replaced by the normal default.
            cbRodzajBazy.SelectedItem = RodzajBazyDanych.Produkcyjna;
            chkUmiescPliki.Checked = true;

            // The lite installer goes without the SQL Server setup: the server must already be there.
            if (m_bLite)
            {
                gbSerwerSQL.Visible = false;
                chkInstalujSQL.Checked = false;
            }
            // Called directly because the checkbox may not have changed, so no CheckedChanged
            // event has evaluated the fields yet.
            UstawDostepnosc();
            Lokalizuj();
        }

        #region Dane z okna

        private string RodzajBazy
        {
            // Convert.ToString gives an empty string when nothing is selected. Then no kind
            // matches, and InstalujBaze takes its last branch.
            get { return Convert.ToString(cbRodzajBazy.SelectedItem); }
        }

        /// <summary>
        /// The database the fields describe; the login and password of sa when the server is
        /// installed here.
        /// </summary>
        private OpisBazyDanych PodajOpisBazyDanych()
        {
            OpisBazyDanych opisBazy = new OpisBazyDanych();
            opisBazy.Serwer = cbSerwer.Text.Trim();
            opisBazy.Uzytkownik = tbUzytkownik.Text.Trim();
            // The password is not trimmed, so leading and trailing spaces are kept; the other
            // fields are trimmed.
            opisBazy.Haslo = tbHaslo.Text;
            opisBazy.NazwaBazyDanych = tbBazaDanych.Text.Trim();
            return opisBazy;
        }

        /// <summary>
        /// Instances registered on this computer, as server names: the default instance as
        /// localhost, a named one as localhost\name.
        /// </summary>
        private static string[] ZnaneSerweryLokalne()
        {
            string[] instancje = OpisBazyDanych.ZnaneSerwery();
            if (instancje == null)
            {
                // A null list gives no entries, so the constructor uses its default server text.
                return new string[0];
            }
            string[] serwery = new string[instancje.Length];
            for (int i = 0; i < instancje.Length; i++)
            {
                // The name is uppercased only for the comparison. Any other instance keeps its
                // registered spelling after LOCALHOST and a backslash.
                serwery[i] = instancje[i].ToUpper() == StaleAktualizacji.NAZWA_DOMYSLNEJ_INSTANCJI ? StaleAktualizacji.LOCALHOST : StaleAktualizacji.LOCALHOST + "\\" + instancje[i];
            }
            return serwery;
        }

        #endregion

        #region Obsługa okna

        private void Lokalizuj()
        {
            this.Text = Wspolne.Napis("Instalacja") + (m_bLite ? " (lite)" : string.Empty);
            gbSerwerSQL.Text = Wspolne.Napis("Serwer SQL");
            chkInstalujSQL.Text = Wspolne.Napis("Zainstaluj serwer SQL");
            lWersjaSQL.Text = Wspolne.Napis("Wersja");
            lInstancja.Text = Wspolne.Napis("Nazwa instancji");
            lHasloSa.Text = Wspolne.Napis("Hasło sa");
            lCollation.Text = Wspolne.Napis("Sortowanie (collation)");
            gbBazaDanych.Text = Wspolne.Napis("Baza danych");
            lSerwer.Text = Wspolne.Napis("Serwer");
            lUzytkownik.Text = Wspolne.Napis("Użytkownik");
            lHaslo.Text = Wspolne.Napis("Hasło");
            lRodzajBazy.Text = Wspolne.Napis("Rodzaj");
            lBazaDanych.Text = Wspolne.Napis("Nazwa bazy danych");
            lKatalogBazy.Text = Wspolne.Napis("Katalog plików bazy");
            btnTestuj.Text = Wspolne.Napis("Testuj połączenie");
            chkUmiescPliki.Text = Wspolne.Napis("Umieść pliki aplikacji w bazie danych");
            btnInstaluj.Text = Wspolne.Napis("Instaluj");
            btnZamknij.Text = Wspolne.Napis("Zamknij");
        }

        private void UstawDostepnosc()
        {
            cbWersjaSQL.Enabled = chkInstalujSQL.Checked;
            tbInstancja.Enabled = chkInstalujSQL.Checked;
            tbHasloSa.Enabled = chkInstalujSQL.Checked;
            tbCollation.Enabled = chkInstalujSQL.Checked;
            // The installed server gets its address and sa login from the setup.
            cbSerwer.Enabled = !chkInstalujSQL.Checked;
            tbUzytkownik.Enabled = !chkInstalujSQL.Checked;
            tbHaslo.Enabled = !chkInstalujSQL.Checked;
            // A demonstration database is always restored under its own name.
            tbBazaDanych.ReadOnly = RodzajBazy == RodzajBazyDanych.Demonstracyjna;
            // The folder for database files is used only when a database is created or restored,
            // so it is disabled for the other kinds.
            tbKatalogBazy.Enabled = RodzajBazy == RodzajBazyDanych.Produkcyjna || RodzajBazy == RodzajBazyDanych.Demonstracyjna;
            // Instaluj also checks Enabled, so when connecting to an existing database the files
            // are never placed, whatever the checkbox shows.
            chkUmiescPliki.Enabled = RodzajBazy != RodzajBazyDanych.PodlaczDoIstniejacej;
        }

        private void chkInstalujSQL_CheckedChanged(object sender, EventArgs e)
        {
            UstawDostepnosc();
        }

        private void cbRodzajBazy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing the demonstration kind overwrites the name. Leaving it restores the default
            // only if the name is still the demonstration default, so a name the user typed
            // survives.
            if (RodzajBazy == RodzajBazyDanych.Demonstracyjna)
            {
                tbBazaDanych.Text = StaleAktualizacji.DOMYSLNA_NAZWA_BAZY_DEMONSTRACYJNEJ;
            }
            else if (tbBazaDanych.Text == StaleAktualizacji.DOMYSLNA_NAZWA_BAZY_DEMONSTRACYJNEJ)
            {
                tbBazaDanych.Text = StaleAktualizacji.DOMYSLNA_NAZWA_BAZY_DANYCH;
            }
            UstawDostepnosc();
        }

        private void btnTestuj_Click(object sender, EventArgs e)
        {
            // The result is both logged and shown. The information icon appears only for OK.
            WynikPolaczeniaDoBazy wynik = PodajOpisBazyDanych().Testuj();
            PokazKomunikat(OpisBazyDanych.PodajKomunikatZaWynikPolaczenia(wynik));
            MessageBox.Show(OpisBazyDanych.PodajKomunikatZaWynikPolaczenia(wynik), this.Text, MessageBoxButtons.OK,
                wynik == WynikPolaczeniaDoBazy.OK ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }

        private void btnZamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnInstaluj_Click(object sender, EventArgs e)
        {
            // The button stays disabled for the whole run so a second click cannot start another
            // one. The finally block re-enables it even after an exception.
            btnInstaluj.Enabled = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                // A false result has already been reported by Blad, so only success is announced
                // here.
                if (Instaluj())
                {
                    PokazKomunikat(Wspolne.Napis("Instalacja zakończona"));
                    MessageBox.Show(Wspolne.Napis("Instalacja zakończona"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                PokazKomunikat(ex.Message);
                // The exception message goes to the log box and to Komunikaty.Error together with
                // the exception itself.
                Komunikaty.Error(Wspolne.Napis("Instalacja nie powiodła się") + Environment.NewLine + ex.Message, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
                btnInstaluj.Enabled = true;
            }
        }

        private void PokazKomunikat(string p_strKomunikat)
        {
            _log.Zapisz(p_strKomunikat);
            rtbLog.AppendText(p_strKomunikat + Environment.NewLine);
            // The installation runs on the UI thread, so without this forced repaint the log would
            // not redraw until the click handler returned.
            rtbLog.Update();
        }

        private bool Blad(string p_strKomunikat)
        {
            PokazKomunikat(p_strKomunikat);
            MessageBox.Show(p_strKomunikat, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Always false, so callers can write return Blad(...) to report and stop in one step.
            return false;
        }

        #endregion

        #region Instalacja

        /// <summary>
        /// Steps in order: the SQL Server setup (when chosen), the database by its kind, the
        /// connection saved, the application files placed in the database. A step that fails is
        /// reported and stops the ones after it.
        /// </summary>
        private bool Instaluj()
        {
            // The server setup must come first: it overwrites the server, user and password fields
            // that PodajOpisBazyDanych reads just below.
            if (chkInstalujSQL.Checked && !InstalujSerwerSQL())
            {
                return false;
            }

            OpisBazyDanych opisBazy = PodajOpisBazyDanych();
            // Fields that are empty after trimming fail here, before any connection is tried.
            if (opisBazy.Serwer.Length == 0 || opisBazy.NazwaBazyDanych.Length == 0)
            {
                return Blad(Wspolne.Napis("Podaj serwer i nazwę bazy danych"));
            }

            PokazKomunikat(Wspolne.Napis("Test połączenia z serwerem") + ": " + opisBazy.Serwer);
            // The connection must work for every database kind, including creating a new database.
            WynikPolaczeniaDoBazy wynikPolaczenia = opisBazy.Testuj();
            if (wynikPolaczenia != WynikPolaczeniaDoBazy.OK)
            {
                return Blad(OpisBazyDanych.PodajKomunikatZaWynikPolaczenia(wynikPolaczenia));
            }

            if (!InstalujBaze(opisBazy))
            {
                return false;
            }

            PokazKomunikat(Wspolne.Napis("Zapis konfiguracji połączenia"));
            // The connection is saved only after the database step has succeeded, with the
            // password exactly as typed.
            KonfiguracjaPolaczeniaInstallHelpera.Serwer = opisBazy.Serwer;
            KonfiguracjaPolaczeniaInstallHelpera.Uzytkownik = opisBazy.Uzytkownik;
            KonfiguracjaPolaczeniaInstallHelpera.Haslo = opisBazy.Haslo;
            KonfiguracjaPolaczeniaInstallHelpera.BazaDanych = opisBazy.NazwaBazyDanych;
            KonfiguracjaPolaczeniaInstallHelpera.ZapiszPlik();

            // The result of placing the files is not checked, so Instaluj reports success whether
            // or not any files were found.
            if (chkUmiescPliki.Enabled && chkUmiescPliki.Checked)
            {
                UmiescPlikiAplikacji(opisBazy);
            }
            return true;
        }

        /// <summary>
        /// Installs SQL Server Express from the setup next to the program; the fields of the
        /// database then take the installed instance and its sa login.
        /// </summary>
        private bool InstalujSerwerSQL()
        {
            PokazKomunikat(Wspolne.Napis("Instalacja poprawek systemu"));
            // These updates run before every server setup.
            new InstallUpdates().InstallXPUpdates();

            PokazKomunikat(Wspolne.Napis("Instalacja serwera SQL") + ": " + cbWersjaSQL.Text);
            InstallSqlServer instalacjaSQL = new InstallSqlServer(this.Handle);
            instalacjaSQL.UstawWersjeSQL(cbWersjaSQL.Text);
            instalacjaSQL.UstawNazweInstancji(tbInstancja.Text.Trim());
            instalacjaSQL.UstawHasloAdministratora(tbHasloSa.Text);
            instalacjaSQL.UstawCollation(tbCollation.Text.Trim());
            OpisBazyDanych opisSerwera = instalacjaSQL.Instaluj();
            // A null description from the setup is the only failure signal checked here.
            if (opisSerwera == null)
            {
                return Blad(Wspolne.Napis("Instalacja serwera SQL nie powiodła się"));
            }

            cbSerwer.Text = opisSerwera.Serwer;
            tbUzytkownik.Text = opisSerwera.Uzytkownik;
            tbHaslo.Text = opisSerwera.Haslo;
            // Unchecking raises CheckedChanged, and UstawDostepnosc then locks the setup fields
            // and unlocks the connection fields. A repeated click on Instaluj therefore uses the
            // new server instead of installing again.
            chkInstalujSQL.Checked = false;
            PokazKomunikat(Wspolne.Napis("Zainstalowano serwer SQL") + ": " + opisSerwera.Serwer);
            return true;
        }

        /// <summary>
        /// The database by the chosen kind: a new one is created (S4HdbStart -a CREATELOG), the
        /// demonstration one restored from its backup next to the program, an existing one
        /// updated (BACKUPNOMSGUPDATELOG) or only checked before it is connected.
        /// </summary>
        private bool InstalujBaze(OpisBazyDanych opisBazy)
        {
            string rodzajBazy = RodzajBazy;
            // Existence is checked once, before anything changes. The production branch and the
            // branch for existing databases both rely on this value.
            bool czyBazaIstnieje = opisBazy.CzyBazaIstnieje();
            InstallBazaDanych instalacjaBazy = new InstallBazaDanych(this.Handle);
            // The folder and the collation are passed for every kind, even when their fields are
            // disabled.
            instalacjaBazy.UstawKatalog(tbKatalogBazy.Text.Trim());
            instalacjaBazy.UstawCollation(tbCollation.Text.Trim());

            if (rodzajBazy == RodzajBazyDanych.Produkcyjna)
            {
                if (czyBazaIstnieje)
                {
                    // A production database is never created over an existing one with the same
                    // name.
                    return Blad(Wspolne.Napis("Baza danych o tej nazwie już istnieje") + ": " + opisBazy.NazwaBazyDanych);
                }
                PokazKomunikat(Wspolne.Napis("Tworzenie bazy danych") + ": " + opisBazy.NazwaBazyDanych);
                if (instalacjaBazy.InstalujBaze(opisBazy, string.Empty) == null)
                {
                    return Blad(Wspolne.Napis("Tworzenie bazy danych nie powiodło się") + ": " + opisBazy.NazwaBazyDanych);
                }
            }
            else if (rodzajBazy == RodzajBazyDanych.Demonstracyjna)
            {
                string plikBazyDemonstracyjnej = Path.Combine(Application.StartupPath, StaleAktualizacji.DOMYSLNY_PLIK_BAZY_DEMONSTRACYJNEJ);
                if (!File.Exists(plikBazyDemonstracyjnej))
                {
                    return Blad(Wspolne.Napis("Brak pliku bazy demonstracyjnej") + ": " + plikBazyDemonstracyjnej);
                }
                PokazKomunikat(Wspolne.Napis("Odtwarzanie bazy demonstracyjnej") + ": " + plikBazyDemonstracyjnej);
                // The return value of the restore is not checked. The existence check after the
                // branches is what catches a failed restore.
                instalacjaBazy.InstalujBazeDemonstracyjna(opisBazy, plikBazyDemonstracyjnej);
            }
            else
            {
                // Both updating and plain connecting require the database to exist already.
                if (!czyBazaIstnieje)
                {
                    return Blad(OpisBazyDanych.PodajKomunikatZaWynikPolaczenia(WynikPolaczeniaDoBazy.BazaDanychNieIstnieje) + ": " + opisBazy.NazwaBazyDanych);
                }
                if (rodzajBazy == RodzajBazyDanych.AktualizujIstniejaca)
                {
                    PokazKomunikat(Wspolne.Napis("Aktualizacja bazy danych") + ": " + opisBazy.NazwaBazyDanych);
                    int iKodBledu = instalacjaBazy.AktualizujBazeDanych(opisBazy, string.Empty);
                    // Only negative codes count as failure; zero and positive codes are accepted.
                    if (iKodBledu < 0)
                    {
                        return Blad(String.Format(Wspolne.Napis("Aktualizacja zakończyła się niepowodzeniem. Kod błędu = {0}"), iKodBledu));
                    }
                }
                // Both the update and the plain connection return here, skipping the final
                // existence check.
                return true;
            }

            // A created or restored database is checked again, so a step that returned without
            // creating it still fails here.
            if (!opisBazy.CzyBazaIstnieje())
            {
                return Blad(Wspolne.Napis("Nie udało się utworzyć bazy danych") + ": " + opisBazy.NazwaBazyDanych);
            }
            PokazKomunikat(Wspolne.Napis("Baza danych gotowa") + ": " + opisBazy.NazwaBazyDanych);
            return true;
        }

        /// <summary>
        /// The files of the bin folder beside the program go to PLK_Pliki through the update window
        /// in installation mode, started at once and closed when done.
        /// </summary>
        private void UmiescPlikiAplikacji(OpisBazyDanych opisBazy)
        {
            string katalogBin = Path.Combine(Application.StartupPath, "bin");
            // A missing folder, or one with no files in any subfolder, is only logged. The
            // installation still counts as successful.
            if (!Directory.Exists(katalogBin) || Directory.GetFiles(katalogBin, "*.*", SearchOption.AllDirectories).Length == 0)
            {
                PokazKomunikat(Wspolne.Napis("Brak plików aplikacji do umieszczenia w bazie danych") + ": " + katalogBin);
                return;
            }

            PokazKomunikat(Wspolne.Napis("Umieszczanie plików aplikacji w bazie danych") + ": " + katalogBin);
            // The using block disposes the window once its modal dialog closes.
            using (FrmAktualizacjaBinariow frmAktualizacja = new FrmAktualizacjaBinariow(EnumSposobAktualizacji.InstalacjaAplikacji))
            {
                frmAktualizacja.UstawOpisBazyDanych(opisBazy);
                frmAktualizacja.UstawWymuszonyStartAktualizacji(true);
                frmAktualizacja.ShowDialog(this);
            }
            PokazKomunikat(Wspolne.Napis("Zakończono umieszczanie plików aplikacji w bazie danych"));
        }

        #endregion
    }
}
