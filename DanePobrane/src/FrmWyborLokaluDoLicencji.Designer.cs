namespace DanePobrane
{
    partial class FrmWyborLokaluDoLicencji
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWyborLokaluDoLicencji));
            this.tlpTableLayoutPanel1 = new Kontrolki.TlpTableLayoutPanel();
            this.btnOK = new Kontrolki.BtnButton();
            this.btnWyjdz = new Kontrolki.BtnButton();
            this.dgDane = new Kontrolki.DgDataGrid();
            this.Widok = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tlpTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Widok)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpTableLayoutPanel1
            // 
            this.tlpTableLayoutPanel1.ColumnCount = 2;
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTableLayoutPanel1.Controls.Add(this.btnOK, 1, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnWyjdz, 0, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.dgDane, 0, 0);
            this.tlpTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tlpTableLayoutPanel1.Name = "tlpTableLayoutPanel1";
            this.tlpTableLayoutPanel1.RowCount = 2;
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpTableLayoutPanel1.Size = new System.Drawing.Size(639, 498);
            this.tlpTableLayoutPanel1.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Appearance.Options.UseTextOptions = true;
            this.btnOK.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.btnOK.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnOK.Location = new System.Drawing.Point(565, 421);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 74);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnWyjdz
            // 
            this.btnWyjdz.Appearance.Options.UseTextOptions = true;
            this.btnWyjdz.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.btnWyjdz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWyjdz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnWyjdz.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnWyjdz.Image = ((System.Drawing.Image)(resources.GetObject("btnWyjdz.Image")));
            this.btnWyjdz.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnWyjdz.Location = new System.Drawing.Point(3, 421);
            this.btnWyjdz.Name = "btnWyjdz";
            this.btnWyjdz.Size = new System.Drawing.Size(71, 74);
            this.btnWyjdz.TabIndex = 2;
            this.btnWyjdz.Text = "Wyjdź";
            this.btnWyjdz.Click += new System.EventHandler(this.btnWyjdz_Click);
            // 
            // dgDane
            // 
            this.tlpTableLayoutPanel1.SetColumnSpan(this.dgDane, 2);
            this.dgDane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDane.Location = new System.Drawing.Point(3, 3);
            this.dgDane.MainView = this.Widok;
            this.dgDane.Name = "dgDane";
            this.dgDane.Size = new System.Drawing.Size(633, 412);
            this.dgDane.TabIndex = 0;
            this.dgDane.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Widok});
            this.dgDane.Click += new System.EventHandler(this.dgDane_Click);
            // 
            // Widok
            // 
            this.Widok.ColumnPanelRowHeight = 25;
            this.Widok.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNR,
            this.colNazwa});
            this.Widok.GridControl = this.dgDane;
            this.Widok.Name = "Widok";
            this.Widok.OptionsView.ShowAutoFilterRow = true;
            this.Widok.OptionsView.ShowGroupPanel = false;
            // 
            // colNR
            // 
            this.colNR.AppearanceHeader.Options.UseTextOptions = true;
            this.colNR.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colNR.Caption = "Numer";
            this.colNR.FieldName = "LOK_Nr";
            this.colNR.Name = "colNR";
            this.colNR.OptionsColumn.AllowEdit = false;
            this.colNR.OptionsColumn.ReadOnly = true;
            this.colNR.Visible = true;
            this.colNR.VisibleIndex = 0;
            this.colNR.Width = 175;
            // 
            // colNazwa
            // 
            this.colNazwa.AppearanceHeader.Options.UseTextOptions = true;
            this.colNazwa.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colNazwa.Caption = "Nazwa";
            this.colNazwa.FieldName = "LOK_Nazwa";
            this.colNazwa.Name = "colNazwa";
            this.colNazwa.OptionsColumn.AllowEdit = false;
            this.colNazwa.OptionsColumn.ReadOnly = true;
            this.colNazwa.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.colNazwa.Visible = true;
            this.colNazwa.VisibleIndex = 1;
            this.colNazwa.Width = 437;
            // 
            // FrmWyborLokaluDoLicencji
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(639, 498);
            this.Controls.Add(this.tlpTableLayoutPanel1);
            this.Name = "FrmWyborLokaluDoLicencji";
            this.tlpTableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Widok)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Kontrolki.TlpTableLayoutPanel tlpTableLayoutPanel1;
        private Kontrolki.DgDataGrid dgDane;
        private DevExpress.XtraGrid.Views.Grid.GridView Widok;
        private Kontrolki.BtnButton btnWyjdz;
        private Kontrolki.BtnButton btnOK;
        private DevExpress.XtraGrid.Columns.GridColumn colNR;
        private DevExpress.XtraGrid.Columns.GridColumn colNazwa;
    }
}
