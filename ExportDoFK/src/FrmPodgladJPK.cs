/*
 * A preview dialog that puts every table of a DataSet on its own read-only grid tab and closes
 * with OK from the save button or Cancel from the cancel button. Start fills the tabs and the
 * caption, and it can be called again because it clears earlier tabs first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Kontrolki;
using Narzedzia;

namespace ExportDoFK
{
    /// <summary>
    /// Preview of a JPK file before it is saved: each table of the file (header, entity, rows, control
    /// sums) on its own tab. OK saves the file, Cancel drops it.
    /// </summary>
    public class FrmPodgladJPK : FrmFormDialog
    {
        private TabControl tcTabele;
        private BtnButton btnZapisz;
        private BtnButton btnAnuluj;
        private Panel panPrzyciski;

        public FrmPodgladJPK()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the tables of the file; p_strMagazyn names the warehouse of a JPK_MAG file.
        /// </summary>
        public void Start(DataSet p_dsPlik, int p_iRodzajPliku, string p_strMagazyn)
        {
            // Any kind other than 1 or 2, including 0 or a negative number, is shown as JPK_MAG.
            string Rodzaj = p_iRodzajPliku == 1 ? "JPK_V7M" : p_iRodzajPliku == 2 ? "JPK_FA" : "JPK_MAG";
            // p_strMagazyn must not be null because it is trimmed. The suffix is added only when
            // the trimmed name is not empty.
            Text = Napisy.Napis("Podgląd pliku") + " " + Rodzaj + (p_strMagazyn.Trim().Length > 0 ? " - " + p_strMagazyn.Trim() : string.Empty);
            tcTabele.TabPages.Clear();
            foreach (DataTable Tabela in p_dsPlik.Tables)
            {
                TabPage Strona = new TabPage(Tabela.TableName);
                DataGridView Siatka = new DataGridView();
                Siatka.Dock = DockStyle.Fill;
                // These settings stop the grid from editing, adding or deleting rows of the bound
                // table.
                Siatka.ReadOnly = true;
                Siatka.AllowUserToAddRows = false;
                Siatka.AllowUserToDeleteRows = false;
                Siatka.DataSource = Tabela;
                Strona.Controls.Add(Siatka);
                tcTabele.TabPages.Add(Strona);
            }
        }

        private void InitializeComponent()
        {
            this.tcTabele = new TabControl();
            this.panPrzyciski = new Panel();
            this.btnZapisz = new BtnButton();
            this.btnAnuluj = new BtnButton();
            this.panPrzyciski.SuspendLayout();
            this.SuspendLayout();
            this.tcTabele.Dock = DockStyle.Fill;
            this.tcTabele.Name = "tcTabele";
            this.panPrzyciski.Dock = DockStyle.Bottom;
            this.panPrzyciski.Height = 48;
            this.panPrzyciski.Name = "panPrzyciski";
            this.panPrzyciski.Controls.Add(this.btnZapisz);
            this.panPrzyciski.Controls.Add(this.btnAnuluj);
            this.btnZapisz.Name = "btnZapisz";
            this.btnZapisz.Text = Napisy.Napis("Zapisz");
            this.btnZapisz.DialogResult = DialogResult.OK;
            this.btnZapisz.Size = new Size(120, 36);
            this.btnZapisz.Location = new Point(8, 6);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Text = Napisy.Napis("Anuluj");
            this.btnAnuluj.DialogResult = DialogResult.Cancel;
            this.btnAnuluj.Size = new Size(120, 36);
            this.btnAnuluj.Location = new Point(136, 6);
            this.AcceptButton = this.btnZapisz;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new Size(900, 560);
            this.Controls.Add(this.tcTabele);
            this.Controls.Add(this.panPrzyciski);
            this.Name = "FrmPodgladJPK";
            this.panPrzyciski.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
