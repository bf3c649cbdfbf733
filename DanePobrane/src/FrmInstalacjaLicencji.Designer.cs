namespace DanePobrane
{
    partial class FrmInstalacjaLicencji
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInstalacjaLicencji));
            this.spSplitContainer1 = new Kontrolki.SpSplitContainer();
            this.spSplitContainer2 = new Kontrolki.SpSplitContainer();
            this.rbOpisPliku = new Kontrolki.rbRichTextBox();
            this.spSplitContainer3 = new Kontrolki.SpSplitContainer();
            this.dgDaneKlienta = new Kontrolki.DgDataGrid();
            this.daneKlientaDataTableBindingSource = new System.Windows.Forms.BindingSource();
            this.cvWidokKlient = new DevExpress.XtraGrid.Views.Card.CardView();
            this.colNumer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUlica = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMiasto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNIP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colREGON = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKRS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOsoba = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTelefon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOpis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWaznaDo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWydanaDnia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWaznoscUpgrade = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPodpis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.dgModuly = new Kontrolki.DgDataGrid();
            this.funkcjonalnoscDataTableBindingSource = new System.Windows.Forms.BindingSource();
            this.gvWidokModuly = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFunkcja = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIlosc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lLicencjaMusi = new Kontrolki.LLabel();
            this.tbLicencjaMusi = new Kontrolki.TbTextBox();
            this.btnLicencjaMusi = new Kontrolki.BtnButton();
            this.btnDrukuj = new Kontrolki.BtnButton();
            this.btnSzukaj = new Kontrolki.BtnButton();
            this.btnZapisz = new Kontrolki.BtnButton();
            this.btnWyjdz = new Kontrolki.BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.spSplitContainer1)).BeginInit();
            this.spSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spSplitContainer2)).BeginInit();
            this.spSplitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbOpisPliku.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSplitContainer3)).BeginInit();
            this.spSplitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDaneKlienta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.daneKlientaDataTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cvWidokKlient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgModuly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.funkcjonalnoscDataTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWidokModuly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLicencjaMusi.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spSplitContainer1
            // 
            this.spSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spSplitContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spSplitContainer1.Horizontal = false;
            this.spSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.spSplitContainer1.Name = "spSplitContainer1";
            this.spSplitContainer1.Panel1.Controls.Add(this.spSplitContainer2);
            this.spSplitContainer1.Panel1.Text = "Panel1";
            this.spSplitContainer1.Panel2.Controls.Add(this.lLicencjaMusi);
            this.spSplitContainer1.Panel2.Controls.Add(this.tbLicencjaMusi);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnLicencjaMusi);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnDrukuj);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnSzukaj);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnZapisz);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnWyjdz);
            this.spSplitContainer1.Panel2.Text = "Panel2";
            this.spSplitContainer1.Size = new System.Drawing.Size(1160, 603);
            this.spSplitContainer1.SplitterPosition = 90;
            this.spSplitContainer1.TabIndex = 0;
            this.spSplitContainer1.Text = "spSplitContainer1";
            // 
            // spSplitContainer2
            // 
            this.spSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spSplitContainer2.Horizontal = false;
            this.spSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.spSplitContainer2.Name = "spSplitContainer2";
            this.spSplitContainer2.Panel1.Controls.Add(this.rbOpisPliku);
            this.spSplitContainer2.Panel1.Text = "Panel1";
            this.spSplitContainer2.Panel2.Controls.Add(this.spSplitContainer3);
            this.spSplitContainer2.Panel2.Text = "Panel2";
            this.spSplitContainer2.Size = new System.Drawing.Size(1160, 507);
            this.spSplitContainer2.SplitterPosition = 71;
            this.spSplitContainer2.TabIndex = 0;
            this.spSplitContainer2.Text = "spSplitContainer2";
            // 
            // rbOpisPliku
            // 
            this.rbOpisPliku.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbOpisPliku.EditValue = "Brak wskazanego pliku licencji";
            this.rbOpisPliku.Location = new System.Drawing.Point(0, 0);
            this.rbOpisPliku.Name = "rbOpisPliku";
            this.rbOpisPliku.Properties.Appearance.Options.UseTextOptions = true;
            this.rbOpisPliku.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rbOpisPliku.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.rbOpisPliku.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.rbOpisPliku.Properties.ReadOnly = true;
            this.rbOpisPliku.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.rbOpisPliku.Size = new System.Drawing.Size(1160, 71);
            this.rbOpisPliku.TabIndex = 31;
            // 
            // spSplitContainer3
            // 
            this.spSplitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spSplitContainer3.Location = new System.Drawing.Point(0, 0);
            this.spSplitContainer3.Name = "spSplitContainer3";
            this.spSplitContainer3.Panel1.Controls.Add(this.dgDaneKlienta);
            this.spSplitContainer3.Panel1.Text = "Panel1";
            this.spSplitContainer3.Panel2.Controls.Add(this.dgModuly);
            this.spSplitContainer3.Panel2.Text = "Panel2";
            this.spSplitContainer3.Size = new System.Drawing.Size(1160, 430);
            this.spSplitContainer3.SplitterPosition = 352;
            this.spSplitContainer3.TabIndex = 0;
            this.spSplitContainer3.Text = "spSplitContainer3";
            // 
            // dgDaneKlienta
            // 
            this.dgDaneKlienta.DataSource = this.daneKlientaDataTableBindingSource;
            this.dgDaneKlienta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDaneKlienta.Location = new System.Drawing.Point(0, 0);
            this.dgDaneKlienta.MainView = this.cvWidokKlient;
            this.dgDaneKlienta.Name = "dgDaneKlienta";
            this.dgDaneKlienta.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1});
            this.dgDaneKlienta.Size = new System.Drawing.Size(352, 430);
            this.dgDaneKlienta.TabIndex = 0;
            this.dgDaneKlienta.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.cvWidokKlient});
            // 
            // daneKlientaDataTableBindingSource
            // 
            this.daneKlientaDataTableBindingSource.DataSource = typeof(Licencja.DSOpisLicencji.DaneKlientaDataTable);
            // 
            // cvWidokKlient
            // 
            this.cvWidokKlient.Appearance.FieldValue.Options.UseTextOptions = true;
            this.cvWidokKlient.Appearance.FieldValue.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.cvWidokKlient.Appearance.FieldValue.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.cvWidokKlient.Appearance.FieldValue.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cvWidokKlient.CardWidth = 320;
            this.cvWidokKlient.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNumer,
            this.colNazwa,
            this.colUlica,
            this.colMiasto,
            this.colKod,
            this.colNIP,
            this.colREGON,
            this.colKRS,
            this.colOsoba,
            this.colEmail,
            this.colTelefon,
            this.colOpis,
            this.colWaznaDo,
            this.colWydanaDnia,
            this.colWaznoscUpgrade,
            this.colPodpis});
            this.cvWidokKlient.DetailHeight = 450;
            this.cvWidokKlient.FocusedCardTopFieldIndex = 0;
            this.cvWidokKlient.GridControl = this.dgDaneKlienta;
            this.cvWidokKlient.MaximumCardColumns = 1;
            this.cvWidokKlient.MaximumCardRows = 1;
            this.cvWidokKlient.Name = "cvWidokKlient";
            this.cvWidokKlient.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.cvWidokKlient.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.cvWidokKlient.OptionsBehavior.AllowExpandCollapse = false;
            this.cvWidokKlient.OptionsBehavior.AutoPopulateColumns = false;
            this.cvWidokKlient.OptionsBehavior.Editable = false;
            this.cvWidokKlient.OptionsBehavior.FieldAutoHeight = true;
            this.cvWidokKlient.OptionsBehavior.Sizeable = false;
            this.cvWidokKlient.OptionsView.ShowCardCaption = false;
            this.cvWidokKlient.OptionsView.ShowHorzScrollBar = false;
            this.cvWidokKlient.OptionsView.ShowQuickCustomizeButton = false;
            this.cvWidokKlient.PaintStyleName = "Office2003";
            this.cvWidokKlient.PrintMaximumCardColumns = 1;
            this.cvWidokKlient.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            this.cvWidokKlient.ViewCaptionHeight = 0;
            // 
            // colNumer
            // 
            this.colNumer.FieldName = "Numer";
            this.colNumer.Name = "colNumer";
            this.colNumer.Visible = true;
            this.colNumer.VisibleIndex = 0;
            // 
            // colNazwa
            // 
            this.colNazwa.FieldName = "Nazwa";
            this.colNazwa.Name = "colNazwa";
            this.colNazwa.Visible = true;
            this.colNazwa.VisibleIndex = 1;
            // 
            // colUlica
            // 
            this.colUlica.FieldName = "Ulica";
            this.colUlica.Name = "colUlica";
            this.colUlica.Visible = true;
            this.colUlica.VisibleIndex = 2;
            // 
            // colMiasto
            // 
            this.colMiasto.FieldName = "Miasto";
            this.colMiasto.Name = "colMiasto";
            this.colMiasto.Visible = true;
            this.colMiasto.VisibleIndex = 3;
            // 
            // colKod
            // 
            this.colKod.FieldName = "Kod";
            this.colKod.Name = "colKod";
            this.colKod.Visible = true;
            this.colKod.VisibleIndex = 4;
            // 
            // colNIP
            // 
            this.colNIP.FieldName = "NIP";
            this.colNIP.Name = "colNIP";
            this.colNIP.Visible = true;
            this.colNIP.VisibleIndex = 5;
            // 
            // colREGON
            // 
            this.colREGON.FieldName = "REGON";
            this.colREGON.Name = "colREGON";
            this.colREGON.Visible = true;
            this.colREGON.VisibleIndex = 6;
            // 
            // colKRS
            // 
            this.colKRS.FieldName = "KRS";
            this.colKRS.Name = "colKRS";
            this.colKRS.Visible = true;
            this.colKRS.VisibleIndex = 7;
            // 
            // colOsoba
            // 
            this.colOsoba.FieldName = "Osoba";
            this.colOsoba.Name = "colOsoba";
            this.colOsoba.Visible = true;
            this.colOsoba.VisibleIndex = 8;
            // 
            // colEmail
            // 
            this.colEmail.FieldName = "Email";
            this.colEmail.Name = "colEmail";
            this.colEmail.Visible = true;
            this.colEmail.VisibleIndex = 9;
            // 
            // colTelefon
            // 
            this.colTelefon.FieldName = "Telefon";
            this.colTelefon.Name = "colTelefon";
            this.colTelefon.Visible = true;
            this.colTelefon.VisibleIndex = 10;
            // 
            // colOpis
            // 
            this.colOpis.FieldName = "Opis";
            this.colOpis.Name = "colOpis";
            this.colOpis.Visible = true;
            this.colOpis.VisibleIndex = 11;
            // 
            // colWaznaDo
            // 
            this.colWaznaDo.FieldName = "WaznaDo";
            this.colWaznaDo.Name = "colWaznaDo";
            this.colWaznaDo.Visible = true;
            this.colWaznaDo.VisibleIndex = 12;
            // 
            // colWydanaDnia
            // 
            this.colWydanaDnia.FieldName = "WydanaDnia";
            this.colWydanaDnia.Name = "colWydanaDnia";
            this.colWydanaDnia.Visible = true;
            this.colWydanaDnia.VisibleIndex = 13;
            // 
            // colWaznoscUpgrade
            // 
            this.colWaznoscUpgrade.FieldName = "WaznoscUpgrade";
            this.colWaznoscUpgrade.Name = "colWaznoscUpgrade";
            this.colWaznoscUpgrade.Visible = true;
            this.colWaznoscUpgrade.VisibleIndex = 14;
            // 
            // colPodpis
            // 
            this.colPodpis.FieldName = "Podpis";
            this.colPodpis.Name = "colPodpis";
            this.colPodpis.Visible = true;
            this.colPodpis.VisibleIndex = 15;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // dgModuly
            // 
            this.dgModuly.DataSource = this.funkcjonalnoscDataTableBindingSource;
            this.dgModuly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgModuly.Location = new System.Drawing.Point(0, 0);
            this.dgModuly.MainView = this.gvWidokModuly;
            this.dgModuly.Name = "dgModuly";
            this.dgModuly.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1});
            this.dgModuly.Size = new System.Drawing.Size(802, 430);
            this.dgModuly.TabIndex = 0;
            this.dgModuly.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvWidokModuly});
            // 
            // funkcjonalnoscDataTableBindingSource
            // 
            this.funkcjonalnoscDataTableBindingSource.DataSource = typeof(Licencja.DSOpisLicencji.FunkcjonalnoscDataTable);
            // 
            // gvWidokModuly
            // 
            this.gvWidokModuly.ColumnPanelRowHeight = 25;
            this.gvWidokModuly.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFunkcja,
            this.colStatus,
            this.colIlosc});
            this.gvWidokModuly.GridControl = this.dgModuly;
            this.gvWidokModuly.Name = "gvWidokModuly";
            this.gvWidokModuly.OptionsView.RowAutoHeight = true;
            this.gvWidokModuly.OptionsView.ShowGroupPanel = false;
            this.gvWidokModuly.OptionsView.ShowIndicator = false;
            // 
            // colFunkcja
            // 
            this.colFunkcja.AppearanceHeader.Options.UseTextOptions = true;
            this.colFunkcja.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colFunkcja.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colFunkcja.FieldName = "Funkcja";
            this.colFunkcja.Name = "colFunkcja";
            this.colFunkcja.OptionsColumn.AllowEdit = false;
            this.colFunkcja.OptionsColumn.ReadOnly = true;
            this.colFunkcja.Visible = true;
            this.colFunkcja.VisibleIndex = 0;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "------";
            // 
            // colStatus
            // 
            this.colStatus.AppearanceHeader.Options.UseTextOptions = true;
            this.colStatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsColumn.ReadOnly = true;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 1;
            // 
            // colIlosc
            // 
            this.colIlosc.AppearanceHeader.Options.UseTextOptions = true;
            this.colIlosc.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colIlosc.FieldName = "Ilosc";
            this.colIlosc.Name = "colIlosc";
            this.colIlosc.OptionsColumn.AllowEdit = false;
            this.colIlosc.OptionsColumn.ReadOnly = true;
            this.colIlosc.Visible = true;
            this.colIlosc.VisibleIndex = 2;
            // 
            // lLicencjaMusi
            // 
            this.lLicencjaMusi.Location = new System.Drawing.Point(487, 17);
            this.lLicencjaMusi.Name = "lLicencjaMusi";
            this.lLicencjaMusi.Size = new System.Drawing.Size(142, 16);
            this.lLicencjaMusi.TabIndex = 33;
            this.lLicencjaMusi.Text = "Dodatkowy kod kontrolny";
            // 
            // tbLicencjaMusi
            // 
            this.tbLicencjaMusi.CzyAkceptujeWartoscNull = true;
            this.tbLicencjaMusi.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbLicencjaMusi.EnterMoveNextControl = true;
            this.tbLicencjaMusi.KontrolkaEtykiety = null;
            this.tbLicencjaMusi.Location = new System.Drawing.Point(649, 14);
            this.tbLicencjaMusi.Name = "tbLicencjaMusi";
            this.tbLicencjaMusi.Size = new System.Drawing.Size(211, 22);
            this.tbLicencjaMusi.TabIndex = 32;
            // 
            // btnLicencjaMusi
            // 
            this.btnLicencjaMusi.Appearance.Options.UseTextOptions = true;
            this.btnLicencjaMusi.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.btnLicencjaMusi.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnLicencjaMusi.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnLicencjaMusi.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnLicencjaMusi.Location = new System.Drawing.Point(876, 0);
            this.btnLicencjaMusi.Name = "btnLicencjaMusi";
            this.btnLicencjaMusi.Size = new System.Drawing.Size(71, 90);
            this.btnLicencjaMusi.TabIndex = 31;
            this.btnLicencjaMusi.Text = "Zapisz kod dodatkowy";
            this.btnLicencjaMusi.Click += new System.EventHandler(this.btnLicencjaDodatkowa_Click);
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Appearance.Options.UseTextOptions = true;
            this.btnDrukuj.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.btnDrukuj.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnDrukuj.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDrukuj.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnDrukuj.Location = new System.Drawing.Point(0, 0);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(71, 90);
            this.btnDrukuj.TabIndex = 30;
            this.btnDrukuj.Text = "Drukuj";
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // btnSzukaj
            // 
            this.btnSzukaj.Appearance.Options.UseTextOptions = true;
            this.btnSzukaj.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.btnSzukaj.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnSzukaj.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSzukaj.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnSzukaj.Location = new System.Drawing.Point(947, 0);
            this.btnSzukaj.Name = "btnSzukaj";
            this.btnSzukaj.Size = new System.Drawing.Size(71, 90);
            this.btnSzukaj.TabIndex = 30;
            this.btnSzukaj.Text = "Wskaż plik licencji";
            this.btnSzukaj.Click += new System.EventHandler(this.btnButton1_Click);
            // 
            // btnZapisz
            // 
            this.btnZapisz.Appearance.Options.UseTextOptions = true;
            this.btnZapisz.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.btnZapisz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnZapisz.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnZapisz.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnZapisz.Location = new System.Drawing.Point(1018, 0);
            this.btnZapisz.Name = "btnZapisz";
            this.btnZapisz.Size = new System.Drawing.Size(71, 90);
            this.btnZapisz.TabIndex = 28;
            this.btnZapisz.Text = "Zapisz";
            this.btnZapisz.Click += new System.EventHandler(this.btnZapisz_Click);
            // 
            // btnWyjdz
            // 
            this.btnWyjdz.Appearance.Options.UseTextOptions = true;
            this.btnWyjdz.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.btnWyjdz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnWyjdz.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnWyjdz.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnWyjdz.Location = new System.Drawing.Point(1089, 0);
            this.btnWyjdz.Name = "btnWyjdz";
            this.btnWyjdz.Size = new System.Drawing.Size(71, 90);
            this.btnWyjdz.TabIndex = 29;
            this.btnWyjdz.Text = "Wyjdź";
            this.btnWyjdz.Click += new System.EventHandler(this.btnWyjdz_Click);
            // 
            // FrmInstalacjaLicencji
            // 
            this.ClientSize = new System.Drawing.Size(1160, 603);
            this.Controls.Add(this.spSplitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInstalacjaLicencji";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.spSplitContainer1)).EndInit();
            this.spSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spSplitContainer2)).EndInit();
            this.spSplitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbOpisPliku.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSplitContainer3)).EndInit();
            this.spSplitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDaneKlienta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.daneKlientaDataTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cvWidokKlient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgModuly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.funkcjonalnoscDataTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWidokModuly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLicencjaMusi.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private Kontrolki.SpSplitContainer spSplitContainer1;
        private Kontrolki.SpSplitContainer spSplitContainer2;
        private Kontrolki.BtnButton btnZapisz;
        private Kontrolki.BtnButton btnWyjdz;
        private Kontrolki.BtnButton btnSzukaj;
        private Kontrolki.rbRichTextBox rbOpisPliku;
        private Kontrolki.SpSplitContainer spSplitContainer3;
        private Kontrolki.DgDataGrid dgDaneKlienta;
        private DevExpress.XtraGrid.Views.Card.CardView cvWidokKlient;
        private Kontrolki.DgDataGrid dgModuly;
        private DevExpress.XtraGrid.Views.Grid.GridView gvWidokModuly;
        private System.Windows.Forms.BindingSource daneKlientaDataTableBindingSource;
        private System.Windows.Forms.BindingSource funkcjonalnoscDataTableBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colFunkcja;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colIlosc;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colNumer;
        private DevExpress.XtraGrid.Columns.GridColumn colNazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colUlica;
        private DevExpress.XtraGrid.Columns.GridColumn colMiasto;
        private DevExpress.XtraGrid.Columns.GridColumn colKod;
        private DevExpress.XtraGrid.Columns.GridColumn colNIP;
        private DevExpress.XtraGrid.Columns.GridColumn colREGON;
        private DevExpress.XtraGrid.Columns.GridColumn colKRS;
        private DevExpress.XtraGrid.Columns.GridColumn colOsoba;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail;
        private DevExpress.XtraGrid.Columns.GridColumn colTelefon;
        private DevExpress.XtraGrid.Columns.GridColumn colOpis;
        private DevExpress.XtraGrid.Columns.GridColumn colWaznaDo;
        private DevExpress.XtraGrid.Columns.GridColumn colWydanaDnia;
        private DevExpress.XtraGrid.Columns.GridColumn colWaznoscUpgrade;
        private DevExpress.XtraGrid.Columns.GridColumn colPodpis;
        private Kontrolki.BtnButton btnDrukuj;
        private Kontrolki.BtnButton btnLicencjaMusi;
        public Kontrolki.LLabel lLicencjaMusi;
        private Kontrolki.TbTextBox tbLicencjaMusi;
    }
}
