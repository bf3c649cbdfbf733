/*
 * Fills a stay-type selection list from DanePobraneKlasa.RodzajePobytu.Pobyty, which is already in
 * memory, so no connection is needed. Start does nothing in the designer. Otherwise it sets the
 * header on every call, and it loads rows and sets the enabled state only while the list is empty.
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
    public partial class ListaWyboruRodzajuPobytu : ListaWyboruBazowa
    {

        public ListaWyboruRodzajuPobytu()
        {
            InitializeComponent();
        }


        public void Start()
        {
            // Returning here in the designer keeps the shared stay-type data from being read at
            // design time.
            if (this.DesignMode)
            {
                return;
            }

            this.Naglowek = Napisy.Napis("Rodzaje pobytu");

            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
            {
                return;
            }

            if (DanePobraneKlasa.RodzajePobytu.Pobyty.Count > 0)
            {
                // Column 0 is taken as the ID and column 1 as the name, converted through
                // WalkaZNullami, so the table's column order matters.
                foreach (DataRow RekordTabeli in DanePobraneKlasa.RodzajePobytu.Pobyty.Rows)
                {
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow
                        (
                        WalkaZNullami.Int2Int(RekordTabeli[0]),
                        WalkaZNullami.String2String(RekordTabeli[1]),
                        false,
                        0
                        );
                }
            }


            // A single stay type, or none, leaves nothing to pick, so the control is disabled.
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
