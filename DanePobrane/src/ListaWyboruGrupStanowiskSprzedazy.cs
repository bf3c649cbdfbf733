/*
 * Fills a selection list of sales station groups from the database the first time Start runs, and
 * sets its header text. The list is enabled only when at least two groups were loaded.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using SQLDostep;

using Narzedzia;

using Licencja;

namespace DanePobrane
{
    public class ListaWyboruGrupStanowiskSprzedazy : ListaWyboruBazowa
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public ListaWyboruGrupStanowiskSprzedazy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Uruchamianie listy wyboru grup stanowisk sprzedaży
        /// </summary>
        public void Start(SqlPolaczenie Polaczenie)
        {
            // Rows already present mean an earlier Start filled the list, so returning here stops
            // a second call from adding duplicates.
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
                return;

            DataSet dsGrupyMagazynow = SqlKomendy.WyborGrupPunktowSprzedazy(Polaczenie);
            if (dsGrupyMagazynow.Tables.Count > 0)
            {
                // Columns are read by position: the first becomes the int id, the second the shown
                // text, and the third the final int value of the row.
                foreach (DataRow drWiersz in dsGrupyMagazynow.Tables[0].Rows)
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(Convert.ToInt32(drWiersz.ItemArray[0]), Convert.ToString(drWiersz.ItemArray[1]), false, Convert.ToInt32(drWiersz.ItemArray[2]));
            }

            Naglowek = Narzedzia.Napisy.Napis("Grupy stanowisk sprzedaży");

            // With zero or one entry there is nothing to choose, so the list is disabled; for
            // example, one group gives Count 1 and Enabled false.
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count < 2)
                Enabled = false;
            else
                Enabled = true;
            Refresh();
        }

    }
}
