/*
 * A dialog that shows, in a grid, the stored files for the year picked in a combo, with a delete
 * button on each row. The constructor fills the year list, selects the current year and binds the
 * grid to dsLista. The combo's EditValueChanged handler and a successful delete both call
 * PobierzDane, which refills dsLista from the database. dsLista is the one store the grid reads
 * from, so every reload goes through it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ExportDoFK
{
    /// <summary>
    /// Dialog listing the report files for one chosen year; the list reloads whenever the year
    /// changes and after each delete.
    /// </summary>
    public class FrmListaPlikowJPK : Kontrolki.FrmFormDialog
    {
        private System.ComponentModel.IContainer components;

        #region variables
        /// <summary>
        /// Backing rows for the year combo; each row's ID and description are both the year.
        /// </summary>
        private Zestawienia.DataSety.DSProsteWyswietlanieCombo Rok = new Zestawienia.DataSety.DSProsteWyswietlanieCombo();
        /// <summary>
        /// Created once and never replaced, so the grid binding set in the constructor stays valid
        /// while PobierzDane refills it in place.
        /// </summary>
        private DataSet dsLista = new DataSet();


        #endregion

        #region Windows Form Designer generated code

        private Kontrolki.PanPanel panPanel1;
        protected Kontrolki.BtnButton btnWyjdz;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private Kontrolki.CbComboBox cbRok;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colNazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colDataOd;
        private DevExpress.XtraGrid.Columns.GridColumn colDataDo;
        private DevExpress.XtraGrid.Columns.GridColumn colNrKorekty;
        private Kontrolki.DgDataGrid dgDane;
        private DevExpress.XtraGrid.Columns.GridColumn colUsun;
        private Kontrolki.LLabel lRok;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryUsun;
        #endregion

        public FrmListaPlikowJPK()
        {
            InitializeComponent();
            btnWyjdz.Image = Zasoby.Properties.Resources.door_32;

            // ustawiam lata dostepne do wyboru
            #region Lata
            int i = 1;
            // Upper bound is exclusive: in 2024 this offers 2019 through 2025, five years back and
            // one ahead.
            for (i = Convert.ToInt16(DateTime.Today.AddYears(-5).Year); i < Convert.ToInt16(DateTime.Today.AddYears(2).Year); i++)
            {
                Rok.ListaWartosci.AddListaWartosciRow( i, i.ToString().Trim(), false, 0);
            }
            #endregion
            // Shows OpisPola and stores ID as the value, so cbRok.Wartosc holds the year as an
            // integer, e.g. 2024.
            cbRok.PowiazZKolumnaDataSeta(Rok.ListaWartosci, "OpisPola", "ID", 100, "");
            // wybieram bierzcy rok domyslnie
            cbRok.Wartosc = DateTime.Today.Year;
            // The grid binds to table "T", so the dataset returned by JPK_ListaPlikow must hold
            // its rows in a table of that name.
            dgDane.DataSource = dsLista;
            dgDane.DataMember = "T";
        }

        #region kontrolki filtrowania

        private void PobierzDane()
        {
            // Clearing before Merge keeps rows from the previous year from mixing with the new
            // year's rows.
            dsLista.Clear();
            // The selected year is passed as an int, so the query returns only that year's files.
            dsLista.Merge(SQLDostep.SqlKomendy.JPK_ListaPlikow(new Narzedzia.SqlPolaczenie(), (int)cbRok.Wartosc));
        }

        private void btnWyjdz_Click(object sender, EventArgs e)
        {
            // The button also has DialogResult.Cancel, so a caller showing this modally gets
            // Cancel back.
            Close();
        }

        #endregion

        private void cbRok_EditValueChanged(object sender, EventArgs e)
        {
            PobierzDane();
        }

        #region usuwanie pliku
        private void repositoryUsun_Click(object sender, EventArgs e)
        {
            // The cast to DataRowView holds because the view is bound to table T of dsLista.
            DataRowView r = ((DataRowView)gridView1.GetFocusedRow());
            // Rows with an ID of zero or less are ignored without showing the prompt.
            int idp = Convert.ToInt32(r["JPK_ID"]);
            if (idp > 0)
            {
                DialogResult d = MessageBox.Show("Czy na pewno chcesz usunąć wybrany plik?", "Usuwanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (d == DialogResult.Yes)
                {
                    byte[] pustyPlik = new byte[0];
                    // Deletion goes through the edit call with placeholder values and the last
                    // flag set; the list is reloaded only when the call returns a positive count.
                    if (SQLDostep.SqlKomendy.JPK_EdytujPlik(new Narzedzia.SqlPolaczenie(), idp, "", DateTime.Now, DateTime.Now, 0, pustyPlik, 0, 0, 0, false, true) > 0)
                    {
                        // A reload after the delete drops the removed row from the grid.
                        PobierzDane();
                    }
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// EditValueChanged is attached only after EditValue and Wartosc are set to 0, so those
        /// designer assignments do not start a load for year 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.panPanel1 = new Kontrolki.PanPanel();
            this.lRok = new Kontrolki.LLabel();
            this.cbRok = new Kontrolki.CbComboBox();
            this.btnWyjdz = new Kontrolki.BtnButton();
            this.dgDane = new Kontrolki.DgDataGrid();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataOd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataDo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNrKorekty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUsun = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryUsun = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panPanel1)).BeginInit();
            this.panPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbRok.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryUsun)).BeginInit();
            this.SuspendLayout();
            // 
            // panPanel1
            // 
            this.panPanel1.Controls.Add(this.lRok);
            this.panPanel1.Controls.Add(this.cbRok);
            this.panPanel1.Controls.Add(this.btnWyjdz);
            this.panPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panPanel1.Location = new System.Drawing.Point(0, 439);
            this.panPanel1.Name = "panPanel1";
            this.panPanel1.Size = new System.Drawing.Size(667, 77);
            this.panPanel1.TabIndex = 1;
            // 
            // lRok
            // 
            this.lRok.Location = new System.Drawing.Point(12, 33);
            this.lRok.Name = "lRok";
            this.lRok.Size = new System.Drawing.Size(95, 13);
            this.lRok.TabIndex = 2;
            this.lRok.Text = "Wyświetl pliki za rok";
            // 
            // cbRok
            // 
            this.cbRok.CzyAkceptujeWartoscNull = true;
            this.cbRok.EditValue = 0;
            this.cbRok.EnterMoveNextControl = true;
            this.cbRok.KontrolkaEtykiety = null;
            this.cbRok.Location = new System.Drawing.Point(116, 30);
            this.cbRok.Name = "cbRok";
            this.cbRok.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRok.Properties.NullText = "---";
            this.cbRok.Size = new System.Drawing.Size(75, 20);
            this.cbRok.SzerokoscPola = 0;
            this.cbRok.TabIndex = 0;
            this.cbRok.Wartosc = 0;
            this.cbRok.EditValueChanged += new System.EventHandler(this.cbRok_EditValueChanged);
            // 
            // btnWyjdz
            // 
            this.btnWyjdz.Appearance.Options.UseTextOptions = true;
            this.btnWyjdz.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.btnWyjdz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnWyjdz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnWyjdz.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnWyjdz.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnWyjdz.Location = new System.Drawing.Point(594, 2);
            this.btnWyjdz.Name = "btnWyjdz";
            this.btnWyjdz.Size = new System.Drawing.Size(71, 73);
            this.btnWyjdz.TabIndex = 34;
            this.btnWyjdz.Text = "Wyjdź";
            this.btnWyjdz.Click += new System.EventHandler(this.btnWyjdz_Click);
            // 
            // dgDane
            // 
            this.dgDane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDane.Location = new System.Drawing.Point(0, 0);
            this.dgDane.MainView = this.gridView1;
            this.dgDane.Name = "dgDane";
            this.dgDane.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryUsun});
            this.dgDane.Size = new System.Drawing.Size(667, 439);
            this.dgDane.TabIndex = 2;
            this.dgDane.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.ColumnPanelRowHeight = 25;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colNazwa,
            this.colDataOd,
            this.colDataDo,
            this.colNrKorekty,
            this.colUsun});
            this.gridView1.GridControl = this.dgDane;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowVertLines = false;
            // 
            // colID
            // 
            this.colID.Caption = "JPK_ID";
            this.colID.FieldName = "JPK_ID";
            this.colID.Name = "colID";
            // 
            // colNazwa
            // 
            this.colNazwa.AppearanceHeader.Options.UseTextOptions = true;
            this.colNazwa.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colNazwa.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colNazwa.Caption = "Nazwa";
            this.colNazwa.FieldName = "JPK_Nazwa";
            this.colNazwa.Name = "colNazwa";
            this.colNazwa.OptionsColumn.AllowEdit = false;
            this.colNazwa.Visible = true;
            this.colNazwa.VisibleIndex = 0;
            this.colNazwa.Width = 245;
            // 
            // colDataOd
            // 
            this.colDataOd.AppearanceHeader.Options.UseTextOptions = true;
            this.colDataOd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colDataOd.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colDataOd.Caption = "Data od";
            this.colDataOd.DisplayFormat.FormatString = "d";
            this.colDataOd.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDataOd.FieldName = "JPK_DataOd";
            this.colDataOd.Name = "colDataOd";
            this.colDataOd.OptionsColumn.AllowEdit = false;
            this.colDataOd.Visible = true;
            this.colDataOd.VisibleIndex = 1;
            this.colDataOd.Width = 122;
            // 
            // colDataDo
            // 
            this.colDataDo.AppearanceHeader.Options.UseTextOptions = true;
            this.colDataDo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colDataDo.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colDataDo.Caption = "Data do";
            this.colDataDo.DisplayFormat.FormatString = "d";
            this.colDataDo.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDataDo.FieldName = "JPK_DataDo";
            this.colDataDo.Name = "colDataDo";
            this.colDataDo.OptionsColumn.AllowEdit = false;
            this.colDataDo.Visible = true;
            this.colDataDo.VisibleIndex = 2;
            this.colDataDo.Width = 122;
            // 
            // colNrKorekty
            // 
            this.colNrKorekty.AppearanceHeader.Options.UseTextOptions = true;
            this.colNrKorekty.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colNrKorekty.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colNrKorekty.Caption = "Nr korekty";
            this.colNrKorekty.FieldName = "JPK_NrKorekty";
            this.colNrKorekty.Name = "colNrKorekty";
            this.colNrKorekty.OptionsColumn.AllowEdit = false;
            this.colNrKorekty.Visible = true;
            this.colNrKorekty.VisibleIndex = 3;
            this.colNrKorekty.Width = 98;
            // 
            // colUsun
            // 
            this.colUsun.AppearanceHeader.Options.UseTextOptions = true;
            this.colUsun.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colUsun.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.colUsun.Caption = "Usuń";
            this.colUsun.ColumnEdit = this.repositoryUsun;
            this.colUsun.Name = "colUsun";
            this.colUsun.Visible = true;
            this.colUsun.VisibleIndex = 4;
            this.colUsun.Width = 50;
            // 
            // repositoryUsun
            // 
            this.repositoryUsun.AutoHeight = false;
            this.repositoryUsun.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.repositoryUsun.Name = "repositoryUsun";
            this.repositoryUsun.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryUsun.Click += new System.EventHandler(this.repositoryUsun_Click);
            // 
            // FrmListaPlikowJPK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(667, 516);
            this.ControlBox = false;
            this.Controls.Add(this.dgDane);
            this.Controls.Add(this.panPanel1);
            this.Name = "FrmListaPlikowJPK";
            this.Text = "Pliki JPK_VAT";
            ((System.ComponentModel.ISupportInitialize)(this.panPanel1)).EndInit();
            this.panPanel1.ResumeLayout(false);
            this.panPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbRok.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryUsun)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
