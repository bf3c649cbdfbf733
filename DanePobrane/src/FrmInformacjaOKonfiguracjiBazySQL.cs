/*
 * Shows a dialog with a read-only two-column grid that puts three current database settings beside
 * the recommended ones. The constructor takes the three current values as strings and pairs each
 * with a fixed recommendation in a table built in memory. It then binds that table to the grid,
 * and the OK button closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Kontrolki;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DanePobrane
{
    public class FrmInformacjaOKonfiguracjiBazySQL : FrmFormDialog
    {
        private System.ComponentModel.IContainer components = null;
        private Kontrolki.BtnButton btnOK;
        private Kontrolki.DgDataGrid dgDane;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colJest;
        private DevExpress.XtraGrid.Columns.GridColumn colPowinno;

        /// <summary>
        /// The three rows always come in the same order: recovery model, then database file growth,
        /// then log file size. Callers must pass the arguments in that order, because each one
        /// fills the Jest cell of its row.
        /// </summary>
        public FrmInformacjaOKonfiguracjiBazySQL(string Recovery, string Baza, string LOG)
        {
            this.InitializeComponent();
            // The title and every column caption go through Napisy.Napis. This must run after
            // InitializeComponent, which sets those texts.
            this.Text = Narzedzia.Napisy.Napis(this.Text);
            foreach (GridColumn gridColumn in gridView1.Columns)
                gridColumn.Caption = Narzedzia.Napisy.Napis(gridColumn.Caption);

            DataSet dt = new DataSet();
            dt.Tables.Add(new DataTable("Linijki"));
            // The names Jest and Powinno must match the FieldName of colJest and colPowinno set in
            // InitializeComponent, or the grid shows empty cells.
            DataColumn dcRecovery = new DataColumn("Jest", System.Type.GetType("System.String"));
            dt.Tables[0].Columns.Add(dcRecovery);
            DataColumn dcBaza = new DataColumn("Powinno", System.Type.GetType("System.String"));
            dt.Tables[0].Columns.Add(dcBaza);
            DataRow drr = dt.Tables[0].NewRow();
            drr["Jest"] = Recovery;
            // Unlike the other two recommendations, this text is not passed through Napisy.Napis.
            drr["Powinno"] = "SIMPLE";
            dt.Tables[0].Rows.Add(drr);
            drr = dt.Tables[0].NewRow();
            drr["Jest"] = Baza;
            drr["Powinno"] = Narzedzia.Napisy.Napis("Brak ograniczeń wzrostu pliku bazy");
            dt.Tables[0].Rows.Add(drr);
            drr = dt.Tables[0].NewRow();
            drr["Jest"] = LOG;
            drr["Powinno"] = Narzedzia.Napisy.Napis("Plik log ograniczony do 2TB");
            dt.Tables[0].Rows.Add(drr);

            // Only the first table is bound; the DataSet serves just to hold it.
            dgDane.DataSource = dt.Tables[0];
        }

        /// <summary>
        /// btnOK also has DialogResult OK, so a modal display would close with that result; the
        /// explicit Close covers non-modal display as well.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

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
            this.btnOK = new Kontrolki.BtnButton();
            this.dgDane = new Kontrolki.DgDataGrid();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colJest = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPowinno = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgDane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnOK.Location = new System.Drawing.Point(249, 336);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 80);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dgDane
            // 
            this.dgDane.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgDane.Location = new System.Drawing.Point(0, 0);
            this.dgDane.MainView = this.gridView1;
            this.dgDane.Name = "dgDane";
            this.dgDane.Size = new System.Drawing.Size(584, 330);
            this.dgDane.TabIndex = 1;
            this.dgDane.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.ColumnPanelRowHeight = 25;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colJest,
            this.colPowinno});
            this.gridView1.GridControl = this.dgDane;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // colJest
            // 
            this.colJest.AppearanceHeader.Options.UseTextOptions = true;
            this.colJest.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colJest.Caption = "Bieżąca konfiguracja";
            this.colJest.FieldName = "Jest";
            this.colJest.Name = "colJest";
            this.colJest.OptionsColumn.AllowEdit = false;
            this.colJest.OptionsColumn.ReadOnly = true;
            this.colJest.Visible = true;
            this.colJest.VisibleIndex = 0;
            // 
            // colPowinno
            // 
            this.colPowinno.AppearanceHeader.Options.UseTextOptions = true;
            this.colPowinno.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPowinno.Caption = "Zalecana konfiguracja";
            this.colPowinno.FieldName = "Powinno";
            this.colPowinno.Name = "colPowinno";
            this.colPowinno.OptionsColumn.AllowEdit = false;
            this.colPowinno.OptionsColumn.ReadOnly = true;
            this.colPowinno.Visible = true;
            this.colPowinno.VisibleIndex = 1;
            // 
            // FrmInformacjaOKonfiguracjiBazySQL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(584, 421);
            this.ControlBox = false;
            this.Controls.Add(this.dgDane);
            this.Controls.Add(this.btnOK);
            this.Name = "FrmInformacjaOKonfiguracjiBazySQL";
            this.Text = "Konfiguracja bazy danych niezgodna z zalecaną";
            ((System.ComponentModel.ISupportInitialize)(this.dgDane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
