/*
 * Shows the fiscal printer's unique number (read-only) and a license key prefilled from the
 * database, and checks the entered key against that number before storing it. The constructor
 * builds the controls, applies the given size and position, then calls Start to fill both fields,
 * leaving a field empty if reading it throws. Zatwierdź validates, checks and saves the key,
 * closing with OK only when the save succeeds; Anuluj closes with Cancel.
 */
using Bazowe;
using DrukarkaFiskalna;
using Kontrolki;
using Licencja;
using Narzedzia;
using System;
using System.Windows.Forms;
using SQLDostep;

namespace DanePobrane
{
    /// <summary>
    /// Formularz do wprowadzenia licencji
    /// </summary>
    public partial class FrmPOSLicencjaLite : FrmEkranPosowy
    {
        /// <summary>
        /// Konstruktor formularza
        /// </summary>
        /// <param name="Wysokosc">Wysokość formularza</param>
        /// <param name="Szerokosc">Szerokość formularza</param>
        /// <param name="Lewo">Lewa krawędź formularza</param>
        /// <param name="Szczyt">Górna krawędź formularza</param>
        public FrmPOSLicencjaLite(int Wysokosc, int Szerokosc, int Lewo, int Szczyt)
        {
            InitializeComponent();
            // With a debugger attached the form is not kept above other windows, so the debugger
            // stays reachable.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                this.TopMost = false;
            }
            this.Height = Wysokosc;
            this.Width = Szerokosc;
            this.Left = Lewo;
            this.Top = Szczyt;

            Start();
        }

        private void Start()
        {
            try
            {
                // If reading the number throws, the field stays empty, and btnZatwierdz_Click then
                // refuses to continue.
                tbNrUnikatowy.Text = NumeryUnikatowe.NumerUnikatowyDF1;
            }
            catch
            {
                tbNrUnikatowy.Text = string.Empty;
            }

            try
            {
                tbKluczLicencji.Text_Control = SqlKomendy.PobierzLicencjeLite(new SqlPolaczenie());
            }
            catch
            {
                tbKluczLicencji.Text_Control = string.Empty;
            }
        }

        private void btnZatwierdz_Click(object sender, EventArgs e)
        {
            if (tbNrUnikatowy.Text.Trim().Length == 0)
            {
                MBoxPOSChef.Show("Nie udało się odczytać numeru unikatowego drukarki fiskalnej", MessageBoxIcon.Error);
                return;
            }

            if (tbKluczLicencji.Text_Control.Trim().Length == 0)
            {
                MBoxPOSChef.Show("Nie wprowadzono klucza licencji", MessageBoxIcon.Error);
                return;
            }

            // Both dates start 1000 days before today and go by ref to OdczytLicencji; this method
            // does not read them afterwards.
            DateTime data1 = DateTime.Today.AddDays(-1000);
            DateTime data2 = DateTime.Today.AddDays(-1000);

            // The check uses trimmed key and number, while ZapiszLicencje stores the key text as
            // typed.
            bool odczyt = Lite.OdczytLicencji(tbKluczLicencji.Text_Control.Trim(), tbNrUnikatowy.Text.Trim(), ref data1, ref data2);

            if (!odczyt)
            {
                MBoxPOSChef.Show("Numer licencji niepoprawny", MessageBoxIcon.Error);
                return;
            }


            // If saving fails the form stays open without a message, so the user can retry or
            // cancel.
            if (ZapiszLicencje())
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private bool ZapiszLicencje()
        {
            // Any result above zero counts as saved; zero or less returns false.
            if (SqlKomendy.ZapiszLicencjeLite(new SqlPolaczenie(), tbKluczLicencji.Text_Control) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

    }
}
