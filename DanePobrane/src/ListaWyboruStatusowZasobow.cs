/*
 * Loads resource statuses into a selection list whose header is set in the constructor. Start does
 * nothing at design time or once values are loaded. It disables the list when the query returns
 * nothing, and adds each status that has a non-empty name, with zero as its last value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SQLDostep;

using Narzedzia;

namespace DanePobrane
{
    public class ListaWyboruStatusowZasobow : ListaWyboruBazowa
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Starts empty and is replaced by the query result in Start.
        /// </summary>
        private DataSet dsStatusyZasobu = new DataSet();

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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        public ListaWyboruStatusowZasobow()
        {
            InitializeComponent();
            Naglowek = Narzedzia.Napisy.Napis("Statusy zasobów");
        }

        public void Start()
        {
            // At design time no query runs.
            if (this.DesignMode) return;
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0) return;

            dsStatusyZasobu = SqlKomendy.ListaStatusowZasobu(new SqlPolaczenie());
            // A null result, a missing table or an empty first table disables the list before any
            // rows are added.
            if ((dsStatusyZasobu == null) || (dsStatusyZasobu.Tables.Count < 1) || (dsStatusyZasobu.Tables[0].Rows.Count < 1))
            {
                Enabled = false;
                return;
            }

            string Temp = string.Empty;
            foreach (DataRow drWiersz in dsStatusyZasobu.Tables[0].Rows)
            {
                Temp = WalkaZNullami.String2String(drWiersz["ZST_Nazwa"]);
                // Statuses whose converted name is empty are skipped.
                if (Temp.Length >= 1)
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(WalkaZNullami.Int2Int(drWiersz["ZST_ID"]), Temp, false, 0);
            }

            // Fewer than two usable statuses, for example after skipping blank names, leave the
            // list disabled.
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count < 2)
                Enabled = false;
            else
                Enabled = true;
            Refresh();
        }

    }
}
