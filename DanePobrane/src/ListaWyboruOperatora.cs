/*
 * Fills the inherited selection list with operators from one of two queries: Start uses the
 * general operator list and StartOperatorowHouseKeeping the housekeeping one. Both set the header
 * first, then return without querying if the list already has rows. Only the first of them called
 * on an instance fills the list; a later call of the other keeps the earlier rows.
 */
using System;

namespace DanePobrane
{
    public class ListaWyboruOperatora : ListaWyboruBazowa
    {
        private System.ComponentModel.IContainer components = null;

        public ListaWyboruOperatora()
        {
            InitializeComponent();
        }

        // funkcja ladujaca liste operatorow
        public void Start(Narzedzia.SqlPolaczenie Polaczenie)
        {
            this.Naglowek = Narzedzia.Napisy.Napis("Operatorzy");

            // The emptiness check guards against duplicate rows when Start is called again.
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0) return;
            System.Data.DataSet Dane = SQLDostep.SqlKomendy.WyborOperatorow(Polaczenie);
            // Columns are read by position: the first is the key and the second the text; the
            // fourth argument is fixed at 0.
            if (Dane.Tables.Count > 0)
                foreach (System.Data.DataRow row in Dane.Tables[0].Rows)
                    this.dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(
                        Convert.ToInt32(row.ItemArray[0]),
                        Convert.ToString(row.ItemArray[1]),
                        false,
                        0);




            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count < 2)
                this.Enabled = false;
            else
                this.Enabled = true;

            this.Refresh();
        }






        // funkcja ladujaca liste operatorow housekeepingu
        public void StartOperatorowHouseKeeping(Narzedzia.SqlPolaczenie Polaczenie)
        {
            this.Naglowek = Narzedzia.Napisy.Napis("Operatorzy");

            // Because both methods share this check, calling this after Start leaves the general
            // operator list in place.
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0) return;
            System.Data.DataSet Dane = SQLDostep.SqlKomendy.WyborOperatorowHouseKeepingu(Polaczenie);
            if (Dane.Tables.Count > 0)
                foreach (System.Data.DataRow row in Dane.Tables[0].Rows)
                    this.dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(
                        Convert.ToInt32(row.ItemArray[0]),
                        Convert.ToString(row.ItemArray[1]),
                        false,
                        0);




            // Same rule as in Start: enabled only with at least two operators to choose from.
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
