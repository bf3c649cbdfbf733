/*
 * Fills a selection list of sales stations from SqlKomendy.WyborPunktowSprzedazy. Each source row
 * gives an id, a text, a false flag and a fourth value. Only the first Start call loads data, and
 * the list is disabled when it has fewer than two entries.
 */
using System;

namespace DanePobrane
{
    /// <summary>
    /// Selection list of sales stations; the fourth row value is the station's group, so a group
    /// list can be its parent (WskazNadrzedny).
    /// </summary>
    public class ListaWyboruStanowiskSprzedazy : ListaWyboruBazowa
    {
        private System.ComponentModel.IContainer components = null;

        public ListaWyboruStanowiskSprzedazy()
        {
            InitializeComponent();
        }

        public void Start(Narzedzia.SqlPolaczenie Polaczenie)
        {
            // This guard makes Start idempotent. Rows loaded once are never reloaded or cleared
            // here.
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0) return;

            System.Data.DataSet Dane = SQLDostep.SqlKomendy.WyborPunktowSprzedazy(Polaczenie);
            // A null DataSet or one with no tables leaves the list empty, and the check below then
            // disables it.
            if (Dane != null && Dane.Tables.Count > 0)
                foreach (System.Data.DataRow row in Dane.Tables[0].Rows)
                    this.dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(
                        Convert.ToInt32(row.ItemArray[0]),
                        Convert.ToString(row.ItemArray[1]),
                        false,
                        Convert.ToInt32(row.ItemArray[2]));

            this.Naglowek = Narzedzia.Napisy.Napis("Stanowiska sprzedaży");
            // Two or more stations are needed for a real choice. One or none disables the control.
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
