/*
 * A selection list of the distinct floor numbers found in DanePobraneKlasa.Zasoby.ZAS_Zasoby, each
 * with its number as text. The header is set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Narzedzia;

namespace DanePobrane
{
    public class ListaWyboruPieterZasobow : ListaWyboruBazowa
    {
        private System.ComponentModel.IContainer components = null;

        public ListaWyboruPieterZasobow()
        {
            InitializeComponent();
            Naglowek = Napisy.Napis("Piętra zasobów");
        }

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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        public void Start()
        {
            // In the designer, no rows are loaded.
            if (this.DesignMode)
            {
                return;
            }
            // The list is loaded only once; later calls return here.
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
            {
                return;
            }
            List<byte> ListaPieter = new List<byte>();
            // ListaPieter keeps each floor once, in the order it is first met. Resources on floors
            // 2, 1 and 2 give rows 2 and 1.
            foreach (Zestawienia.DataSety.DSZasoby.ZAS_ZasobyRow W in DanePobraneKlasa.Zasoby.ZAS_Zasoby)
            {
                if (!ListaPieter.Contains(W.ZAS_NumerPietra))
                {
                    ListaPieter.Add(W.ZAS_NumerPietra);
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(W.ZAS_NumerPietra, W.ZAS_NumerPietra.ToString(), false, 0);
                }
            }
            // Fewer than two floors leaves nothing to choose, so the control is disabled.
            this.Enabled = dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count >= 2;
            this.Refresh();
        }
    }
}
