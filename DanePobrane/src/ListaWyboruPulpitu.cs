/*
 * A selection list headed "Pulpity" that Start fills once from the first table returned by
 * SqlKomendy.ListaPulpitow. Rows are built from the PUL_ID and PUL_Nazwa columns, each added
 * unticked with 0 as the last value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Narzedzia;
using DevExpress.XtraGrid.Views.Card;
using Zestawienia;

namespace DanePobrane
{
    public class ListaWyboruPulpitu : ListaWyboruBazowa
    {
        private System.ComponentModel.IContainer components = null;

        public ListaWyboruPulpitu()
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
            Naglowek = Napisy.Napis("Pulpity");
            // A repeat call only resets the header; already loaded rows are kept.
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
            {
                return;
            }
            System.Data.DataSet DaneProcedurOdp = SQLDostep.SqlKomendy.ListaPulpitow(Polaczenie);

            if (DaneProcedurOdp.Tables.Count > 0)
            {
                foreach (DataRow wiersz in DaneProcedurOdp.Tables[0].Rows)
                {
                    // Columns are read by name here, so the query result must include PUL_ID and
                    // PUL_Nazwa.
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(Convert.ToInt32(wiersz["PUL_ID"]), Convert.ToString(wiersz["PUL_Nazwa"]), false, 0);
                }
            }
            // With fewer than two entries there is nothing to choose, so the control is disabled.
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
