/*
 * A selection list headed "Grupy kontrahentów" that Start fills once from the first table returned
 * by SqlKomendy.WyborKOG. The first column becomes the int ID and the second the text, each added
 * unticked with 0 as the last value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Narzedzia;

namespace DanePobrane
{
    public class ListaWyboruKOG : ListaWyboruBazowa
    {
        private System.ComponentModel.IContainer components = null;

        public ListaWyboruKOG()
        {
            InitializeComponent();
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
        }

        public void Start(SqlPolaczenie Polaczenie)
        {
            Naglowek = Napisy.Napis("Grupy kontrahentów");
            // A repeat call only resets the header and leaves the loaded rows alone.
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
            {
                return;
            }
            System.Data.DataSet DaneProcedurOdp = SQLDostep.SqlKomendy.WyborKOG(Polaczenie);

            if (DaneProcedurOdp.Tables.Count > 0)
            {
                foreach (DataRow wiersz in DaneProcedurOdp.Tables[0].Rows)
                {
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(Convert.ToInt32(wiersz.ItemArray[0]), Convert.ToString(wiersz.ItemArray[1]), false, 0);
                }
            }
            // With fewer than two groups there is nothing to choose, so the control is disabled.
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count < 2)
            {
                this.Enabled = false;
            }
            else
            {
                this.Enabled = true;
            }
            this.Refresh();
        }
    }
}
