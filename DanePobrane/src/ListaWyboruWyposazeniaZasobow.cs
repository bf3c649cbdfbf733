/*
 * Fills a resource-equipment selection list from a database query, skipping rows whose name is
 * empty. The header is set once in the constructor. Start does nothing in the designer or once the
 * list has entries. An empty or missing result disables the control and returns before filling.
 */
#region using
using System;
using System.Data;
using System.Windows.Forms;
using Narzedzia;
using SQLDostep;
#endregion

namespace DanePobrane
{
    public partial class ListaWyboruWyposazeniaZasobow : ListaWyboruBazowa
    {
        public ListaWyboruWyposazeniaZasobow()
        {
            InitializeComponent();

            // Setting the header here means it is in place even when Start returns early or never
            // runs.
            this.Naglowek = Napisy.Napis("Wyposażenie zasobów");
        }

        public void Start()
        {
            if (this.DesignMode)
            {
                return;
            }
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
            {
                return;
            }
                
            // A new SqlPolaczenie is created for this query instead of a connection being passed
            // in.
            DataSet Dane = SqlKomendy.PobierzWyposazenieZasobow(new SqlPolaczenie());
            // A null result, no table or no rows disables the list and returns without a refresh.
            // The list stays empty, so the next Start call queries again.
            if (Dane == null ||Dane.Tables.Count < 1 || Dane.Tables[0].Rows.Count < 1)
            {
                this.Enabled = false;
                return;
            }

            if (Dane.Tables.Count > 0)
            {
                foreach (DataRow RekordTabeli in Dane.Tables[0].Rows)
                {
                    string Nazwa = WalkaZNullami.String2String(RekordTabeli["ZWY_Nazwa"]);
                    // Rows with an empty name are skipped, so the list can hold fewer entries than
                    // the data set; for example, three rows with one empty name give two entries.
                    if (Nazwa.Length >= 1)
                    {
                        dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow
                            (
                            WalkaZNullami.Int2Int(RekordTabeli["ZWY_ID"]),
                            Nazwa,
                            false,
                            0
                            );
                    }
                }
            }
            // The count is taken after filtering; for example, two rows where one name is empty
            // give one entry and a disabled list.
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count < 2)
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
