/*
 * Loads the item features returned by SqlKomendy.ARC_ArtykulyCechy_Lista into the inherited value
 * list, sets the header and enables the control only when there is a real choice. Start loads the
 * rows once. After the list holds rows, later calls return at once. Dispose releases the
 * components container created in InitializeComponent before handing over to the base class.
 */
using Narzedzia;
using Zestawienia;
using Zestawienia.DataSety;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SQLDostep;


namespace DanePobrane
{
    /// <summary>
    /// Lista wyboru
    /// </summary>
    public class ListaWyboruCech: ListaWyboruBazowa
    {
        #region Procedury wewnêtrzne
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Tworzy instancjê obiektu ListaWyboru
        /// </summary>
        public ListaWyboruCech()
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
            // Pobranie danych
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
            {
                // Rows already present mean Start has run, so returning here stops the query from
                // running again and the entries from being added twice.
                return;
            }
            DataSet DS;

            DS = SqlKomendy.ARC_ArtykulyCechy_Lista(Polaczenie);
            if (DS.Tables.Count > 0)
            {
                foreach (DataRow rr in DS.Tables[0].Rows)
                {
                    // Each result row becomes one entry from its ARC_ID and ARC_Nazwa columns. A
                    // DBNull in ARC_ID makes Convert.ToInt32 throw.
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow
                        (Convert.ToInt32(rr["ARC_ID"]), Convert.ToString(rr["ARC_Nazwa"]), false, 0);
                }
            }
            // Nag³ówek
            Naglowek = Narzedzia.Napisy.Napis("Cechy");
            // Zero or one entry leaves nothing to pick between, so the control is disabled. Two or
            // more enable it.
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

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
