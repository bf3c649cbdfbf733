using Kontrolki;

namespace Aplikacja
{
    partial class FrmRachunki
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
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRachunki));
            this.gvDSL = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOpisSkladnika = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dgDSL = new DgDataGrid();
            this.advDSL = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colGosc = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colKolejnosc = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSL_DataZamowienia = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSL_DataOperacji = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colNrPozycji = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colOpisPozycji = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSL_ID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSL_DSLIDPowiazana = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSL_DLTID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSL_DLSID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSL_DataPrzygotowania = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSZ_PrzygotowanoOstatecznieDSL = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.tlpMain = new TlpTableLayoutPanel();
            this.btnHomeDSL = new BtnButton();
            this.btnPoprzedniDSL = new BtnButton();
            this.btnNastepnyDSL = new BtnButton();
            this.btnEndDSL = new BtnButton();
            this.lOpis = new LLabel();
            this.dgDSR = new DgDataGrid();
            this.cxTabelaDSR = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tscxTabelaDSR_SaveLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.advDSR = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colDSR_NrRachunku = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colNr = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colOpis = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSR_NrDzienny = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSR_NrNaWynos = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSR_DataOtwarcia = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSZ_PrzygotowanoOstatecznie = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colOPR_NazwiskoIImie = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDSR_Opis = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colAdresDostawy = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colWolany = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositemWolany = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDLS = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gvDSR = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnNastepnyDSR = new BtnButton();
            this.btnEndDSR = new BtnButton();
            this.btnWyjdz = new BtnButton();
            this.btnPoprzedniDSR = new BtnButton();
            this.btnHomeDSR = new BtnButton();
            this.cxTabelaDSL = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsTabelaDSL_SaveLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.btnWylaczPrzywolanie = new BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvDSL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDSL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advDSL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDSR)).BeginInit();
            this.cxTabelaDSR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advDSR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositemWolany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDSR)).BeginInit();
            this.cxTabelaDSL.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvDSL
            // 
            this.gvDSL.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvDSL.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOpisSkladnika});
            this.gvDSL.GridControl = this.dgDSL;
            this.gvDSL.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gvDSL.Name = "gvDSL";
            this.gvDSL.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvDSL.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvDSL.OptionsBehavior.Editable = false;
            this.gvDSL.OptionsBehavior.SmartVertScrollBar = false;
            this.gvDSL.OptionsCustomization.AllowColumnMoving = false;
            this.gvDSL.OptionsCustomization.AllowColumnResizing = false;
            this.gvDSL.OptionsCustomization.AllowFilter = false;
            this.gvDSL.OptionsCustomization.AllowGroup = false;
            this.gvDSL.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvDSL.OptionsCustomization.AllowSort = false;
            this.gvDSL.OptionsDetail.AllowZoomDetail = false;
            this.gvDSL.OptionsNavigation.AutoMoveRowFocus = false;
            this.gvDSL.OptionsNavigation.UseOfficePageNavigation = false;
            this.gvDSL.OptionsNavigation.UseTabKey = false;
            this.gvDSL.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvDSL.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gvDSL.OptionsView.ShowColumnHeaders = false;
            this.gvDSL.OptionsView.ShowDetailButtons = false;
            this.gvDSL.OptionsView.ShowGroupPanel = false;
            this.gvDSL.OptionsView.ShowHorzLines = false;
            this.gvDSL.OptionsView.ShowIndicator = false;
            this.gvDSL.OptionsView.ShowPreviewLines = false;
            this.gvDSL.OptionsView.ShowVertLines = false;
            this.gvDSL.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.gvDSL.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            // 
            // colOpisSkladnika
            // 
            this.colOpisSkladnika.FieldName = "OpisPozycji";
            this.colOpisSkladnika.Name = "colOpisSkladnika";
            this.colOpisSkladnika.OptionsColumn.AllowEdit = false;
            this.colOpisSkladnika.OptionsColumn.AllowFocus = false;
            this.colOpisSkladnika.OptionsColumn.AllowMove = false;
            this.colOpisSkladnika.OptionsColumn.AllowSize = false;
            this.colOpisSkladnika.OptionsColumn.ReadOnly = true;
            this.colOpisSkladnika.OptionsColumn.TabStop = false;
            this.colOpisSkladnika.Visible = true;
            this.colOpisSkladnika.VisibleIndex = 0;
            this.colOpisSkladnika.Width = 400;
            // 
            // dgDSL
            // 
            this.dgDSL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.dgDSL, 4);
            gridLevelNode1.LevelTemplate = this.gvDSL;
            gridLevelNode1.RelationName = "DSLDSL";
            this.dgDSL.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.dgDSL.Location = new System.Drawing.Point(3, 94);
            this.dgDSL.MainView = this.advDSL;
            this.dgDSL.Name = "dgDSL";
            this.dgDSL.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
            this.dgDSL.Size = new System.Drawing.Size(354, 541);
            this.dgDSL.TabIndex = 12;
            this.dgDSL.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.advDSL,
            this.gvDSL});
            // 
            // advDSL
            // 
            this.advDSL.Appearance.EvenRow.BackColor = System.Drawing.Color.Honeydew;
            this.advDSL.Appearance.EvenRow.Options.UseBackColor = true;
            this.advDSL.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.advDSL.ColumnPanelRowHeight = 25;
            this.advDSL.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colDSL_ID,
            this.colDSL_DSLIDPowiazana,
            this.colDSL_DLTID,
            this.colDSL_DLSID,
            this.colNrPozycji,
            this.colOpisPozycji,
            this.colKolejnosc,
            this.colGosc,
            this.colDSL_DataOperacji,
            this.colDSL_DataZamowienia,
            this.colDSL_DataPrzygotowania,
            this.colDSZ_PrzygotowanoOstatecznieDSL});
            this.advDSL.GridControl = this.dgDSL;
            this.advDSL.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.advDSL.Name = "advDSL";
            this.advDSL.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.advDSL.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.advDSL.OptionsBehavior.AutoExpandAllGroups = true;
            this.advDSL.OptionsBehavior.Editable = false;
            this.advDSL.OptionsDetail.ShowDetailTabs = false;
            this.advDSL.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.advDSL.OptionsView.ColumnAutoWidth = true;
            this.advDSL.OptionsView.EnableAppearanceEvenRow = true;
            this.advDSL.OptionsView.ShowBands = false;
            this.advDSL.OptionsView.ShowDetailButtons = false;
            this.advDSL.OptionsView.ShowGroupPanel = false;
            this.advDSL.OptionsView.ShowHorzLines = false;
            this.advDSL.OptionsView.ShowIndicator = false;
            this.advDSL.OptionsView.ShowVertLines = false;
            this.advDSL.RowHeight = 30;
            this.advDSL.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "gridBand1";
            this.gridBand1.Columns.Add(this.colGosc);
            this.gridBand1.Columns.Add(this.colKolejnosc);
            this.gridBand1.Columns.Add(this.colDSL_DataZamowienia);
            this.gridBand1.Columns.Add(this.colDSL_DataOperacji);
            this.gridBand1.Columns.Add(this.colNrPozycji);
            this.gridBand1.Columns.Add(this.colOpisPozycji);
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.RowCount = 3;
            this.gridBand1.Width = 350;
            // 
            // colGosc
            // 
            this.colGosc.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colGosc.AppearanceCell.Options.UseFont = true;
            this.colGosc.Caption = "Gosc";
            this.colGosc.FieldName = "colGosc";
            this.colGosc.MinWidth = 60;
            this.colGosc.Name = "colGosc";
            this.colGosc.UnboundExpression = "Iif(IsNullOrEmpty([DSL_NrGoscia]),'','(G: '+ToStr([DSL_NrGoscia])+')')";
            this.colGosc.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colGosc.Width = 134;
            // 
            // colKolejnosc
            // 
            this.colKolejnosc.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colKolejnosc.AppearanceCell.Options.UseFont = true;
            this.colKolejnosc.Caption = "Kolejnosc";
            this.colKolejnosc.FieldName = "colKolejnosc";
            this.colKolejnosc.MinWidth = 50;
            this.colKolejnosc.Name = "colKolejnosc";
            this.colKolejnosc.UnboundExpression = "Iif([DSL_KolejnoscPodawania]==0,''  ,'-'+[DSL_KolejnoscPodawania]+'-')";
            this.colKolejnosc.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colKolejnosc.Width = 166;
            // 
            // colDSL_DataZamowienia
            // 
            this.colDSL_DataZamowienia.Caption = "Zamowiony";
            this.colDSL_DataZamowienia.DisplayFormat.FormatString = "g";
            this.colDSL_DataZamowienia.FieldName = "DSL_DataZamowienia";
            this.colDSL_DataZamowienia.Name = "colDSL_DataZamowienia";
            this.colDSL_DataZamowienia.Width = 20;
            // 
            // colDSL_DataOperacji
            // 
            this.colDSL_DataOperacji.Caption = "Dodany";
            this.colDSL_DataOperacji.DisplayFormat.FormatString = "g";
            this.colDSL_DataOperacji.FieldName = "DSL_DataOperacji";
            this.colDSL_DataOperacji.Name = "colDSL_DataOperacji";
            this.colDSL_DataOperacji.Width = 20;
            // 
            // colNrPozycji
            // 
            this.colNrPozycji.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colNrPozycji.AppearanceCell.Options.UseFont = true;
            this.colNrPozycji.Caption = "Nr";
            this.colNrPozycji.FieldName = "colNrPozycji";
            this.colNrPozycji.MinWidth = 30;
            this.colNrPozycji.Name = "colNrPozycji";
            this.colNrPozycji.UnboundExpression = "'#'+[DSL_NrPozycji]+'.'";
            this.colNrPozycji.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colNrPozycji.Visible = true;
            this.colNrPozycji.Width = 30;
            // 
            // colOpisPozycji
            // 
            this.colOpisPozycji.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colOpisPozycji.AppearanceCell.Options.UseFont = true;
            this.colOpisPozycji.AppearanceCell.Options.UseTextOptions = true;
            this.colOpisPozycji.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colOpisPozycji.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colOpisPozycji.Caption = "Opis";
            this.colOpisPozycji.FieldName = "OpisPozycji";
            this.colOpisPozycji.Name = "colOpisPozycji";
            this.colOpisPozycji.OptionsColumn.AllowEdit = false;
            this.colOpisPozycji.OptionsColumn.AllowMove = false;
            this.colOpisPozycji.Visible = true;
            this.colOpisPozycji.Width = 320;
            // 
            // colDSL_ID
            // 
            this.colDSL_ID.FieldName = "DSL_ID";
            this.colDSL_ID.Name = "colDSL_ID";
            // 
            // colDSL_DSLIDPowiazana
            // 
            this.colDSL_DSLIDPowiazana.Caption = "DSL_DSLIDPowiazana";
            this.colDSL_DSLIDPowiazana.FieldName = "DSL_DSLIDPowiazana";
            this.colDSL_DSLIDPowiazana.Name = "colDSL_DSLIDPowiazana";
            // 
            // colDSL_DLTID
            // 
            this.colDSL_DLTID.FieldName = "DSL_DLTID";
            this.colDSL_DLTID.Name = "colDSL_DLTID";
            // 
            // colDSL_DLSID
            // 
            this.colDSL_DLSID.FieldName = "DSL_DLSID";
            this.colDSL_DLSID.Name = "colDSL_DLSID";
            // 
            // colDSL_DataPrzygotowania
            // 
            this.colDSL_DataPrzygotowania.Caption = "Przygotowany";
            this.colDSL_DataPrzygotowania.DisplayFormat.FormatString = "g";
            this.colDSL_DataPrzygotowania.FieldName = "DSL_DataPrzygotowania";
            this.colDSL_DataPrzygotowania.Name = "colDSL_DataPrzygotowania";
            this.colDSL_DataPrzygotowania.Width = 20;
            // 
            // colDSZ_PrzygotowanoOstatecznieDSL
            // 
            this.colDSZ_PrzygotowanoOstatecznieDSL.Caption = "Zrealizowany";
            this.colDSZ_PrzygotowanoOstatecznieDSL.DisplayFormat.FormatString = "g";
            this.colDSZ_PrzygotowanoOstatecznieDSL.FieldName = "DSZ_PrzygotowanoOstatecznie";
            this.colDSZ_PrzygotowanoOstatecznieDSL.Name = "colDSZ_PrzygotowanoOstatecznieDSL";
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 11;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpMain.Controls.Add(this.btnHomeDSL, 0, 2);
            this.tlpMain.Controls.Add(this.btnPoprzedniDSL, 0, 2);
            this.tlpMain.Controls.Add(this.btnNastepnyDSL, 0, 2);
            this.tlpMain.Controls.Add(this.btnEndDSL, 0, 2);
            this.tlpMain.Controls.Add(this.lOpis, 0, 0);
            this.tlpMain.Controls.Add(this.dgDSL, 0, 1);
            this.tlpMain.Controls.Add(this.dgDSR, 4, 0);
            this.tlpMain.Controls.Add(this.btnNastepnyDSR, 7, 2);
            this.tlpMain.Controls.Add(this.btnEndDSR, 8, 2);
            this.tlpMain.Controls.Add(this.btnWyjdz, 10, 2);
            this.tlpMain.Controls.Add(this.btnPoprzedniDSR, 6, 2);
            this.tlpMain.Controls.Add(this.btnHomeDSR, 5, 2);
            this.tlpMain.Controls.Add(this.btnWylaczPrzywolanie, 4, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tlpMain.Size = new System.Drawing.Size(1000, 730);
            this.tlpMain.TabIndex = 0;
            // 
            // btnHomeDSL
            // 
            this.btnHomeDSL.AllowFocus = false;
            this.btnHomeDSL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHomeDSL.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnHomeDSL.Appearance.Options.UseFont = true;
            this.btnHomeDSL.Image = global::Aplikacja.Properties.Resources.rew_48;
            this.btnHomeDSL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnHomeDSL.Location = new System.Drawing.Point(1, 639);
            this.btnHomeDSL.Margin = new System.Windows.Forms.Padding(1);
            this.btnHomeDSL.Name = "btnHomeDSL";
            this.btnHomeDSL.Size = new System.Drawing.Size(88, 90);
            this.btnHomeDSL.TabIndex = 14;
            this.btnHomeDSL.Click += new System.EventHandler(this.btnHomeDSL_Click);
            // 
            // btnPoprzedniDSL
            // 
            this.btnPoprzedniDSL.AllowFocus = false;
            this.btnPoprzedniDSL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPoprzedniDSL.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnPoprzedniDSL.Appearance.Options.UseFont = true;
            this.btnPoprzedniDSL.Image = global::Aplikacja.Properties.Resources.playback_48;
            this.btnPoprzedniDSL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnPoprzedniDSL.Location = new System.Drawing.Point(91, 639);
            this.btnPoprzedniDSL.Margin = new System.Windows.Forms.Padding(1);
            this.btnPoprzedniDSL.Name = "btnPoprzedniDSL";
            this.btnPoprzedniDSL.Size = new System.Drawing.Size(88, 90);
            this.btnPoprzedniDSL.TabIndex = 15;
            this.btnPoprzedniDSL.Click += new System.EventHandler(this.btnPoprzedniDSL_Click);
            // 
            // btnNastepnyDSL
            // 
            this.btnNastepnyDSL.AllowFocus = false;
            this.btnNastepnyDSL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNastepnyDSL.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnNastepnyDSL.Appearance.Options.UseFont = true;
            this.btnNastepnyDSL.Image = global::Aplikacja.Properties.Resources.play_48;
            this.btnNastepnyDSL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNastepnyDSL.Location = new System.Drawing.Point(181, 639);
            this.btnNastepnyDSL.Margin = new System.Windows.Forms.Padding(1);
            this.btnNastepnyDSL.Name = "btnNastepnyDSL";
            this.btnNastepnyDSL.Size = new System.Drawing.Size(88, 90);
            this.btnNastepnyDSL.TabIndex = 16;
            this.btnNastepnyDSL.Click += new System.EventHandler(this.btnNastepnyDSL_Click);
            // 
            // btnEndDSL
            // 
            this.btnEndDSL.AllowFocus = false;
            this.btnEndDSL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEndDSL.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnEndDSL.Appearance.Options.UseFont = true;
            this.btnEndDSL.Image = global::Aplikacja.Properties.Resources.fast_forward_48;
            this.btnEndDSL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnEndDSL.Location = new System.Drawing.Point(271, 639);
            this.btnEndDSL.Margin = new System.Windows.Forms.Padding(1);
            this.btnEndDSL.Name = "btnEndDSL";
            this.btnEndDSL.Size = new System.Drawing.Size(88, 90);
            this.btnEndDSL.TabIndex = 17;
            this.btnEndDSL.Click += new System.EventHandler(this.btnEndDSL_Click);
            // 
            // lOpis
            // 
            this.lOpis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lOpis.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lOpis.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.lOpis.Appearance.Options.UseFont = true;
            this.lOpis.Appearance.Options.UseForeColor = true;
            this.lOpis.Appearance.Options.UseTextOptions = true;
            this.lOpis.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lOpis.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lOpis.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lOpis.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tlpMain.SetColumnSpan(this.lOpis, 4);
            this.lOpis.Location = new System.Drawing.Point(1, 1);
            this.lOpis.Margin = new System.Windows.Forms.Padding(1);
            this.lOpis.Name = "lOpis";
            this.lOpis.Size = new System.Drawing.Size(358, 89);
            this.lOpis.TabIndex = 11;
            this.lOpis.Text = "...";
            // 
            // dgDSR
            // 
            this.dgDSR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.dgDSR, 7);
            this.dgDSR.ContextMenuStrip = this.cxTabelaDSR;
            this.dgDSR.Location = new System.Drawing.Point(363, 3);
            this.dgDSR.MainView = this.advDSR;
            this.dgDSR.Name = "dgDSR";
            this.dgDSR.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox2,
            this.repositemWolany});
            this.tlpMain.SetRowSpan(this.dgDSR, 2);
            this.dgDSR.Size = new System.Drawing.Size(634, 632);
            this.dgDSR.TabIndex = 13;
            this.dgDSR.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.advDSR,
            this.gvDSR});
            // 
            // cxTabelaDSR
            // 
            this.cxTabelaDSR.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tscxTabelaDSR_SaveLayout});
            this.cxTabelaDSR.Name = "cxTabelaDSR";
            this.cxTabelaDSR.Size = new System.Drawing.Size(138, 26);
            // 
            // tscxTabelaDSR_SaveLayout
            // 
            this.tscxTabelaDSR_SaveLayout.Name = "tscxTabelaDSR_SaveLayout";
            this.tscxTabelaDSR_SaveLayout.Size = new System.Drawing.Size(137, 22);
            this.tscxTabelaDSR_SaveLayout.Text = "Save Layout";
            this.tscxTabelaDSR_SaveLayout.Click += new System.EventHandler(this.tscxTabelaDSR_SaveLayout_Click);
            // 
            // advDSR
            // 
            this.advDSR.Appearance.EvenRow.BackColor = System.Drawing.Color.Honeydew;
            this.advDSR.Appearance.EvenRow.Options.UseBackColor = true;
            this.advDSR.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand2});
            this.advDSR.ColumnPanelRowHeight = 25;
            this.advDSR.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colDSR_NrRachunku,
            this.colOPR_NazwiskoIImie,
            this.colDSR_DataOtwarcia,
            this.colDSZ_PrzygotowanoOstatecznie,
            this.colNr,
            this.colOpis,
            this.colDSR_NrDzienny,
            this.colDSR_NrNaWynos,
            this.colDSR_Opis,
            this.colAdresDostawy,
            this.colWolany,
            this.colDLS});
            this.advDSR.GridControl = this.dgDSR;
            this.advDSR.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.advDSR.Name = "advDSR";
            this.advDSR.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.advDSR.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.advDSR.OptionsBehavior.AutoExpandAllGroups = true;
            this.advDSR.OptionsBehavior.Editable = false;
            this.advDSR.OptionsDetail.ShowDetailTabs = false;
            this.advDSR.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.advDSR.OptionsView.ColumnAutoWidth = true;
            this.advDSR.OptionsView.EnableAppearanceEvenRow = true;
            this.advDSR.OptionsView.ShowBands = false;
            this.advDSR.OptionsView.ShowDetailButtons = false;
            this.advDSR.OptionsView.ShowGroupPanel = false;
            this.advDSR.OptionsView.ShowHorzLines = false;
            this.advDSR.OptionsView.ShowIndicator = false;
            this.advDSR.OptionsView.ShowVertLines = false;
            this.advDSR.RowHeight = 30;
            this.advDSR.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.advDSR.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.advDSR_FocusedRowChanged);
            // 
            // gridBand2
            // 
            this.gridBand2.Caption = "gridBand1";
            this.gridBand2.Columns.Add(this.colDSR_NrRachunku);
            this.gridBand2.Columns.Add(this.colNr);
            this.gridBand2.Columns.Add(this.colOpis);
            this.gridBand2.Columns.Add(this.colDSR_NrDzienny);
            this.gridBand2.Columns.Add(this.colDSR_NrNaWynos);
            this.gridBand2.Columns.Add(this.colDSR_DataOtwarcia);
            this.gridBand2.Columns.Add(this.colDSZ_PrzygotowanoOstatecznie);
            this.gridBand2.Columns.Add(this.colOPR_NazwiskoIImie);
            this.gridBand2.Columns.Add(this.colDSR_Opis);
            this.gridBand2.Columns.Add(this.colAdresDostawy);
            this.gridBand2.Name = "gridBand2";
            this.gridBand2.OptionsBand.ShowCaption = false;
            this.gridBand2.RowCount = 3;
            this.gridBand2.Width = 630;
            // 
            // colDSR_NrRachunku
            // 
            this.colDSR_NrRachunku.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colDSR_NrRachunku.AppearanceCell.Options.UseFont = true;
            this.colDSR_NrRachunku.Caption = "NrT";
            this.colDSR_NrRachunku.FieldName = "DSR_NrRachunku";
            this.colDSR_NrRachunku.Name = "colDSR_NrRachunku";
            this.colDSR_NrRachunku.OptionsColumn.ReadOnly = true;
            this.colDSR_NrRachunku.Visible = true;
            this.colDSR_NrRachunku.Width = 60;
            // 
            // colNr
            // 
            this.colNr.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colNr.AppearanceCell.Options.UseFont = true;
            this.colNr.Caption = "NrD";
            this.colNr.FieldName = "colNr";
            this.colNr.Name = "colNr";
            this.colNr.OptionsColumn.ReadOnly = true;
            this.colNr.UnboundExpression = "Iif([DSR_NrDzienny] > 0,'D#'+ToStr([DSR_NrDzienny])  ,'' )+Iif([DSR_NrNaWynos] > 0,'W#'+ToStr([DSR_NrNaWynos])  ,'' )";
            this.colNr.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colNr.Visible = true;
            this.colNr.Width = 60;
            // 
            // colOpis
            // 
            this.colOpis.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colOpis.AppearanceCell.Options.UseFont = true;
            this.colOpis.Caption = "Opis";
            this.colOpis.FieldName = "colOpis";
            this.colOpis.Name = "colOpis";
            this.colOpis.OptionsColumn.ReadOnly = true;
            this.colOpis.UnboundExpression = "[DSR_Opis]+Iif(Len([AdresDostawy])> 0,' '+[AdresDostawy]  ,'' )";
            this.colOpis.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colOpis.Visible = true;
            this.colOpis.Width = 285;
            // 
            // colDSR_NrDzienny
            // 
            this.colDSR_NrDzienny.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colDSR_NrDzienny.AppearanceCell.Options.UseFont = true;
            this.colDSR_NrDzienny.Caption = "Dzienny";
            this.colDSR_NrDzienny.FieldName = "DSR_NrDzienny";
            this.colDSR_NrDzienny.Name = "colDSR_NrDzienny";
            this.colDSR_NrDzienny.OptionsColumn.ReadOnly = true;
            // 
            // colDSR_NrNaWynos
            // 
            this.colDSR_NrNaWynos.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colDSR_NrNaWynos.AppearanceCell.Options.UseFont = true;
            this.colDSR_NrNaWynos.Caption = "Wynos";
            this.colDSR_NrNaWynos.FieldName = "DSR_NrNaWynos";
            this.colDSR_NrNaWynos.Name = "colDSR_NrNaWynos";
            this.colDSR_NrNaWynos.OptionsColumn.ReadOnly = true;
            // 
            // colDSR_DataOtwarcia
            // 
            this.colDSR_DataOtwarcia.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colDSR_DataOtwarcia.AppearanceCell.Options.UseFont = true;
            this.colDSR_DataOtwarcia.Caption = "Otwarty";
            this.colDSR_DataOtwarcia.DisplayFormat.FormatString = "HH:mm";
            this.colDSR_DataOtwarcia.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDSR_DataOtwarcia.FieldName = "DSR_DataOtwarcia";
            this.colDSR_DataOtwarcia.Name = "colDSR_DataOtwarcia";
            this.colDSR_DataOtwarcia.OptionsColumn.ReadOnly = true;
            this.colDSR_DataOtwarcia.Visible = true;
            this.colDSR_DataOtwarcia.Width = 40;
            // 
            // colDSZ_PrzygotowanoOstatecznie
            // 
            this.colDSZ_PrzygotowanoOstatecznie.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colDSZ_PrzygotowanoOstatecznie.AppearanceCell.Options.UseFont = true;
            this.colDSZ_PrzygotowanoOstatecznie.Caption = "Zrealizowany";
            this.colDSZ_PrzygotowanoOstatecznie.DisplayFormat.FormatString = "HH:mm";
            this.colDSZ_PrzygotowanoOstatecznie.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDSZ_PrzygotowanoOstatecznie.FieldName = "DSZ_PrzygotowanoOstatecznie";
            this.colDSZ_PrzygotowanoOstatecznie.Name = "colDSZ_PrzygotowanoOstatecznie";
            this.colDSZ_PrzygotowanoOstatecznie.OptionsColumn.ReadOnly = true;
            this.colDSZ_PrzygotowanoOstatecznie.Visible = true;
            this.colDSZ_PrzygotowanoOstatecznie.Width = 40;
            // 
            // colOPR_NazwiskoIImie
            // 
            this.colOPR_NazwiskoIImie.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colOPR_NazwiskoIImie.AppearanceCell.Options.UseFont = true;
            this.colOPR_NazwiskoIImie.Caption = "Oper";
            this.colOPR_NazwiskoIImie.FieldName = "OPR_NazwiskoIImie";
            this.colOPR_NazwiskoIImie.Name = "colOPR_NazwiskoIImie";
            this.colOPR_NazwiskoIImie.OptionsColumn.ReadOnly = true;
            this.colOPR_NazwiskoIImie.Visible = true;
            this.colOPR_NazwiskoIImie.Width = 145;
            // 
            // colDSR_Opis
            // 
            this.colDSR_Opis.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colDSR_Opis.AppearanceCell.Options.UseFont = true;
            this.colDSR_Opis.Caption = "OpisRach";
            this.colDSR_Opis.FieldName = "DSR_Opis";
            this.colDSR_Opis.Name = "colDSR_Opis";
            this.colDSR_Opis.OptionsColumn.ReadOnly = true;
            this.colDSR_Opis.RowIndex = 1;
            // 
            // colAdresDostawy
            // 
            this.colAdresDostawy.AppearanceCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.colAdresDostawy.AppearanceCell.Options.UseFont = true;
            this.colAdresDostawy.Caption = "Adres";
            this.colAdresDostawy.FieldName = "AdresDostawy";
            this.colAdresDostawy.Name = "colAdresDostawy";
            this.colAdresDostawy.OptionsColumn.ReadOnly = true;
            this.colAdresDostawy.RowIndex = 1;
            // 
            // colWolany
            // 
            this.colWolany.Caption = "Wolany";
            this.colWolany.ColumnEdit = this.repositemWolany;
            this.colWolany.FieldName = "colWolany";
            this.colWolany.Name = "colWolany";
            this.colWolany.UnboundExpression = "Iif([DSL_DLSID] ==9,True  ,False )";
            this.colWolany.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.colWolany.Visible = true;
            this.colWolany.Width = 20;
            // 
            // repositemWolany
            // 
            this.repositemWolany.AutoHeight = false;
            this.repositemWolany.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositemWolany.Name = "repositemWolany";
            // 
            // colDLS
            // 
            this.colDLS.Caption = "Stan";
            this.colDLS.FieldName = "DSL_DLSID";
            this.colDLS.Name = "colDLS";
            this.colDLS.Visible = true;
            // 
            // repositoryItemImageComboBox2
            // 
            this.repositoryItemImageComboBox2.AutoHeight = false;
            this.repositoryItemImageComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox2.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0)});
            this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            // 
            // gvDSR
            // 
            this.gvDSR.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvDSR.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.gvDSR.GridControl = this.dgDSR;
            this.gvDSR.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gvDSR.Name = "gvDSR";
            this.gvDSR.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvDSR.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvDSR.OptionsBehavior.Editable = false;
            this.gvDSR.OptionsBehavior.SmartVertScrollBar = false;
            this.gvDSR.OptionsCustomization.AllowColumnMoving = false;
            this.gvDSR.OptionsCustomization.AllowColumnResizing = false;
            this.gvDSR.OptionsCustomization.AllowFilter = false;
            this.gvDSR.OptionsCustomization.AllowGroup = false;
            this.gvDSR.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvDSR.OptionsCustomization.AllowSort = false;
            this.gvDSR.OptionsDetail.AllowZoomDetail = false;
            this.gvDSR.OptionsNavigation.AutoMoveRowFocus = false;
            this.gvDSR.OptionsNavigation.UseOfficePageNavigation = false;
            this.gvDSR.OptionsNavigation.UseTabKey = false;
            this.gvDSR.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvDSR.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gvDSR.OptionsView.ShowColumnHeaders = false;
            this.gvDSR.OptionsView.ShowDetailButtons = false;
            this.gvDSR.OptionsView.ShowGroupPanel = false;
            this.gvDSR.OptionsView.ShowHorzLines = false;
            this.gvDSR.OptionsView.ShowIndicator = false;
            this.gvDSR.OptionsView.ShowPreviewLines = false;
            this.gvDSR.OptionsView.ShowVertLines = false;
            this.gvDSR.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.gvDSR.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            // 
            // gridColumn1
            // 
            this.gridColumn1.FieldName = "colOpisSkladnika";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowFocus = false;
            this.gridColumn1.OptionsColumn.AllowMove = false;
            this.gridColumn1.OptionsColumn.AllowSize = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.OptionsColumn.TabStop = false;
            this.gridColumn1.UnboundExpression = resources.GetString("gridColumn1.UnboundExpression");
            this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 400;
            // 
            // btnNastepnyDSR
            // 
            this.btnNastepnyDSR.AllowFocus = false;
            this.btnNastepnyDSR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNastepnyDSR.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnNastepnyDSR.Appearance.Options.UseFont = true;
            this.btnNastepnyDSR.Image = global::Aplikacja.Properties.Resources.play_48;
            this.btnNastepnyDSR.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNastepnyDSR.Location = new System.Drawing.Point(631, 639);
            this.btnNastepnyDSR.Margin = new System.Windows.Forms.Padding(1);
            this.btnNastepnyDSR.Name = "btnNastepnyDSR";
            this.btnNastepnyDSR.Size = new System.Drawing.Size(88, 90);
            this.btnNastepnyDSR.TabIndex = 20;
            this.btnNastepnyDSR.Click += new System.EventHandler(this.btnNastepnyDSR_Click);
            // 
            // btnEndDSR
            // 
            this.btnEndDSR.AllowFocus = false;
            this.btnEndDSR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEndDSR.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnEndDSR.Appearance.Options.UseFont = true;
            this.btnEndDSR.Image = global::Aplikacja.Properties.Resources.fast_forward_48;
            this.btnEndDSR.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnEndDSR.Location = new System.Drawing.Point(721, 639);
            this.btnEndDSR.Margin = new System.Windows.Forms.Padding(1);
            this.btnEndDSR.Name = "btnEndDSR";
            this.btnEndDSR.Size = new System.Drawing.Size(88, 90);
            this.btnEndDSR.TabIndex = 21;
            this.btnEndDSR.Click += new System.EventHandler(this.btnEndDSR_Click);
            // 
            // btnWyjdz
            // 
            this.btnWyjdz.AllowFocus = false;
            this.btnWyjdz.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWyjdz.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnWyjdz.Appearance.Options.UseFont = true;
            this.btnWyjdz.Appearance.Options.UseTextOptions = true;
            this.btnWyjdz.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnWyjdz.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.btnWyjdz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWyjdz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnWyjdz.Image = global::Aplikacja.Properties.Resources.door_48;
            this.btnWyjdz.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnWyjdz.Location = new System.Drawing.Point(901, 639);
            this.btnWyjdz.Margin = new System.Windows.Forms.Padding(1);
            this.btnWyjdz.MinimumSize = new System.Drawing.Size(40, 40);
            this.btnWyjdz.Name = "btnWyjdz";
            this.btnWyjdz.Size = new System.Drawing.Size(98, 90);
            this.btnWyjdz.TabIndex = 22;
            this.btnWyjdz.Text = "Wyjdź";
            // 
            // btnPoprzedniDSR
            // 
            this.btnPoprzedniDSR.AllowFocus = false;
            this.btnPoprzedniDSR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPoprzedniDSR.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnPoprzedniDSR.Appearance.Options.UseFont = true;
            this.btnPoprzedniDSR.Image = global::Aplikacja.Properties.Resources.playback_48;
            this.btnPoprzedniDSR.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnPoprzedniDSR.Location = new System.Drawing.Point(541, 639);
            this.btnPoprzedniDSR.Margin = new System.Windows.Forms.Padding(1);
            this.btnPoprzedniDSR.Name = "btnPoprzedniDSR";
            this.btnPoprzedniDSR.Size = new System.Drawing.Size(88, 90);
            this.btnPoprzedniDSR.TabIndex = 19;
            this.btnPoprzedniDSR.Click += new System.EventHandler(this.btnPoprzedniDSR_Click);
            // 
            // btnHomeDSR
            // 
            this.btnHomeDSR.AllowFocus = false;
            this.btnHomeDSR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHomeDSR.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnHomeDSR.Appearance.Options.UseFont = true;
            this.btnHomeDSR.Image = global::Aplikacja.Properties.Resources.rew_48;
            this.btnHomeDSR.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnHomeDSR.Location = new System.Drawing.Point(451, 639);
            this.btnHomeDSR.Margin = new System.Windows.Forms.Padding(1);
            this.btnHomeDSR.Name = "btnHomeDSR";
            this.btnHomeDSR.Size = new System.Drawing.Size(88, 90);
            this.btnHomeDSR.TabIndex = 18;
            this.btnHomeDSR.Click += new System.EventHandler(this.btnHomeDSR_Click);
            // 
            // cxTabelaDSL
            // 
            this.cxTabelaDSL.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsTabelaDSL_SaveLayout});
            this.cxTabelaDSL.Name = "cxTabelaDSL";
            this.cxTabelaDSL.Size = new System.Drawing.Size(138, 26);
            // 
            // tsTabelaDSL_SaveLayout
            // 
            this.tsTabelaDSL_SaveLayout.Name = "tsTabelaDSL_SaveLayout";
            this.tsTabelaDSL_SaveLayout.Size = new System.Drawing.Size(137, 22);
            this.tsTabelaDSL_SaveLayout.Text = "Save Layout";
            this.tsTabelaDSL_SaveLayout.Click += new System.EventHandler(this.tsTabelaDSL_SaveLayout_Click);
            // 
            // btnWylaczPrzywolanie
            // 
            this.btnWylaczPrzywolanie.AllowFocus = false;
            this.btnWylaczPrzywolanie.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWylaczPrzywolanie.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnWylaczPrzywolanie.Appearance.Options.UseFont = true;
            this.btnWylaczPrzywolanie.Appearance.Options.UseTextOptions = true;
            this.btnWylaczPrzywolanie.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnWylaczPrzywolanie.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.btnWylaczPrzywolanie.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWylaczPrzywolanie.Enabled = false;
            this.btnWylaczPrzywolanie.Image = global::Aplikacja.Properties.Resources.cancel_48;
            this.btnWylaczPrzywolanie.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnWylaczPrzywolanie.Location = new System.Drawing.Point(361, 639);
            this.btnWylaczPrzywolanie.Margin = new System.Windows.Forms.Padding(1);
            this.btnWylaczPrzywolanie.MinimumSize = new System.Drawing.Size(40, 40);
            this.btnWylaczPrzywolanie.Name = "btnWylaczPrzywolanie";
            this.btnWylaczPrzywolanie.Size = new System.Drawing.Size(88, 90);
            this.btnWylaczPrzywolanie.TabIndex = 23;
            this.btnWylaczPrzywolanie.Text = "Wyłącz przywołanie";
            this.btnWylaczPrzywolanie.Click += new System.EventHandler(this.btnWylaczPrzywolanie_Click);
            // 
            // FrmRachunki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 730);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmRachunki";
            this.Text = "FrmRachunki";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.gvDSL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDSL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advDSL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDSR)).EndInit();
            this.cxTabelaDSR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advDSR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositemWolany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDSR)).EndInit();
            this.cxTabelaDSL.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private TlpTableLayoutPanel tlpMain;
        private LLabel lOpis;
        private DgDataGrid dgDSL;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDSL;
        private DevExpress.XtraGrid.Columns.GridColumn colOpisSkladnika;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView advDSL;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colNrPozycji;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGosc;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colKolejnosc;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSL_DataZamowienia;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSL_DataOperacji;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOpisPozycji;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSL_ID;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSL_DSLIDPowiazana;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSL_DataPrzygotowania;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSL_DLTID;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSL_DLSID;
        private DgDataGrid dgDSR;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDSR;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView advDSR;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox2;
        protected BtnButton btnHomeDSL;
        protected BtnButton btnPoprzedniDSL;
        protected BtnButton btnNastepnyDSL;
        protected BtnButton btnEndDSL;
        protected BtnButton btnPoprzedniDSR;
        protected BtnButton btnHomeDSR;
        protected BtnButton btnNastepnyDSR;
        protected BtnButton btnEndDSR;
        private BtnButton btnWyjdz;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSR_NrRachunku;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSR_NrDzienny;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSR_NrNaWynos;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSR_Opis;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSR_DataOtwarcia;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOPR_NazwiskoIImie;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colAdresDostawy;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSZ_PrzygotowanoOstatecznie;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colNr;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOpis;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private System.Windows.Forms.ContextMenuStrip cxTabelaDSR;
        private System.Windows.Forms.ToolStripMenuItem tscxTabelaDSR_SaveLayout;
        private System.Windows.Forms.ContextMenuStrip cxTabelaDSL;
        private System.Windows.Forms.ToolStripMenuItem tsTabelaDSL_SaveLayout;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSZ_PrzygotowanoOstatecznieDSL;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colWolany;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDLS;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositemWolany;
        private BtnButton btnWylaczPrzywolanie;
    }
}
