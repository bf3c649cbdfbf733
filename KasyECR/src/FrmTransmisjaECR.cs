/*
 * Lets an operator pick ECR cash registers and run one kind of operation on each of them in turn:
 * read, zero, program, test, set VAT rates, clear, manual read, or a full read-zero-program cycle.
 * WykonajOperacje parses the register list's selected IDs and asks OperatorKasy for a
 * model-specific ECRAbstrakcyjna object for each one. It then calls that object's methods in the
 * order the chosen operation needs. Every result, and every message the register object raises
 * through its Komunikat event, goes through WyslijKomunikat, which adds a row to the on-screen
 * grid and writes a log entry to the database. The buttons and the public KomunikacjaZKasami
 * methods are all thin entry points into WykonajOperacje.
 */
using System;
using System.Collections.Generic;
using Kontrolki;
using SQLDostep;
using Narzedzia;

using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;



namespace KasyECR
{
    /// <summary>
    /// Captions are set in the Lokalizuj override so they pass through Napisy.Napis translation;
    /// the designer texts are only placeholders.
    /// </summary>
    public class FrmTransmisjaECR : FrmForm
    {
        /// <summary>
        /// Owns the designer components that take a container (the binding source) and is disposed
        /// in Dispose.
        /// </summary>
        private IContainer components;

        private SpSplitContainer spSplitContainer1;
        protected BtnButton btnPobierzDane;
        protected BtnButton btnWyjdz;
        protected BtnButton btnTestuj;
        protected BtnButton btnZaprogramuj;
        private TlpTableLayoutPanel tlpTableLayoutPanel1;
        /// <summary>
        /// Group selector; the parameterless KomunikacjaZKasami methods select all its entries and
        /// then read the register list, so they depend on the link made in the constructor.
        /// </summary>
        private DanePobrane.ListaWyboruGrupStanowiskECR listaWyboruGrupStanowiskSprzedazy1;
        /// <summary>
        /// Register selector whose WybraneID text is the only source of register IDs for
        /// WykonajOperacje.
        /// </summary>
        private DanePobrane.ListaWyboruKasECR listaWyboruStanowiskSprzedazy1;
        /// <summary>
        /// Message grid, bound through listaWartosciBindingSource to the ListaWartosci table of
        /// dSKomunikaty.
        /// </summary>
        private DgDataGrid dgWykonanePolecenia;
        private DevExpress.XtraGrid.Views.Grid.GridView Widok;
        private TlpTableLayoutPanel tlpTableLayoutPanel2;
        private LLabel lDataOdczytu;
        /// <summary>
        /// The date chosen here is passed to every save of read data, in both the automatic and the
        /// manual path.
        /// </summary>
        private DtDateBox dtDataOdczytu;
        protected BtnButton btnDrukuj;
        /// <summary>
        /// A single connection shared by both selectors, the log writes in WyslijKomunikat and the
        /// deletion in the clear operation.
        /// </summary>
        private SqlPolaczenie Polaczenie = new SqlPolaczenie();
        /// <summary>
        /// Taken from the logged-in user when the form is created and copied into each register
        /// object by OperatorKasy; as a public field, creating code can change it before an
        /// operation runs.
        /// </summary>
        public int IDOperatoraWykonujacegoZadanie = DanePobrane.ZalogowanyUzytkownik.IDPracownika;

        private BindingSource listaWartosciBindingSource;
        /// <summary>
        /// Holds the messages of the current run; WykonajOperacje clears it first, so the grid and
        /// the printout show only the latest run.
        /// </summary>
        private Zestawienia.DataSety.DSKomunikaty dSKomunikaty;
        private DevExpress.XtraGrid.Columns.GridColumn colKomunikat;
        protected BtnButton btnPelnaKomunikacja;
        protected BtnButton btnUstawVAT;
        protected BtnButton btnRecznie;
        protected BtnButton btnWyczysc;
        protected BtnButton btnWyzeruj;

        public FrmTransmisjaECR()
        {
            // Must run first: Start, WskazNadrzedny and the date assignment use controls that this
            // call creates.
            InitializeComponent();
            listaWyboruGrupStanowiskSprzedazy1.Start(Polaczenie);

            listaWyboruStanowiskSprzedazy1.Start(Polaczenie);
            // The register list is handed the group list through WskazNadrzedny.
            listaWyboruStanowiskSprzedazy1.WskazNadrzedny(listaWyboruGrupStanowiskSprzedazy1);
            // Defaults the read date to a configured number of days before today; with a value of
            // 1 it shows yesterday.
            dtDataOdczytu.DateTime = DateTime.Today.AddDays(-Narzedzia.Parametry.DomyslnaIloscDniOpoznieniaECR);
        }

        protected override void Lokalizuj()
        {
            // The base class is localised first, then this form's own captions are overwritten.
            base.Lokalizuj();

            this.Text = Napisy.Napis("Odczyt danych i programowanie kas ECR");
            colKomunikat.Caption = Napisy.Napis("Operacja");
            lDataOdczytu.Text = Napisy.Napis("Data odczytu danych z kas");
            btnDrukuj.Text = Napisy.Napis("Drukuj");
            btnWyzeruj.Text = Napisy.Napis("Wyzeruj");
            btnTestuj.Text = Napisy.Napis("Testuj");
            btnZaprogramuj.Text = Napisy.Napis("Zaprogramuj");
            btnPobierzDane.Text = Napisy.Napis("Pobierz dane");
            btnWyjdz.Text = Napisy.Napis("Wyjdź");
            btnUstawVAT.Text = Napisy.Napis("Ustaw VAT");
            btnRecznie.Text = Napisy.Napis("Ręcznie");
            btnWyczysc.Text = Napisy.Napis("Wyczyść");
        }

        /// <summary>
        /// Zwraca instancję obiektu ECR do komunikacji z drukarką powiązana z punktem sprzedaży
        /// </summary>
        /// <param name="SSPID">ID stanowiska sprzedaży</param>
        private ECRAbstrakcyjna OperatorKasy(int SSPID)
        {
            // Looks the register up by SSP_ID in the point-of-sale data already loaded by
            // DanePobrane, not through a new database query.
            Zestawienia.DataSety.DSPunktySprzedazy.SSP_StanowiskaSprzedazyRow wiersz = DanePobrane.DanePobraneKlasa.StanowiskaSprzedazy.SSP_StanowiskaSprzedazy.FindBySSP_ID(SSPID);

            // An unknown ID shows an error box and returns null; the caller then also adds its own
            // "no information" message and moves on to the next register.
            if (wiersz ==null)
            {
                Kontrolki.MBox.PokazKomunikatBledu(Napisy.Napis("Brak informacji o punkcie sprzedaży")+" "+SSPID.ToString());
                return null;
            }

            ECRAbstrakcyjna wynik = null;
            // The stored type byte selects the class. Both Elzab64 variants map to ECRElzab64. A
            // type matching no case leaves wynik null with no message box, so only the caller's
            // message appears.
            switch (wiersz.SSP_SSTID)
            {
                case (byte)EnumTypyKas.ECR_Novitus:
                    {
                        wynik=new ECRNovitus(SSPID);
                        break;
                    }
                case (byte)EnumTypyKas.ECR_Sharp:
                    {
                        wynik = new ECRSharp(SSPID);
                        break;
                    }
                 case (byte)EnumTypyKas.ECR_Elzab64:
                    {
                        wynik = new ECRElzab64(SSPID);
                        break;
                    }
                 case (byte)EnumTypyKas.ECR_Combo:
                    {
                        wynik = new ECRCombo(SSPID);
                        break;
                    }
              case (byte)EnumTypyKas.ECR_Bingo55:
                    {
                        wynik = new ECRBingo(SSPID);
                        break;
                    }
                 case (byte)EnumTypyKas.ECR_Elzab64Ostatni:
                    {
                        wynik = new ECRElzab64(SSPID);
                        break;
                    }
                 case (byte)EnumTypyKas.ECR_Bingo30HS:
                    {
                        wynik = new ECRBingoHS(SSPID);
                        break;
                    }
                 case (byte)EnumTypyKas.ECR_Emar44:
                    {
                        wynik = new ECREmar(SSPID);
                        break;
                    }
                 case (byte)EnumTypyKas.ECR_Comtrex:
                    {
                        wynik = new ECRComtrex(SSPID);
                        break;
                    }
            
            }
            // Each new register object gets the operator ID so that its own work is attributed to
            // the person running the form.
            if (wynik != null) wynik.IDPracownikaWykonujacegoZadanie = this.IDOperatoraWykonujacegoZadanie;

            return wynik;
        }

        private void btnWyjdz_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void WyslijKomunikat(string Tresc)
        {

            // Adding the row and refreshing the grid right away lets messages appear during the
            // long per-register loop, not only when it ends.
            dSKomunikaty.ListaWartosci.AddListaWartosciRow(Tresc);
            dgWykonanePolecenia.RefreshDataSource();
            dgWykonanePolecenia.Refresh();
            // Each message is also stored in the database log under the ECR-settings operation
            // type with the station number. The user ID comes from ZalogowanyUzytkownik, not from
            // IDOperatoraWykonujacegoZadanie.
            SqlKomendy.spLOG_Zapisz(Polaczenie, DanePobrane.ZalogowanyUzytkownik.IDPracownika, (Byte)EnumTypyOperacjiLOG.RegulacjeECR, (Byte)EnumTypyZdarzenLOG.InformacjaOpracji, Narzedzia.KonfiguracjaPolaczenia.NrStanowiska, 0, "", Tresc);
             
        }

        public void KomunikacjaZKasami()
        {
            // Selects every group and then runs a full cycle on whatever registers the register
            // list ends up selecting.
            listaWyboruGrupStanowiskSprzedazy1.ZaznaczWszystkie();
            WykonajOperacje(EnumRodzajOperacjiECR.PelnaTransmisja);
        }

        public void KomunikacjaZKasamiBezZerowania()
        {
            // Same selection as KomunikacjaZKasami, but only reads and saves data, with no zeroing
            // or programming.
            listaWyboruGrupStanowiskSprzedazy1.ZaznaczWszystkie();
            WykonajOperacje(EnumRodzajOperacjiECR.Odczyt);
        }

        public void KomunikacjaZKasami(List<int> Wybrane)
        {
            // Selects the given register IDs directly, without going through the groups.
            listaWyboruStanowiskSprzedazy1.ZaznaczWybrane(Wybrane);
            WykonajOperacje(EnumRodzajOperacjiECR.PelnaTransmisja);
        }

        public void KomunikacjaZKasamiBezZerowania(List<int> Wybrane)
        {
            listaWyboruStanowiskSprzedazy1.ZaznaczWybrane(Wybrane);
            WykonajOperacje(EnumRodzajOperacjiECR.Odczyt);
        }


        private void WykonajOperacje(EnumRodzajOperacjiECR RodzajOperacji)
        {
            // Clearing the message table first keeps the grid and the printout limited to this
            // run.
            dSKomunikaty.Clear();
            string IdKasWybranych = listaWyboruStanowiskSprzedazy1.WybraneID.Trim();
            // Drops the first and last character of the trimmed ID text. If the text trims to
            // fewer than two characters, Substring throws ArgumentOutOfRangeException before any
            // register is touched.
            IdKasWybranych = IdKasWybranych.Substring(1, IdKasWybranych.Length - 2);

            string[] IDKas = IdKasWybranych.Split(DaneStale.Separator);
            int IDKasy = 0;
            ECRAbstrakcyjna ObiektTransmisji = null;
            // The loop stops before the last piece, so the ID text must end with a separator that
            // leaves an empty final piece; pieces "3", "7" and "" process registers 3 and 7.
            for (int i = 0; i < IDKas.Length - 1; i++)
            {
                // Reset on every pass so a failed lookup cannot reuse the previous register's
                // object.
                ObiektTransmisji = null;
                // A piece that is not an integer is skipped with no message.
                if (int.TryParse(IDKas[i], out IDKasy))
                {
                    ObiektTransmisji = OperatorKasy(IDKasy);
                    if (ObiektTransmisji == null)
                    {
                        WyslijKomunikat(Napisy.Napis("Brak informacji o kasie")+ " " + IDKas[i]);
                        continue;
                    }

                    // A fresh object is created for each register, so each gets its own
                    // subscription that routes its progress messages to the grid.
                    ObiektTransmisji.Komunikat += new EventHandler(ObiektTransmisji_Komunikat);
                    WyslijKomunikat(""+Napisy.Napis("Start operacji z kasą")+" "+ObiektTransmisji.NazwaTypuKasy()+" "+ObiektTransmisji.NazwaKasy+"");
                    // Any exception from a register call is reduced to its message in the grid,
                    // and the loop continues with the next register.
                    try
                    {
                        switch (RodzajOperacji)
                        {
                            case EnumRodzajOperacjiECR.WczytanieReczne:
                                // The first else pairs with the inner if (save failed) and the
                                // second with the outer if (manual read failed). The standard save
                                // is used here, not ZapiszPobraneDane.
                                if (ObiektTransmisji.OdczytajRecznie() )
                                    if (ObiektTransmisji.ZapiszPobraneDaneStandard(dtDataOdczytu.DateTime))
                                    {
                                        WyslijKomunikat( Napisy.Napis("Prawidłowy odczyt"));
                                    }
                                    else
                                    {
                                        WyslijKomunikat(Napisy.Napis("Bład zapisu danych do bazy"));
                                    }
                                else
                                {
                                    WyslijKomunikat(Napisy.Napis("Błąd odczytu ręcznego kasy"));
                                }
                                break;
                            case EnumRodzajOperacjiECR.Testowanie:
                                // On success, the register's type description and unique number
                                // are shown trimmed so the operator can identify which device
                                // answered.
                                if (!ObiektTransmisji.Test())
                                {
                                    WyslijKomunikat(Napisy.Napis("Błąd testu"));
                                }
                                else
                                {
                                    WyslijKomunikat(Napisy.Napis("TEST OK") + " " + ObiektTransmisji.OpisTypuKasy.Trim() + " " + ObiektTransmisji.NumerUnikatowy.Trim());
                                }
                                break;
                            case EnumRodzajOperacjiECR.UstawVAT:
                                if (!ObiektTransmisji.UstawStawkiVAT())
                                {
                                    WyslijKomunikat(Napisy.Napis("Błąd ustawienia stawek VAT"));
                                }
                                else
                                {
                                    WyslijKomunikat(Napisy.Napis("Stawki VAT ustawione") + " " + ObiektTransmisji.OpisTypuKasy.Trim() + " " + ObiektTransmisji.NumerUnikatowy.Trim());
                                }
                                break;
                            case EnumRodzajOperacjiECR.WyczyszczenieBazy:
                                // Only after the register confirms the clear are the records of
                                // goods sent to it deleted from the database, keyed by the
                                // object's IDKasy.
                                if (!ObiektTransmisji.Wyczysc())
                                {
                                    WyslijKomunikat(Napisy.Napis("Błąd  czyszczenia kasy"));
                                }
                                else
                                {
                                    WyslijKomunikat(Napisy.Napis("Baza plu kasy wyczyszczona"));
                                   // to chyba by nie było zle usunac informacje o towarach wysłanych na kase- jak poprostu były skasowane
                                    if (!SqlKomendy.UsunDaneKasy(this.Polaczenie, ObiektTransmisji.IDKasy))
                                    {
                                        WyslijKomunikat(Napisy.Napis("Błąd usuwania danych o wysłanych towarach z bazy danych "));
                                    }
                                }
                                break;
                            case EnumRodzajOperacjiECR.Odczyt:
                                // Post-read steps and the NIP licence check run only when both the
                                // read and the save to the database succeed.
                                if (ObiektTransmisji.Odczytaj())
                                {
                                    if (ObiektTransmisji.ZapiszPobraneDane(dtDataOdczytu.DateTime))
                                    {
                                        ObiektTransmisji.OperacjePoOdczycie();
                                        WyslijKomunikat(Napisy.Napis("Odczyt kasy OK"));
                                        if (!ObiektTransmisji.CzyNipZgodnyZLicencja())
                                        {
                                            WyslijKomunikat(Napisy.Napis("NIP na kasie niezgodny z licencją w programie"));
                                        }
                                    }
                                    else
                                    {
                                        WyslijKomunikat(Napisy.Napis("Bład zapisu danych do bazy"));
                                    }

                                }
                                else
                                {
                                    WyslijKomunikat(Napisy.Napis("Błąd odczytu kasy"));
                                }

                                break;
                            case EnumRodzajOperacjiECR.Zerowanie:

                                // Zeroing on its own, with no prior read or save.
                                if (!ObiektTransmisji.Wyzeruj())
                                {
                                    WyslijKomunikat(Napisy.Napis("Błąd zerowania kasy po odczycie"));
                                }
                                else
                                {
                                    WyslijKomunikat(Napisy.Napis("Zerowanie kasy prawidłowe"));
                                }

                                break;
                            case EnumRodzajOperacjiECR.Programowanie:
                                if (!ObiektTransmisji.Zaprogramuj())
                                {
                                    WyslijKomunikat(Napisy.Napis("Błąd programowania kasy"));
                                }
                                else
                                {
                                    WyslijKomunikat(Napisy.Napis("Programowanie OK"));
                                    // When the register object does not store data as it goes, the
                                    // form writes each programmed goods row afterwards. A failed
                                    // row is reported by name and the remaining rows are still
                                    // written.
                                    if (!ObiektTransmisji.CzyZapisujeDaneNaBiezaco)
                                    {
                                        foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow wiersz in ObiektTransmisji.DaneProgramowania.Towary.Rows)
                                        {
                                            if (!ObiektTransmisji.ZapiszDaneZaprogramowanegoTowaru(wiersz))
                                            {
                                                WyslijKomunikat(Napisy.Napis("Błąd zapisu do bazy informacji o")+" " + wiersz.Nazwa);
                                            }
                                        }
                                    }
                                    // The NIP check runs only after successful programming.
                                    if (!ObiektTransmisji.CzyNipZgodnyZLicencja())
                                    {
                                        WyslijKomunikat(Napisy.Napis("NIP na kasie niezgodny z licencją w programie"));
                                    }
                                }
                                break;
                            // Full cycle: read, save with the chosen date, post-read steps, zero,
                            // program, then record the programmed goods. The first failing step
                            // stops the chain, so a failed zeroing means the register is not
                            // programmed.
                            case EnumRodzajOperacjiECR.PelnaTransmisja:
                                if (ObiektTransmisji.Odczytaj())
                                {
                                    if (ObiektTransmisji.ZapiszPobraneDane(dtDataOdczytu.DateTime))
                                    {
                                        ObiektTransmisji.OperacjePoOdczycie();

                                        // The else-if chain tries programming only after zeroing
                                        // succeeds.
                                        if (!ObiektTransmisji.Wyzeruj())
                                        {
                                            WyslijKomunikat(Napisy.Napis("Błąd zerowania kasy po odczycie"));
                                        }
                                        else if (!ObiektTransmisji.Zaprogramuj())
                                        {
                                            WyslijKomunikat(Napisy.Napis("Błąd programowania kasy po odczycie"));
                                        }
                                        else
                                        {
                                            WyslijKomunikat(Napisy.Napis("Pełna komunikacja OK"));
                                            if (!ObiektTransmisji.CzyZapisujeDaneNaBiezaco)
                                            {
                                                foreach (Aplikacja.DataSety.DaneDoKas.TowaryRow wiersz in ObiektTransmisji.DaneProgramowania.Towary.Rows)
                                                {
                                                    if (!ObiektTransmisji.ZapiszDaneZaprogramowanegoTowaru(wiersz))
                                                    {
                                                        WyslijKomunikat(Napisy.Napis("Błąd zapisu do bazy informacji o") + " " + wiersz.Nazwa);
                                                    }
                                                }
                                            }

                                        }

                                    }
                                    else
                                    {
                                        WyslijKomunikat(Napisy.Napis("Błąd zapisu danych do bazy SQL"));
                                    }



                                }
                                else
                                {
                                    WyslijKomunikat(Napisy.Napis("Błąd odczytu kasy"));
                                }
                                break;

                            // Other operation kinds fall through without calling the register or
                            // adding a message.
                            default:
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        WyslijKomunikat(ex.Message);
                    }



                }
            }
        }

        private void ObiektTransmisji_Komunikat(object sender, EventArgs e)
        {
            // The register object passes its message text as the sender, so converting the sender
            // to a string gives the text to show.
            WyslijKomunikat(Convert.ToString(sender));
        }


        private void btnPobierzDane_Click(object sender, EventArgs e)
        {
            // Reads and saves only, with no zeroing.
            WykonajOperacje(EnumRodzajOperacjiECR.Odczyt);
        }

        private void btnZaprogramuj_Click(object sender, EventArgs e)
        {
            // Programs the registers currently selected in the register list.
            WykonajOperacje(EnumRodzajOperacjiECR.Programowanie);

        }

        private void btnTestuj_Click(object sender, EventArgs e)
        {
            // Tests the connection to each selected register.
            WykonajOperacje(EnumRodzajOperacjiECR.Testowanie);
        }



        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            // Prints the message grid of the last run under a report title.
            dgWykonanePolecenia.Drukuj(false, Napisy.Napis("Raport transmisji z kasami"));
        }

        private void btnPelnaKomunikacja_Click(object sender, EventArgs e)
        {
            // The same full cycle as KomunikacjaZKasami, but on the current manual selection
            // without changing it.
            WykonajOperacje(EnumRodzajOperacjiECR.PelnaTransmisja);
        }

        private void btnUstawVAT_Click(object sender, EventArgs e)
        {
            // Sends the VAT rate settings to each selected register.
            WykonajOperacje(EnumRodzajOperacjiECR.UstawVAT);
        }

        private void btnRecznie_Click(object sender, EventArgs e)
        {
            // Uses the manual read path, which saves through ZapiszPobraneDaneStandard.
            WykonajOperacje(EnumRodzajOperacjiECR.WczytanieReczne);
        }

        private void btnWyczysc_Click(object sender, EventArgs e)
        {
            // Clearing wipes the goods data on the registers and their records in the database, so
            // any answer other than Yes cancels it.
            if (MBox.Show(Napisy.Napis("Czy jesteś pewny ,że chcesz usunąc wszystkie dane zaprogramowane na kasie "),
                          Napisy.Napis("Uwaga !! Usuwasz wszystkie dane o towarach z kasy"),
                          MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;


            WykonajOperacje(EnumRodzajOperacjiECR.WyczyszczenieBazy);
        }

        private void btnWyzeruj_Click(object sender, EventArgs e)
        {
            // Zeroes the selected registers without reading them first.
            WykonajOperacje(EnumRodzajOperacjiECR.Zerowanie);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the connection field is left to the
            // base class or the caller.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTransmisjaECR));
            this.spSplitContainer1 = new Kontrolki.SpSplitContainer();
            this.tlpTableLayoutPanel1 = new Kontrolki.TlpTableLayoutPanel();
            this.listaWyboruGrupStanowiskSprzedazy1 = new DanePobrane.ListaWyboruGrupStanowiskECR();
            this.listaWyboruStanowiskSprzedazy1 = new DanePobrane.ListaWyboruKasECR();
            this.dgWykonanePolecenia = new Kontrolki.DgDataGrid();
            this.listaWartosciBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dSKomunikaty = new Zestawienia.DataSety.DSKomunikaty();
            this.Widok = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKomunikat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tlpTableLayoutPanel2 = new Kontrolki.TlpTableLayoutPanel();
            this.lDataOdczytu = new Kontrolki.LLabel();
            this.dtDataOdczytu = new Kontrolki.DtDateBox();
            this.btnZaprogramuj = new Kontrolki.BtnButton();
            this.btnTestuj = new Kontrolki.BtnButton();
            this.btnUstawVAT = new Kontrolki.BtnButton();
            this.btnDrukuj = new Kontrolki.BtnButton();
            this.btnWyzeruj = new Kontrolki.BtnButton();
            this.btnPobierzDane = new Kontrolki.BtnButton();
            this.btnWyjdz = new Kontrolki.BtnButton();
            this.btnPelnaKomunikacja = new Kontrolki.BtnButton();
            this.btnRecznie = new Kontrolki.BtnButton();
            this.btnWyczysc = new Kontrolki.BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.spSplitContainer1)).BeginInit();
            this.spSplitContainer1.SuspendLayout();
            this.tlpTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgWykonanePolecenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listaWartosciBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dSKomunikaty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Widok)).BeginInit();
            this.tlpTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtDataOdczytu.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDataOdczytu.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spSplitContainer1
            // 
            this.spSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spSplitContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spSplitContainer1.Horizontal = false;
            this.spSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.spSplitContainer1.Name = "spSplitContainer1";
            // 
            // spSplitContainer1.Panel1
            // 
            this.spSplitContainer1.Panel1.Controls.Add(this.tlpTableLayoutPanel1);
            this.spSplitContainer1.Panel1.Text = "Panel1";
            // 
            // spSplitContainer1.Panel2
            // 
            this.spSplitContainer1.Panel2.Controls.Add(this.btnZaprogramuj);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnTestuj);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnUstawVAT);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnDrukuj);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnWyzeruj);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnPobierzDane);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnWyjdz);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnPelnaKomunikacja);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnRecznie);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnWyczysc);
            this.spSplitContainer1.Panel2.Text = "Panel2";
            this.spSplitContainer1.Size = new System.Drawing.Size(1012, 744);
            this.spSplitContainer1.SplitterPosition = 62;
            this.spSplitContainer1.TabIndex = 0;
            this.spSplitContainer1.Text = "spSplitContainer1";
            // 
            // tlpTableLayoutPanel1
            // 
            this.tlpTableLayoutPanel1.ColumnCount = 2;
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTableLayoutPanel1.Controls.Add(this.listaWyboruGrupStanowiskSprzedazy1, 0, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.listaWyboruStanowiskSprzedazy1, 0, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.dgWykonanePolecenia, 1, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.tlpTableLayoutPanel2, 1, 0);
            this.tlpTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tlpTableLayoutPanel1.Name = "tlpTableLayoutPanel1";
            this.tlpTableLayoutPanel1.RowCount = 2;
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tlpTableLayoutPanel1.Size = new System.Drawing.Size(1012, 676);
            this.tlpTableLayoutPanel1.TabIndex = 0;
            // 
            // listaWyboruGrupStanowiskSprzedazy1
            // 
            this.listaWyboruGrupStanowiskSprzedazy1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listaWyboruGrupStanowiskSprzedazy1.Location = new System.Drawing.Point(4, 4);
            this.listaWyboruGrupStanowiskSprzedazy1.Margin = new System.Windows.Forms.Padding(4);
            this.listaWyboruGrupStanowiskSprzedazy1.Naglowek = "Nazwa";
            this.listaWyboruGrupStanowiskSprzedazy1.Name = "listaWyboruGrupStanowiskSprzedazy1";
            this.listaWyboruGrupStanowiskSprzedazy1.Size = new System.Drawing.Size(498, 228);
            this.listaWyboruGrupStanowiskSprzedazy1.TabIndex = 0;
            // 
            // listaWyboruStanowiskSprzedazy1
            // 
            this.listaWyboruStanowiskSprzedazy1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listaWyboruStanowiskSprzedazy1.Location = new System.Drawing.Point(4, 240);
            this.listaWyboruStanowiskSprzedazy1.Margin = new System.Windows.Forms.Padding(4);
            this.listaWyboruStanowiskSprzedazy1.Naglowek = "Nazwa";
            this.listaWyboruStanowiskSprzedazy1.Name = "listaWyboruStanowiskSprzedazy1";
            this.listaWyboruStanowiskSprzedazy1.Size = new System.Drawing.Size(498, 432);
            this.listaWyboruStanowiskSprzedazy1.TabIndex = 1;
            // 
            // dgWykonanePolecenia
            // 
            this.dgWykonanePolecenia.DataSource = this.listaWartosciBindingSource;
            this.dgWykonanePolecenia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgWykonanePolecenia.Location = new System.Drawing.Point(509, 239);
            this.dgWykonanePolecenia.MainView = this.Widok;
            this.dgWykonanePolecenia.Name = "dgWykonanePolecenia";
            this.dgWykonanePolecenia.Size = new System.Drawing.Size(500, 434);
            this.dgWykonanePolecenia.TabIndex = 2;
            this.dgWykonanePolecenia.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Widok});
            // 
            // listaWartosciBindingSource
            // 
            this.listaWartosciBindingSource.DataMember = "ListaWartosci";
            this.listaWartosciBindingSource.DataSource = this.dSKomunikaty;
            // 
            // dSKomunikaty
            // 
            this.dSKomunikaty.DataSetName = "DSKomunikaty";
            this.dSKomunikaty.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // Widok
            // 
            this.Widok.ColumnPanelRowHeight = 25;
            this.Widok.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKomunikat});
            this.Widok.GridControl = this.dgWykonanePolecenia;
            this.Widok.Name = "Widok";
            this.Widok.OptionsNavigation.AutoFocusNewRow = true;
            this.Widok.OptionsView.ShowGroupPanel = false;
            this.Widok.OptionsView.ShowIndicator = false;
            // 
            // colKomunikat
            // 
            this.colKomunikat.Caption = "Komunikat";
            this.colKomunikat.FieldName = "Komunikat";
            this.colKomunikat.Name = "colKomunikat";
            this.colKomunikat.OptionsColumn.AllowEdit = false;
            this.colKomunikat.OptionsColumn.ReadOnly = true;
            this.colKomunikat.Visible = true;
            this.colKomunikat.VisibleIndex = 0;
            // 
            // tlpTableLayoutPanel2
            // 
            this.tlpTableLayoutPanel2.ColumnCount = 2;
            this.tlpTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTableLayoutPanel2.Controls.Add(this.lDataOdczytu, 0, 0);
            this.tlpTableLayoutPanel2.Controls.Add(this.dtDataOdczytu, 1, 0);
            this.tlpTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTableLayoutPanel2.Location = new System.Drawing.Point(509, 3);
            this.tlpTableLayoutPanel2.Name = "tlpTableLayoutPanel2";
            this.tlpTableLayoutPanel2.RowCount = 2;
            this.tlpTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTableLayoutPanel2.Size = new System.Drawing.Size(500, 51);
            this.tlpTableLayoutPanel2.TabIndex = 3;
            // 
            // lDataOdczytu
            // 
            this.lDataOdczytu.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lDataOdczytu.Location = new System.Drawing.Point(109, 6);
            this.lDataOdczytu.Name = "lDataOdczytu";
            this.lDataOdczytu.Size = new System.Drawing.Size(138, 13);
            this.lDataOdczytu.TabIndex = 0;
            this.lDataOdczytu.Text = "Data odczytu danych z kas   ";
            // 
            // dtDataOdczytu
            // 
            this.dtDataOdczytu.CzyAkceptujeWartoscNull = true;
            this.dtDataOdczytu.EditValue = null;
            this.dtDataOdczytu.EnterMoveNextControl = true;
            this.dtDataOdczytu.KontrolkaEtykiety = null;
            this.dtDataOdczytu.Location = new System.Drawing.Point(253, 3);
            this.dtDataOdczytu.Name = "dtDataOdczytu";
            this.dtDataOdczytu.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtDataOdczytu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtDataOdczytu.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtDataOdczytu.Size = new System.Drawing.Size(126, 20);
            this.dtDataOdczytu.TabIndex = 1;
            // 
            // btnZaprogramuj
            // 
            this.btnZaprogramuj.Appearance.Options.UseTextOptions = true;
            this.btnZaprogramuj.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.btnZaprogramuj.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnZaprogramuj.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnZaprogramuj.Image = global::KasyECR.Properties.Resources.cashbox_config_32;
            this.btnZaprogramuj.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnZaprogramuj.Location = new System.Drawing.Point(568, 0);
            this.btnZaprogramuj.Name = "btnZaprogramuj";
            this.btnZaprogramuj.Size = new System.Drawing.Size(71, 62);
            this.btnZaprogramuj.TabIndex = 24;
            this.btnZaprogramuj.Text = "Zaprogramuj ";
            this.btnZaprogramuj.Click += new System.EventHandler(this.btnZaprogramuj_Click);
            // 
            // btnTestuj
            // 
            this.btnTestuj.Appearance.Options.UseTextOptions = true;
            this.btnTestuj.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.btnTestuj.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnTestuj.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnTestuj.Image = global::KasyECR.Properties.Resources.cashbox_info_32;
            this.btnTestuj.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnTestuj.Location = new System.Drawing.Point(497, 0);
            this.btnTestuj.Name = "btnTestuj";
            this.btnTestuj.Size = new System.Drawing.Size(71, 62);
            this.btnTestuj.TabIndex = 25;
            this.btnTestuj.Text = "Testuj";
            this.btnTestuj.Click += new System.EventHandler(this.btnTestuj_Click);
            // 
            // btnUstawVAT
            // 
            this.btnUstawVAT.Appearance.Options.UseTextOptions = true;
            this.btnUstawVAT.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.btnUstawVAT.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnUstawVAT.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnUstawVAT.Image = global::KasyECR.Properties.Resources.cash_box_write_32;
            this.btnUstawVAT.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnUstawVAT.Location = new System.Drawing.Point(426, 0);
            this.btnUstawVAT.Name = "btnUstawVAT";
            this.btnUstawVAT.Size = new System.Drawing.Size(71, 62);
            this.btnUstawVAT.TabIndex = 28;
            this.btnUstawVAT.Text = "Ustaw VAT";
            this.btnUstawVAT.Click += new System.EventHandler(this.btnUstawVAT_Click);
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Appearance.Options.UseTextOptions = true;
            this.btnDrukuj.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.btnDrukuj.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnDrukuj.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDrukuj.Image = global::KasyECR.Properties.Resources.printer_32;
            this.btnDrukuj.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnDrukuj.Location = new System.Drawing.Point(355, 0);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(71, 62);
            this.btnDrukuj.TabIndex = 26;
            this.btnDrukuj.Text = "Drukuj";
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // btnWyzeruj
            // 
            this.btnWyzeruj.Appearance.Options.UseTextOptions = true;
            this.btnWyzeruj.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.btnWyzeruj.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWyzeruj.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnWyzeruj.Image = global::KasyECR.Properties.Resources.cashbox_reload_32;
            this.btnWyzeruj.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnWyzeruj.Location = new System.Drawing.Point(284, 0);
            this.btnWyzeruj.Name = "btnWyzeruj";
            this.btnWyzeruj.Size = new System.Drawing.Size(71, 62);
            this.btnWyzeruj.TabIndex = 31;
            this.btnWyzeruj.Text = "Wyzeruj";
            this.btnWyzeruj.Click += new System.EventHandler(this.btnWyzeruj_Click);
            // 
            // btnPobierzDane
            // 
            this.btnPobierzDane.Appearance.Options.UseTextOptions = true;
            this.btnPobierzDane.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.btnPobierzDane.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnPobierzDane.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPobierzDane.Image = global::KasyECR.Properties.Resources.cashbox_32;
            this.btnPobierzDane.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnPobierzDane.Location = new System.Drawing.Point(213, 0);
            this.btnPobierzDane.Name = "btnPobierzDane";
            this.btnPobierzDane.Size = new System.Drawing.Size(71, 62);
            this.btnPobierzDane.TabIndex = 23;
            this.btnPobierzDane.Text = "Pobierz dane";
            this.btnPobierzDane.Click += new System.EventHandler(this.btnPobierzDane_Click);
            // 
            // btnWyjdz
            // 
            this.btnWyjdz.Appearance.Options.UseTextOptions = true;
            this.btnWyjdz.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.btnWyjdz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWyjdz.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnWyjdz.Image = global::KasyECR.Properties.Resources.close_32;
            this.btnWyjdz.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnWyjdz.Location = new System.Drawing.Point(941, 0);
            this.btnWyjdz.Name = "btnWyjdz";
            this.btnWyjdz.Size = new System.Drawing.Size(71, 62);
            this.btnWyjdz.TabIndex = 22;
            this.btnWyjdz.Text = "Wyjdź";
            this.btnWyjdz.Click += new System.EventHandler(this.btnWyjdz_Click);
            // 
            // btnPelnaKomunikacja
            // 
            this.btnPelnaKomunikacja.Appearance.Options.UseTextOptions = true;
            this.btnPelnaKomunikacja.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.btnPelnaKomunikacja.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnPelnaKomunikacja.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPelnaKomunikacja.Image = global::KasyECR.Properties.Resources.cash_box_ok_32;
            this.btnPelnaKomunikacja.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnPelnaKomunikacja.Location = new System.Drawing.Point(142, 0);
            this.btnPelnaKomunikacja.Name = "btnPelnaKomunikacja";
            this.btnPelnaKomunikacja.Size = new System.Drawing.Size(71, 62);
            this.btnPelnaKomunikacja.TabIndex = 27;
            this.btnPelnaKomunikacja.Text = "Pełna obs.";
            this.btnPelnaKomunikacja.Click += new System.EventHandler(this.btnPelnaKomunikacja_Click);
            // 
            // btnRecznie
            // 
            this.btnRecznie.Appearance.Options.UseTextOptions = true;
            this.btnRecznie.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.btnRecznie.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnRecznie.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnRecznie.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnRecznie.Location = new System.Drawing.Point(71, 0);
            this.btnRecznie.Name = "btnRecznie";
            this.btnRecznie.Size = new System.Drawing.Size(71, 62);
            this.btnRecznie.TabIndex = 29;
            this.btnRecznie.Text = "Ręcznie";
            this.btnRecznie.Click += new System.EventHandler(this.btnRecznie_Click);
            // 
            // btnWyczysc
            // 
            this.btnWyczysc.Appearance.Options.UseTextOptions = true;
            this.btnWyczysc.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.btnWyczysc.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWyczysc.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnWyczysc.Image = global::KasyECR.Properties.Resources.delete_32;
            this.btnWyczysc.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnWyczysc.Location = new System.Drawing.Point(0, 0);
            this.btnWyczysc.Name = "btnWyczysc";
            this.btnWyczysc.Size = new System.Drawing.Size(71, 62);
            this.btnWyczysc.TabIndex = 30;
            this.btnWyczysc.Text = "Wyczyść";
            this.btnWyczysc.Click += new System.EventHandler(this.btnWyczysc_Click);
            // 
            // FrmTransmisjaECR
            // 
            this.ClientSize = new System.Drawing.Size(1012, 744);
            this.Controls.Add(this.spSplitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmTransmisjaECR";
            ((System.ComponentModel.ISupportInitialize)(this.spSplitContainer1)).EndInit();
            this.spSplitContainer1.ResumeLayout(false);
            this.tlpTableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgWykonanePolecenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listaWartosciBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dSKomunikaty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Widok)).EndInit();
            this.tlpTableLayoutPanel2.ResumeLayout(false);
            this.tlpTableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtDataOdczytu.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDataOdczytu.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion








    }
}
