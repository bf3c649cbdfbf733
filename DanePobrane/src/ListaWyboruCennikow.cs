/*
 * Fills a price-list selection list from the price lists already held in DanePobraneKlasa.Cenniki,
 * using the CEN_ID and CEN_Nazwa columns of the first table. It then sets the header text and
 * enables the list only when there is a real choice to make.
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
    public partial class ListaWyboruCennikow : ListaWyboruBazowa
    {
        public ListaWyboruCennikow()
        {
            InitializeComponent();
        }

        public void Start(SqlPolaczenie Polaczenie)
        {

            // A non-empty list means an earlier call already filled it, so returning here keeps
            // every price list from being added twice; the header and enabled state are then left
            // as they were.
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
            {
                return;
            }

            DataSet Cenniki = DanePobraneKlasa.Cenniki;
            if (Cenniki.Tables.Count > 0)
            {
                foreach (DataRow vLokal in Cenniki.Tables[0].Rows)
                {
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow
                        (
                        Convert.ToInt32(vLokal["CEN_ID"]),
                        Convert.ToString(vLokal["CEN_Nazwa"]),
                        false,
                        0
                        );
                }
            }
            
            this.Naglowek = Napisy.Napis("Cenniki");

            // Zero or one entry leaves nothing to choose, so the control is disabled; for example,
            // a single price list gives Count 1 and Enabled false.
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
