using Kontrolki;

namespace Aplikacja
{
    partial class FrmPOSKDS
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
            this.tlpMain = new TlpTableLayoutPanel();
            this.lOpis = new LLabel();
            this.lSredniCzas = new LLabel();
            this.dgDSR = new DgDataGrid();
            this.gvDSR = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dgDSL = new DgDataGrid();
            this.gvDSL = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cxTabelaDSR = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsZapiszUkladDSR = new System.Windows.Forms.ToolStripMenuItem();
            this.cxTabelaDSL = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsZapiszUkladDSL = new System.Windows.Forms.ToolStripMenuItem();
            this.numIlosc = new System.Windows.Forms.NumericUpDown();
            this.tTimer1 = new TTimer(this.components);
            this.colDSR_NrRachunku = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDSR_NrDzienny = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDSR_Opis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSTO_Skrot = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDSR_DataOtwarcia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNrPozycji = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDSL_Ilosc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colART_Nazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDSL_InformacjeDoKuchni = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDLS_Skrot = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnWProdukcji = new BtnButton();
            this.btnZrobione = new BtnButton();
            this.btnZmienIlosc = new BtnButton();
            this.btnSzczegoly = new BtnButton();
            this.btnHistoria = new BtnButton();
            this.btnWyjdz = new BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgDSR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDSR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDSL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDSL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIlosc)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.cxTabelaDSR.SuspendLayout();
            this.cxTabelaDSL.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 7;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tlpMain.Controls.Add(this.lOpis, 0, 0);
            this.tlpMain.Controls.Add(this.lSredniCzas, 5, 0);
            this.tlpMain.Controls.Add(this.dgDSR, 0, 1);
            this.tlpMain.Controls.Add(this.dgDSL, 3, 1);
            this.tlpMain.Controls.Add(this.numIlosc, 2, 2);
            this.tlpMain.Controls.Add(this.btnWProdukcji, 0, 2);
            this.tlpMain.Controls.Add(this.btnZrobione, 1, 2);
            this.tlpMain.Controls.Add(this.btnZmienIlosc, 3, 2);
            this.tlpMain.Controls.Add(this.btnSzczegoly, 4, 2);
            this.tlpMain.Controls.Add(this.btnHistoria, 5, 2);
            this.tlpMain.Controls.Add(this.btnWyjdz, 6, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tlpMain.Size = new System.Drawing.Size(1000, 730);
            this.tlpMain.TabIndex = 0;
            // 
            // lOpis
            // 
            this.lOpis.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lOpis.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.lOpis.Appearance.Options.UseFont = true;
            this.lOpis.Appearance.Options.UseForeColor = true;
            this.lOpis.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tlpMain.SetColumnSpan(this.lOpis, 5);
            this.lOpis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lOpis.Name = "lOpis";
            this.lOpis.TabIndex = 1;
            this.lOpis.Text = "...";
            // 
            // lSredniCzas
            // 
            this.lSredniCzas.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lSredniCzas.Appearance.Options.UseFont = true;
            this.lSredniCzas.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tlpMain.SetColumnSpan(this.lSredniCzas, 2);
            this.lSredniCzas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lSredniCzas.Name = "lSredniCzas";
            this.lSredniCzas.TabIndex = 2;
            // 
            // dgDSR
            // 
            this.tlpMain.SetColumnSpan(this.dgDSR, 3);
            this.dgDSR.ContextMenuStrip = this.cxTabelaDSR;
            this.dgDSR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDSR.MainView = this.gvDSR;
            this.dgDSR.Name = "dgDSR";
            this.dgDSR.TabIndex = 3;
            // 
            // gvDSR
            // 
            this.gvDSR.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDSR_NrRachunku,
            this.colDSR_NrDzienny,
            this.colDSR_Opis,
            this.colSTO_Skrot,
            this.colDSR_DataOtwarcia});
            this.gvDSR.GridControl = this.dgDSR;
            this.gvDSR.Name = "gvDSR";
            this.gvDSR.OptionsBehavior.Editable = false;
            this.gvDSR.OptionsView.ShowGroupPanel = false;
            this.gvDSR.RowHeight = 30;
            this.gvDSR.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvDSR_FocusedRowChanged);
            // 
            // colDSR_NrRachunku
            // 
            this.colDSR_NrRachunku.Caption = "Nr";
            this.colDSR_NrRachunku.FieldName = "DSR_NrRachunku";
            this.colDSR_NrRachunku.Name = "colDSR_NrRachunku";
            this.colDSR_NrRachunku.Visible = true;
            this.colDSR_NrRachunku.VisibleIndex = 0;
            this.colDSR_NrRachunku.Width = 60;
            // 
            // colDSR_NrDzienny
            // 
            this.colDSR_NrDzienny.Caption = "Dzienny";
            this.colDSR_NrDzienny.FieldName = "DSR_NrDzienny";
            this.colDSR_NrDzienny.Name = "colDSR_NrDzienny";
            this.colDSR_NrDzienny.Visible = true;
            this.colDSR_NrDzienny.VisibleIndex = 1;
            this.colDSR_NrDzienny.Width = 60;
            // 
            // colDSR_Opis
            // 
            this.colDSR_Opis.Caption = "Opis";
            this.colDSR_Opis.FieldName = "DSR_Opis";
            this.colDSR_Opis.Name = "colDSR_Opis";
            this.colDSR_Opis.Visible = true;
            this.colDSR_Opis.VisibleIndex = 2;
            this.colDSR_Opis.Width = 150;
            // 
            // colSTO_Skrot
            // 
            this.colSTO_Skrot.Caption = "Stolik";
            this.colSTO_Skrot.FieldName = "STO_Skrot";
            this.colSTO_Skrot.Name = "colSTO_Skrot";
            this.colSTO_Skrot.Visible = true;
            this.colSTO_Skrot.VisibleIndex = 3;
            this.colSTO_Skrot.Width = 60;
            // 
            // colDSR_DataOtwarcia
            // 
            this.colDSR_DataOtwarcia.Caption = "Otwarty";
            this.colDSR_DataOtwarcia.DisplayFormat.FormatString = "t";
            this.colDSR_DataOtwarcia.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDSR_DataOtwarcia.FieldName = "DSR_DataOtwarcia";
            this.colDSR_DataOtwarcia.Name = "colDSR_DataOtwarcia";
            this.colDSR_DataOtwarcia.Visible = true;
            this.colDSR_DataOtwarcia.VisibleIndex = 4;
            this.colDSR_DataOtwarcia.Width = 70;
            // 
            // dgDSL
            // 
            this.tlpMain.SetColumnSpan(this.dgDSL, 4);
            this.dgDSL.ContextMenuStrip = this.cxTabelaDSL;
            this.dgDSL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDSL.MainView = this.gvDSL;
            this.dgDSL.Name = "dgDSL";
            this.dgDSL.TabIndex = 4;
            // 
            // gvDSL
            // 
            this.gvDSL.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNrPozycji,
            this.colDSL_Ilosc,
            this.colART_Nazwa,
            this.colDSL_InformacjeDoKuchni,
            this.colDLS_Skrot});
            this.gvDSL.GridControl = this.dgDSL;
            this.gvDSL.Name = "gvDSL";
            this.gvDSL.OptionsBehavior.Editable = false;
            this.gvDSL.OptionsView.ShowGroupPanel = false;
            this.gvDSL.RowHeight = 30;
            this.gvDSL.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvDSL_FocusedRowChanged);
            // 
            // colNrPozycji
            // 
            this.colNrPozycji.Caption = "Nr";
            this.colNrPozycji.FieldName = "DSL_NrPozycji";
            this.colNrPozycji.Name = "colNrPozycji";
            this.colNrPozycji.Visible = true;
            this.colNrPozycji.VisibleIndex = 0;
            this.colNrPozycji.Width = 40;
            // 
            // colDSL_Ilosc
            // 
            this.colDSL_Ilosc.Caption = "Ilość";
            this.colDSL_Ilosc.FieldName = "DSL_Ilosc";
            this.colDSL_Ilosc.Name = "colDSL_Ilosc";
            this.colDSL_Ilosc.Visible = true;
            this.colDSL_Ilosc.VisibleIndex = 1;
            this.colDSL_Ilosc.Width = 60;
            // 
            // colART_Nazwa
            // 
            this.colART_Nazwa.Caption = "Pozycja";
            this.colART_Nazwa.FieldName = "ART_Nazwa";
            this.colART_Nazwa.Name = "colART_Nazwa";
            this.colART_Nazwa.Visible = true;
            this.colART_Nazwa.VisibleIndex = 2;
            this.colART_Nazwa.Width = 200;
            // 
            // colDSL_InformacjeDoKuchni
            // 
            this.colDSL_InformacjeDoKuchni.Caption = "Uwagi";
            this.colDSL_InformacjeDoKuchni.FieldName = "DSL_InformacjeDoKuchni";
            this.colDSL_InformacjeDoKuchni.Name = "colDSL_InformacjeDoKuchni";
            this.colDSL_InformacjeDoKuchni.Visible = true;
            this.colDSL_InformacjeDoKuchni.VisibleIndex = 3;
            this.colDSL_InformacjeDoKuchni.Width = 150;
            // 
            // colDLS_Skrot
            // 
            this.colDLS_Skrot.Caption = "Stan";
            this.colDLS_Skrot.FieldName = "DLS_Skrot";
            this.colDLS_Skrot.Name = "colDLS_Skrot";
            this.colDLS_Skrot.Visible = true;
            this.colDLS_Skrot.VisibleIndex = 4;
            this.colDLS_Skrot.Width = 70;
            // 
            // cxTabelaDSR
            // 
            this.cxTabelaDSR.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsZapiszUkladDSR});
            this.cxTabelaDSR.Name = "cxTabelaDSR";
            // 
            // tsZapiszUkladDSR
            // 
            this.tsZapiszUkladDSR.Name = "tsZapiszUkladDSR";
            this.tsZapiszUkladDSR.Text = "Zapisz układ";
            this.tsZapiszUkladDSR.Click += new System.EventHandler(this.tsZapiszUkladDSR_Click);
            // 
            // cxTabelaDSL
            // 
            this.cxTabelaDSL.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsZapiszUkladDSL});
            this.cxTabelaDSL.Name = "cxTabelaDSL";
            // 
            // tsZapiszUkladDSL
            // 
            this.tsZapiszUkladDSL.Name = "tsZapiszUkladDSL";
            this.tsZapiszUkladDSL.Text = "Zapisz układ";
            this.tsZapiszUkladDSL.Click += new System.EventHandler(this.tsZapiszUkladDSL_Click);
            // 
            // numIlosc
            // 
            this.numIlosc.DecimalPlaces = 3;
            this.numIlosc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numIlosc.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.numIlosc.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numIlosc.Name = "numIlosc";
            this.numIlosc.TabIndex = 5;
            // 
            // btnWProdukcji
            // 
            this.btnWProdukcji.AllowFocus = false;
            this.btnWProdukcji.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnWProdukcji.Appearance.Options.UseFont = true;
            this.btnWProdukcji.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWProdukcji.Margin = new System.Windows.Forms.Padding(1);
            this.btnWProdukcji.Name = "btnWProdukcji";
            this.btnWProdukcji.TabIndex = 6;
            this.btnWProdukcji.Text = "W produkcji";
            this.btnWProdukcji.Click += new System.EventHandler(this.btnWProdukcji_Click);
            // 
            // btnZrobione
            // 
            this.btnZrobione.AllowFocus = false;
            this.btnZrobione.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnZrobione.Appearance.Options.UseFont = true;
            this.btnZrobione.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnZrobione.Margin = new System.Windows.Forms.Padding(1);
            this.btnZrobione.Name = "btnZrobione";
            this.btnZrobione.TabIndex = 7;
            this.btnZrobione.Text = "Gotowe";
            this.btnZrobione.Click += new System.EventHandler(this.btnZrobione_Click);
            // 
            // btnZmienIlosc
            // 
            this.btnZmienIlosc.AllowFocus = false;
            this.btnZmienIlosc.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnZmienIlosc.Appearance.Options.UseFont = true;
            this.btnZmienIlosc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnZmienIlosc.Margin = new System.Windows.Forms.Padding(1);
            this.btnZmienIlosc.Name = "btnZmienIlosc";
            this.btnZmienIlosc.TabIndex = 8;
            this.btnZmienIlosc.Text = "Zmień ilość";
            this.btnZmienIlosc.Click += new System.EventHandler(this.btnZmienIlosc_Click);
            // 
            // btnSzczegoly
            // 
            this.btnSzczegoly.AllowFocus = false;
            this.btnSzczegoly.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnSzczegoly.Appearance.Options.UseFont = true;
            this.btnSzczegoly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSzczegoly.Margin = new System.Windows.Forms.Padding(1);
            this.btnSzczegoly.Name = "btnSzczegoly";
            this.btnSzczegoly.TabIndex = 9;
            this.btnSzczegoly.Text = "Szczegóły";
            this.btnSzczegoly.Click += new System.EventHandler(this.btnSzczegoly_Click);
            // 
            // btnHistoria
            // 
            this.btnHistoria.AllowFocus = false;
            this.btnHistoria.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnHistoria.Appearance.Options.UseFont = true;
            this.btnHistoria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnHistoria.Margin = new System.Windows.Forms.Padding(1);
            this.btnHistoria.Name = "btnHistoria";
            this.btnHistoria.TabIndex = 10;
            this.btnHistoria.Text = "Historia";
            this.btnHistoria.Click += new System.EventHandler(this.btnHistoria_Click);
            // 
            // btnWyjdz
            // 
            this.btnWyjdz.AllowFocus = false;
            this.btnWyjdz.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnWyjdz.Appearance.Options.UseFont = true;
            this.btnWyjdz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWyjdz.Margin = new System.Windows.Forms.Padding(1);
            this.btnWyjdz.Name = "btnWyjdz";
            this.btnWyjdz.TabIndex = 11;
            this.btnWyjdz.Text = "Wyjdź";
            this.btnWyjdz.Click += new System.EventHandler(this.btnWyjdz_Click);
            // 
            // tTimer1
            // 
            this.tTimer1.Tick += new System.EventHandler(this.tTimer1_Tick);
            // 
            // FrmPOSKDS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 730);
            this.Controls.Add(this.tlpMain);
            this.Name = "FrmPOSKDS";
            this.Text = "KDS";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.dgDSR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDSR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDSL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDSL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIlosc)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.cxTabelaDSR.ResumeLayout(false);
            this.cxTabelaDSL.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private TlpTableLayoutPanel tlpMain;
        private LLabel lOpis;
        private LLabel lSredniCzas;
        private DgDataGrid dgDSR;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDSR;
        private DgDataGrid dgDSL;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDSL;
        private System.Windows.Forms.ContextMenuStrip cxTabelaDSR;
        private System.Windows.Forms.ToolStripMenuItem tsZapiszUkladDSR;
        private System.Windows.Forms.ContextMenuStrip cxTabelaDSL;
        private System.Windows.Forms.ToolStripMenuItem tsZapiszUkladDSL;
        private System.Windows.Forms.NumericUpDown numIlosc;
        private TTimer tTimer1;
        private DevExpress.XtraGrid.Columns.GridColumn colDSR_NrRachunku;
        private DevExpress.XtraGrid.Columns.GridColumn colDSR_NrDzienny;
        private DevExpress.XtraGrid.Columns.GridColumn colDSR_Opis;
        private DevExpress.XtraGrid.Columns.GridColumn colSTO_Skrot;
        private DevExpress.XtraGrid.Columns.GridColumn colDSR_DataOtwarcia;
        private DevExpress.XtraGrid.Columns.GridColumn colNrPozycji;
        private DevExpress.XtraGrid.Columns.GridColumn colDSL_Ilosc;
        private DevExpress.XtraGrid.Columns.GridColumn colART_Nazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colDSL_InformacjeDoKuchni;
        private DevExpress.XtraGrid.Columns.GridColumn colDLS_Skrot;
        private BtnButton btnWProdukcji;
        private BtnButton btnZrobione;
        private BtnButton btnZmienIlosc;
        private BtnButton btnSzczegoly;
        private BtnButton btnHistoria;
        private BtnButton btnWyjdz;
    }
}
