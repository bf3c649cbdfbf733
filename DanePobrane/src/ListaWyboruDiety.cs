/*
 * Loads diets from the database into a selection list built on a shared base list, then shows or
 * enables that list depending on what it holds. Start must be called after construction. Later
 * calls skip loading once rows exist, but still reset visibility, the header and enabled state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Narzedzia;
using SQLDostep;

namespace DanePobrane
{
    public partial class ListaWyboruDiety : DanePobrane.ListaWyboruBazowa
    {
        public ListaWyboruDiety()
        {
            InitializeComponent();
        }

        public void Start(SqlPolaczenie Polaczenie)
        {
            this.Visible = DanePobraneKlasa._CzySiecLokali;
            this.Naglowek = Napisy.Napis("Diety");

            // sprawdzam czy mozna dodawac wartosci
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
                    return;
            
            System.Data.DataSet dane = SqlKomendy.PobierzDiety(Polaczenie);
            if (dane.Tables.Count > 0)
            {
                foreach (System.Data.DataRow wiersz in dane.Tables[0].Rows)
                {
                    // Each result row gives a short id from column 0 and display text from column
                    // 2; the last two fields are always false and 0.
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(
                        WalkaZNullami.Short2Short(wiersz.ItemArray[0]),
                        Convert.ToString(wiersz.ItemArray[2]), false, 0
                        );
                }
            }
            // With fewer than two diets, for example just one, there is nothing to choose, so the
            // list is disabled.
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
