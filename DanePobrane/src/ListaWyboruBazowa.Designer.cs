namespace DanePobrane
{
	partial class ListaWyboruBazowa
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListaWyboruBazowa));
			this.listaWartosciBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.dSProsteWyswietlanieCombo = new Zestawienia.DataSety.DSProsteWyswietlanieCombo();
			this.ListaObrazkow = new System.Windows.Forms.ImageList(this.components);
			this.dgLista = new Kontrolki.DataGridLike();
			this.Widok = new Kontrolki.GridViewLike();
			this.colCzyWybrany = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOpisPola = new DevExpress.XtraGrid.Columns.GridColumn();
			this.tlpPodstawowyPanel = new Kontrolki.TlpTableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.listaWartosciBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dSProsteWyswietlanieCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgLista)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Widok)).BeginInit();
			this.tlpPodstawowyPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// listaWartosciBindingSource
			// 
			this.listaWartosciBindingSource.DataMember = "ListaWartosci";
			this.listaWartosciBindingSource.DataSource = this.dSProsteWyswietlanieCombo;
			// 
			// dSProsteWyswietlanieCombo
			// 
			this.dSProsteWyswietlanieCombo.DataSetName = "DSProsteWyswietlanieCombo";
			this.dSProsteWyswietlanieCombo.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// ListaObrazkow
			// 
			this.ListaObrazkow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ListaObrazkow.ImageStream")));
			this.ListaObrazkow.TransparentColor = System.Drawing.Color.Transparent;
			this.ListaObrazkow.Images.SetKeyName(0, "last_add_32.ico");
			this.ListaObrazkow.Images.SetKeyName(1, "last_delete_32.ico");
			// 
			// dgLista
			// 
			this.dgLista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tlpPodstawowyPanel.SetColumnSpan(this.dgLista, 2);
			this.dgLista.DataSource = this.listaWartosciBindingSource;
			this.dgLista.Location = new System.Drawing.Point(3, 3);
			this.dgLista.MainView = this.Widok;
			this.dgLista.Name = "dgLista";
			this.tlpPodstawowyPanel.SetRowSpan(this.dgLista, 3);
			this.dgLista.Size = new System.Drawing.Size(319, 450);
			this.dgLista.TabIndex = 0;
			this.dgLista.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.Widok});
			// 
			// Widok
			// 
			this.Widok.ColumnPanelRowHeight = 25;
			this.Widok.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colCzyWybrany,
			this.colOpisPola});
			this.Widok.GridControl = this.dgLista;
			this.Widok.Name = "Widok";
			this.Widok.OptionsLayout.Columns.AddNewColumns = false;
			this.Widok.OptionsLayout.Columns.RemoveOldColumns = false;
			this.Widok.OptionsMenu.EnableColumnMenu = false;
			this.Widok.OptionsMenu.EnableFooterMenu = false;
			this.Widok.OptionsMenu.EnableGroupPanelMenu = false;
			this.Widok.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.Widok.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.Widok.OptionsView.ShowAutoFilterRow = true;
			this.Widok.OptionsView.ShowGroupPanel = false;
			this.Widok.OptionsView.ShowIndicator = false;
			this.Widok.EndSorting += new System.EventHandler(this.Widok_EndSorting);
			this.Widok.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.Widok_CellValueChanging);
			this.Widok.StartSorting += new System.EventHandler(this.Widok_StartSorting);
			// 
			// colCzyWybrany
			// 
			this.colCzyWybrany.Caption = " ";
			this.colCzyWybrany.FieldName = "CzyWybrany";
			this.colCzyWybrany.FieldNameSortGroup = "OpisPola";
			this.colCzyWybrany.Name = "colCzyWybrany";
			this.colCzyWybrany.Visible = true;
			this.colCzyWybrany.VisibleIndex = 1;
			this.colCzyWybrany.Width = 64;
			// 
			// colOpisPola
			// 
			this.colOpisPola.AppearanceHeader.Options.UseTextOptions = true;
			this.colOpisPola.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colOpisPola.Caption = "Nazwa";
			this.colOpisPola.FieldName = "OpisPola";
			this.colOpisPola.Name = "colOpisPola";
			this.colOpisPola.OptionsColumn.AllowEdit = false;
			this.colOpisPola.OptionsColumn.ReadOnly = true;
			this.colOpisPola.Visible = true;
			this.colOpisPola.VisibleIndex = 0;
			this.colOpisPola.Width = 251;
			// 
			// tlpPodstawowyPanel
			// 
			this.tlpPodstawowyPanel.ColumnCount = 2;
			this.tlpPodstawowyPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpPodstawowyPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tlpPodstawowyPanel.Controls.Add(this.dgLista, 0, 0);
			this.tlpPodstawowyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpPodstawowyPanel.Location = new System.Drawing.Point(0, 0);
			this.tlpPodstawowyPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tlpPodstawowyPanel.Name = "tlpPodstawowyPanel";
			this.tlpPodstawowyPanel.RowCount = 3;
			this.tlpPodstawowyPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpPodstawowyPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpPodstawowyPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tlpPodstawowyPanel.Size = new System.Drawing.Size(325, 456);
			this.tlpPodstawowyPanel.TabIndex = 0;
			// 
			// ListaWyboruBazowa
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpPodstawowyPanel);
			this.Name = "ListaWyboruBazowa";
			this.Size = new System.Drawing.Size(325, 456);
			((System.ComponentModel.ISupportInitialize)(this.listaWartosciBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dSProsteWyswietlanieCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgLista)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Widok)).EndInit();
			this.tlpPodstawowyPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.BindingSource listaWartosciBindingSource;
		private System.Windows.Forms.ImageList ListaObrazkow;
		public Zestawienia.DataSety.DSProsteWyswietlanieCombo dSProsteWyswietlanieCombo;
		private Kontrolki.DataGridLike dgLista;
		private Kontrolki.GridViewLike Widok;
		private Kontrolki.TlpTableLayoutPanel tlpPodstawowyPanel;
		private DevExpress.XtraGrid.Columns.GridColumn colCzyWybrany;
		private DevExpress.XtraGrid.Columns.GridColumn colOpisPola;
	}
}
