/*
 * Loads kinds of information into the inherited selection list, taking key and text from the first
 * two columns of the query result by position. The header is set on every call. The query runs
 * only while the list is empty, so repeated calls do not duplicate rows.
 */
using System;

namespace DanePobrane
{
    public class ListaWyboruRodzajuInformacji : ListaWyboruBazowa
    {
        private System.ComponentModel.IContainer components = null;

        public ListaWyboruRodzajuInformacji()
        {
            InitializeComponent();
        }

        // funkcja ladujaca liste rodzaju informacji
        public void Start(Narzedzia.SqlPolaczenie Polaczenie)
        {
            this.Naglowek = Narzedzia.Napisy.Napis("Rodzaj informacji");
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0) return;


            System.Data.DataSet Dane = SQLDostep.SqlKomendy.WyborRodzajuInformacji(Polaczenie);
            // If the data set has no tables, the list stays empty and the check below disables the
            // control.
            if (Dane.Tables.Count > 0)
                foreach (System.Data.DataRow row in Dane.Tables[0].Rows)
                    this.dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(
                        Convert.ToInt32(row.ItemArray[0]),
                        Convert.ToString(row.ItemArray[1]),
                        false,
                        0);

            // For example, one loaded row gives Count 1, which is under 2, so Enabled becomes
            // false.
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
