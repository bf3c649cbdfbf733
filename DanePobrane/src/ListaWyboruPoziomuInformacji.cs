/*
 * Fills an information-level selection list from a database query the first time Start finds it
 * empty. Each row's first column becomes the ID and its second the display text. The header is set
 * on every call, before the early return, but the enabled state is recomputed only when the list
 * is filled.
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
    public partial class ListaWyboruPoziomuInformacji :ListaWyboruBazowa
    {
        public ListaWyboruPoziomuInformacji()
        {
            InitializeComponent();
        }


        public void Start(SqlPolaczenie Polaczenie)
        {

            this.Naglowek = Napisy.Napis("Poziom informacji");

            // An already filled list is kept as is, so repeated Start calls do not query again or
            // duplicate entries.
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
            {
                return;
            }
            
            DataSet Lokale = SqlKomendy.WyborPoziomuInformacji(Polaczenie);
            // If no table comes back, the list stays empty and the check below disables the
            // control.
            if (Lokale.Tables.Count > 0)
            {
                foreach (DataRow vLokal in Lokale.Tables[0].Rows)
                {
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow
                        (
                        Convert.ToInt32(vLokal.ItemArray[0]),
                        Convert.ToString(vLokal.ItemArray[1]),
                        false,
                        0
                        );
                }
            }
            // Fewer than two levels means there is nothing to choose; for example, one returned
            // row gives Count 1 and a disabled list.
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
