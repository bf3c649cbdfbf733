/*
 * Lets the user export documents to an external accounting system. The constructor picks one
 * ExportFKAbstrakcyjna implementation from Parametry.TSFID (and, for type 40, from the extra
 * parameter), starts the premises, group, till, warehouse and document-type lists on one shared
 * connection, and narrows the document types per format. Clicking export checks the file extension
 * for some formats, then starts a BackgroundWorker. The worker reads the selections on the form
 * thread through Invoke, calls PobierzDane and, if that succeeds, ZapiszWyniki, and returns an
 * error string or null as its result. A timer polls a shared flag to show or hide the busy
 * indicator, and after a successful run a semaphore can close the period for the selected
 * warehouses and tills.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Kontrolki;
using Narzedzia;
using Bazowe;
using Resources = ExportDoFK.Properties.Resources;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using SQLDostep;
using DanePobrane;

namespace ExportDoFK
{
    /// <summary>
    /// Export form whose exporter, filters and visible fields are all fixed in the constructor from
    /// the configuration; they are not re-evaluated when the form is hidden and shown again.
    /// </summary>
    public class FrmExportFK : FrmForm
    {
        /// <summary>
        /// One worker for the life of the form; its handlers are attached once in the constructor,
        /// and IsBusy is what keeps runs from overlapping.
        /// </summary>
        private BackgroundWorker _worker = new BackgroundWorker();
        /// <summary>
        /// This connection object is handed to every selection list's Start; closing the period
        /// after export uses a fresh SqlPolaczenie instead.
        /// </summary>
        SqlPolaczenie Polaczenie = new SqlPolaczenie();
        /// <summary>
        /// Written by the worker and by the UI thread and read only by Zegar_Tick; it is the single
        /// channel through which the busy state reaches the screen.
        /// </summary>
        private bool CzyWidoczne;

        /// <summary>
        /// The steps must stay in this order: controls exist only after InitializeComponent, the
        /// exporter must be chosen before the worker can run, and lists must be started before they
        /// are linked and filtered.
        /// </summary>
        public FrmExportFK()
        {
            
            InitializeComponent();

            // Opens on the last seven days up to now; the designer dates below are overwritten.
            wyborDat1._DataOd = DateTime.Now.AddDays(-7);
            wyborDat1._DataDo = DateTime.Now;

            // The stored extra parameter is only a starting value; the text actually passed to
            // PobierzDane is whatever the box holds when the export starts.
            tbParametr.Text = Parametry.DodatkowyParametrFK;

            // Trim is applied both here and in the emptiness test, so a path made only of spaces
            // counts as empty.
            tbLokalizacja.Text = Parametry.KomunikacjaZFK.Trim();

            // An empty or blank configured path is replaced by a default so the export always has
            // a target file.
            if (tbLokalizacja.Text.Trim().Length <= 0)
                tbLokalizacja.Text = @"C:\Temp\fk.txt";

			// The JPK box starts ticked and is shown only for these types; for every other type it
			// stays hidden and unticked, and that value is still passed to the exporter.
			if (Parametry.TSFID == 35 || Parametry.TSFID == 36)
			{
				lCzyJPK.Visible = true;
				chCzyJPK.Visible = true;
				chCzyJPK.Checked = true;
			}

            // Picks the export format from the configured type; any unlisted value, including 1,
            // falls back to the Xcel exporter, so a new type needs its own case here and, where
            // its document types differ, in the filter switch below.
            switch (Parametry.TSFID)
            {
                case 1: // Xcel
                default:
                    ModulExportu = new ExportFKXcel();
                    break;
                case 2: // Text
                    ModulExportu = new ExportFKText();
                    break;
                case 3: // Symfonia 3
                    ModulExportu = new ExportFKSymfonia3();
                    break;
                case 4: // SKP
                    ModulExportu = new ExportFKSKP();
                    break;
                case 5: // XML
                    ModulExportu = new ExportFKXML();
                    break;
                case 6: // Tekst z 1 linijki
                    ModulExportu = new ExportFKTXT1Linijka();
                    break;
                case 7: // Plik dla Perseusa
                    ModulExportu = new ExportFKPerseus();
                    break;
                case 8: // Plik dla ATC
                    ModulExportu = new ExportFKATC();
                    break;
                case 9: // Plik dla Symfonia
                    ModulExportu = new ExportFKSymfoniaGarnoVan();
                    break;
                case 10: // Plik dla Marcologic
                    ModulExportu = new ExportFKMacrologic();
                    break;
                case 11: // Plik dla Puzzle
                    ModulExportu = new ExportFKPuzzle();
                    break;
                case 12: // Plik dla Raks
                    ModulExportu = new ExportRaks();
                    break;
                case 13: // Plik dla Insert DAX 2009
                    ModulExportu = new ExportFKDAX2009();
                    break;
                case 16: // Plik dla Insert
                    ModulExportu = new ExportFKInsert();
                    // Only this exporter is given the logged-in operator's name; the others get
                    // nothing.
                    ModulExportu.DaneOperatora = ZalogowanyUzytkownik.Imie + " " + ZalogowanyUzytkownik.Nazwisko;
                    break;
                case 17: // Plik dla XML BEZ SCHEMATU
                    ModulExportu = new ExportFKXMLBezSchematu();
                    break;
                case 18: // Plik dla CheDouny XL
                    // Types 18 and 28 create the same exporter class, but only 18 has its own case
                    // in the filter switch below; 28 falls to the default document-type list.
                    ModulExportu = new ExportFKCDNXL();
                    break;
                case 19: // Plik dla Kamsoft KSFKW
                    ModulExportu = new ExportFKKamsoftKSFKW();
                    break;
                case 20: // Plik dla Enovy
                    ModulExportu = new ExportFKEnova();
                    break;
                case 21: // Plik dla VTECH
                    ModulExportu = new ExportFKVTECH();
                    break;
                case 22: // Plik dla EXACTa
                    ModulExportu = new ExportFKExact();
                    break;
                case 24: // Plik dla Xpertis 2.0
                    ModulExportu = new ExportFKXpertis20();
                    break;
				case 25: // Plik dla Symfonii z wymuszeniem na powtórzenie faktur korygujących błędnie oznaczonych wcześniej jako 'Powtórzone'
				ModulExportu = new ExportFKATCWymuszenieFP();
					break;
				case 27: // Plik dla BDF
					ModulExportu = new ExportFKBDF();
					break;
				case 28: // Plik dla CDN XL
					ModulExportu = new ExportFKCDNXL(); 
					break;
				case 29: // Plik dla InjomedMediaSyvafenCSI
					ModulExportu = new ExportFKInfoMedicaSyvafen();
					break;
				case 31: // Plik dla Streamsoft
					ModulExportu = new ExportFKStreamsoft();
					break;
				case 32: // Plik dla Fakira
					ModulExportu = new ExportFKFakir();
					break;
				case 33: // Plik dla SAP
					ModulExportu = new ExportFKSAPValrivex();
					break;
				case 34: // Enova TXT
					ModulExportu = new ExportFKEnovaTXT();
					break;
				case 37: // Impuls
					ModulExportu = new ExportImpuls();
					break;
				case 38: // Ergo
					ModulExportu = new ExportFKErgo();
					break;
				case 39: // Symfonia Handel 2009
					ModulExportu = new ExportFKSymfoniaHandel2009();
					break;
                case 40: //Plik dla CDNXL i wariantów
                    // For type 40 the extra parameter chooses the variant, compared
                    // case-insensitively; anything unmatched, including an empty parameter, uses
                    // Xcel.
                    if (Parametry.DodatkowyParametrFK.ToUpper() == "MELREVAN")
                    {
                        ModulExportu = new ExportFKCDNXLMelrevan();
                        // This variant hides the file path, browse button and parameter fields, so
                        // the default path and stored parameter set above are what it receives.
                        tbLokalizacja.Visible = false;
                        lLokalizacja.Visible = false;
                        btnSzukaj.Visible = false;
                        tbParametr.Visible = false;
                        lParametr.Visible = false;
                    }
					else if (Parametry.DodatkowyParametrFK.ToUpper() == "SKP")
					{
						ModulExportu = new ExportFKSKP();
					}
					else if (Parametry.DodatkowyParametrFK.ToUpper() == "PROFINN")
					{
						ModulExportu = new ExportFKProFinn();
					}
					else if (Parametry.DodatkowyParametrFK.ToUpper() == "XEMI")
					{
						ModulExportu = new ExportFKXEMI();
					}
					else if (Parametry.DodatkowyParametrFK.ToUpper() == "PARAGONY PRITENO")
					{
						ModulExportu = new ExportParagonowPriteno();
					}
					else
					{
						ModulExportu = new ExportFKXcel();
					}
                    break;
				case 41: // Symfonia Start 20
					ModulExportu = new ExportFKSymfoniaStart20();
					break;
				case 42: // FAKIR do Optimy
					ModulExportu = new ExportFKFakirPelnaDekretacja();
					break;
				case 43: // Symfonia 5.0
					ModulExportu = new ExportFKSymfonia50C();
					break;
                case 44: // Rewizor nexo  
                    ModulExportu = new ExportFKRewizorNexo();
                    break;
                case 14:
                case 15:
                case 23:
                case 26:
                case 30:
                case 35:
                case 36:
                // These types all share the Priteno 2012 exporter; 35 and 36 are also the ones that
                // show the JPK option above.
                case 45: // Pozostałe
                    ModulExportu = new ExportFKPriteno2012();
                    break;
            }

            // Completion is raised back on the form thread because RunWorkerAsync is called from a
            // button click on that thread.
            _worker.DoWork += Handler_worker_DoWork;
            _worker.RunWorkerCompleted += Handler_worker_RunWorkerCompleted;
            // No cancellation is offered, so once started an export runs until PobierzDane or
            // ZapiszWyniki returns or throws.
            _worker.WorkerSupportsCancellation = false;

            // The designer leaves the busy label and progress bar visible; with the flag false,
            // the first timer tick hides them.
            UstawWidocznoscSygnalizacjiPobieraniaDanych(false);

			// Each list is loaded through the same SqlPolaczenie instance.
			this.listaWyboruGrupStanowiskSprzedazy1.Start(Polaczenie);
            this.listaWyboruLokali1.Start(Polaczenie);
            this.listaWyboruMagazynow1.Start(Polaczenie);
            this.listaWyboruStanowiskSprzedazy1.Start(Polaczenie);
            this.listaWyboruRodzajuDokumentu1.Start(Polaczenie);

            // Child lists are tied to their parent after all lists are started, so narrowing
            // premises narrows groups, tills and warehouses.
            this.listaWyboruGrupStanowiskSprzedazy1.WskazNadrzedny(this.listaWyboruLokali1);
			this.listaWyboruStanowiskSprzedazy1.WskazNadrzedny(this.listaWyboruGrupStanowiskSprzedazy1);
            this.listaWyboruMagazynow1.WskazNadrzedny(this.listaWyboruLokali1);
			// Restricts which document types can be picked per format; the default list is the
			// widest one, and some formats add or drop types from it.
			switch (Parametry.TSFID)
			{
				case 4:
					// Format 4 and the SKP variant of type 40 use the same exporter and the same
					// four till document types 200–203.
					this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(200, 201, 202, 203);
					break;
				case 15:
					// This list is the default list without 101, 102, 111 and 112; type 14 has no
					// case, so it keeps the full default even though it shares the exporter with
					// 15.
					this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(1, 2, 3, 4, 5, 8, 9, 10, 11, 12, 14, 15, 16, 21, 23, 25, 200, 201, 202, 203);
					break;
				case 18:
					this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(21, 25, 101, 102, 200, 201, 202, 203);
					break;
				case 20:
					this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(21, 25, 101, 102, 111, 112, 200, 201, 202, 203);
					break;
				case 23:
				case 26:
					this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(1, 2, 3, 4, 5, 8, 9, 10, 11, 12, 14, 15, 16, 21, 23, 25, 200, 201, 202, 203);
					break;
                case 27:
					// With the semaphore set to "1" the till document types 200–203 are added to
					// the list for this format.
					if (Semafory._WartoscSemafora("FakturyBDF") == "1")
						this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(1, 2, 3, 4, 5, 8, 9, 10, 11, 12, 16, 200, 201, 202, 203);
					else
						this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(1, 2, 3, 4, 5, 8, 9, 10, 11, 12, 16);
					break;
				case 32:
				case 42:
                    // For this one tax number only type 21 is allowed and the list is hidden, so
                    // the user cannot change it.
                    if (Parametry.FirmaNIP == "111-22-33-444")
                    {
                        this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(21);
                        this.listaWyboruRodzajuDokumentu1.Visible = false;
                    }
                    else
                        this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(1, 2, 3, 4, 5, 8, 9, 10, 11, 12, 14, 15, 16, 21, 23, 25, 101, 102, 111, 112, 200, 201, 202, 203);
					break;
				case 33:
					// Only five types remain for the SAP format, and the extension check in the
					// click handler requires an .xlsx target for it.
					this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(3, 11, 12, 201, 203);
					break;
				case 34:
					this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(1, 2, 3, 5, 8, 9, 11, 12, 16, 21, 25, 200, 201, 202, 203);
					break;
				case 38:
					// Ergo can export only types 201 and 203, a subset of the till types.
					this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(201, 203);
					break;
				case 40:
					if (Parametry.DodatkowyParametrFK.ToUpper() == "MELREVAN")
					{
						// Melrevan also hides the path and parameter fields, so the document types
						// listed here are the main thing the user still chooses.
						this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(1, 2, 3, 4, 5, 8, 9, 11, 14, 15, 21);
					}
					else if (Parametry.DodatkowyParametrFK.ToUpper() == "SKP")
					{
						this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(200, 201, 202, 203);
					}
					else if (Parametry.DodatkowyParametrFK.ToUpper() == "PROFINN")
					{
						this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(1, 2, 3, 4, 5, 8, 9, 10, 11, 12, 14, 15, 16, 21, 23, 25, 200, 201, 202, 203);
					}
					else if (Parametry.DodatkowyParametrFK.ToUpper() == "XEMI")
					{
						this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(1, 2, 3, 4, 5, 9, 11, 14, 15, 16, 21, 25, 101, 102, 111, 112, 200, 201, 202, 203);
					}
					else if (Parametry.DodatkowyParametrFK.ToUpper() == "PARAGONY PRITENO")
					{
                        // Here both lists are hidden and no filter is set, so whatever they hold
                        // by default is what gets exported.
                        this.listaWyboruRodzajuDokumentu1.Visible = false;
                        this.listaWyboruMagazynow1.Visible = false; // Paragony
					}
					else
					{
						this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(1, 2, 3, 4, 5, 8, 9, 10, 11, 12, 14, 15, 16, 21, 23, 25, 101, 102, 111, 112, 200, 201, 202, 203);
					}
					break;

                default:
                    // The widest list, 24 type IDs, used by every format without its own case,
                    // including 1, 2, 3, 14, 28 and 45.
                    this.listaWyboruRodzajuDokumentu1.UstawFiltrowanie(1, 2, 3, 4, 5, 8, 9, 10, 11, 12, 14, 15, 16, 21, 23, 25, 101, 102, 111, 112, 200, 201, 202, 203);
                    break;
            }
            
        }

        /// <summary>
        /// Replaces the designer captions with translated ones; the export button, for example, is
        /// labelled "Pobierz dane" in the designer and becomes the translation of "Exportuj" here.
        /// </summary>
        protected override void Lokalizuj()
        {
            base.Lokalizuj();

            this.lblPobieranieDanych.Text = Narzedzia.Napisy.Napis("Pobieranie danych");
            this.btnWyjdz.Text = Narzedzia.Napisy.Napis("Wyjdź");
            this.Text = Narzedzia.Napisy.Napis("Export do systemu FK");
            btnPobierzDane.Text = Narzedzia.Napisy.Napis("Exportuj");
            lParametr.Text = Narzedzia.Napisy.Napis("Dodatkowy parametr");
            lczyWszystkie.Text = Narzedzia.Napisy.Napis("Czy wszystkie dokumenty ?");
            lLokalizacja.Text = Narzedzia.Napisy.Napis("Lokalizacja pliku");

        }
        /// <summary>
        /// Only records the wanted state; the label and progress bar are switched by Zegar_Tick on
        /// the UI thread, so this may be called from the worker without touching controls.
        /// </summary>
        private void UstawWidocznoscSygnalizacjiPobieraniaDanych(bool p_czyWidoczne)
        {
            CzyWidoczne = p_czyWidoczne;
        }

        /// <summary>
        /// Runs on the worker thread; the selection controls and the JPK box are read on the form
        /// thread first and the outcome is passed as the result for the completion handler to show;
        /// the form thread only learns of progress through CzyWidoczne, which Zegar_Tick polls.
        /// </summary>
        private void Handler_worker_DoWork(object sender, DoWorkEventArgs e)
        {
			// These locals are captured by the delegate below and filled there, so the worker
			// never touches a control itself.
			string magazyny = null, stanowiska = null, rodzaje = null, daty = null, parametr = null, sciezka = null;
			bool czyWszystkie = false;
			// Invoke blocks the worker until the form thread has run the delegate, so all values
			// are read together before any data is fetched.
			Invoke((MethodInvoker)delegate
			{
				ModulExportu.CzyZaznaczacJPK = chCzyJPK.Checked;
				magazyny = listaWyboruMagazynow1.WybraneID;
				stanowiska = listaWyboruStanowiskSprzedazy1.WybraneID;
				rodzaje = listaWyboruRodzajuDokumentu1.WybraneID;
				daty = wyborDat1.WybraneDaty;
				czyWszystkie = chCzyWszystkie.Checked;
				parametr = tbParametr.Text;
				sciezka = tbLokalizacja.Text;
			});
			// A false return is reported as no data and nothing is written; any exception thrown
			// here or in ZapiszWyniki ends the work and arrives as e.Error in the completion
			// handler.
			if (ModulExportu.PobierzDane(magazyny, stanowiska, rodzaje, daty, czyWszystkie, parametr))
            {
				// The path is the text read from the box above, not re-validated here; the
				// extension checks happened in the click handler before the worker started.
				if (ModulExportu.ZapiszWyniki(sciezka))
				{
					UstawWidocznoscSygnalizacjiPobieraniaDanych(false);
					// A null result is what the completion handler treats as success; any non-null
					// value is shown as an error message.
					e.Result = null;
				}
				else
				{
					UstawWidocznoscSygnalizacjiPobieraniaDanych(false);
					e.Result = Napisy.Napis("Błąd komunikacji");
				}
            }
            else
            {
                UstawWidocznoscSygnalizacjiPobieraniaDanych(false);
                e.Result = Napisy.Napis("Brak danych");
            }
        }
       
        /// <summary>
        /// Checks the three outcomes in order: exception, error text from DoWork, then success with
        /// the optional period closing.
        /// </summary>
        private void Handler_worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The flag is cleared here as well, which covers a run that threw before DoWork could
            // clear it.
            UstawWidocznoscSygnalizacjiPobieraniaDanych(false);

            if (e.Error != null)
            {
                // Returning here matters because reading e.Result when e.Error is set throws
                // instead of returning a value.
                MBox.PokazKomunikatBledu(e.Error.Message);
                return;
            }
            if (e.Result != null)
            {
                // Result holds only the strings set in DoWork, so the cast to string matches what
                // was stored.
                MBox.PokazKomunikatBledu((string)e.Result);
                return;
            }
            // Success is announced before the period is closed, so the message appears even if the
            // closing call afterwards fails.
            MboxTlumaczony.Show("Transmisja OK");

            // Runs only after an export that fetched data and wrote the file.
            if (Semafory._WartoscSemafora("ZamknijOkresPoWysylceDoFK") == "1")
            {
                // The period is closed for the warehouses and tills selected now, read from the
                // controls after the work finished, so the lists must not be changed between
                // export and completion or a different set gets closed.
                SqlKomendy.spDOK_ZamknijOkresDlaMagazynowKas(new SqlPolaczenie(),
                    ZalogowanyUzytkownik.IDPracownika, listaWyboruMagazynow1.WybraneID, listaWyboruStanowiskSprzedazy1.WybraneID,
                    Convert.ToDateTime(wyborDat1.WybraneDaty.Substring(20, 10)), true);
            }
        }

        /// <summary>
        /// Validation runs before the worker starts, so a wrong extension stops the export with
        /// nothing written and no period closed.
        /// </summary>
        private void btnPobierzDane_Click_1(object sender, EventArgs e)
        {
            // XML is required for types 4, 14, 15 and the XEMI variant of 40; the default path
            // C:\Temp\fk.txt is 14 characters long and ends in TXT, so it is rejected until the
            // user picks an .xml file.
            if ((Parametry.TSFID == 4) || (Parametry.TSFID == 14) || (Parametry.TSFID == 15) || (Parametry.TSFID == 40 && Parametry.DodatkowyParametrFK.ToUpper() == "XEMI"))
            {
                // The length check comes first so Substring never gets a negative start; the test
                // is on the last three letters only, so a name such as "aaxml" with no dot passes.
                if (tbLokalizacja.Text.Length < 5 || tbLokalizacja.Text.Substring(tbLokalizacja.Text.Length - 3, 3).ToUpper() != "XML")
                {
                    MBox.PokazKomunikatBledu(Napisy.Napis("Błędna nazwa pliku eksportu, musi być wskazany plik xml"));
                    return;
                }
            }

            // Type 33 is checked separately and needs the last four characters to read XLSX; for
            // example, report.xlsx passes, while report.xls ends in ".XLS" and fails.
            if (Parametry.TSFID == 33)
            {
                // Same guard for the XLSX case: at least 5 characters, then the last four must
                // read XLSX in any letter case.
                if (tbLokalizacja.Text.Length < 5 || tbLokalizacja.Text.Substring(tbLokalizacja.Text.Length - 4, 4).ToUpper() != "XLSX")
                {
                    MBox.PokazKomunikatBledu(Napisy.Napis("Błędna nazwa pliku eksportu"));
                    return;
                }  
            }

            // A second click while an export is running is ignored instead of queueing another run
            // on the same worker.
            if (!_worker.IsBusy)
            {
                // The flag is set before the worker starts so the next timer tick shows the
                // indicator; DoWork clears it again on each of its paths.
                UstawWidocznoscSygnalizacjiPobieraniaDanych(true);

                _worker.RunWorkerAsync();
            }
        }
        
        /// <summary>
        /// Hides rather than closes, so the form and its worker survive for reuse.
        /// </summary>
        private void btnWyjdz_Click_1(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Only the path is taken from the dialog; the extension checks happen at export time.
        /// </summary>
        private void btnSzukaj_Click(object sender, EventArgs e)
        {
            // The dialog opens in the default files folder, and RestoreDirectory puts the
            // process's current directory back after it closes.
            SaveFileDialog oknoZapisu = new SaveFileDialog();

            oknoZapisu.InitialDirectory = DaneStale.DomyslnaSciezkaDoPlikow;
            oknoZapisu.RestoreDirectory = true;
            oknoZapisu.Title = Napisy.Napis("Wskaż bibliotekę do zapisu pliku");

            // On cancel the box keeps its previous path.
            if (oknoZapisu.ShowDialog() == DialogResult.OK)
            {
                tbLokalizacja.Text = oknoZapisu.FileName.Trim();
            }
        }

        #region Interakcja z potomkami...

        /// <summary>
        /// Set once in the constructor and read both on the form thread and inside DoWork; the JPK
        /// flag is written into it through Invoke just before each export.
        /// </summary>
        private ExportFKAbstrakcyjna ModulExportu;

        #endregion

        /// <summary>
        /// Polls every 800 ms, so the busy indicator can lag the real state by up to one interval;
        /// it updates only when the stored flag differs from the label's visibility.
        /// </summary>
        private void Zegar_Tick(object sender, EventArgs e)
        {
            if (CzyWidoczne != lblPobieranieDanych.Visible)
            {
                lblPobieranieDanych.Visible = CzyWidoczne;
                // The progress bar simply follows the label, since only the label's visibility is
                // compared with the flag.
                progresPobieraniaDanych.Visible = CzyWidoczne;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the timer, so disposing the form disposes the timer and stops the polling.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SpSplitContainer spPodzialGlowny;
        private LabelControl lblPobieranieDanych;
        private MarqueeProgressBarControl progresPobieraniaDanych;
        protected BtnButton btnPobierzDane;
        protected BtnButton btnWyjdz;
        private TlpTableLayoutPanel tlpTableLayoutPanel1;
        private ListaWyboruLokali listaWyboruLokali1;
        private ListaWyboruMagazynow listaWyboruMagazynow1;
        private ListaWyboruGrupStanowiskSprzedazy listaWyboruGrupStanowiskSprzedazy1;
        private ListaWyboruRodzajuDokumentu listaWyboruRodzajuDokumentu1;
        private ListaWyboruStanowiskSprzedazy listaWyboruStanowiskSprzedazy1;
        private WyborDat wyborDat1;
        private TlpTableLayoutPanel tlpTableLayoutPanel2;
        private LLabel lParametr;
        private LLabel lczyWszystkie;
        private LLabel lLokalizacja;
        private TbTextBox tbParametr;
        private TbTextBox tbLokalizacja;
        private ChCheckBox chCzyWszystkie;
        private BtnButton btnSzukaj;
        private LLabel lCzyJPK;
        private ChCheckBox chCzyJPK;
        private System.Windows.Forms.Timer Zegar;

        /// <summary>
        /// The components container is disposed only when called with disposing true, then the base
        /// form cleans up its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the timer already enabled at 800 ms, so polling begins as soon as the form is
        /// built, and leaves the JPK label and box hidden until the constructor decides to show
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExportFK));
            this.spPodzialGlowny = new SpSplitContainer();
            this.tlpTableLayoutPanel1 = new TlpTableLayoutPanel();
            this.listaWyboruLokali1 = new ListaWyboruLokali();
            this.listaWyboruMagazynow1 = new ListaWyboruMagazynow();
            this.listaWyboruGrupStanowiskSprzedazy1 = new ListaWyboruGrupStanowiskSprzedazy();
            this.listaWyboruRodzajuDokumentu1 = new ListaWyboruRodzajuDokumentu();
            this.listaWyboruStanowiskSprzedazy1 = new ListaWyboruStanowiskSprzedazy();
            this.tlpTableLayoutPanel2 = new TlpTableLayoutPanel();
            this.lCzyJPK = new LLabel();
            this.lParametr = new LLabel();
            this.lczyWszystkie = new LLabel();
            this.lLokalizacja = new LLabel();
            this.tbParametr = new TbTextBox();
            this.tbLokalizacja = new TbTextBox();
            this.chCzyWszystkie = new ChCheckBox();
            this.btnSzukaj = new BtnButton();
            this.chCzyJPK = new ChCheckBox();
            this.wyborDat1 = new WyborDat();
            this.lblPobieranieDanych = new LabelControl();
            this.progresPobieraniaDanych = new MarqueeProgressBarControl();
            this.btnPobierzDane = new BtnButton();
            this.btnWyjdz = new BtnButton();
            this.Zegar = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.spPodzialGlowny)).BeginInit();
            this.spPodzialGlowny.SuspendLayout();
            this.tlpTableLayoutPanel1.SuspendLayout();
            this.tlpTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbParametr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLokalizacja.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyWszystkie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyJPK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progresPobieraniaDanych.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spPodzialGlowny
            // 
            this.spPodzialGlowny.Dock = DockStyle.Fill;
            this.spPodzialGlowny.FixedPanel = SplitFixedPanel.Panel2;
            this.spPodzialGlowny.Horizontal = false;
            this.spPodzialGlowny.Location = new Point(0, 0);
            this.spPodzialGlowny.Name = "spPodzialGlowny";
            this.spPodzialGlowny.Panel1.Controls.Add(this.tlpTableLayoutPanel1);
            this.spPodzialGlowny.Panel1.Text = "Panel1";
            this.spPodzialGlowny.Panel2.Controls.Add(this.lblPobieranieDanych);
            this.spPodzialGlowny.Panel2.Controls.Add(this.progresPobieraniaDanych);
            this.spPodzialGlowny.Panel2.Controls.Add(this.btnPobierzDane);
            this.spPodzialGlowny.Panel2.Controls.Add(this.btnWyjdz);
            this.spPodzialGlowny.Panel2.Text = "Panel2";
            this.spPodzialGlowny.Size = new Size(921, 695);
            this.spPodzialGlowny.SplitterPosition = 68;
            this.spPodzialGlowny.TabIndex = 0;
            this.spPodzialGlowny.Text = "spSplitContainer1";
            // 
            // tlpTableLayoutPanel1
            // 
            this.tlpTableLayoutPanel1.ColumnCount = 3;
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.34F));
            this.tlpTableLayoutPanel1.Controls.Add(this.listaWyboruLokali1, 0, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.listaWyboruMagazynow1, 0, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.listaWyboruGrupStanowiskSprzedazy1, 1, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.listaWyboruRodzajuDokumentu1, 2, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.listaWyboruStanowiskSprzedazy1, 1, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.tlpTableLayoutPanel2, 2, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.wyborDat1, 0, 0);
            this.tlpTableLayoutPanel1.Dock = DockStyle.Fill;
            this.tlpTableLayoutPanel1.Location = new Point(0, 0);
            this.tlpTableLayoutPanel1.Name = "tlpTableLayoutPanel1";
            this.tlpTableLayoutPanel1.RowCount = 3;
            this.tlpTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlpTableLayoutPanel1.Size = new Size(921, 621);
            this.tlpTableLayoutPanel1.TabIndex = 0;
            // 
            // listaWyboruLokali1
            // 
            this.listaWyboruLokali1.Dock = DockStyle.Fill;
            this.listaWyboruLokali1.Location = new Point(3, 38);
            this.listaWyboruLokali1.Naglowek = "Nazwa";
            this.listaWyboruLokali1.Name = "listaWyboruLokali1";
            this.listaWyboruLokali1.Size = new Size(300, 287);
            this.listaWyboruLokali1.TabIndex = 0;
            // 
            // listaWyboruMagazynow1
            // 
            this.listaWyboruMagazynow1.Dock = DockStyle.Fill;
            this.listaWyboruMagazynow1.Location = new Point(3, 331);
            this.listaWyboruMagazynow1.Naglowek = "Nazwa";
            this.listaWyboruMagazynow1.Name = "listaWyboruMagazynow1";
            this.listaWyboruMagazynow1.Size = new Size(300, 287);
            this.listaWyboruMagazynow1.TabIndex = 1;
            // 
            // listaWyboruGrupStanowiskSprzedazy1
            // 
            this.listaWyboruGrupStanowiskSprzedazy1.Dock = DockStyle.Fill;
            this.listaWyboruGrupStanowiskSprzedazy1.Location = new Point(309, 38);
            this.listaWyboruGrupStanowiskSprzedazy1.Naglowek = "Nazwa";
            this.listaWyboruGrupStanowiskSprzedazy1.Name = "listaWyboruGrupStanowiskSprzedazy1";
            this.listaWyboruGrupStanowiskSprzedazy1.Size = new Size(300, 287);
            this.listaWyboruGrupStanowiskSprzedazy1.TabIndex = 2;
            // 
            // listaWyboruRodzajuDokumentu1
            // 
            this.listaWyboruRodzajuDokumentu1.Dock = DockStyle.Fill;
            this.listaWyboruRodzajuDokumentu1.Location = new Point(615, 38);
            this.listaWyboruRodzajuDokumentu1.Naglowek = "Nazwa";
            this.listaWyboruRodzajuDokumentu1.Name = "listaWyboruRodzajuDokumentu1";
            this.listaWyboruRodzajuDokumentu1.Size = new Size(303, 287);
            this.listaWyboruRodzajuDokumentu1.TabIndex = 3;
            // 
            // listaWyboruStanowiskSprzedazy1
            // 
            this.listaWyboruStanowiskSprzedazy1.Dock = DockStyle.Fill;
            this.listaWyboruStanowiskSprzedazy1.Location = new Point(309, 331);
            this.listaWyboruStanowiskSprzedazy1.Naglowek = "Nazwa";
            this.listaWyboruStanowiskSprzedazy1.Name = "listaWyboruStanowiskSprzedazy1";
            this.listaWyboruStanowiskSprzedazy1.Size = new Size(300, 287);
            this.listaWyboruStanowiskSprzedazy1.TabIndex = 4;
            // 
            // tlpTableLayoutPanel2
            // 
            this.tlpTableLayoutPanel2.ColumnCount = 3;
            this.tlpTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 54.74453F));
            this.tlpTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45.25547F));
            this.tlpTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.tlpTableLayoutPanel2.Controls.Add(this.lCzyJPK, 0, 3);
            this.tlpTableLayoutPanel2.Controls.Add(this.lParametr, 0, 0);
            this.tlpTableLayoutPanel2.Controls.Add(this.lczyWszystkie, 0, 1);
            this.tlpTableLayoutPanel2.Controls.Add(this.lLokalizacja, 0, 2);
            this.tlpTableLayoutPanel2.Controls.Add(this.tbParametr, 1, 0);
            this.tlpTableLayoutPanel2.Controls.Add(this.tbLokalizacja, 1, 2);
            this.tlpTableLayoutPanel2.Controls.Add(this.chCzyWszystkie, 1, 1);
            this.tlpTableLayoutPanel2.Controls.Add(this.btnSzukaj, 2, 2);
            this.tlpTableLayoutPanel2.Controls.Add(this.chCzyJPK, 1, 3);
            this.tlpTableLayoutPanel2.Dock = DockStyle.Top;
            this.tlpTableLayoutPanel2.Location = new Point(615, 331);
            this.tlpTableLayoutPanel2.Name = "tlpTableLayoutPanel2";
            this.tlpTableLayoutPanel2.RowCount = 4;
            this.tlpTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpTableLayoutPanel2.Size = new Size(303, 100);
            this.tlpTableLayoutPanel2.TabIndex = 5;
            // 
            // lCzyJPK
            // 
            this.lCzyJPK.Anchor = AnchorStyles.Right;
            this.lCzyJPK.Appearance.Font = new Font("Arial Narrow", 8.25F);
            this.lCzyJPK.Appearance.Options.UseFont = true;
            this.lCzyJPK.Appearance.Options.UseTextOptions = true;
            this.lCzyJPK.Appearance.TextOptions.Trimming = Trimming.Character;
            this.lCzyJPK.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.lCzyJPK.Location = new Point(8, 80);
            this.lCzyJPK.Name = "lCzyJPK";
            this.lCzyJPK.Size = new Size(139, 15);
            this.lCzyJPK.TabIndex = 7;
            this.lCzyJPK.Text = "Czy oznaczać do wysyłki JPK ?";
            this.lCzyJPK.ToolTip = "Czy faktury będą brane pod uwagę przy generowaniu pliku JPK_FA w systemie księgowym";
            this.lCzyJPK.Visible = false;
            // 
            // lParametr
            // 
            this.lParametr.Anchor = AnchorStyles.Right;
            this.lParametr.Appearance.Font = new Font("Arial Narrow", 8.25F);
            this.lParametr.Appearance.Options.UseFont = true;
            this.lParametr.Location = new Point(110, 5);
            this.lParametr.Name = "lParametr";
            this.lParametr.Size = new Size(37, 15);
            this.lParametr.TabIndex = 0;
            this.lParametr.Text = "Parametr";
            // 
            // lczyWszystkie
            // 
            this.lczyWszystkie.Anchor = AnchorStyles.Right;
            this.lczyWszystkie.Appearance.Font = new Font("Arial Narrow", 8.25F);
            this.lczyWszystkie.Appearance.Options.UseFont = true;
            this.lczyWszystkie.Appearance.Options.UseTextOptions = true;
            this.lczyWszystkie.Appearance.TextOptions.Trimming = Trimming.Character;
            this.lczyWszystkie.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.lczyWszystkie.Location = new Point(26, 30);
            this.lczyWszystkie.Name = "lczyWszystkie";
            this.lczyWszystkie.Size = new Size(121, 15);
            this.lczyWszystkie.TabIndex = 1;
            this.lczyWszystkie.Text = "Czy wszystkie dokumenty ?";
            // 
            // lLokalizacja
            // 
            this.lLokalizacja.Anchor = AnchorStyles.Right;
            this.lLokalizacja.Appearance.Font = new Font("Arial Narrow", 8.25F);
            this.lLokalizacja.Appearance.Options.UseFont = true;
            this.lLokalizacja.Location = new Point(101, 55);
            this.lLokalizacja.Name = "lLokalizacja";
            this.lLokalizacja.Size = new Size(46, 15);
            this.lLokalizacja.TabIndex = 2;
            this.lLokalizacja.Text = "Lokalizacja";
            // 
            // tbParametr
            // 
            this.tbParametr.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tlpTableLayoutPanel2.SetColumnSpan(this.tbParametr, 2);
            this.tbParametr.CzyAkceptujeWartoscNull = true;
            this.tbParametr.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbParametr.EnterMoveNextControl = true;
            this.tbParametr.KontrolkaEtykiety = null;
            this.tbParametr.Location = new Point(153, 3);
            this.tbParametr.Name = "tbParametr";
            this.tbParametr.Size = new Size(147, 20);
            this.tbParametr.TabIndex = 3;
            // 
            // tbLokalizacja
            // 
            this.tbLokalizacja.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tbLokalizacja.CzyAkceptujeWartoscNull = true;
            this.tbLokalizacja.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbLokalizacja.EnterMoveNextControl = true;
            this.tbLokalizacja.KontrolkaEtykiety = null;
            this.tbLokalizacja.Location = new Point(153, 53);
            this.tbLokalizacja.Name = "tbLokalizacja";
            this.tbLokalizacja.Size = new Size(118, 20);
            this.tbLokalizacja.TabIndex = 4;
            // 
            // chCzyWszystkie
            // 
            this.chCzyWszystkie.CzyAkceptujeWartoscNull = true;
            this.chCzyWszystkie.EnterMoveNextControl = true;
            this.chCzyWszystkie.KontrolkaEtykiety = null;
            this.chCzyWszystkie.Location = new Point(153, 28);
            this.chCzyWszystkie.Name = "chCzyWszystkie";
            this.chCzyWszystkie.Properties.Caption = "";
            this.chCzyWszystkie.Size = new Size(75, 19);
            this.chCzyWszystkie.TabIndex = 5;
            // 
            // btnSzukaj
            // 
            this.btnSzukaj.Location = new Point(277, 53);
            this.btnSzukaj.Name = "btnSzukaj";
            this.btnSzukaj.Size = new Size(23, 14);
            this.btnSzukaj.TabIndex = 6;
            this.btnSzukaj.Text = "...";
            this.btnSzukaj.Click += new EventHandler(this.btnSzukaj_Click);
            // 
            // chCzyJPK
            // 
            this.chCzyJPK.CzyAkceptujeWartoscNull = true;
            this.chCzyJPK.EnterMoveNextControl = true;
            this.chCzyJPK.KontrolkaEtykiety = null;
            this.chCzyJPK.Location = new Point(153, 78);
            this.chCzyJPK.Name = "chCzyJPK";
            this.chCzyJPK.Properties.Caption = "";
            this.chCzyJPK.Size = new Size(75, 19);
            this.chCzyJPK.TabIndex = 8;
            this.chCzyJPK.ToolTip = "Czy faktury będą brane pod uwagę przy generowaniu pliku JPK_FA w systemie księgowym";
            this.chCzyJPK.Visible = false;
            // 
            // wyborDat1
            // 
            this.wyborDat1._DataDo = new DateTime(2012, 8, 22, 0, 0, 0, 0);
            this.wyborDat1._DataOd = new DateTime(2012, 8, 21, 0, 0, 0, 0);
            this.tlpTableLayoutPanel1.SetColumnSpan(this.wyborDat1, 3);
            this.wyborDat1.CzyWidoczneGodziny = false;
            this.wyborDat1.Dock = DockStyle.Fill;
            this.wyborDat1.Location = new Point(3, 3);
            this.wyborDat1.Name = "wyborDat1";
            this.wyborDat1.Size = new Size(915, 29);
            this.wyborDat1.TabIndex = 1;
            // 
            // lblPobieranieDanych
            // 
            this.lblPobieranieDanych.Location = new Point(77, 40);
            this.lblPobieranieDanych.Name = "lblPobieranieDanych";
            this.lblPobieranieDanych.Size = new Size(92, 13);
            this.lblPobieranieDanych.TabIndex = 23;
            this.lblPobieranieDanych.Text = "Pobieranie danych:";
            // 
            // progresPobieraniaDanych
            // 
            this.progresPobieraniaDanych.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.progresPobieraniaDanych.EditValue = "";
            this.progresPobieraniaDanych.Location = new Point(175, 40);
            this.progresPobieraniaDanych.Name = "progresPobieraniaDanych";
            this.progresPobieraniaDanych.Size = new Size(591, 13);
            this.progresPobieraniaDanych.TabIndex = 22;
            // 
            // btnPobierzDane
            // 
            this.btnPobierzDane.Appearance.Options.UseTextOptions = true;
            this.btnPobierzDane.Appearance.TextOptions.Trimming = Trimming.Word;
            this.btnPobierzDane.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.btnPobierzDane.Dock = DockStyle.Left;
            this.btnPobierzDane.Image = Resources.connect_to_database_32;
            this.btnPobierzDane.ImageLocation = ImageLocation.TopCenter;
            this.btnPobierzDane.Location = new Point(0, 0);
            this.btnPobierzDane.Name = "btnPobierzDane";
            this.btnPobierzDane.Size = new Size(71, 68);
            this.btnPobierzDane.TabIndex = 21;
            this.btnPobierzDane.Text = "Pobierz dane";
            this.btnPobierzDane.Click += new EventHandler(this.btnPobierzDane_Click_1);
            // 
            // btnWyjdz
            // 
            this.btnWyjdz.Appearance.Options.UseTextOptions = true;
            this.btnWyjdz.Appearance.TextOptions.Trimming = Trimming.Word;
            this.btnWyjdz.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.btnWyjdz.Dock = DockStyle.Right;
            this.btnWyjdz.Image = Resources.close_32;
            this.btnWyjdz.ImageLocation = ImageLocation.TopCenter;
            this.btnWyjdz.Location = new Point(850, 0);
            this.btnWyjdz.Name = "btnWyjdz";
            this.btnWyjdz.Size = new Size(71, 68);
            this.btnWyjdz.TabIndex = 20;
            this.btnWyjdz.Text = "Wyjdź";
            this.btnWyjdz.Click += new EventHandler(this.btnWyjdz_Click_1);
            // 
            // Zegar
            // 
            this.Zegar.Enabled = true;
            this.Zegar.Interval = 800;
            this.Zegar.Tick += new EventHandler(this.Zegar_Tick);
            // 
            // FrmExportFK
            // 
            this.ClientSize = new Size(921, 695);
            this.Controls.Add(this.spPodzialGlowny);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmExportFK";
            ((System.ComponentModel.ISupportInitialize)(this.spPodzialGlowny)).EndInit();
            this.spPodzialGlowny.ResumeLayout(false);
            this.tlpTableLayoutPanel1.ResumeLayout(false);
            this.tlpTableLayoutPanel2.ResumeLayout(false);
            this.tlpTableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbParametr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLokalizacja.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyWszystkie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyJPK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progresPobieraniaDanych.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
