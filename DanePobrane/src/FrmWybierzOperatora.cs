/*
 * Modal dialog that lists operators from SqlKomendy.WyborOperatorow and returns the chosen login.
 * OK or a double-click on the list stores the selected row's OPR_Login, trimmed, in Wybrany and
 * closes with DialogResult.OK. Wyjdź clears Wybrany and closes with Cancel, so callers should
 * check the result of Pokaz before reading Wybrany.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Kontrolki;
using Narzedzia;
using SQLDostep;

namespace DanePobrane
{
    /// <summary>
    /// Wybór operatora z listy (do logowania zdalnego); Wybrany to login wskazanego operatora.
    /// </summary>
    public class FrmWybierzOperatora : FrmFormDialog
    {
        /// <summary>
        /// Login wybranego operatora (pusty - brak wyboru).
        /// </summary>
        public string Wybrany = string.Empty;

        private ListBox lbOperatorzy;
        private BtnButton btnOK;
        private BtnButton btnWyjdz;

        public FrmWybierzOperatora()
        {
            InitializeComponent();

            DataSet ds = SqlKomendy.WyborOperatorow(new SqlPolaczenie());
            // With no data the list stays empty, so OK can only show the 'Wskaż operatora' error.
            if (ds != null && ds.Tables.Count > 0)
            {
                // The members are set before DataSource so binding uses them from the start;
                // SelectedValue then yields OPR_Login and each row shows OpisPola.
                lbOperatorzy.DisplayMember = "OpisPola";
                lbOperatorzy.ValueMember = "OPR_Login";
                lbOperatorzy.DataSource = ds.Tables[0];
            }
        }

        /// <summary>
        /// A double-click on the list is wired to the same handler as OK.
        /// </summary>
        private void InitializeComponent()
        {
            lbOperatorzy = new ListBox();
            btnOK = new BtnButton();
            btnWyjdz = new BtnButton();
            SuspendLayout();

            lbOperatorzy.Location = new Point(12, 12);
            lbOperatorzy.Size = new Size(360, 260);
            lbOperatorzy.Name = "lbOperatorzy";
            lbOperatorzy.DoubleClick += new EventHandler(btnOK_Click);
            btnOK.Location = new Point(210, 280);
            btnOK.Size = new Size(80, 30);
            btnOK.Name = "btnOK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnWyjdz.Location = new Point(292, 280);
            btnWyjdz.Size = new Size(80, 30);
            btnWyjdz.Name = "btnWyjdz";
            btnWyjdz.Click += new EventHandler(btnWyjdz_Click);

            ClientSize = new Size(384, 322);
            Controls.AddRange(new Control[] { lbOperatorzy, btnOK, btnWyjdz });
            Name = "FrmWybierzOperatora";
            ResumeLayout(false);
        }

        protected override void Lokalizuj()
        {
            base.Lokalizuj();
            Text = Napisy.Napis("Wybierz operatora");
            btnOK.Text = Napisy.Napis("Wybierz");
            btnWyjdz.Text = Napisy.Napis("Wyjdź");
        }

        protected override IButtonControl PrzyciskZamykajacyFormatke
        {
            get { return btnWyjdz; }
        }

        public DialogResult Pokaz()
        {
            return ShowDialog();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when no row is selected, which includes an empty list.
            if (lbOperatorzy.SelectedValue == null)
            {
                MBox.PokazKomunikatBledu(Napisy.Napis("Wskaż operatora"));
                return;
            }
            // The login is trimmed, so stray spaces around the column value never reach Wybrany.
            Wybrany = Convert.ToString(lbOperatorzy.SelectedValue).Trim();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnWyjdz_Click(object sender, EventArgs e)
        {
            Wybrany = string.Empty;
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
