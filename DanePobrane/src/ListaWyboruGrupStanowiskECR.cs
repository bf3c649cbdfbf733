/*
 * Fills a selection list of ECR station groups from SqlKomendy.WyborGrupPunktowSprzedazyECR. Each
 * source row becomes a list entry of id, text, a false flag and a fourth value. The list is
 * disabled when it has fewer than two entries.
 */
using System;

namespace DanePobrane
{
    /// <summary>
    /// Selection list of the sales-station groups that hold cash registers (ECR); the parent of
    /// ListaWyboruKasECR, whose fourth row value is the station's group.
    /// </summary>
    public class ListaWyboruGrupStanowiskECR : ListaWyboruBazowa
    {
        private System.ComponentModel.IContainer components = null;

        public ListaWyboruGrupStanowiskECR()
        {
            InitializeComponent();
        }

        public void Start(Narzedzia.SqlPolaczenie Polaczenie)
        {
            // Start loads the data only once; later calls return at once, even if they pass
            // another connection.
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0) return;

            System.Data.DataSet Dane = SQLDostep.SqlKomendy.WyborGrupPunktowSprzedazyECR(Polaczenie);
            // Source columns 0, 1 and 2 map to id, text and the fourth value. Convert.ToInt32
            // throws on a non-numeric cell.
            if (Dane != null && Dane.Tables.Count > 0)
                foreach (System.Data.DataRow row in Dane.Tables[0].Rows)
                    this.dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(
                        Convert.ToInt32(row.ItemArray[0]),
                        Convert.ToString(row.ItemArray[1]),
                        false,
                        Convert.ToInt32(row.ItemArray[2]));

            this.Naglowek = Narzedzia.Napisy.Napis("Grupy stanowisk sprzedaży");
            // With zero or one entry there is nothing to choose, so the list is disabled. For
            // example, a single group gives Enabled = false.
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
