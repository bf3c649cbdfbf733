using Kontrolki;

namespace Aplikacja
{
    partial class FrmPOSKDSRachunek
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Linijki rachunku (siatka), stany zamówienia (z prawej) i przyciski (na dole); panel
        /// informacji zajmuje miejsce stanów, gdy go pokazano. Zmiana ilości, zdjęcie i wydruk
        /// rachunku nie mają w drzewie obsługi: ich przyciski są ukryte, a panele zdjęcia i
        /// liczydła nie są tworzone (ilość zmienia się na ekranie zamówień).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.tlpGlowny = new TlpTableLayoutPanel();
            this.dgLinie = new DgDataGrid();
            this.advLinie = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOpisSkladnika = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.gbStanZamowienia = new GbGroupBox();
            this.tlpStanZamowienia = new TlpTableLayoutPanel();
            this.panInfo = new PanPanel();
            this.lOpisDoKuchni = new LLabel();
            this.rbReceptura = new rbRichTextBox();
            this.colStan = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colKolejnosc = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colGosc = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colNrPozycji = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colOpisIlosci = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colOpisART = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colJestInfo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colOpisCzasZamowienia = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colStorno = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colOPR_Imie = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colOPR_Nazwisko = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colWartoscLinijki = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colOpisZawartosci = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colWartosci = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colOpisCzasOperacji = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSL_ID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSL_DSLIDPowiazana = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSL_DLTID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSL_DLSID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.btnNiezamowiony = new BtnButton();
            this.btnOczekujeNaZadanyCzas = new BtnButton();
            this.btnZamowiony = new BtnButton();
            this.btnWydrukowanoZamowienie = new BtnButton();
            this.btnWprodukcji = new BtnButton();
            this.btnWyprodukowany = new BtnButton();
            this.btnDoOdbioru = new BtnButton();
            this.btnZatwierdzonyDoOdbioru = new BtnButton();
            this.btnWydany = new BtnButton();
            this.btnPodany = new BtnButton();
            this.btnZakonczony = new BtnButton();
            this.btnHome = new BtnButton();
            this.btnPoprzedni = new BtnButton();
            this.btnNastepny = new BtnButton();
            this.btnEnd = new BtnButton();
            this.btnWszystkiePozycje = new BtnButton();
            this.btnZmienIlosc = new BtnButton();
            this.btnInfo = new BtnButton();
            this.btnFoto = new BtnButton();
            this.btnRachunek = new BtnButton();
            this.btnWyjdz = new BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgLinie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advLinie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            this.tlpGlowny.SuspendLayout();
            this.gbStanZamowienia.SuspendLayout();
            this.tlpStanZamowienia.SuspendLayout();
            this.panInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpGlowny
            // 
            this.tlpGlowny.ColumnCount = 11;
            this.tlpGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpGlowny.Controls.Add(this.dgLinie, 0, 0);
            this.tlpGlowny.Controls.Add(this.gbStanZamowienia, 7, 0);
            this.tlpGlowny.Controls.Add(this.panInfo, 7, 0);
            this.tlpGlowny.Controls.Add(this.btnHome, 0, 1);
            this.tlpGlowny.Controls.Add(this.btnPoprzedni, 1, 1);
            this.tlpGlowny.Controls.Add(this.btnNastepny, 2, 1);
            this.tlpGlowny.Controls.Add(this.btnEnd, 3, 1);
            this.tlpGlowny.Controls.Add(this.btnWszystkiePozycje, 4, 1);
            this.tlpGlowny.Controls.Add(this.btnZmienIlosc, 5, 1);
            this.tlpGlowny.Controls.Add(this.btnInfo, 6, 1);
            this.tlpGlowny.Controls.Add(this.btnFoto, 7, 1);
            this.tlpGlowny.Controls.Add(this.btnRachunek, 8, 1);
            this.tlpGlowny.Controls.Add(this.btnWyjdz, 9, 1);
            this.tlpGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpGlowny.Location = new System.Drawing.Point(0, 0);
            this.tlpGlowny.Name = "tlpGlowny";
            this.tlpGlowny.RowCount = 2;
            this.tlpGlowny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 85F));
            this.tlpGlowny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tlpGlowny.SetColumnSpan(this.dgLinie, 7);
            this.tlpGlowny.SetColumnSpan(this.gbStanZamowienia, 4);
            this.tlpGlowny.SetColumnSpan(this.panInfo, 4);
            this.tlpGlowny.SetColumnSpan(this.btnWyjdz, 2);
            this.tlpGlowny.Size = new System.Drawing.Size(1000, 730);
            this.tlpGlowny.TabIndex = 0;
            // 
            // dgLinie
            // 
            this.dgLinie.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.gridView2;
            gridLevelNode1.RelationName = "DSLDSL";
            this.dgLinie.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.dgLinie.MainView = this.advLinie;
            this.dgLinie.Name = "dgLinie";
            this.dgLinie.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
            this.dgLinie.TabIndex = 1;
            this.dgLinie.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.advLinie,
            this.gridView2});
            // 
            // advLinie
            // 
            this.advLinie.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.advLinie.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colStan,
            this.colKolejnosc,
            this.colGosc,
            this.colNrPozycji,
            this.colOpisIlosci,
            this.colOpisART,
            this.colJestInfo,
            this.colOpisCzasZamowienia,
            this.colStorno,
            this.colOPR_Imie,
            this.colOPR_Nazwisko,
            this.colWartoscLinijki,
            this.colOpisZawartosci,
            this.colWartosci,
            this.colOpisCzasOperacji,
            this.colDSL_ID,
            this.colDSL_DSLIDPowiazana,
            this.colDSL_DLTID,
            this.colDSL_DLSID});
            this.advLinie.GridControl = this.dgLinie;
            this.advLinie.Name = "advLinie";
            this.advLinie.OptionsBehavior.Editable = false;
            this.advLinie.OptionsView.ShowBands = false;
            this.advLinie.OptionsView.ShowGroupPanel = false;
            this.advLinie.OptionsView.ShowIndicator = false;
            this.advLinie.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.advLinie_FocusedRowChanged);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "gridBand1";
            this.gridBand1.Columns.Add(this.colStan);
            this.gridBand1.Columns.Add(this.colKolejnosc);
            this.gridBand1.Columns.Add(this.colGosc);
            this.gridBand1.Columns.Add(this.colNrPozycji);
            this.gridBand1.Columns.Add(this.colOpisIlosci);
            this.gridBand1.Columns.Add(this.colOpisART);
            this.gridBand1.Columns.Add(this.colJestInfo);
            this.gridBand1.Columns.Add(this.colOpisCzasZamowienia);
            this.gridBand1.Columns.Add(this.colStorno);
            this.gridBand1.Columns.Add(this.colOPR_Imie);
            this.gridBand1.Columns.Add(this.colOPR_Nazwisko);
            this.gridBand1.Columns.Add(this.colWartoscLinijki);
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            // 
            // colStan
            // 
            this.colStan.Caption = "Stan";
            this.colStan.FieldName = "DLS_Skrot";
            this.colStan.Name = "colStan";
            this.colStan.Visible = true;
            this.colStan.VisibleIndex = 0;
            this.colStan.Width = 60;
            // 
            // colKolejnosc
            // 
            this.colKolejnosc.Caption = "Kolejność";
            this.colKolejnosc.FieldName = "colKolejnosc";
            this.colKolejnosc.Name = "colKolejnosc";
            this.colKolejnosc.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colKolejnosc.Visible = true;
            this.colKolejnosc.VisibleIndex = 1;
            this.colKolejnosc.Width = 50;
            // 
            // colGosc
            // 
            this.colGosc.Caption = "Gość";
            this.colGosc.FieldName = "colGosc";
            this.colGosc.Name = "colGosc";
            this.colGosc.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colGosc.Visible = true;
            this.colGosc.VisibleIndex = 2;
            this.colGosc.Width = 60;
            // 
            // colNrPozycji
            // 
            this.colNrPozycji.Caption = "Nr";
            this.colNrPozycji.FieldName = "DSL_NrPozycji";
            this.colNrPozycji.Name = "colNrPozycji";
            this.colNrPozycji.Visible = true;
            this.colNrPozycji.VisibleIndex = 3;
            this.colNrPozycji.Width = 40;
            // 
            // colOpisIlosci
            // 
            this.colOpisIlosci.Caption = "Ilość";
            this.colOpisIlosci.FieldName = "DSL_Ilosc";
            this.colOpisIlosci.Name = "colOpisIlosci";
            this.colOpisIlosci.Visible = true;
            this.colOpisIlosci.VisibleIndex = 4;
            this.colOpisIlosci.Width = 60;
            // 
            // colOpisART
            // 
            this.colOpisART.Caption = "Pozycja";
            this.colOpisART.FieldName = "ART_Nazwa";
            this.colOpisART.Name = "colOpisART";
            this.colOpisART.Visible = true;
            this.colOpisART.VisibleIndex = 5;
            this.colOpisART.Width = 250;
            // 
            // colJestInfo
            // 
            this.colJestInfo.Caption = "Info";
            this.colJestInfo.ColumnEdit = this.repositoryItemImageComboBox1;
            this.colJestInfo.FieldName = "JestInfo";
            this.colJestInfo.Name = "colJestInfo";
            this.colJestInfo.Visible = true;
            this.colJestInfo.VisibleIndex = 6;
            this.colJestInfo.Width = 40;
            // 
            // colOpisCzasZamowienia
            // 
            this.colOpisCzasZamowienia.Caption = "Zamówiono";
            this.colOpisCzasZamowienia.DisplayFormat.FormatString = "t";
            this.colOpisCzasZamowienia.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colOpisCzasZamowienia.FieldName = "DSL_DataZamowienia";
            this.colOpisCzasZamowienia.Name = "colOpisCzasZamowienia";
            this.colOpisCzasZamowienia.Visible = true;
            this.colOpisCzasZamowienia.VisibleIndex = 7;
            this.colOpisCzasZamowienia.Width = 70;
            // 
            // colStorno
            // 
            this.colStorno.Caption = "Storno";
            this.colStorno.DisplayFormat.FormatString = "t";
            this.colStorno.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colStorno.FieldName = "DSL_DataStorna";
            this.colStorno.Name = "colStorno";
            this.colStorno.Visible = true;
            this.colStorno.VisibleIndex = 8;
            this.colStorno.Width = 70;
            // 
            // colOPR_Imie
            // 
            this.colOPR_Imie.Caption = "Imię";
            this.colOPR_Imie.FieldName = "OPR_Imie";
            this.colOPR_Imie.Name = "colOPR_Imie";
            this.colOPR_Imie.Visible = true;
            this.colOPR_Imie.VisibleIndex = 9;
            this.colOPR_Imie.Width = 80;
            // 
            // colOPR_Nazwisko
            // 
            this.colOPR_Nazwisko.Caption = "Nazwisko";
            this.colOPR_Nazwisko.FieldName = "OPR_Nazwisko";
            this.colOPR_Nazwisko.Name = "colOPR_Nazwisko";
            this.colOPR_Nazwisko.Visible = true;
            this.colOPR_Nazwisko.VisibleIndex = 10;
            this.colOPR_Nazwisko.Width = 100;
            // 
            // colWartoscLinijki
            // 
            this.colWartoscLinijki.Caption = "Wartość";
            this.colWartoscLinijki.FieldName = "DSL_Wartosc";
            this.colWartoscLinijki.Name = "colWartoscLinijki";
            this.colWartoscLinijki.Visible = true;
            this.colWartoscLinijki.VisibleIndex = 11;
            this.colWartoscLinijki.Width = 70;
            // 
            // colOpisZawartosci
            // 
            this.colOpisZawartosci.Caption = "Zawartość";
            this.colOpisZawartosci.FieldName = "DSL_Zawartosc";
            this.colOpisZawartosci.Name = "colOpisZawartosci";
            this.colOpisZawartosci.Width = 60;
            // 
            // colWartosci
            // 
            this.colWartosci.Caption = "Cena";
            this.colWartosci.FieldName = "DSL_CenaSprzedazyBrutto";
            this.colWartosci.Name = "colWartosci";
            this.colWartosci.Width = 60;
            // 
            // colOpisCzasOperacji
            // 
            this.colOpisCzasOperacji.Caption = "Dodano";
            this.colOpisCzasOperacji.DisplayFormat.FormatString = "t";
            this.colOpisCzasOperacji.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colOpisCzasOperacji.FieldName = "DSL_DataOperacji";
            this.colOpisCzasOperacji.Name = "colOpisCzasOperacji";
            this.colOpisCzasOperacji.Width = 70;
            // 
            // colDSL_ID
            // 
            this.colDSL_ID.Caption = "DSL_ID";
            this.colDSL_ID.FieldName = "DSL_ID";
            this.colDSL_ID.Name = "colDSL_ID";
            this.colDSL_ID.Width = 50;
            // 
            // colDSL_DSLIDPowiazana
            // 
            this.colDSL_DSLIDPowiazana.Caption = "DSL_DSLIDPowiazana";
            this.colDSL_DSLIDPowiazana.FieldName = "DSL_DSLIDPowiazana";
            this.colDSL_DSLIDPowiazana.Name = "colDSL_DSLIDPowiazana";
            this.colDSL_DSLIDPowiazana.Width = 50;
            // 
            // colDSL_DLTID
            // 
            this.colDSL_DLTID.Caption = "DSL_DLTID";
            this.colDSL_DLTID.FieldName = "DSL_DLTID";
            this.colDSL_DLTID.Name = "colDSL_DLTID";
            this.colDSL_DLTID.Width = 50;
            // 
            // colDSL_DLSID
            // 
            this.colDSL_DLSID.Caption = "DSL_DLSID";
            this.colDSL_DLSID.FieldName = "DSL_DLSID";
            this.colDSL_DLSID.Name = "colDSL_DLSID";
            this.colDSL_DLSID.Width = 50;
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOpisSkladnika});
            this.gridView2.GridControl = this.dgLinie;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsView.ShowColumnHeaders = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView2_FocusedRowChanged);
            // 
            // colOpisSkladnika
            // 
            this.colOpisSkladnika.FieldName = "colOpisSkladnika";
            this.colOpisSkladnika.Name = "colOpisSkladnika";
            this.colOpisSkladnika.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colOpisSkladnika.Visible = true;
            this.colOpisSkladnika.VisibleIndex = 0;
            this.colOpisSkladnika.Width = 400;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.imageList1;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.Images.Add(global::Aplikacja.Properties.Resources.information);
            // 
            // gbStanZamowienia
            // 
            this.gbStanZamowienia.Controls.Add(this.tlpStanZamowienia);
            this.gbStanZamowienia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbStanZamowienia.Name = "gbStanZamowienia";
            this.gbStanZamowienia.TabIndex = 2;
            this.gbStanZamowienia.Text = "Stan zamówienia";
            // 
            // tlpStanZamowienia
            // 
            this.tlpStanZamowienia.ColumnCount = 1;
            this.tlpStanZamowienia.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpStanZamowienia.Controls.Add(this.btnNiezamowiony, 0, 0);
            this.tlpStanZamowienia.Controls.Add(this.btnOczekujeNaZadanyCzas, 0, 1);
            this.tlpStanZamowienia.Controls.Add(this.btnZamowiony, 0, 2);
            this.tlpStanZamowienia.Controls.Add(this.btnWydrukowanoZamowienie, 0, 3);
            this.tlpStanZamowienia.Controls.Add(this.btnWprodukcji, 0, 4);
            this.tlpStanZamowienia.Controls.Add(this.btnWyprodukowany, 0, 5);
            this.tlpStanZamowienia.Controls.Add(this.btnDoOdbioru, 0, 6);
            this.tlpStanZamowienia.Controls.Add(this.btnZatwierdzonyDoOdbioru, 0, 7);
            this.tlpStanZamowienia.Controls.Add(this.btnWydany, 0, 8);
            this.tlpStanZamowienia.Controls.Add(this.btnPodany, 0, 9);
            this.tlpStanZamowienia.Controls.Add(this.btnZakonczony, 0, 10);
            this.tlpStanZamowienia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpStanZamowienia.Name = "tlpStanZamowienia";
            this.tlpStanZamowienia.RowCount = 11;
            this.tlpStanZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpStanZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpStanZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpStanZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpStanZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpStanZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpStanZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpStanZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpStanZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpStanZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpStanZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpStanZamowienia.TabIndex = 0;
            // 
            // btnNiezamowiony
            // 
            this.btnNiezamowiony.AllowFocus = false;
            this.btnNiezamowiony.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNiezamowiony.Margin = new System.Windows.Forms.Padding(1);
            this.btnNiezamowiony.Name = "btnNiezamowiony";
            this.btnNiezamowiony.TabIndex = 0;
            this.btnNiezamowiony.Tag = EnumStanZamowieniaLinijekSprzedazy.Niezamowiony;
            this.btnNiezamowiony.Text = "Niezamówiony";
            this.btnNiezamowiony.Click += new System.EventHandler(this.btnStan_Click);
            // 
            // btnOczekujeNaZadanyCzas
            // 
            this.btnOczekujeNaZadanyCzas.AllowFocus = false;
            this.btnOczekujeNaZadanyCzas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOczekujeNaZadanyCzas.Margin = new System.Windows.Forms.Padding(1);
            this.btnOczekujeNaZadanyCzas.Name = "btnOczekujeNaZadanyCzas";
            this.btnOczekujeNaZadanyCzas.TabIndex = 1;
            this.btnOczekujeNaZadanyCzas.Tag = EnumStanZamowieniaLinijekSprzedazy.OczekujeNaZadanyCzas;
            this.btnOczekujeNaZadanyCzas.Text = "Oczekuje na zadany czas";
            this.btnOczekujeNaZadanyCzas.Click += new System.EventHandler(this.btnStan_Click);
            // 
            // btnZamowiony
            // 
            this.btnZamowiony.AllowFocus = false;
            this.btnZamowiony.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnZamowiony.Margin = new System.Windows.Forms.Padding(1);
            this.btnZamowiony.Name = "btnZamowiony";
            this.btnZamowiony.TabIndex = 2;
            this.btnZamowiony.Tag = EnumStanZamowieniaLinijekSprzedazy.Zamowiony;
            this.btnZamowiony.Text = "Zamówiony";
            this.btnZamowiony.Click += new System.EventHandler(this.btnStan_Click);
            // 
            // btnWydrukowanoZamowienie
            // 
            this.btnWydrukowanoZamowienie.AllowFocus = false;
            this.btnWydrukowanoZamowienie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWydrukowanoZamowienie.Margin = new System.Windows.Forms.Padding(1);
            this.btnWydrukowanoZamowienie.Name = "btnWydrukowanoZamowienie";
            this.btnWydrukowanoZamowienie.TabIndex = 3;
            this.btnWydrukowanoZamowienie.Tag = EnumStanZamowieniaLinijekSprzedazy.WydrukowanoZamowienie;
            this.btnWydrukowanoZamowienie.Text = "Wydrukowano zamówienie";
            this.btnWydrukowanoZamowienie.Click += new System.EventHandler(this.btnStan_Click);
            // 
            // btnWprodukcji
            // 
            this.btnWprodukcji.AllowFocus = false;
            this.btnWprodukcji.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWprodukcji.Margin = new System.Windows.Forms.Padding(1);
            this.btnWprodukcji.Name = "btnWprodukcji";
            this.btnWprodukcji.TabIndex = 4;
            this.btnWprodukcji.Tag = EnumStanZamowieniaLinijekSprzedazy.Wprodukcji;
            this.btnWprodukcji.Text = "W produkcji";
            this.btnWprodukcji.Click += new System.EventHandler(this.btnStan_Click);
            // 
            // btnWyprodukowany
            // 
            this.btnWyprodukowany.AllowFocus = false;
            this.btnWyprodukowany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWyprodukowany.Margin = new System.Windows.Forms.Padding(1);
            this.btnWyprodukowany.Name = "btnWyprodukowany";
            this.btnWyprodukowany.TabIndex = 5;
            this.btnWyprodukowany.Tag = EnumStanZamowieniaLinijekSprzedazy.Wyprodukowany;
            this.btnWyprodukowany.Text = "Wyprodukowany";
            this.btnWyprodukowany.Click += new System.EventHandler(this.btnStan_Click);
            // 
            // btnDoOdbioru
            // 
            this.btnDoOdbioru.AllowFocus = false;
            this.btnDoOdbioru.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDoOdbioru.Margin = new System.Windows.Forms.Padding(1);
            this.btnDoOdbioru.Name = "btnDoOdbioru";
            this.btnDoOdbioru.TabIndex = 6;
            this.btnDoOdbioru.Tag = EnumStanZamowieniaLinijekSprzedazy.DoOdbioru;
            this.btnDoOdbioru.Text = "Do odbioru";
            this.btnDoOdbioru.Click += new System.EventHandler(this.btnStan_Click);
            // 
            // btnZatwierdzonyDoOdbioru
            // 
            this.btnZatwierdzonyDoOdbioru.AllowFocus = false;
            this.btnZatwierdzonyDoOdbioru.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnZatwierdzonyDoOdbioru.Margin = new System.Windows.Forms.Padding(1);
            this.btnZatwierdzonyDoOdbioru.Name = "btnZatwierdzonyDoOdbioru";
            this.btnZatwierdzonyDoOdbioru.TabIndex = 7;
            this.btnZatwierdzonyDoOdbioru.Tag = EnumStanZamowieniaLinijekSprzedazy.ZatwierdzonyDoOdbioru;
            this.btnZatwierdzonyDoOdbioru.Text = "Zatwierdzony do odbioru";
            this.btnZatwierdzonyDoOdbioru.Click += new System.EventHandler(this.btnStan_Click);
            // 
            // btnWydany
            // 
            this.btnWydany.AllowFocus = false;
            this.btnWydany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWydany.Margin = new System.Windows.Forms.Padding(1);
            this.btnWydany.Name = "btnWydany";
            this.btnWydany.TabIndex = 8;
            this.btnWydany.Tag = EnumStanZamowieniaLinijekSprzedazy.Wydany;
            this.btnWydany.Text = "Wydany";
            this.btnWydany.Click += new System.EventHandler(this.btnStan_Click);
            // 
            // btnPodany
            // 
            this.btnPodany.AllowFocus = false;
            this.btnPodany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPodany.Margin = new System.Windows.Forms.Padding(1);
            this.btnPodany.Name = "btnPodany";
            this.btnPodany.TabIndex = 9;
            this.btnPodany.Tag = EnumStanZamowieniaLinijekSprzedazy.Podany;
            this.btnPodany.Text = "Podany";
            this.btnPodany.Click += new System.EventHandler(this.btnStan_Click);
            // 
            // btnZakonczony
            // 
            this.btnZakonczony.AllowFocus = false;
            this.btnZakonczony.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnZakonczony.Margin = new System.Windows.Forms.Padding(1);
            this.btnZakonczony.Name = "btnZakonczony";
            this.btnZakonczony.TabIndex = 10;
            this.btnZakonczony.Tag = EnumStanZamowieniaLinijekSprzedazy.Zakonczony;
            this.btnZakonczony.Text = "Zakończony";
            this.btnZakonczony.Click += new System.EventHandler(this.btnStan_Click);
            // 
            // panInfo
            // 
            this.panInfo.Controls.Add(this.rbReceptura);
            this.panInfo.Controls.Add(this.lOpisDoKuchni);
            this.panInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panInfo.Name = "panInfo";
            this.panInfo.TabIndex = 3;
            // 
            // lOpisDoKuchni
            // 
            this.lOpisDoKuchni.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lOpisDoKuchni.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lOpisDoKuchni.Appearance.Options.UseFont = true;
            this.lOpisDoKuchni.Appearance.Options.UseForeColor = true;
            this.lOpisDoKuchni.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lOpisDoKuchni.Dock = System.Windows.Forms.DockStyle.Top;
            this.lOpisDoKuchni.Name = "lOpisDoKuchni";
            this.lOpisDoKuchni.Size = new System.Drawing.Size(300, 60);
            this.lOpisDoKuchni.TabIndex = 0;
            // 
            // rbReceptura
            // 
            this.rbReceptura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbReceptura.Font = new System.Drawing.Font("Tahoma", 12F);
            this.rbReceptura.Name = "rbReceptura";
            this.rbReceptura.Properties.ReadOnly = true;
            this.rbReceptura.TabIndex = 1;
            // 
            // btnHome
            // 
            this.btnHome.AllowFocus = false;
            this.btnHome.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnHome.Appearance.Options.UseFont = true;
            this.btnHome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnHome.Image = global::Aplikacja.Properties.Resources.rew_48;
            this.btnHome.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnHome.Margin = new System.Windows.Forms.Padding(1);
            this.btnHome.Name = "btnHome";
            this.btnHome.TabIndex = 10;
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            // 
            // btnPoprzedni
            // 
            this.btnPoprzedni.AllowFocus = false;
            this.btnPoprzedni.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnPoprzedni.Appearance.Options.UseFont = true;
            this.btnPoprzedni.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPoprzedni.Image = global::Aplikacja.Properties.Resources.playback_48;
            this.btnPoprzedni.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnPoprzedni.Margin = new System.Windows.Forms.Padding(1);
            this.btnPoprzedni.Name = "btnPoprzedni";
            this.btnPoprzedni.TabIndex = 11;
            this.btnPoprzedni.Click += new System.EventHandler(this.btnPoprzedni_Click);
            // 
            // btnNastepny
            // 
            this.btnNastepny.AllowFocus = false;
            this.btnNastepny.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnNastepny.Appearance.Options.UseFont = true;
            this.btnNastepny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNastepny.Image = global::Aplikacja.Properties.Resources.play_48;
            this.btnNastepny.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNastepny.Margin = new System.Windows.Forms.Padding(1);
            this.btnNastepny.Name = "btnNastepny";
            this.btnNastepny.TabIndex = 12;
            this.btnNastepny.Click += new System.EventHandler(this.btnNastepny_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.AllowFocus = false;
            this.btnEnd.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnEnd.Appearance.Options.UseFont = true;
            this.btnEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnEnd.Image = global::Aplikacja.Properties.Resources.fast_forward_48;
            this.btnEnd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnEnd.Margin = new System.Windows.Forms.Padding(1);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.TabIndex = 13;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // btnWszystkiePozycje
            // 
            this.btnWszystkiePozycje.AllowFocus = false;
            this.btnWszystkiePozycje.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnWszystkiePozycje.Appearance.Options.UseFont = true;
            this.btnWszystkiePozycje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWszystkiePozycje.Margin = new System.Windows.Forms.Padding(1);
            this.btnWszystkiePozycje.Name = "btnWszystkiePozycje";
            this.btnWszystkiePozycje.TabIndex = 14;
            this.btnWszystkiePozycje.Text = "Wszystkie pozycje";
            this.btnWszystkiePozycje.Click += new System.EventHandler(this.btnWszystkiePozycje_Click);
            // 
            // btnZmienIlosc
            // 
            this.btnZmienIlosc.AllowFocus = false;
            this.btnZmienIlosc.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnZmienIlosc.Appearance.Options.UseFont = true;
            this.btnZmienIlosc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnZmienIlosc.Margin = new System.Windows.Forms.Padding(1);
            this.btnZmienIlosc.Name = "btnZmienIlosc";
            this.btnZmienIlosc.Visible = false;
            this.btnZmienIlosc.TabIndex = 15;
            this.btnZmienIlosc.Text = "Zmień ilość";
            // 
            // btnInfo
            // 
            this.btnInfo.AllowFocus = false;
            this.btnInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnInfo.Appearance.Options.UseFont = true;
            this.btnInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnInfo.Image = global::Aplikacja.Properties.Resources.information;
            this.btnInfo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnInfo.Margin = new System.Windows.Forms.Padding(1);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.TabIndex = 16;
            this.btnInfo.Text = "Informacje";
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // btnFoto
            // 
            this.btnFoto.AllowFocus = false;
            this.btnFoto.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnFoto.Appearance.Options.UseFont = true;
            this.btnFoto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFoto.Image = global::Aplikacja.Properties.Resources.photo_camera_48;
            this.btnFoto.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnFoto.Margin = new System.Windows.Forms.Padding(1);
            this.btnFoto.Name = "btnFoto";
            this.btnFoto.Visible = false;
            this.btnFoto.TabIndex = 17;
            this.btnFoto.Text = "Zdjęcie";
            // 
            // btnRachunek
            // 
            this.btnRachunek.AllowFocus = false;
            this.btnRachunek.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnRachunek.Appearance.Options.UseFont = true;
            this.btnRachunek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRachunek.Margin = new System.Windows.Forms.Padding(1);
            this.btnRachunek.Name = "btnRachunek";
            this.btnRachunek.Visible = false;
            this.btnRachunek.TabIndex = 18;
            this.btnRachunek.Text = "Rachunek";
            // 
            // btnWyjdz
            // 
            this.btnWyjdz.AllowFocus = false;
            this.btnWyjdz.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnWyjdz.Appearance.Options.UseFont = true;
            this.btnWyjdz.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.btnWyjdz.Appearance.Options.UseTextOptions = true;
            this.btnWyjdz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWyjdz.Image = global::Aplikacja.Properties.Resources.door_48;
            this.btnWyjdz.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnWyjdz.Margin = new System.Windows.Forms.Padding(1);
            this.btnWyjdz.Name = "btnWyjdz";
            this.btnWyjdz.TabIndex = 19;
            this.btnWyjdz.Text = "Wyjdź";
            this.btnWyjdz.Click += new System.EventHandler(this.btnWyjdz_Click);
            // 
            // FrmPOSKDSRachunek
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 730);
            this.Controls.Add(this.tlpGlowny);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmPOSKDSRachunek";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Szczegóły zamówienia";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.dgLinie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advLinie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            this.panInfo.ResumeLayout(false);
            this.tlpStanZamowienia.ResumeLayout(false);
            this.gbStanZamowienia.ResumeLayout(false);
            this.tlpGlowny.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
