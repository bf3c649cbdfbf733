/*
 * Loads workstations returned by SqlKomendy.WyborStanowiska into the inherited value list, sets
 * the header and enables the control only when at least two workstations are listed. Start queries
 * the database only while the list is empty, so repeated calls neither re-query nor duplicate
 * entries. Dispose releases the components container created in InitializeComponent before the
 * base disposal.
 */
using Narzedzia;
using Zestawienia;
using Zestawienia.DataSety;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SQLDostep;


namespace DanePobrane
{
    /// <summary>
    /// Lista wyboru
    /// </summary>
    public class ListaWyboruStanowiska : ListaWyboruBazowa
    {
        #region Procedury wewnêtrzne
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Tworzy instancjê obiektu ListaWyboru
        /// </summary>
        public ListaWyboruStanowiska()
        {
            InitializeComponent();
        }
        #endregion

        #region Metody publiczne
        /// <summary>
        /// Za³adowanie listy
        /// </summary>
        public void Start(SqlPolaczenie Polaczenie)
        {

            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
            {
                // An already filled list ends the call here, before the query runs.
                return;
            }
            // Pobranie danych

            DataSet DS;

            DS = SqlKomendy.WyborStanowiska(Polaczenie);
            if (DS.Tables.Count > 0)
            {
                foreach (DataRow rr in DS.Tables[0].Rows)
                {
                    // STA_ID is converted to int and STA_Nazwa to string. A DBNull id throws in
                    // Convert.ToInt32, while a DBNull name becomes an empty string.
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow
                        (Convert.ToInt32(rr[ "STA_ID" ]), Convert.ToString(rr[ "STA_Nazwa" ]), false, 0);
                }
            }
            // Nag³ówek
            Naglowek = Narzedzia.Napisy.Napis("Stanowiska");
            // Fewer than two entries disable the control.
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count < 2)
            {
                Enabled = false;
            }
            else
            {
                Enabled = true;
            }

            Refresh();
        }
        #endregion

        #region Metody chronione

        /// <summary>
        /// The container is disposed only when disposing is true and InitializeComponent has
        /// created it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
