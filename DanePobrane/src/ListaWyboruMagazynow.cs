/*
 * Loads the warehouses for the logged-in employee into the inherited selection list, taking key,
 * text and a third numeric value by column position. The list is fetched once. Later calls return
 * at once, before the header and enabled state are set, so the first call decides both.
 */
using System;

namespace DanePobrane
{
    public class ListaWyboruMagazynow : ListaWyboruBazowa
    {
        private System.ComponentModel.IContainer components = null;

        public ListaWyboruMagazynow()
        {
            InitializeComponent();
        }

        public void Start(Narzedzia.SqlPolaczenie Polaczenie)
        {
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0) return;

            // The employee id is read only at load time. A later call, even under another login,
            // returns early and keeps the rows loaded first.
            System.Data.DataSet Dane = SQLDostep.SqlKomendy.WyborMagazynow(Polaczenie, ZalogowanyUzytkownik.IDPracownika, true);
            if(Dane.Tables.Count>0)
                foreach (System.Data.DataRow row in Dane.Tables[0].Rows)
                    this.dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(
                        Convert.ToInt32(row.ItemArray[0]),
                        Convert.ToString(row.ItemArray[1]),
                        false,
                        Convert.ToInt32(row.ItemArray[2]));


            this.Naglowek = Narzedzia.Napisy.Napis("Magazyny");
            // Fewer than two entries, for example a single warehouse, disables the control.
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count < 2)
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
