/*
 * Runs an application update or installation from a Windows Forms dialog, doing the work on a
 * BackgroundWorker and showing progress in a rich text box and a progress bar. Aktualizuj checks
 * the update folder (only in the AktualizacjaAplikacji mode), may ask for the password of the sa
 * login, and then starts the worker. HandlerUpdateBinariesDoWork uses the mode to pick which steps
 * run: the database upgrade, the upload of application files, and the upload of report templates.
 * Each step reports through RaportujAktualizowanie, which calls ReportProgress and also writes the
 * log, so the UI changes only in Handler_Worker_ProgressChanged. The mode, folder and credential
 * fields are set on the UI thread before the worker starts, and the worker steps read them. The
 * form can't be closed while the worker is busy, and a forced start runs the update on Shown and
 * closes the form when the worker finishes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using InstallHelper;

namespace InstallHelper
{
    public class FrmAktualizacjaBinariow : Form
    {
        /// <summary>
        /// True while the worker is running. OnClosing checks it and refuses to close the form
        /// during an update.
        /// </summary>
        protected virtual Boolean CzyPracaWTle
        {
            get { return AktualizowanieWorker.IsBusy; }
        }

        /// <summary>
        /// The prefix is translated once for each form instance. UmiescPlikiWBazieDanych puts it in
        /// front of every file name it writes to the database.
        /// </summary>
        private readonly String KOMUNIKAT_UMIESZCZANIA_W_BAZIE_PLIKU = Wspolne.Napis("Zapisywanie do bazy pliku: ");

        /// <summary>
        /// This is the only worker. Its event handlers and its progress and cancellation flags are
        /// set only in the constructor that takes a mode.
        /// </summary>
        private BackgroundWorker _aktualizowanieWorker = new BackgroundWorker();
        /// <summary>
        /// These credentials are passed to OpisBazyDanych.PobierzOpisBazyDanych by every database
        /// step. UstawOpisBazyDanych fills them, or the password prompt in Aktualizuj does, which
        /// also sets the account to "sa". If neither runs they stay empty.
        /// </summary>
        private String _kontoSa = String.Empty;
        private string _hasloSa = String.Empty;
        /// <summary>
        /// Set through UstawKatalogPlikowAktualizacji. When it is empty, KatalogPlikowAktualizacji
        /// picks a folder from the mode.
        /// </summary>
        private String _katalog = String.Empty;
        /// <summary>
        /// The three step switches below are read only in the two update modes. Installation mode
        /// always uploads files and reports and never runs the database step.
        /// </summary>
        private Boolean _czyAktualizowacBazeDanych = true;
        private Boolean _czyAktualizowacBinaria = true;
        private Boolean _czyAktualizowacRaporty = true;


        /// <summary>
        /// Returns the same logger instance as _log. Both the UI thread and the worker write to it.
        /// </summary>
        protected LogowanieInstallHelpera LogAktualizacji
        {
            get { return _log; }
        }

        /// <summary>
        /// Resolves the update folder in this order. If _katalog is empty, AktualizacjaAplikacji
        /// gets a fixed temporary folder whose existence is not checked, and InstalacjaAplikacji
        /// gets "bin" under the startup path, which is created if needed. Otherwise _katalog is
        /// returned only if it exists on disk. Example: _katalog is empty and the mode is
        /// AktualizacjaAplikacjiPrzezKatalog, so the result is an empty string.
        /// </summary>
        protected string KatalogPlikowAktualizacji
        {
            get
            {
                if (String.IsNullOrEmpty(_katalog))
                {
                    if (_sposobAktualizacji == EnumSposobAktualizacji.AktualizacjaAplikacji)
                    {
                        return StaleAktualizacji.KATALOG_TYMCZASOWY_POBIERZANIA_AKTUALIZACJI;
                    }
                    if (_sposobAktualizacji == EnumSposobAktualizacji.InstalacjaAplikacji)
                    {
                        // If creating the folder fails, the message box waits until the user
                        // creates it by hand. The path is returned either way.
                        if (!Directory.Exists(Path.Combine(Application.StartupPath, "bin")))
                        {
                            try
                            {
                                Directory.CreateDirectory(Path.Combine(Application.StartupPath, "bin"));
                            }
                            catch (Exception exc)
                            {
                                MessageBox.Show(Wspolne.Napis("Nie można stworzyć katalogu bin. Stwórz katalog ręcznie. Potem wciśnij OK.") + Environment.NewLine + exc.Message);
                            }
                        }
                        return Path.Combine(Application.StartupPath, "bin");
                    }
                }
                // Reached when _katalog is set, or when it is empty and the mode is neither of the
                // two above. A folder that has been set but is missing gives an empty string, not
                // the missing path.
                if (String.IsNullOrEmpty(_katalog) || !Directory.Exists(_katalog))
                {
                    return String.Empty;
                }
                return _katalog;
            }
        }
        /// <summary>
        /// The worker reads the mode at many points, so it should only change while no update is
        /// running.
        /// </summary>
        protected EnumSposobAktualizacji SposobAktualizacji
        {
            get { return _sposobAktualizacji; }
            set { _sposobAktualizacji = value; }
        }

        /// <summary>
        /// Gives derived forms access to the worker. CzyPracaWTle uses it to check whether the
        /// worker is busy.
        /// </summary>
        protected BackgroundWorker AktualizowanieWorker
        {
            get
            {
                return _aktualizowanieWorker;
            }
        }

        /// <summary>
        /// Set to true only at the end of HandlerUpdateBinariesDoWork, once every chosen step has
        /// finished without an exception. A failed database step returns before that line, so the
        /// flag stays false.
        /// </summary>
        protected Boolean CzyAktualizacjaZakonczonaSukcesem
        {
            get
            {
                return _czyAktualizacjaZakonczonaSukcesem;
            }
        }

        /// <summary>
        /// Read on the worker thread in HandlerUpdateBinariesDoWork. Set it before calling
        /// Aktualizuj.
        /// </summary>
        public Boolean CzyAktualizowacBazeDanych
        {
            get
            {
                return _czyAktualizowacBazeDanych;
            }
            set
            {
                _czyAktualizowacBazeDanych = value;
            }
        }

        public Boolean CzyAktualizowacBinaria
        {
            get
            {
                return _czyAktualizowacBinaria;
            }
            set
            {
                _czyAktualizowacBinaria = value;
            }
        }

        public Boolean CzyAktualizowacRaporty
        {
            get
            {
                return _czyAktualizowacRaporty;
            }
            set
            {
                _czyAktualizowacRaporty = value;
            }
        }

        /// <summary>
        /// Logger shared by both threads. The file upload step also writes to it directly.
        /// </summary>
        private LogowanieInstallHelpera _log = new LogowanieInstallHelpera();
        /// <summary>
        /// Filled at the start of the worker from Aktualizacja.xml in the application data folder,
        /// when that file exists.
        /// </summary>
        private DSPlikiAktualizacji _dsPlikiAktualizacji = new DSPlikiAktualizacji();
        private Boolean _czyAktualizacjaZakonczonaSukcesem;
        private EnumSposobAktualizacji _sposobAktualizacji;
        private System.ComponentModel.IContainer components;
        protected Label lOpis;
        protected Label lInfo;
        protected ProgressBar progressBar1;
        /// <summary>
        /// A forced start changes three things: OnShown starts the update, WalidujPlikiAktualizacji
        /// skips the flag-file check, and the completed handler closes the form.
        /// </summary>
        private Boolean _czyWymuszonyStart;

        protected TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// The log box is cleared at the start of each run. It gets text only from
        /// Handler_Worker_ProgressChanged on the UI thread.
        /// </summary>
        protected RichTextBox memoEdit1;
        protected Panel panelBottom;

        /// <summary>
        /// Builds the controls and wires the worker. WorkerReportsProgress must be true, because
        /// every step calls ReportProgress, which throws when progress reporting is off. The
        /// progress bar stays hidden until Aktualizuj starts a run.
        /// </summary>
        public FrmAktualizacjaBinariow(EnumSposobAktualizacji sposobaktualizacji)
        {
            InitializeComponent();
            LogAktualizacji.Zapisz("Form AktualizacjaBinariow - zainicjalizowano komponenty");
            _sposobAktualizacji = sposobaktualizacji;
            _aktualizowanieWorker.DoWork += HandlerUpdateBinariesDoWork;
            _aktualizowanieWorker.ProgressChanged += Handler_Worker_ProgressChanged;
            _aktualizowanieWorker.RunWorkerCompleted += HandlerUpdateBinariesCompleted;
            _aktualizowanieWorker.WorkerReportsProgress = true;
            _aktualizowanieWorker.WorkerSupportsCancellation = true;
            LogAktualizacji.Zapisz("Form AktualizacjaBinariow - zainicjalizowano background process");
            progressBar1.Visible = false;
        }

        /// <summary>
        /// Creates no controls and wires no worker events. Only the constructor that takes a mode
        /// prepares the form for Aktualizuj.
        /// </summary>
        public FrmAktualizacjaBinariow()
        {
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, whether it succeeded, failed or returned early.
        /// It hides the bar and scrolls the log box to the end. The worker is no longer busy when
        /// this handler runs, so the Close in forced mode gets past the check in OnClosing.
        /// </summary>
        protected virtual void HandlerUpdateBinariesCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            LogAktualizacji.Zapisz("Praca workera zakończona.");
            progressBar1.Visible = false;
            memoEdit1.SelectionStart = memoEdit1.Text.Length;
            memoEdit1.ScrollToCaret();
            // jeżeli aktualizacja wymuszona automatycznie
            if (_czyWymuszonyStart)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Runs on the worker thread. In the two update modes the steps run in a fixed order:
        /// database, then files, then reports. Each step is skipped when its switch is off. An
        /// exception from any step ends the sequence and goes to the catch block below.
        /// </summary>
        private void HandlerUpdateBinariesDoWork(Object sender, DoWorkEventArgs e)
        {
            try
            {
                LogAktualizacji.Zapisz("Rozpoczecie aktualizacji aplikacji");

                if (_sposobAktualizacji == EnumSposobAktualizacji.AktualizacjaAplikacji ||
                    _sposobAktualizacji == EnumSposobAktualizacji.AktualizacjaAplikacjiPrzezKatalog)
                {
                    // The update description is read from the application data folder, not from
                    // the update folder.
                    String strSciezkaPlikuAktualizacji = Path.Combine(Wspolne.DaneAplikacji, "Aktualizacja.xml");
                    if (File.Exists(strSciezkaPlikuAktualizacji))
                    {
                        _dsPlikiAktualizacji.ReadXml(strSciezkaPlikuAktualizacji);
                    }
                    if (CzyAktualizowacBazeDanych)
                    {
                        LogAktualizacji.Zapisz("Aktualizacja bazy danych - start");
                        // If the database step fails, the method returns without the final message
                        // and without setting the success flag. File and report uploads never run
                        // on top of a database that was not upgraded.
                        if (!AktualizujBazeDanych())
                        {
                            LogAktualizacji.Zapisz("Aktualizacja bazy danych - porażka");
                            return;
                        }
                        LogAktualizacji.Zapisz("Aktualizacja bazy danych - sukces");
                    }
                    else
                    {
                        LogAktualizacji.Zapisz("Aktualizacja bazy została pominięta");
                    }
                    if (CzyAktualizowacBinaria)
                    {
                        LogAktualizacji.Zapisz("Aktualizacja binariów - poczatek");
                        // Failed file writes end in an exception, so the report step is skipped
                        // when any file could not be stored.
                        UmiescPlikiAktualizacjiWBazieDanych();
                        LogAktualizacji.Zapisz("Aktualizacja binariów - koniec");
                    }
                    else
                    {
                        LogAktualizacji.Zapisz("Aktualizacja binariów została pominięta");
                    }
                    if (CzyAktualizowacRaporty)
                    {
                        LogAktualizacji.Zapisz("Aktualizacja raportów - poczatek");
                        UmiescRaportyWBazieDanych();
                        LogAktualizacji.Zapisz("Aktualizacja raportów - koniec");
                    }
                    else
                    {
                        LogAktualizacji.Zapisz("Aktualizacja raportów została pominięta");
                    }
                }
                else if (_sposobAktualizacji == EnumSposobAktualizacji.InstalacjaAplikacji)
                {
                    UmiescPlikiAktualizacjiWBazieDanych();
                    UmiescRaportyWBazieDanych();
                }
                // Also reached when the mode matches none of the branches; in that case only this
                // final message is shown. Each step reports on its own 0–100 scale, so the bar
                // starts again for every step.
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Aktualizacja zakończona")), 100);

                _czyAktualizacjaZakonczonaSukcesem = true;
            }
            catch (Exception exc)
            {
                // The failure message is shown at 0 % and goes to the log. The full exception,
                // with its inner exceptions, is logged separately. e.Result is not set, so the
                // completed handler cannot tell success from failure.
                String strKomunikat = String.Format("{0}\n\n{1}", Wspolne.Napis("Aktualizowanie plików nie powiodło się. Zaleca się przywrócenie bazy danych."), exc.Message);
                RaportujAktualizowanie(strKomunikat, 0);
                RaportujAktualizowanie(exc);
            }
        }

        /// <summary>
        /// Passes messages from the report template installer on to the progress display. An
        /// EventArgs&lt;String&gt; provides its Argument. Any other argument type provides its
        /// ToString, and an empty text is dropped. The sender must be an InstalatorPlikow, because
        /// its m_iProcent field is used as the percentage.
        /// </summary>
        void Handler_instalatorRaportow_KomunikatInstalacji(object sender, System.EventArgs e)
        {
            String strKomunikat = String.Empty;
            if (e is EventArgs<String>)
            {
                strKomunikat = ((EventArgs<String>)e).Argument;
            }
            else
            {
                if (String.IsNullOrEmpty(e.ToString()))
                {
                    return;
                }
                strKomunikat = e.ToString();
            }
            if (strKomunikat.Length > 0)
            {
                RaportujAktualizowanie(strKomunikat, ((InstalatorPlikow)sender).m_iProcent);
            }
        }

        /// <summary>
        /// Runs on the UI thread. Every percentage computed in this class stays between 0 and 100,
        /// which is the progress bar's default range. A value outside that range would make the
        /// Value setter throw.
        /// </summary>
        protected void Handler_Worker_ProgressChanged(Object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                PokazKomunikat(e.UserState.ToString());
            }
            progressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Sets the translated captions. It does nothing in the designer, and derived forms can
        /// override it. Called from the Load handler.
        /// </summary>
        protected virtual void Lokalizuj()
        {
            if (this.DesignMode)
            {
                return;
            }
            this.Text = Wspolne.Napis("Aktualizacja aplikacji");
            this.lInfo.Text = Wspolne.Napis("Uwaga: zaleca się przeprowadzanie aktualizacji na koncie administratora systemu Windows.");
            this.lOpis.Text = Wspolne.Napis("Informacje o procesie aktualizacji");
        }

        /// <summary>
        /// The base handler runs first, then closing is cancelled if the worker is busy.
        /// DialogResult is reset to None so that a form shown with ShowDialog stays open.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (CzyPracaWTle)
            {
                System.Windows.Forms.MessageBox.Show(Wspolne.Napis("Nie można przerywać procesu aktualizacji"), String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.None;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// In forced mode the update starts as soon as the form is visible. The return value of
        /// Aktualizuj is ignored, so if the password prompt is cancelled the form simply stays
        /// open.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_czyWymuszonyStart)
            {
                LogAktualizacji.Zapisz("Form AktualizacjaBinariow - CWS = true");
                Aktualizuj(String.Empty);
            }
            else
            {
                LogAktualizacji.Zapisz("Form AktualizacjaBinariow - CWS = false");
            }
        }

        /// <summary>
        /// Runs the checks on the UI thread and then starts the worker. It returns true as soon as
        /// the worker is started, not when the update succeeds; read
        /// CzyAktualizacjaZakonczonaSukcesem after completion to learn the outcome. Calling it
        /// again while the worker is busy makes RunWorkerAsync throw.
        /// </summary>
        public virtual Boolean Aktualizuj(String strKatalogArchiwizacji)
        {
            LogAktualizacji.Zapisz("Form AktualizacjaBinariow - Aktualizuj - start");

            // Only the AktualizacjaAplikacji mode checks for the flag file. The other modes go
            // straight to the credential check.
            if (_sposobAktualizacji == EnumSposobAktualizacji.AktualizacjaAplikacji)
            {
                if (!WalidujPlikiAktualizacji())
                {
                    LogAktualizacji.Zapisz("Form AktualizacjaBinariow - Walidacja plikow = false");
                    return false;
                }
                LogAktualizacji.Zapisz("Form AktualizacjaBinariow - Walidacja plikow = true");
            }
            else
            {
                LogAktualizacji.Zapisz("Form AktualizacjaBinariow - Walidacja plikow = pominięta");
            }

            // The configured user is compared case-insensitively with "sa". For any other user,
            // unless Wspolne._CzySemafor("DBWOSA") is true, the user is asked for the sa password
            // in a masked field. Cancelling the prompt stops the update before the worker starts.
            // In every other case the credentials keep their earlier values, for example those
            // from UstawOpisBazyDanych.
            if (KonfiguracjaPolaczeniaInstallHelpera.Uzytkownik.ToLower() != "sa")
            {
                LogAktualizacji.Zapisz("Form AktualizacjaBinariow - sa = false");
                if (!Wspolne._CzySemafor("DBWOSA"))
                {
                    FrmGetText frmGetPass = new FrmGetText();
                    frmGetPass._Opis = Wspolne.Napis("Podaj hasło sa");
                    frmGetPass._Text = String.Empty;
                    frmGetPass.UkrywajTekst();
                    if (frmGetPass.ShowDialog() != DialogResult.OK)
                    {
                        LogAktualizacji.Zapisz("Form AktualizacjaBinariow - sa = Nie podano konta administratora");
                        MessageBox.Show(Wspolne.Napis("Nie podano konta administratora"), String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    LogAktualizacji.Zapisz("Form AktualizacjaBinariow - sa = Podano konto administratora");

                    _kontoSa = "sa";
                    _hasloSa = frmGetPass._Text;
                }
            }
            else
            {
                LogAktualizacji.Zapisz("Form AktualizacjaBinariow - sa = true");
            }

            // The log box is cleared and the bar shown on the UI thread before the worker starts,
            // so progress from the new run never mixes with text from an earlier run.
            memoEdit1.Lines = new String[0];
            progressBar1.Visible = true;
            LogAktualizacji.Zapisz("Form AktualizacjaBinariow - RunWorkerAsync - uruchomienie poczatek");
            _aktualizowanieWorker.RunWorkerAsync();
            LogAktualizacji.Zapisz("Form AktualizacjaBinariow - RunWorkerAsync - uruchomienie koniec");
            return true;
        }

        /// <summary>
        /// The path is stored as given. KatalogPlikowAktualizacji checks on every read that it
        /// exists.
        /// </summary>
        public void UstawKatalogPlikowAktualizacji(String katalog)
        {
            _katalog = katalog;
        }

        /// <summary>
        /// Writes the connection settings into the static KonfiguracjaPolaczeniaInstallHelpera and
        /// uses the same user and password as the credentials for later database steps. Call it
        /// before Aktualizuj, because Aktualizuj reads the configured user.
        /// </summary>
        public void UstawOpisBazyDanych(OpisBazyDanych opisBazy)
        {
            KonfiguracjaPolaczeniaInstallHelpera.Serwer = opisBazy.Serwer;
            KonfiguracjaPolaczeniaInstallHelpera.BazaDanych = opisBazy.NazwaBazyDanych;
            KonfiguracjaPolaczeniaInstallHelpera.Haslo = opisBazy.Haslo;
            KonfiguracjaPolaczeniaInstallHelpera.Uzytkownik = opisBazy.Uzytkownik;

            _kontoSa = opisBazy.Uzytkownik;
            _hasloSa = opisBazy.Haslo;
        }

        /// <summary>
        /// Must be called before the form is shown for OnShown to start the update on its own.
        /// </summary>
        public void UstawWymuszonyStartAktualizacji(Boolean czyWymuszonyStart)
        {
            _czyWymuszonyStart = czyWymuszonyStart;
        }

        /// <summary>
        /// Example: the text "Aktualizacja zakończona" becomes "Aktualizacja zakończona " with a
        /// trailing space. Callers that add ": " + name after it get "text : name".
        /// </summary>
        protected String PobierzKomunikat(String komunikat)
        {
            return PobierzKomunikat(komunikat, String.Empty);
        }

        /// <summary>
        /// Joins the message and the file name with a single space.
        /// </summary>
        protected String PobierzKomunikat(String komunikat, String nazwaPliku)
        {
            return String.Format("{0} {1}", komunikat, nazwaPliku);
        }

        /// <summary>
        /// Removes from the given list each row whose file already exists under the startup path
        /// and whose hash from GeneratorSkrotuPlikow.PobierzSkrotPlikuBardziej equals the stored
        /// Hash (an ordinal comparison). Rows with an empty path or a missing file stay in the
        /// list. Rows are collected first and removed afterwards, because removing rows from a
        /// DataTable while enumerating it would invalidate the enumerator. Errors during removal
        /// are ignored.
        /// </summary>
        protected void SprawdzPonowniePliki(DSPlikiAktualizacji dsPlikiDoPobrania)
        {
            List<DSPlikiAktualizacji.PlikiRow> listaElementowDoUsuniecia = new List<DSPlikiAktualizacji.PlikiRow>();

            String plikDoSprawdzenia;
            String hashPlikuZListy;

            foreach (DSPlikiAktualizacji.PlikiRow plikiRow in dsPlikiDoPobrania.Pliki)
            {
                if (!String.IsNullOrEmpty(plikiRow.SciezkaWzgledna))
                {
                    plikDoSprawdzenia = Path.Combine(Application.StartupPath, plikiRow.SciezkaWzgledna);

                    if (File.Exists(plikDoSprawdzenia))
                    {
                        hashPlikuZListy = GeneratorSkrotuPlikow.PobierzSkrotPlikuBardziej(plikDoSprawdzenia);
                        if (hashPlikuZListy.Equals(plikiRow.Hash))
                        {
                            listaElementowDoUsuniecia.Add(plikiRow);
                        }
                    }
                }
            }

            foreach (DSPlikiAktualizacji.PlikiRow plikDoUsuniecia in listaElementowDoUsuniecia)
            {
                try
                {
                    dsPlikiDoPobrania.Pliki.RemovePlikiRow(plikDoUsuniecia);
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// Needs S4HdbStart.exe next to the application and returns false at once if it is missing.
        /// Otherwise it stops the two services if they are running, runs the repair commands,
        /// upgrades the schema through InstallBazaDanych, and restarts only the services it
        /// stopped. Progress goes through 1, 5, 10, 15, 35, 85, 90, 95 and 100.
        /// </summary>
        private bool AktualizujBazeDanych()
        {
            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Rozpoczęcie aktualizacji bazy danych")), 1);

            if (!File.Exists(Path.Combine(Application.StartupPath, "S4HdbStart.exe")))
            {

                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Brak niezbędnych plików wymaganych podczas aktualizacji bazy danych")), 0);
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Aktualizacja zakończona niepowodzeniem")), 0);
                return false;
            }

            OpisBazyDanych opisBazy = OpisBazyDanych.PobierzOpisBazyDanych(_kontoSa, _hasloSa);

            // The running state is saved before the service is stopped, so the restart at the end
            // applies only to services that were running when the method started.
            bool bUslugaSynchronizacjiUruchomiona = Pomocnik.CzyUruchomionySerwis(StaleAktualizacji.NAZWA_USLUGI_SYNCHRONIZACJI);
            if (bUslugaSynchronizacjiUruchomiona)
            {
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Zatrzymanie usługi synchronizującej")), 5);
                Pomocnik.ZatrzymajSerwis(StaleAktualizacji.NAZWA_USLUGI_SYNCHRONIZACJI);
            }

            bool bUslugaRemotingUruchomiona = Pomocnik.CzyUruchomionySerwis(StaleAktualizacji.NAZWA_USLUGI_REMOTING);
            if (bUslugaRemotingUruchomiona)
            {
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Zatrzymanie usługi remotingu")), 10);
                Pomocnik.ZatrzymajSerwis(StaleAktualizacji.NAZWA_USLUGI_REMOTING);
            }

            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Wywołanie poleceń naprawczych")), 15);
            // Repairs run before the schema upgrade and use the resolved update folder and the
            // current mode.
            NaprawianieBazy.NaprawBaze(opisBazy, KatalogPlikowAktualizacji, _sposobAktualizacji);

            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Aktualizacja struktury bazy danych")), 35);
            InstallBazaDanych installDb = new InstallBazaDanych(IntPtr.Zero);
            int iKodBledu = installDb.AktualizujBazeDanych(opisBazy, String.Empty);
            // Only a negative code counts as failure; zero and positive codes go on to the service
            // restarts.
            if (iKodBledu < 0)
            {
                RaportujAktualizowanie(PobierzKomunikat(String.Format(Wspolne.Napis("Aktualizacja zakończyła się niepowodzeniem. Kod błędu = {0}"), iKodBledu)), 100);
                return false;
            }
            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Aktualizacja struktury bazy danych zakończona")), 85);
            if (bUslugaSynchronizacjiUruchomiona)
            {
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Uruchomienie usługi synchronizującej")), 90);
                Pomocnik.UruchomSerwis(StaleAktualizacji.NAZWA_USLUGI_SYNCHRONIZACJI);
            }
            if (bUslugaRemotingUruchomiona)
            {
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Uruchomienie usługi remotingu")), 95);
                Pomocnik.UruchomSerwis(StaleAktualizacji.NAZWA_USLUGI_REMOTING);
            }
            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Aktualizacja bazy danych zakończona")), 100);

            return true;
        }

        /// <summary>
        /// Decides whether a file from the update folder goes to the database, in this order.
        /// "Aktualizacja.xml" is always included, by exact match. PLIK_ROZRUCHOWY is never
        /// included. With an empty name or an empty manifest, everything is included when there is
        /// no extra list; otherwise only names on the extra list are included. With a manifest, a
        /// name found in it is included, and any other name falls back to the extra list, or is
        /// excluded when there is no extra list. Example: manifest {a.dll}, extra list {b.dll};
        /// c.dll is excluded and b.dll is included.
        /// </summary>
        private bool CzyPlikMaBycUmieszczanyWBazieDanych(String plikSprawdzany, DSPlikiAktualizacji pliki, List<String> plikiFurtki)
        {
            if (plikSprawdzany.Equals("Aktualizacja.xml"))
            {
                return true;
            }
            if (plikSprawdzany.Equals(StaleAktualizacji.PLIK_ROZRUCHOWY))
            {
                return false;
            }
            if (String.IsNullOrEmpty(plikSprawdzany) || pliki == null || pliki.Pliki.Rows.Count == 0)
            {
                if (plikiFurtki == null)
                {
                    return true;
                }
                return plikiFurtki.Contains(plikSprawdzany);
            }

            // This changes the caller's table: later lookups in it ignore letter case. The lookup
            // on the extra list is still case-sensitive.
            pliki.Pliki.CaseSensitive = false;

            // A FindBy method generated on a typed DataSet searches by primary key, so each
            // relative path appears at most once in Pliki.
            DSPlikiAktualizacji.PlikiRow plikZNazwa = pliki.Pliki.FindBySciezkaWzgledna(plikSprawdzany);

            if (plikZNazwa != null)
            {
                return true;
            }
            if (plikiFurtki == null)
            {
                return false;
            }
            return plikiFurtki.Contains(plikSprawdzany);
        }

        /// <summary>
        /// Called only from the progress handler, so the log box is changed only on the UI thread.
        /// </summary>
        private void PokazKomunikat(String komunikat)
        {
            memoEdit1.AppendText(komunikat + Environment.NewLine);
        }

        /// <summary>
        /// Called on the worker thread. ReportProgress sends the message and percentage to the UI
        /// thread, and the log gets the same text at once.
        /// </summary>
        private void RaportujAktualizowanie(String p_strKomunikat, Int32 p_iProcent)
        {
            _aktualizowanieWorker.ReportProgress(p_iProcent, p_strKomunikat);
            LogAktualizacji.Zapisz(p_strKomunikat);
        }

        /// <summary>
        /// Writes the exception and its inner exceptions to the log only, with nothing shown on
        /// screen.
        /// </summary>
        private void RaportujAktualizowanie(Exception exc)
        {
            LogAktualizacji.ZapiszZWewnetrznymi(exc);
        }

        /// <summary>
        /// Builds the list of files to store in three passes and then uploads them. It hashes every
        /// file in the update folder. It drops files excluded by
        /// CzyPlikMaBycUmieszczanyWBazieDanych (20–35 %). Outside the folder mode, it drops files
        /// whose hash matches the one held in the database (40–55 %). It removes the dropped rows
        /// (55–70 %) and passes the rest to UmiescPlikiWBazieDanych. With no files at all it
        /// reports 100 % and returns.
        /// </summary>
        private void UmiescPlikiAktualizacjiWBazieDanych()
        {
            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Rozpoczęcie umieszczania plików w bazie danych")), 0);

            DSPlikiAktualizacji dsPlikiAktualizacji = GeneratorSkrotuPlikow.GenerujSkrotyPlikow(this.KatalogPlikowAktualizacji, true, null);

            if (dsPlikiAktualizacji == null || dsPlikiAktualizacji.Pliki.Rows.Count == 0)
            {
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Brak plików do zaktualizowania")), 100);
                return;
            }
            // From here on, lookups by relative path ignore letter case. The hash comparison in
            // the second pass depends on this.
            dsPlikiAktualizacji.Pliki.CaseSensitive = false;
            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Ilość plików do zaktualizowania:") + " " + dsPlikiAktualizacji.Pliki.Rows.Count.ToString()), 10);

            DSPlikiAktualizacji dsPlikiAktualizacjiZXml = new DSPlikiAktualizacji();
            String sciezkaPlikuAktualizacji = String.Empty;
            // The manifest is read only from an explicitly set _katalog. With the default folders
            // it stays empty, so the first pass keeps every file unless there is an extra list.
            if (!String.IsNullOrEmpty(_katalog))
            {
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Plik aktualizacji w katalogu")) + ": " + _katalog, 11);

                sciezkaPlikuAktualizacji = Path.Combine(_katalog, "Aktualizacja.xml");
                if (File.Exists(sciezkaPlikuAktualizacji))
                {
                    RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Odczyt pliku")) + ": " + sciezkaPlikuAktualizacji, 12);
                    dsPlikiAktualizacjiZXml.ReadXml(sciezkaPlikuAktualizacji);
                    RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Odczytano plik")) + ": " + sciezkaPlikuAktualizacji, 15);
                }
                else
                {
                    RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Nie znaleziono pliku aktualizacji")) + ": " + sciezkaPlikuAktualizacji, 15);
                }
            }

            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Odczyt listy plików dodatkowych")), 16);
            // Returns null outside the folder mode, so there the first pass is driven by the
            // manifest alone.
            List<String> plikiFurtki = WczytajListePlikowDodatkowych();
            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Odczytano listę plików dodatkowych")), 17);

            List<DSPlikiAktualizacji.PlikiRow> plikiUsuwane = new List<DSPlikiAktualizacji.PlikiRow>();

            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Badanie listy plików")), 20);
            Int32 iloscPlikowDoSprawdzenia = dsPlikiAktualizacji.Pliki.Count;
            Int32 licznikPlikow = 0;
            foreach (var plikBinarny in dsPlikiAktualizacji.Pliki)
            {
                licznikPlikow++;
                // Integer arithmetic spreads the pass over 20–35 %. Example: with 4 files, the
                // third gives 15*3/4 = 11, plus 20 = 31. The early return above ensures the count
                // here is never zero.
                var procentWykonania = (15 * licznikPlikow / iloscPlikowDoSprawdzenia) + 20;

                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Badanie potrzeby umieszczenia pliku")) + ": " + plikBinarny.SciezkaWzgledna, procentWykonania);
                if (!CzyPlikMaBycUmieszczanyWBazieDanych(plikBinarny.SciezkaWzgledna, dsPlikiAktualizacjiZXml, plikiFurtki))
                {
                    RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("zaniechano umieszczenia pliku w bazie danych")), procentWykonania);
                    plikiUsuwane.Add(plikBinarny);
                }
                else
                {
                    RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("potwierdzono umieszczenie pliku w bazie danych")), procentWykonania);
                }
            }
            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Zbadano listę plików")), 35);

            // In the folder mode the database hashes are not checked, so every file that passes
            // the first pass is uploaded again.
            if (_sposobAktualizacji != EnumSposobAktualizacji.AktualizacjaAplikacjiPrzezKatalog)
            {
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Odfiltrowanie plików, których nie trzeba wrzucać, ze względu na to, że ich skrót jest taki sam")), 36);
                StringBuilder sdr = new StringBuilder(1024);

                //Usunięcie plików bo nie są aktualizowane
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Pobieranie skrótów plików")), 37);
                // The rows are expected to have PLK_Nazwa and PLK_Hash columns. Rows where either
                // value is null or empty are skipped.
                var zbiorPlikowBD = SqlKomendyInstallHelper.PobierzSkrotyPlikow();
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Pobrano skróty plików")), 40);
                if (zbiorPlikowBD != null)
                {
                    iloscPlikowDoSprawdzenia = zbiorPlikowBD.Tables[0].Rows.Count;
                    licznikPlikow = 0;
                    foreach (DataRow wierszDaneRow in zbiorPlikowBD.Tables[0].Rows)
                    {
                        licznikPlikow++;
                        // This division runs only inside the loop, so an empty result set never
                        // divides by zero. Example: 10 rows, row 4 gives 15*4/10 = 6, plus 40 =
                        // 46.
                        var procentWykonania = (15 * licznikPlikow / iloscPlikowDoSprawdzenia) + 40;

                        if (!wierszDaneRow.IsNull("PLK_Nazwa") && !wierszDaneRow.IsNull("PLK_Hash"))
                        {
                            String nazwaPliku = wierszDaneRow["PLK_Nazwa"].ToString();
                            String skrotPliku = wierszDaneRow["PLK_Hash"].ToString();
                            if (!String.IsNullOrEmpty(nazwaPliku) && !String.IsNullOrEmpty(skrotPliku))
                            {
                                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Badanie skrótu pliku")) + ": " + nazwaPliku + "[" + skrotPliku + "]", procentWykonania);
                                var plikSkrot = dsPlikiAktualizacji.Pliki.FindBySciezkaWzgledna(nazwaPliku);
                                if (plikSkrot != null)
                                {
                                    RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Znaleziono plik w tablicy aktualizacji")), procentWykonania);
                                    if (skrotPliku.Equals(plikSkrot.Hash))
                                    {
                                        RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Skróty tożsame")), procentWykonania);
                                        plikiUsuwane.Add(plikSkrot);
                                    }
                                    else
                                    {
                                        RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Skróty różne")) + ": " + skrotPliku + " <> " + plikSkrot.Hash, procentWykonania);
                                        // When the stored hash differs from the listed one, the
                                        // file on disk is hashed again with
                                        // PobierzSkrotPlikuBardziej. If that hash matches the
                                        // database, the file is still treated as unchanged and
                                        // dropped.
                                        String plikPrzeliczaneSkrotu = Path.Combine(this.KatalogPlikowAktualizacji, nazwaPliku);
                                        RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Dodatkowy test pliku")) + ": " + plikPrzeliczaneSkrotu, procentWykonania);
                                        var inneWyliczoneHashPlikuAktualizujacego = GeneratorSkrotuPlikow.PobierzSkrotPlikuBardziej(plikPrzeliczaneSkrotu);
                                        RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Suma kontrolna")) + ": " + inneWyliczoneHashPlikuAktualizujacego, procentWykonania);
                                        if (skrotPliku.Equals(inneWyliczoneHashPlikuAktualizujacego))
                                        {
                                            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Skróty tożsame")), procentWykonania);
                                            plikiUsuwane.Add(plikSkrot);
                                        }
                                        else
                                        {
                                            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Skróty różne")) + ": " + skrotPliku + " <> " + inneWyliczoneHashPlikuAktualizujacego, procentWykonania);
                                            // Entries are appended with no separator, so all
                                            // changed files end up in a single log line written
                                            // after the loop.
                                            sdr.AppendFormat("Plik do aktualizacji: {0}", plikSkrot.SciezkaWzgledna);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Pusta lista skrótów")), 55);
                }
                if (sdr.Length > 0)
                {
                    _log.Zapisz(sdr.ToString());
                }
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Zakończono badanie skrótów plików")), 55);
            }

            // A row can be collected twice, in the first pass and again in the second. The try
            // block keeps a failing removal from stopping the loop; the exception is only logged.
            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Czyszczenie listy plików")), 55);
            iloscPlikowDoSprawdzenia = plikiUsuwane.Count;
            licznikPlikow = 0;
            foreach (DSPlikiAktualizacji.PlikiRow plikDoWywalenia in plikiUsuwane)
            {
                licznikPlikow++;
                // Spreads this pass over 55–70 %. The loop body runs only when the list has
                // entries, so the count is never zero here.
                var procentWykonania = (15 * licznikPlikow / iloscPlikowDoSprawdzenia) + 55;
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Czyszczenie listy plików")) + ": " + plikDoWywalenia.SciezkaWzgledna, procentWykonania);
                try
                {
                    dsPlikiAktualizacji.Pliki.RemovePlikiRow(plikDoWywalenia);
                }
                catch (Exception e)
                {
                    _log.ZapiszZWewnetrznymi(e);
                }
            }

            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Wyczyszczono listę plików")), 70);
            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Wywołanie funkcji umieszczającej pliki w bazie danych")), 70);
            UmiescPlikiWBazieDanych(dsPlikiAktualizacji);
            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Zakończono umieszczanie plików w bazie danych")), 100);
        }

        /// <summary>
        /// Only the folder mode uses an extra list, read from PLIK_LISTY_PLIKOW in _katalog with
        /// one name per line. Each line is trimmed, and blank lines stay as empty entries. A
        /// missing or empty file gives null rather than an empty list, and
        /// CzyPlikMaBycUmieszczanyWBazieDanych treats null differently from an empty list.
        /// </summary>
        private List<String> WczytajListePlikowDodatkowych()
        {
            if (_sposobAktualizacji != EnumSposobAktualizacji.AktualizacjaAplikacjiPrzezKatalog)
                return null;

            String sciezkaPliku = Path.Combine(_katalog, StaleAktualizacji.PLIK_LISTY_PLIKOW);
            if (!File.Exists(sciezkaPliku))
                return null;

            String[] listaPlikow = File.ReadAllLines(sciezkaPliku);
            if (listaPlikow == null || listaPlikow.Length == 0)
                return null;

            List<String> list = new List<String>();
            foreach (String plikelko in listaPlikow)
            {
                list.Add(plikelko.Trim());
            }
            return list;
        }

        /// <summary>
        /// Reads each listed file from the update folder and writes it to the database. The order
        /// is: repair, remove unused database files, write each file, commit only if every write
        /// succeeded, repair again (this always runs), and finally throw if any write failed. The
        /// throw sends HandlerUpdateBinariesDoWork to its failure path, so the success flag stays
        /// false.
        /// </summary>
        private void UmiescPlikiWBazieDanych(DSPlikiAktualizacji dsPlikiAktualizacji)
        {
            OpisBazyDanych opisBazy = OpisBazyDanych.PobierzOpisBazyDanych(_kontoSa, _hasloSa);
            NaprawianiePlikow naprawianiePlikow = new NaprawianiePlikow();

            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Rozpoczęcie aktualizowania plików aplikacji w bazie danych")), 71);
            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Aktualizowanie plików znajdujących się w katalogu: ") + KatalogPlikowAktualizacji), 71);

            IPobieraniePliku pobieranie = MaperPobieraniaPliku.MapujPobieraniePliku(EnumSposobPobieraniaPlikow.Katalog);
            pobieranie.Konfiguruj(this.KatalogPlikowAktualizacji);

            IUmieszczaniePliku umieszczanie = MaperUmieszczaniaPliku.MapujUmieszczaniePliku(EnumSposobUmieszczaniaPlikow.BazaDanych);

            naprawianiePlikow.NaprawPrzedAktualizacja(opisBazy, KatalogPlikowAktualizacji, SposobAktualizacji);

            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Usunięcie z bazy tymczasowych plików aplikacji")), 73);
            // Files left over from earlier runs are removed before new ones are written. This
            // precedes the commit at the end.
            umieszczanie.UsunNieuzytePliki();

            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Umieszczanie plików w bazie danych")), 75);
            Boolean czyBrakBlednychOdczytow = true;
            Int32 iloscPlikow = dsPlikiAktualizacji.Pliki.Count;
            Int32 licznik = 0;
            if (dsPlikiAktualizacji.Pliki.Count > 0)
            {
                foreach (DSPlikiAktualizacji.PlikiRow plikRow in dsPlikiAktualizacji.Pliki)
                {
                    licznik++;
                    // Spreads the uploads over 75–95 %. Example: 10 files, the 5th gives 20*5/10 =
                    // 10, plus 75 = 85. The loop runs only when the count is positive.
                    var procent = (20 * licznik / iloscPlikow) + 75;

                    // The PLIK_ROZRUCHOWY and PLIK_FLAGA files are counted in the progress but
                    // never written.
                    if ((plikRow.SciezkaWzgledna != StaleAktualizacji.PLIK_ROZRUCHOWY)
                        && (plikRow.SciezkaWzgledna != StaleAktualizacji.PLIK_FLAGA))
                    {
                        RaportujAktualizowanie(PobierzKomunikat(KOMUNIKAT_UMIESZCZANIA_W_BAZIE_PLIKU, plikRow.SciezkaWzgledna), procent);
                        Byte[] zawartoscPliku = pobieranie.PobierzPlik(Path.Combine(KatalogPlikowAktualizacji, plikRow.SciezkaWzgledna));

                        // Missing content or a negative result from ZapiszPlik marks the run as
                        // failed. The loop still goes on with the remaining files.
                        if (zawartoscPliku == null || umieszczanie.ZapiszPlik(plikRow.SciezkaWzgledna, plikRow.Wersja, zawartoscPliku) < 0)
                        {
                            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Zapis pliku nie powiódł się") + ": " + plikRow.SciezkaWzgledna), procent);
                            czyBrakBlednychOdczytow = false;
                        }
                    }
                }
            }
            else
            {
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Brak plików do umieszczenia w bazie danych")), 95);
            }

            if (czyBrakBlednychOdczytow)
            {
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Zatwierdzanie plików tymczasowych")), 95);
                // Commits happen only when every file was stored, so a partial upload is never
                // committed.
                umieszczanie.ZatwierdzPliki();
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Zatwierdzono pliki tymczasowe")), 99);
            }

            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Naprawa plików po aktualizacji")), 99);
            naprawianiePlikow.NaprawPoAktualizacji(opisBazy, KatalogPlikowAktualizacji, SposobAktualizacji);

            // The exception is thrown after the post-update repair, so that repair runs even when
            // a write failed.
            if (!czyBrakBlednychOdczytow)
            {
                throw new InvalidOperationException(Wspolne.Napis("Zapis pliku nie powiódł się"));
            }

            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Umieszczanie plików w bazie zakończone")), 100);
        }

        /// <summary>
        /// Installs report templates from the definitions file in the update folder. A missing file
        /// is not an error: the method reports it and returns. The repair helpers run before and
        /// after the install. The installer's messages reach the progress display through the
        /// handler, which is attached only while the install runs.
        /// </summary>
        private void UmiescRaportyWBazieDanych()
        {
            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Rozpoczęcie aktualizacji plików raportów")), 0);

            NaprawianieRaportow naprawianieRaportow = new NaprawianieRaportow();

            // KatalogPlikowAktualizacji can be an empty string, and then the definitions file is
            // looked up by its bare name.
            string sciezkaPliku = Path.Combine(KatalogPlikowAktualizacji, StaleAktualizacji.NAZWA_PLIKU_DEFINICJE_RAPORTOW);
            if (!File.Exists(sciezkaPliku))
            {
                RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Brak raportów do aktualizacji")), 0);
                LogAktualizacji.Zapisz(String.Format("Brak pliku raportów: {0}", sciezkaPliku));
                return;
            }

            OpisBazyDanych opisBazy = OpisBazyDanych.PobierzOpisBazyDanych(_kontoSa, _hasloSa);

            naprawianieRaportow.NaprawPrzedAktualizacja(opisBazy, KatalogPlikowAktualizacji, SposobAktualizacji);

            InstalatorPlikow instalatorRaportow = new InstalatorPlikow();
            instalatorRaportow.KomunikatInstalacji += Handler_instalatorRaportow_KomunikatInstalacji;
            instalatorRaportow.InstalujSzablonyWydrukow(opisBazy, sciezkaPliku);
            instalatorRaportow.KomunikatInstalacji -= Handler_instalatorRaportow_KomunikatInstalacji;

            naprawianieRaportow.NaprawPoAktualizacji(opisBazy, KatalogPlikowAktualizacji, SposobAktualizacji);

            RaportujAktualizowanie(PobierzKomunikat(Wspolne.Napis("Aktualizacja plików raportów zakończona")), 100);
        }

        /// <summary>
        /// Returns false after showing an error when PLIK_FLAGA is missing from the update folder.
        /// The check runs only outside the folder mode and only when the start is not forced.
        /// Aktualizuj calls this method only in the AktualizacjaAplikacji mode.
        /// </summary>
        private Boolean WalidujPlikiAktualizacji()
        {
            if (_sposobAktualizacji != EnumSposobAktualizacji.AktualizacjaAplikacjiPrzezKatalog)
            {
                if (!_czyWymuszonyStart)
                {
                    string fn = Path.Combine(KatalogPlikowAktualizacji, StaleAktualizacji.PLIK_FLAGA);
                    if (!File.Exists(fn))
                    {
                        System.Windows.Forms.MessageBox.Show(Wspolne.Napis("Brak wymaganych plików potrzebnych do wykonania aktualizacji"), String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Sets the translated captions when the form loads, after InitializeComponent has created
        /// the labels.
        /// </summary>
        private void FrmAktualizacjaBinariow_Load(object sender, EventArgs e)
        {
            this.Lokalizuj();
        }

        /// <summary>
        /// Lays out a one-column table with five rows: two 20-pixel label rows, the log box filling
        /// the remaining height, a 26-pixel row for the progress bar, and a 96-pixel panelBottom.
        /// The form has a fixed border, no icon, and opens centred on the screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lOpis = new System.Windows.Forms.Label();
            this.lInfo = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.memoEdit1 = new System.Windows.Forms.RichTextBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(3, 337);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(516, 20);
            this.progressBar1.TabIndex = 28;
            // 
            // lOpis
            // 
            this.lOpis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lOpis.Location = new System.Drawing.Point(3, 20);
            this.lOpis.Name = "lOpis";
            this.lOpis.Size = new System.Drawing.Size(516, 20);
            this.lOpis.TabIndex = 29;
            // 
            // lInfo
            // 
            this.lInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lInfo.Location = new System.Drawing.Point(3, 0);
            this.lInfo.Name = "lInfo";
            this.lInfo.Size = new System.Drawing.Size(516, 20);
            this.lInfo.TabIndex = 30;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.progressBar1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lInfo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lOpis, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.memoEdit1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelBottom, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(522, 456);
            this.tableLayoutPanel1.TabIndex = 31;
            // 
            // memoEdit1
            // 
            this.memoEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEdit1.Location = new System.Drawing.Point(3, 43);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new System.Drawing.Size(516, 288);
            this.memoEdit1.TabIndex = 31;
            this.memoEdit1.Text = "";
            // 
            // panelBottom
            // 
            this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBottom.Location = new System.Drawing.Point(3, 363);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(516, 90);
            this.panelBottom.TabIndex = 32;
            // 
            // FrmAktualizacjaBinariow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 456);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "FrmAktualizacjaBinariow";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmAktualizacjaBinariow_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Disposes the designer container when there is one, then lets Form dispose its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
