/*
 * A dialog for picking a report from cbListaRaportow and choosing what to do with it. Each
 * operation button stores an EnumRodzajOperacjiNaRaporcie value in WybranaOpcja and then hides the
 * form, so code holding the form reads the choice and the selected report afterwards. The
 * constructor decides which buttons appear, using its two flags, the user's permission, the
 * lokal-network and application settings, and whether a debugger is attached. Changing the
 * selected report refreshes the read-only "built-in" checkbox from that report's data row.
 */
using Narzedzia;
using Bazowe;
using Kontrolki;
using System.Windows.Forms;
using System;
using System.Data;

namespace ModulRaportow
{
    public class FrmWydrukPelny : FrmForm
    {
        /// <summary>
        /// Disposed together with the form in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BtnButton btnPodglad;
        private BtnButton btnWydruk;
        private BtnButton btnWyjdz;
        /// <summary>
        /// Public so the caller can fill the report list and read the chosen report after the form
        /// hides.
        /// </summary>
        public CbComboBox cbListaRaportow;
        private LLabel lOpis;
        private BtnButton btnUsun;
        private BtnButton btnDodaj;
        private BtnButton btnEdytuj;
        private BtnButton btnPobierzZPliku;
        private BtnButton btnZapiszDoPliku;
        private BtnButton btnUstawDomyslny;
        private BtnButton btnPodgladWydruk;
        private LLabel lCzyWbudowany;
        private ChCheckBox chCzyWbudowany;
        private BtnButton btnUkryj;
        private BtnButton btnPokazUkryte;
        private BtnButton btnEdytujDlaSieci;
        private BtnButton btnEdytujDlaSSP;

        /// <summary>
        /// Translates captions through Napisy.Napis; the constructor sets some of the same captions
        /// to different texts, and whichever runs last wins.
        /// </summary>
        protected override void Lokalizuj()
        {
            base.Lokalizuj();

            lOpis.Text = Napisy.Napis("Wybierz rodzaj wydruku");
            btnUstawDomyslny.Text = Napisy.Napis("Ustaw jako domyślny");
            btnPobierzZPliku.Text = Napisy.Napis("Pobierz z pliku");
            btnZapiszDoPliku.Text = Napisy.Napis("Zapisz do pliku");
            btnUsun.Text = Napisy.Napis("Usuń raport");
            btnDodaj.Text = Napisy.Napis("Dodaj raport");
            btnEdytuj.Text = Napisy.Napis("Edytuj raport");
            btnWyjdz.Text = Napisy.Napis("Wyjście");
            btnWydruk.Text = Napisy.Napis("Wydruk");
            btnPodglad.Text = Napisy.Napis("Podgląd");
            btnPodgladWydruk.Text = Napisy.Napis("Podgląd i wydruk");
            btnUkryj.Text = Napisy.Napis("Ukryj raport");
            btnPokazUkryte.Text = Napisy.Napis("Pokaż wszystkie raporty");
            lCzyWbudowany.Text = Napisy.Napis("Czy wbudowany ?");
            btnEdytujDlaSieci.Text = Napisy.Napis("Domyślne i ukryte dla sieci lokali");
        }

        /// <summary>
        /// Result of the dialog, set by the button that hid the form; Brak means the user left with
        /// Wyjdź.
        /// </summary>
        public EnumRodzajOperacjiNaRaporcie WybranaOpcja;
        /// <summary>
        /// Visibility rules only ever hide buttons, so the blocks below add up: a button hidden by
        /// any one of them stays hidden.
        /// </summary>
        public FrmWydrukPelny(bool pCzyTylkowCzytanie, bool pCzyMozliwaEdycja)
        {
            InitializeComponent();

            bool CzyUstawieneWSieciLokali = DanePobrane.DanePobraneKlasa._CzySiecLokali;
            bool CzyLokalCentralny = DanePobrane.DanePobraneKlasa._CzyLokalCentralny;
            bool CzySSP = false;
            EnumRodzajAplikacji rodzajAplikacja = EnumRodzajAplikacji.Nieokreslone;
            // An application type set after switching takes precedence; the base type is used only
            // when the switched one is Nieokreslone.
            if (DaneStale.RodzajAplikacjiPoPrzelaczeniu != EnumRodzajAplikacji.Nieokreslone)
                rodzajAplikacja = DaneStale.RodzajAplikacjiPoPrzelaczeniu;
            else
                rodzajAplikacja = DaneStale.RodzajAplikacji;

           
            if (rodzajAplikacja == EnumRodzajAplikacji.SSP_CRM)
                CzySSP = true;

            // Shown only on a central lokal in a lokal network and never for SSP_CRM; none of the
            // later blocks touch this button.
            btnEdytujDlaSieci.Visible = CzyUstawieneWSieciLokali && CzyLokalCentralny != false && !CzySSP;
            
            lOpis.Text = Napisy.Napis("Wybierz rodzaj wydruku");
            btnPodglad.Text = Napisy.Napis("Podgląd");
            btnWydruk.Text = Napisy.Napis("Wydruk");
            btnWyjdz.Text = Napisy.Napis("Wyjdź");
            btnEdytuj.Text = Napisy.Napis("Edytuj raport");
            btnUsun.Text = Napisy.Napis("Usuń raport");
            btnDodaj.Text = Napisy.Napis("Dodaj nowy");
            btnPobierzZPliku.Text = Napisy.Napis("Pobierz z pliku");
            btnZapiszDoPliku.Text = Napisy.Napis("Zapisz do pliku");
            btnUstawDomyslny.Text = Napisy.Napis("Ustaw jako domyślny");
            btnEdytujDlaSSP.Text = Napisy.Napis("Domyślne i ukryte dla stanowisk sprzedaży");
            btnEdytujDlaSieci.Text = Napisy.Napis("Domyślne i ukryte dla sieci lokali");
            // Read-only mode hides printing and editing, but leaves Dodaj, Pobierz z pliku, Pokaż
            // ukryte and Wyjdź visible.
            if (pCzyTylkowCzytanie == true)
            {
                btnEdytuj.Visible = false;
                btnWydruk.Visible = false;
                btnPodglad.Visible = false;
                btnZapiszDoPliku.Visible = false;
                btnUstawDomyslny.Visible = false;
                btnUsun.Visible = false;
                btnPodgladWydruk.Visible = false;
                btnUkryj.Visible = false;
                btnEdytujDlaSSP.Visible = false;
            }
            // Skipped while a debugger is attached, so editing stays available when debugging even
            // without the edit flag.
            if (pCzyMozliwaEdycja == false && System.Diagnostics.Debugger.IsAttached == false)
            {
                btnEdytuj.Visible = false;
                btnUsun.Visible = false;
                btnPobierzZPliku.Visible = false;
                btnZapiszDoPliku.Visible = false;
                btnDodaj.Visible = false;
                btnUstawDomyslny.Visible = false;
                btnUkryj.Visible = false;
                btnPokazUkryte.Visible = false;
                btnEdytujDlaSSP.Visible = false;
            }

            // A user whose "edit only for self" permission is at full power loses every editing
            // button, whatever the constructor flags say.
            if(DanePobrane.ZalogowanyUzytkownik.ListaUprawnien.JakaMocUprawnienia(EnumUprawnienia.Formatki_Drukowanie_Raporty_EdycjaTylkoDlaSiebie) == EnumMocUprawnien.PelnaMoc)
            {
                btnEdytuj.Visible = false;
                btnUsun.Visible = false;
                btnDodaj.Visible = false;
                btnPobierzZPliku.Visible = false;
                btnZapiszDoPliku.Visible = false;
                btnUstawDomyslny.Visible = false;
                btnUkryj.Visible = false;
                btnPokazUkryte.Visible = false;
                btnEdytujDlaSSP.Visible = false;
            }

            // The built-in flag is shown only under a debugger; otherwise both the label and the
            // checkbox are hidden.
            if (System.Diagnostics.Debugger.IsAttached == true)
            {
                lCzyWbudowany.Visible = true;
                chCzyWbudowany.Visible = true;
            }
            else
            {
                lCzyWbudowany.Visible = false;
                chCzyWbudowany.Visible = false;
            }
        }
        #region Guziki
        /// <summary>
        /// Records that no operation was chosen before hiding.
        /// </summary>
        private void btnWyjdz_Click(object sender, System.EventArgs e)
        {
            WybranaOpcja = EnumRodzajOperacjiNaRaporcie.Brak;

            this.Hide();
        }
        private void btnWydruk_Click(object sender, System.EventArgs e)
        {
            WybranaOpcja = EnumRodzajOperacjiNaRaporcie.Wydruk;

            this.Hide();
        }
        private void btnPodglad_Click(object sender, System.EventArgs e)
        {
            WybranaOpcja = EnumRodzajOperacjiNaRaporcie.Podglad;

            this.Hide();
        }
        private void btnEdytuj_Click(object sender, System.EventArgs e)
        {
            WybranaOpcja = EnumRodzajOperacjiNaRaporcie.Edycja;

            this.Hide();

        }
        private void btnDodaj_Click(object sender, System.EventArgs e)
        {
            WybranaOpcja = EnumRodzajOperacjiNaRaporcie.DodanieNowego;

            this.Hide();


        }
        /// <summary>
        /// Only a Yes answer goes on. No returns with the form still shown and WybranaOpcja
        /// unchanged.
        /// </summary>
        private void btnUsun_Click(object sender, System.EventArgs e)
        {
            DialogResult wynik = MboxTlumaczony.Show("Czy na pewno chcesz usunąć raport ?", "Odtworzenie raportu jest niemożliwe ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (wynik == DialogResult.No)
                return;
            WybranaOpcja = EnumRodzajOperacjiNaRaporcie.Usuwanie;
            this.Hide();

        }
        private void btnZapiszDoPliku_Click(object sender, EventArgs e)
        {
            WybranaOpcja = EnumRodzajOperacjiNaRaporcie.ZapisanieDoPliku;
            this.Hide();
        }
        private void btnPobierzZPliku_Click(object sender, EventArgs e)
        {
            WybranaOpcja = EnumRodzajOperacjiNaRaporcie.WczytanieZPliku;
            this.Hide();
        }
        private void btnUstawDomyslny_Click(object sender, EventArgs e)
        {
            WybranaOpcja = EnumRodzajOperacjiNaRaporcie.UstawJakoDomyslny;
            this.Hide();
        }
        #endregion

        #region Przyciski zamykające
        /// <summary>
        /// Hands the base form btnWyjdz as its closing button, which leads to WybranaOpcja = Brak.
        /// </summary>
        protected override IButtonControl PrzyciskZamykajacyFormatke
        {
            get { return this.btnWyjdz; }
        }

        #endregion

        private void btnPodgladWydruk_Click(object sender, EventArgs e)
        {
            WybranaOpcja = EnumRodzajOperacjiNaRaporcie.PodgladWydruk;
            this.Hide();
        }

        /// <summary>
        /// Same confirmation pattern as deletion: No leaves the form open and the option untouched.
        /// </summary>
        private void btnUkryj_Click(object sender, EventArgs e)
        {
            DialogResult wynik = MboxTlumaczony.Show("Czy na pewno chcesz ukryć raport?", "Ukrywanie raportu", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (wynik == DialogResult.No)
                return;
            WybranaOpcja = EnumRodzajOperacjiNaRaporcie.Ukrycie;
            this.Hide();
        }

        /// <summary>
        /// Asks before un-hiding all reports of the current type; No cancels without hiding the
        /// form.
        /// </summary>
        private void btnPokazUkryte_Click(object sender, EventArgs e)
        {
            DialogResult wynik = MboxTlumaczony.Show("Czy na pewno chcesz odkryć wszystkie raporty danego typu?", "Odkrywanie raportów", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (wynik == DialogResult.No)
                return;
            WybranaOpcja = EnumRodzajOperacjiNaRaporcie.Odkrycie;
            this.Hide();
        }

        private void btnEdytujDlaSieci_Click(object sender, EventArgs e)
        {
            WybranaOpcja = EnumRodzajOperacjiNaRaporcie.ZmianaDlaSieci;
            this.Hide();
        }

        private void btnEdytujDlaSSP_Click(object sender, EventArgs e)
        {
            WybranaOpcja = EnumRodzajOperacjiNaRaporcie.ZmianaDlaSSP;
            this.Hide();
        }

        /// <summary>
        /// Looks up the selected value by the table's primary key through Rows.Find. When no row
        /// matches, the checkbox is cleared instead of keeping the previous report's state.
        /// </summary>
        private void cbListaRaportow_EditValueChanged(object sender, EventArgs e)
        {
            DataRow drRaport = cbListaRaportow.Tabela.Rows.Find(cbListaRaportow.Wartosc);
            if (drRaport == null)
            {
                chCzyWbudowany.Checked = false;
                return;
            }
            // The RAD_CzyWbudowany column of the found row drives the checkbox, which is
            // read-only, so the user only sees it.
            chCzyWbudowany.Checked = WalkaZNullami.Bool2Bool(drRaport["RAD_CzyWbudowany"]);
        }

        /// <summary>
        /// Releases the component container, then lets the base form dispose its controls.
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
        /// Builds and places the controls and wires each Click to its handler. EditValue and
        /// Wartosc are set to 0 before EditValueChanged is attached, so that initial assignment
        /// does not run cbListaRaportow_EditValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbListaRaportow = new Kontrolki.CbComboBox();
            this.lOpis = new Kontrolki.LLabel();
            this.lCzyWbudowany = new Kontrolki.LLabel();
            this.chCzyWbudowany = new Kontrolki.ChCheckBox();
            this.btnEdytujDlaSSP = new Kontrolki.BtnButton();
            this.btnEdytujDlaSieci = new Kontrolki.BtnButton();
            this.btnPokazUkryte = new Kontrolki.BtnButton();
            this.btnUkryj = new Kontrolki.BtnButton();
            this.btnPodgladWydruk = new Kontrolki.BtnButton();
            this.btnUstawDomyslny = new Kontrolki.BtnButton();
            this.btnPobierzZPliku = new Kontrolki.BtnButton();
            this.btnZapiszDoPliku = new Kontrolki.BtnButton();
            this.btnUsun = new Kontrolki.BtnButton();
            this.btnDodaj = new Kontrolki.BtnButton();
            this.btnEdytuj = new Kontrolki.BtnButton();
            this.btnWyjdz = new Kontrolki.BtnButton();
            this.btnWydruk = new Kontrolki.BtnButton();
            this.btnPodglad = new Kontrolki.BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbListaRaportow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyWbudowany.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbListaRaportow
            // 
            this.cbListaRaportow.CzyAkceptujeWartoscNull = true;
            this.cbListaRaportow.EditValue = 0;
            this.cbListaRaportow.EnterMoveNextControl = true;
            this.cbListaRaportow.KontrolkaEtykiety = null;
            this.cbListaRaportow.Location = new System.Drawing.Point(37, 48);
            this.cbListaRaportow.Name = "cbListaRaportow";
            this.cbListaRaportow.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cbListaRaportow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbListaRaportow.Properties.NullText = "";
            this.cbListaRaportow.Properties.ShowFooter = false;
            this.cbListaRaportow.Properties.ShowHeader = false;
            this.cbListaRaportow.Properties.SortColumnIndex = 3;
            this.cbListaRaportow.Properties.ValidateOnEnterKey = true;
            this.cbListaRaportow.Size = new System.Drawing.Size(437, 20);
            this.cbListaRaportow.SzerokoscPola = 0;
            this.cbListaRaportow.TabIndex = 0;
            this.cbListaRaportow.Wartosc = 0;
            this.cbListaRaportow.EditValueChanged += new System.EventHandler(this.cbListaRaportow_EditValueChanged);
            // 
            // lOpis
            // 
            this.lOpis.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lOpis.Appearance.Options.UseFont = true;
            this.lOpis.Appearance.Options.UseTextOptions = true;
            this.lOpis.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lOpis.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lOpis.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lOpis.Dock = System.Windows.Forms.DockStyle.Top;
            this.lOpis.Location = new System.Drawing.Point(0, 0);
            this.lOpis.Name = "lOpis";
            this.lOpis.Size = new System.Drawing.Size(512, 26);
            this.lOpis.TabIndex = 4;
            this.lOpis.Text = "Wybierz rodzaj wydruku";
            // 
            // lCzyWbudowany
            // 
            this.lCzyWbudowany.Appearance.Options.UseTextOptions = true;
            this.lCzyWbudowany.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lCzyWbudowany.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lCzyWbudowany.Location = new System.Drawing.Point(14, 74);
            this.lCzyWbudowany.Name = "lCzyWbudowany";
            this.lCzyWbudowany.Size = new System.Drawing.Size(117, 19);
            this.lCzyWbudowany.TabIndex = 13;
            this.lCzyWbudowany.Text = "Czy wbudowany ?";
            // 
            // chCzyWbudowany
            // 
            this.chCzyWbudowany.CzyAkceptujeWartoscNull = true;
            this.chCzyWbudowany.EnterMoveNextControl = true;
            this.chCzyWbudowany.KontrolkaEtykiety = null;
            this.chCzyWbudowany.Location = new System.Drawing.Point(137, 74);
            this.chCzyWbudowany.Name = "chCzyWbudowany";
            this.chCzyWbudowany.Properties.Caption = "";
            this.chCzyWbudowany.Properties.ReadOnly = true;
            this.chCzyWbudowany.Size = new System.Drawing.Size(35, 19);
            this.chCzyWbudowany.TabIndex = 12;
            // 
            // btnEdytujDlaSSP
            // 
            this.btnEdytujDlaSSP.Appearance.Options.UseTextOptions = true;
            this.btnEdytujDlaSSP.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnEdytujDlaSSP.Image = global::ModulRaportow.Properties.Resources.callcenteroperator_zoom_48;
            this.btnEdytujDlaSSP.Location = new System.Drawing.Point(184, 356);
            this.btnEdytujDlaSSP.Name = "btnEdytujDlaSSP";
            this.btnEdytujDlaSSP.Size = new System.Drawing.Size(140, 57);
            this.btnEdytujDlaSSP.TabIndex = 17;
            this.btnEdytujDlaSSP.Text = "Domyślne i ukryte dla stanowisk sprzedaży";
            this.btnEdytujDlaSSP.Click += new System.EventHandler(this.btnEdytujDlaSSP_Click);
            // 
            // btnEdytujDlaSieci
            // 
            this.btnEdytujDlaSieci.Appearance.Options.UseTextOptions = true;
            this.btnEdytujDlaSieci.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnEdytujDlaSieci.Image = global::ModulRaportow.Properties.Resources.block_all_32;
            this.btnEdytujDlaSieci.Location = new System.Drawing.Point(14, 356);
            this.btnEdytujDlaSieci.Name = "btnEdytujDlaSieci";
            this.btnEdytujDlaSieci.Size = new System.Drawing.Size(140, 57);
            this.btnEdytujDlaSieci.TabIndex = 16;
            this.btnEdytujDlaSieci.Text = "Domyślne i ukryte dla sieci lokali";
            this.btnEdytujDlaSieci.Click += new System.EventHandler(this.btnEdytujDlaSieci_Click);
            // 
            // btnPokazUkryte
            // 
            this.btnPokazUkryte.Appearance.Options.UseTextOptions = true;
            this.btnPokazUkryte.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnPokazUkryte.Image = global::ModulRaportow.Properties.Resources.filter_data_fav_32;
            this.btnPokazUkryte.Location = new System.Drawing.Point(354, 167);
            this.btnPokazUkryte.Name = "btnPokazUkryte";
            this.btnPokazUkryte.Size = new System.Drawing.Size(140, 57);
            this.btnPokazUkryte.TabIndex = 15;
            this.btnPokazUkryte.Text = "Odznacz ukryte raporty";
            this.btnPokazUkryte.Click += new System.EventHandler(this.btnPokazUkryte_Click);
            // 
            // btnUkryj
            // 
            this.btnUkryj.Appearance.Options.UseTextOptions = true;
            this.btnUkryj.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnUkryj.Image = global::ModulRaportow.Properties.Resources.filter_data_delete_32;
            this.btnUkryj.Location = new System.Drawing.Point(354, 104);
            this.btnUkryj.Name = "btnUkryj";
            this.btnUkryj.Size = new System.Drawing.Size(140, 57);
            this.btnUkryj.TabIndex = 14;
            this.btnUkryj.Text = "Ukryj raport";
            this.btnUkryj.Click += new System.EventHandler(this.btnUkryj_Click);
            // 
            // btnPodgladWydruk
            // 
            this.btnPodgladWydruk.Appearance.Options.UseTextOptions = true;
            this.btnPodgladWydruk.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnPodgladWydruk.Image = global::ModulRaportow.Properties.Resources.zoom_48;
            this.btnPodgladWydruk.Location = new System.Drawing.Point(14, 230);
            this.btnPodgladWydruk.Name = "btnPodgladWydruk";
            this.btnPodgladWydruk.Size = new System.Drawing.Size(140, 57);
            this.btnPodgladWydruk.TabIndex = 11;
            this.btnPodgladWydruk.Text = "Podgląd i wydruk";
            this.btnPodgladWydruk.Click += new System.EventHandler(this.btnPodgladWydruk_Click);
            // 
            // btnUstawDomyslny
            // 
            this.btnUstawDomyslny.Appearance.Options.UseTextOptions = true;
            this.btnUstawDomyslny.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnUstawDomyslny.Image = global::ModulRaportow.Properties.Resources.account_settings_32;
            this.btnUstawDomyslny.Location = new System.Drawing.Point(14, 293);
            this.btnUstawDomyslny.Name = "btnUstawDomyslny";
            this.btnUstawDomyslny.Size = new System.Drawing.Size(140, 57);
            this.btnUstawDomyslny.TabIndex = 10;
            this.btnUstawDomyslny.Text = "Ustaw jako domyślny";
            this.btnUstawDomyslny.Click += new System.EventHandler(this.btnUstawDomyslny_Click);
            // 
            // btnPobierzZPliku
            // 
            this.btnPobierzZPliku.Appearance.Options.UseTextOptions = true;
            this.btnPobierzZPliku.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnPobierzZPliku.Image = global::ModulRaportow.Properties.Resources.export_database_ok_32;
            this.btnPobierzZPliku.Location = new System.Drawing.Point(184, 167);
            this.btnPobierzZPliku.Name = "btnPobierzZPliku";
            this.btnPobierzZPliku.Size = new System.Drawing.Size(140, 57);
            this.btnPobierzZPliku.TabIndex = 9;
            this.btnPobierzZPliku.Text = "Pobierz z pliku";
            this.btnPobierzZPliku.Click += new System.EventHandler(this.btnPobierzZPliku_Click);
            // 
            // btnZapiszDoPliku
            // 
            this.btnZapiszDoPliku.Appearance.Options.UseTextOptions = true;
            this.btnZapiszDoPliku.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnZapiszDoPliku.Image = global::ModulRaportow.Properties.Resources.insert_table_ok_32;
            this.btnZapiszDoPliku.Location = new System.Drawing.Point(184, 104);
            this.btnZapiszDoPliku.Name = "btnZapiszDoPliku";
            this.btnZapiszDoPliku.Size = new System.Drawing.Size(140, 57);
            this.btnZapiszDoPliku.TabIndex = 8;
            this.btnZapiszDoPliku.Text = "Zapisz do pliku";
            this.btnZapiszDoPliku.Click += new System.EventHandler(this.btnZapiszDoPliku_Click);
            // 
            // btnUsun
            // 
            this.btnUsun.Appearance.Options.UseTextOptions = true;
            this.btnUsun.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnUsun.Image = global::ModulRaportow.Properties.Resources.remove_32;
            this.btnUsun.Location = new System.Drawing.Point(354, 230);
            this.btnUsun.Name = "btnUsun";
            this.btnUsun.Size = new System.Drawing.Size(140, 57);
            this.btnUsun.TabIndex = 7;
            this.btnUsun.Text = "Usuń raport";
            this.btnUsun.Click += new System.EventHandler(this.btnUsun_Click);
            // 
            // btnDodaj
            // 
            this.btnDodaj.Appearance.Options.UseTextOptions = true;
            this.btnDodaj.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnDodaj.Image = global::ModulRaportow.Properties.Resources.add_32;
            this.btnDodaj.Location = new System.Drawing.Point(184, 293);
            this.btnDodaj.Name = "btnDodaj";
            this.btnDodaj.Size = new System.Drawing.Size(140, 57);
            this.btnDodaj.TabIndex = 6;
            this.btnDodaj.Text = "Dodaj raport";
            this.btnDodaj.Click += new System.EventHandler(this.btnDodaj_Click);
            // 
            // btnEdytuj
            // 
            this.btnEdytuj.Appearance.Options.UseTextOptions = true;
            this.btnEdytuj.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnEdytuj.Image = global::ModulRaportow.Properties.Resources.update_version_32;
            this.btnEdytuj.Location = new System.Drawing.Point(184, 230);
            this.btnEdytuj.Name = "btnEdytuj";
            this.btnEdytuj.Size = new System.Drawing.Size(140, 57);
            this.btnEdytuj.TabIndex = 5;
            this.btnEdytuj.Text = "Edytuj raport";
            this.btnEdytuj.Click += new System.EventHandler(this.btnEdytuj_Click);
            // 
            // btnWyjdz
            // 
            this.btnWyjdz.Appearance.Options.UseTextOptions = true;
            this.btnWyjdz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnWyjdz.Image = global::ModulRaportow.Properties.Resources.close_32;
            this.btnWyjdz.Location = new System.Drawing.Point(354, 293);
            this.btnWyjdz.Name = "btnWyjdz";
            this.btnWyjdz.Size = new System.Drawing.Size(140, 57);
            this.btnWyjdz.TabIndex = 3;
            this.btnWyjdz.Text = "Wyjście";
            this.btnWyjdz.Click += new System.EventHandler(this.btnWyjdz_Click);
            // 
            // btnWydruk
            // 
            this.btnWydruk.Appearance.Options.UseTextOptions = true;
            this.btnWydruk.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnWydruk.Image = global::ModulRaportow.Properties.Resources.printer_48;
            this.btnWydruk.Location = new System.Drawing.Point(14, 167);
            this.btnWydruk.Name = "btnWydruk";
            this.btnWydruk.Size = new System.Drawing.Size(140, 57);
            this.btnWydruk.TabIndex = 2;
            this.btnWydruk.Text = "Wydruk";
            this.btnWydruk.Click += new System.EventHandler(this.btnWydruk_Click);
            // 
            // btnPodglad
            // 
            this.btnPodglad.Appearance.Options.UseTextOptions = true;
            this.btnPodglad.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnPodglad.Image = global::ModulRaportow.Properties.Resources.zoom_48;
            this.btnPodglad.Location = new System.Drawing.Point(14, 104);
            this.btnPodglad.Name = "btnPodglad";
            this.btnPodglad.Size = new System.Drawing.Size(140, 57);
            this.btnPodglad.TabIndex = 1;
            this.btnPodglad.Text = "Podgląd";
            this.btnPodglad.Click += new System.EventHandler(this.btnPodglad_Click);
            // 
            // FrmWydrukPelny
            // 
            this.ClientSize = new System.Drawing.Size(512, 421);
            this.ControlBox = false;
            this.Controls.Add(this.btnEdytujDlaSSP);
            this.Controls.Add(this.btnEdytujDlaSieci);
            this.Controls.Add(this.btnPokazUkryte);
            this.Controls.Add(this.btnUkryj);
            this.Controls.Add(this.lCzyWbudowany);
            this.Controls.Add(this.chCzyWbudowany);
            this.Controls.Add(this.cbListaRaportow);
            this.Controls.Add(this.btnPodgladWydruk);
            this.Controls.Add(this.btnUstawDomyslny);
            this.Controls.Add(this.btnPobierzZPliku);
            this.Controls.Add(this.btnZapiszDoPliku);
            this.Controls.Add(this.btnUsun);
            this.Controls.Add(this.btnDodaj);
            this.Controls.Add(this.btnEdytuj);
            this.Controls.Add(this.lOpis);
            this.Controls.Add(this.btnWyjdz);
            this.Controls.Add(this.btnWydruk);
            this.Controls.Add(this.btnPodglad);
            this.Name = "FrmWydrukPelny";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.cbListaRaportow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyWbudowany.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
