/*
 * Loads sales points into the inherited selection list, using the first three result columns by
 * position as key, text and a numeric row value. The early return comes before the header and the
 * enabled state are set. A second call on a filled list therefore leaves both exactly as the first
 * call set them.
 */
using System;

namespace DanePobrane
{
    public class ListaWyboruKasECR : ListaWyboruBazowa
    {
        private System.ComponentModel.IContainer components = null;

        public ListaWyboruKasECR()
        {
            InitializeComponent();
        }

        public void Start(Narzedzia.SqlPolaczenie Polaczenie)
        {
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0) return;

            System.Data.DataSet Dane = SQLDostep.SqlKomendy.WyborPunktowSprzedazyECR(Polaczenie);
            // The third column goes into the fourth row argument, where the article and operator
            // lists pass 0. Convert.ToInt32 throws on a value it cannot convert.
            if (Dane.Tables.Count > 0)
                foreach (System.Data.DataRow row in Dane.Tables[0].Rows)
                    this.dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(
                        Convert.ToInt32(row.ItemArray[0]),
                        Convert.ToString(row.ItemArray[1]),
                        false,
                        Convert.ToInt32(row.ItemArray[2]));


            this.Naglowek = Narzedzia.Napisy.Napis("Stanowiska sprzedaży");
            // Enabled only with two or more entries.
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
