/*
 * Fills the inherited value list with discount forms taken from the in-memory FRB_FormyRabatowania
 * table of DanePobraneKlasa.FormyRabatowania, not from a query. It then enables the control only
 * when two or more forms exist. Dispose releases the components container, then defers to the base
 * class.
 */
using Narzedzia;
using Zestawienia;
using Zestawienia.DataSety;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DanePobrane;

namespace DanePobrane
{
    /// <summary>
    /// Lista wyboru
    /// </summary>
    public class ListaWyboruRabatu : ListaWyboruBazowa
    {
        #region Procedury wewnêtrzne
        private System.ComponentModel.IContainer components;


        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        /// <summary>
        /// Tworzy instancjê obiektu ListaWyboru
        /// </summary>
        public ListaWyboruRabatu()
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
            // Nag³ówek
            Naglowek = Narzedzia.Napisy.Napis("Formy rabatowania");

            // The header is assigned above this check, so it is set on every call, while the
            // entries are added only on the first call with an empty list.
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
            {
                return;
            }
            // Pobranie danych

            foreach (DSFormyRabatowania.FRB_FormyRabatowaniaRow rr in DanePobraneKlasa.FormyRabatowania.FRB_FormyRabatowania)
            {
                // The typed row supplies FRB_ID and FRB_Nazwa directly, so no conversion is needed
                // here.
                dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(rr.FRB_ID, rr.FRB_Nazwa,false,0);
            }
            // With zero or one form there is nothing to choose, so the control is disabled.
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
    }
}
