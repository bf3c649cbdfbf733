namespace Narzedzia
{
	/// <summary>
	/// Summary description for FrmTlumaczenieTekstow.
	/// </summary>
	partial class FrmTlumaczenieTekstow
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.rbZrodlo = new Kontrolki.rbRichTextBox();
            this.rbWynik = new Kontrolki.rbRichTextBox();
            this.btnOK = new Kontrolki.BtnButton();
            this.glJezyk = new Kontrolki.GridLookUpEditLista();
            this.gridLookUpEditLista1View = new Kontrolki.GridViewLista();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lLabel1 = new Kontrolki.LLabel();
            this.btnButton1 = new Kontrolki.BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.rbZrodlo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbWynik.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.glJezyk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditLista1View)).BeginInit();
            this.SuspendLayout();
            // 
            // rbZrodlo
            // 
            this.rbZrodlo.Location = new System.Drawing.Point(13, 13);
            this.rbZrodlo.Name = "rbZrodlo";
            this.rbZrodlo.Size = new System.Drawing.Size(966, 176);
            this.rbZrodlo.TabIndex = 0;
            // 
            // rbWynik
            // 
            this.rbWynik.Location = new System.Drawing.Point(12, 221);
            this.rbWynik.Name = "rbWynik";
            this.rbWynik.Size = new System.Drawing.Size(966, 176);
            this.rbWynik.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(806, 413);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 92);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Tłumacz";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // glJezyk
            // 
            this.glJezyk.Location = new System.Drawing.Point(423, 195);
            this.glJezyk.Name = "glJezyk";
            this.glJezyk.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.glJezyk.Properties.DisplayMember = "Nazwa";
            this.glJezyk.Properties.NullText = "--";
            this.glJezyk.Properties.ValueMember = "Skrot";
            this.glJezyk.Properties.View = this.gridLookUpEditLista1View;
            this.glJezyk.Size = new System.Drawing.Size(188, 20);
            this.glJezyk.TabIndex = 37;
            // 
            // gridLookUpEditLista1View
            // 
            this.gridLookUpEditLista1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5,
            this.gridColumn6});
            this.gridLookUpEditLista1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEditLista1View.Name = "gridLookUpEditLista1View";
            this.gridLookUpEditLista1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEditLista1View.OptionsView.ShowGroupPanel = false;
            this.gridLookUpEditLista1View.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn5, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "gridColumn5";
            this.gridColumn5.FieldName = "Nazwa";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "gridColumn6";
            this.gridColumn6.FieldName = "Skrot";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 1;
            // 
            // lLabel1
            // 
            this.lLabel1.Location = new System.Drawing.Point(342, 198);
            this.lLabel1.Name = "lLabel1";
            this.lLabel1.Size = new System.Drawing.Size(75, 13);
            this.lLabel1.TabIndex = 36;
            this.lLabel1.Text = "Język docelowy";
            // 
            // btnButton1
            // 
            this.btnButton1.Location = new System.Drawing.Point(903, 413);
            this.btnButton1.Name = "btnButton1";
            this.btnButton1.Size = new System.Drawing.Size(75, 92);
            this.btnButton1.TabIndex = 38;
            this.btnButton1.Text = "OK";
            this.btnButton1.Click += new System.EventHandler(this.btnButton1_Click);
            // 
            // FrmTlumaczenieTekstow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(999, 517);
            this.Controls.Add(this.btnButton1);
            this.Controls.Add(this.glJezyk);
            this.Controls.Add(this.lLabel1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.rbWynik);
            this.Controls.Add(this.rbZrodlo);
            this.Name = "FrmTlumaczenieTekstow";
            ((System.ComponentModel.ISupportInitialize)(this.rbZrodlo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbWynik.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.glJezyk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditLista1View)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private Kontrolki.rbRichTextBox rbZrodlo;
        private Kontrolki.rbRichTextBox rbWynik;
        private Kontrolki.BtnButton btnOK;
        private Kontrolki.GridLookUpEditLista glJezyk;
        private Kontrolki.GridViewLista gridLookUpEditLista1View;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private Kontrolki.LLabel lLabel1;
        private Kontrolki.BtnButton btnButton1;
	}
}
