/*
 * Modal dialog for translating text. Pokaz fills the source box and the target language, then
 * shows the form. The translate button sends the source text and the chosen language code to
 * Tlumaczenie.Przetlumacz and shows the result. The OK button closes with DialogResult.OK, so the
 * caller can then read WynikTlumaczenia.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Narzedzia
{
	/// <summary>
	/// Summary description for FrmTlumaczenieTekstow.
	/// </summary>
	public partial class FrmTlumaczenieTekstow : Kontrolki.FrmFormDialog
	{

		public FrmTlumaczenieTekstow()
		{
            InitializeComponent();
                        
            this.Text = Napisy.Napis("Tłumaczenie");

            this.lLabel1.Text = Napisy.Napis(this.lLabel1.Text);
            this.btnButton1.Text = Napisy.Napis(this.btnButton1.Text);
            this.btnOK.Text = Napisy.Napis(this.btnOK.Text);

            // The lookup shows the Nazwa column and stores the matching Skrot value as EditValue,
            // which Pokaz sets and btnOK_Click reads.
            this.glJezyk.Properties.DataSource = Tlumaczenie.ListaJezykow.Tables[0];
        }

        public DialogResult Pokaz(string Wejscie, string Jezyk)
        {
            this.rbZrodlo.Text = Wejscie;
            this.glJezyk.EditValue = Jezyk;
            
            this.rbZrodlo.Refresh();
            return this.ShowDialog();
        }

        public string WynikTlumaczenia
        {
            get
            {
                return this.rbWynik.Text;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string wynik = Tlumaczenie.Przetlumacz(this.rbZrodlo.Text,   WalkaZNullami.String2String(this.glJezyk.EditValue));

            // An empty translation leaves the earlier result in place.
            if (wynik.Length > 0)
            {
                this.rbWynik.Text = wynik;
                this.rbWynik.Refresh();
            }
        }

        private void btnButton1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


	}
}
