namespace KasyECR
{
    partial class FrmWczytanieReczne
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
			this.components = new System.ComponentModel.Container();
			this.tlpTableLayoutPanel1 = new Kontrolki.TlpTableLayoutPanel();
			this.btnOK = new Kontrolki.BtnButton();
			this.btnWyjdz = new Kontrolki.BtnButton();
			this.dgDane = new Kontrolki.DgDataGrid();
			this.towaryBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.dSOdczytKasy = new Zestawienia.DataSety.DSOdczytKasy();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colARTID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemGridLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
			this.towaryBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.daneDoKas = new Aplikacja.DataSety.DaneDoKas();
			this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIlosc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colCena = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colWartosc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNumerArtykulu = new DevExpress.XtraGrid.Columns.GridColumn();
			this.tlpTableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgDane)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.towaryBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dSOdczytKasy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.towaryBindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.daneDoKas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
			this.SuspendLayout();
			// 
			// tlpTableLayoutPanel1
			// 
			this.tlpTableLayoutPanel1.ColumnCount = 3;
			this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
			this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tlpTableLayoutPanel1.Controls.Add(this.btnOK, 1, 1);
			this.tlpTableLayoutPanel1.Controls.Add(this.btnWyjdz, 2, 1);
			this.tlpTableLayoutPanel1.Controls.Add(this.dgDane, 0, 0);
			this.tlpTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tlpTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.tlpTableLayoutPanel1.Name = "tlpTableLayoutPanel1";
			this.tlpTableLayoutPanel1.RowCount = 2;
			this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 89.47369F));
			this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.52632F));
			this.tlpTableLayoutPanel1.Size = new System.Drawing.Size(1085, 865);
			this.tlpTableLayoutPanel1.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Appearance.Options.UseTextOptions = true;
			this.btnOK.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			this.btnOK.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btnOK.Image = global::KasyECR.Properties.Resources.ok_32;
			this.btnOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnOK.Location = new System.Drawing.Point(885, 779);
			this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(97, 82);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnWyjdz
			// 
			this.btnWyjdz.Appearance.Options.UseTextOptions = true;
			this.btnWyjdz.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			this.btnWyjdz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.btnWyjdz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnWyjdz.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btnWyjdz.Image = global::KasyECR.Properties.Resources.close_32;
			this.btnWyjdz.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnWyjdz.Location = new System.Drawing.Point(988, 779);
			this.btnWyjdz.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnWyjdz.Name = "btnWyjdz";
			this.btnWyjdz.Size = new System.Drawing.Size(94, 82);
			this.btnWyjdz.TabIndex = 6;
			this.btnWyjdz.Text = "Wyjdź";
			this.btnWyjdz.Click += new System.EventHandler(this.btnWyjdz_Click);
			// 
			// dgDane
			// 
			this.tlpTableLayoutPanel1.SetColumnSpan(this.dgDane, 3);
			this.dgDane.DataSource = this.towaryBindingSource;
			this.dgDane.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// 
			// 
			this.dgDane.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.dgDane.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.dgDane.Location = new System.Drawing.Point(3, 4);
			this.dgDane.MainView = this.gridView1;
			this.dgDane.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.dgDane.Name = "dgDane";
			this.dgDane.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemGridLookUpEdit1});
			this.dgDane.Size = new System.Drawing.Size(1079, 765);
			this.dgDane.TabIndex = 7;
			this.dgDane.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			// 
			// towaryBindingSource
			// 
			this.towaryBindingSource.DataMember = "Towary";
			this.towaryBindingSource.DataSource = this.dSOdczytKasy;
			// 
			// dSOdczytKasy
			// 
			this.dSOdczytKasy.DataSetName = "DSOdczytKasy";
			this.dSOdczytKasy.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// gridView1
			// 
			this.gridView1.ColumnPanelRowHeight = 25;
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colARTID,
            this.colIlosc,
            this.colCena,
            this.colWartosc,
            this.colNumerArtykulu});
			this.gridView1.GridControl = this.dgDane;
			this.gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Wartosc", this.colWartosc, "\"n2\"")});
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.gridView1.OptionsView.ShowFooter = true;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
			// 
			// colARTID
			// 
			this.colARTID.AppearanceHeader.Options.UseTextOptions = true;
			this.colARTID.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colARTID.Caption = "Artykuł";
			this.colARTID.ColumnEdit = this.repositoryItemGridLookUpEdit1;
			this.colARTID.FieldName = "ARTID";
			this.colARTID.Name = "colARTID";
			this.colARTID.Visible = true;
			this.colARTID.VisibleIndex = 1;
			this.colARTID.Width = 866;
			// 
			// repositoryItemGridLookUpEdit1
			// 
			this.repositoryItemGridLookUpEdit1.AutoHeight = false;
			this.repositoryItemGridLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemGridLookUpEdit1.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
			this.repositoryItemGridLookUpEdit1.DataSource = this.towaryBindingSource1;
			this.repositoryItemGridLookUpEdit1.DisplayMember = "Nazwa";
			this.repositoryItemGridLookUpEdit1.Name = "repositoryItemGridLookUpEdit1";
			this.repositoryItemGridLookUpEdit1.NullText = "------";
			this.repositoryItemGridLookUpEdit1.ValueMember = "ID";
			this.repositoryItemGridLookUpEdit1.View = this.repositoryItemGridLookUpEdit1View;
			// 
			// towaryBindingSource1
			// 
			this.towaryBindingSource1.DataMember = "Towary";
			this.towaryBindingSource1.DataSource = this.daneDoKas;
			// 
			// daneDoKas
			// 
			this.daneDoKas.DataSetName = "DaneDoKas";
			this.daneDoKas.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// repositoryItemGridLookUpEdit1View
			// 
			this.repositoryItemGridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNazwa});
			this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
			this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.repositoryItemGridLookUpEdit1View.OptionsView.ShowAutoFilterRow = true;
			this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
			this.repositoryItemGridLookUpEdit1View.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colNazwa, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// colNazwa
			// 
			this.colNazwa.AppearanceHeader.Options.UseTextOptions = true;
			this.colNazwa.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colNazwa.Caption = "------";
			this.colNazwa.FieldName = "Nazwa";
			this.colNazwa.Name = "colNazwa";
			this.colNazwa.OptionsColumn.AllowEdit = false;
			this.colNazwa.OptionsColumn.AllowFocus = false;
			this.colNazwa.Visible = true;
			this.colNazwa.VisibleIndex = 0;
			// 
			// colIlosc
			// 
			this.colIlosc.AppearanceHeader.Options.UseTextOptions = true;
			this.colIlosc.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colIlosc.Caption = "Ilość";
			this.colIlosc.ColumnEdit = this.repositoryItemTextEdit1;
			this.colIlosc.FieldName = "Ilosc";
			this.colIlosc.Name = "colIlosc";
			this.colIlosc.Visible = true;
			this.colIlosc.VisibleIndex = 2;
			this.colIlosc.Width = 227;
			// 
			// repositoryItemTextEdit1
			// 
			this.repositoryItemTextEdit1.AutoHeight = false;
			this.repositoryItemTextEdit1.Mask.EditMask = "n3";
			this.repositoryItemTextEdit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = true;
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// colCena
			// 
			this.colCena.AppearanceHeader.Options.UseTextOptions = true;
			this.colCena.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colCena.Caption = "Cena brutto";
			this.colCena.ColumnEdit = this.repositoryItemTextEdit2;
			this.colCena.FieldName = "Cena";
			this.colCena.Name = "colCena";
			this.colCena.Visible = true;
			this.colCena.VisibleIndex = 3;
			this.colCena.Width = 227;
			// 
			// repositoryItemTextEdit2
			// 
			this.repositoryItemTextEdit2.AutoHeight = false;
			this.repositoryItemTextEdit2.EditFormat.FormatString = "n2";
			this.repositoryItemTextEdit2.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemTextEdit2.Mask.EditMask = "n2";
			this.repositoryItemTextEdit2.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.repositoryItemTextEdit2.Mask.UseMaskAsDisplayFormat = true;
			this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
			this.repositoryItemTextEdit2.NullText = "0";
			// 
			// colWartosc
			// 
			this.colWartosc.AppearanceHeader.Options.UseTextOptions = true;
			this.colWartosc.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colWartosc.Caption = "Wartość";
			this.colWartosc.ColumnEdit = this.repositoryItemTextEdit2;
			this.colWartosc.DisplayFormat.FormatString = "n2";
			this.colWartosc.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colWartosc.FieldName = "Wartosc";
			this.colWartosc.GroupFormat.FormatString = "n2";
			this.colWartosc.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colWartosc.Name = "colWartosc";
			this.colWartosc.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colWartosc.Visible = true;
			this.colWartosc.VisibleIndex = 4;
			this.colWartosc.Width = 229;
			// 
			// colNumerArtykulu
			// 
			this.colNumerArtykulu.AppearanceHeader.Options.UseTextOptions = true;
			this.colNumerArtykulu.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colNumerArtykulu.Caption = "Numer artykułu";
			this.colNumerArtykulu.FieldName = "NumerArtykulu";
			this.colNumerArtykulu.Name = "colNumerArtykulu";
			this.colNumerArtykulu.Visible = true;
			this.colNumerArtykulu.VisibleIndex = 0;
			this.colNumerArtykulu.Width = 181;
			// 
			// FrmWczytanieReczne
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.ClientSize = new System.Drawing.Size(1085, 865);
			this.Controls.Add(this.tlpTableLayoutPanel1);
			this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.Name = "FrmWczytanieReczne";
			this.tlpTableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgDane)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.towaryBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dSOdczytKasy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.towaryBindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.daneDoKas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private Kontrolki.TlpTableLayoutPanel tlpTableLayoutPanel1;
        private Kontrolki.BtnButton btnOK;
        private Kontrolki.BtnButton btnWyjdz;
        private Kontrolki.DgDataGrid dgDane;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.BindingSource towaryBindingSource;
        private Zestawienia.DataSety.DSOdczytKasy dSOdczytKasy;
        private DevExpress.XtraGrid.Columns.GridColumn colARTID;
        private DevExpress.XtraGrid.Columns.GridColumn colIlosc;
        private DevExpress.XtraGrid.Columns.GridColumn colCena;
        private DevExpress.XtraGrid.Columns.GridColumn colWartosc;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private System.Windows.Forms.BindingSource towaryBindingSource1;
        private Aplikacja.DataSety.DaneDoKas daneDoKas;
        private DevExpress.XtraGrid.Columns.GridColumn colNazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colNumerArtykulu;
    }
}
