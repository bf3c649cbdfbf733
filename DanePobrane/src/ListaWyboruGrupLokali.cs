/*
 * Loads location groups into the inherited selection list, reading the key and text from the first
 * two result columns by position. Visibility follows DanePobraneKlasa._CzySiecLokali on every
 * call, and so does the header. The query itself runs only while the list is still empty.
 */
using System;

namespace DanePobrane
{
    public class ListaWyboruGrupLokali : ListaWyboruBazowa
    {
        private System.ComponentModel.IContainer components = null;

        public ListaWyboruGrupLokali()
        {
            InitializeComponent();
        }

        public void Start(Narzedzia.SqlPolaczenie Polaczenie)
        {
            this.Visible = DanePobraneKlasa._CzySiecLokali;
            this.Naglowek = Narzedzia.Napisy.Napis("Grupy lokali");

            // A non-empty list means an earlier call already loaded it; returning here keeps rows
            // from being added twice.
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0) return;
            System.Data.DataSet Dane = SQLDostep.SqlKomendy.WyborGrupLokali(Polaczenie);
            if(Dane.Tables.Count>0)
                foreach (System.Data.DataRow row in Dane.Tables[0].Rows)
                    this.dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(
                        Convert.ToInt32(row.ItemArray[0]),
                        Convert.ToString(row.ItemArray[1]),
                        false,
                        0);

            // One entry or none leaves nothing to choose, so the control is disabled.
            if(this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count<2)
                this.Enabled = false;
            else 
                this.Enabled = true; 

            this.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
