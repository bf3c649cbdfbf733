/*
 * Loads document types into the inherited selection list, with key and text from the first two
 * result columns and 0 as the last row value. The query runs only while the list is empty. A call
 * on a filled list returns at once, before the header and enabled state are set.
 */
using System;

namespace DanePobrane
{
    public class ListaWyboruRodzajuDokumentu : ListaWyboruBazowa
    {
        private System.ComponentModel.IContainer components = null;

        public ListaWyboruRodzajuDokumentu()
        {
            InitializeComponent();
        }

        // funkcja ladujaca liste rodzajow dokumentow
        public void Start(Narzedzia.SqlPolaczenie Polaczenie)
        {
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0) return;


            System.Data.DataSet Dane = SQLDostep.SqlKomendy.WyborRodzajuDokumentow(Polaczenie);
            if (Dane.Tables.Count > 0)
                foreach (System.Data.DataRow row in Dane.Tables[0].Rows)
                    this.dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(
                        Convert.ToInt32(row.ItemArray[0]),
                        Convert.ToString(row.ItemArray[1]),
                        false,
                        0);


            // The header is set only on the call that loads data, after the rows are added.
            this.Naglowek = Narzedzia.Napisy.Napis("Rodzaje dokumentów");
            // A single document type or none disables the control, since there is no choice to
            // make.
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
