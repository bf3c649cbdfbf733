/*
 * Fills a location selection list from a query filtered by the logged-in employee's ID, optionally
 * starting with a whole-company entry that has ID 0. Visibility follows
 * DanePobraneKlasa._CzySiecLokali on every call. The rows, header and enabled state are set only
 * by a call that finds the list empty.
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
    public partial class ListaWyboruLokali : ListaWyboruBazowa
    {
        #region Właściwości

            /// <summary>
            /// This is read only while the list is being filled, so it must be set before the first
            /// Start call; changing it afterwards does not alter an already filled list.
            /// </summary>
            public bool CzyDodacPustyLokal = false;

        #endregion

        public ListaWyboruLokali()
        {
            InitializeComponent();
        }


        public void Start(SqlPolaczenie Polaczenie)
        {
            // This is set before the early return, so visibility is refreshed on every call even
            // when the rows are already loaded.
            this.Visible = DanePobraneKlasa._CzySiecLokali;

            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
            {
                return;
            }
            
            DataSet Lokale = SqlKomendy.WyborLokali(Polaczenie, ZalogowanyUzytkownik.IDPracownika);
            if (Lokale.Tables.Count > 0)
            {
                // The ID-0 entry is added only when the query returned a table, and it comes
                // before the location rows.
                if (this.CzyDodacPustyLokal)
                {
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow
                        (
                        0,
                        Napisy.Napis("Cała firma"),
                        false,
                        0
                        );
                }

                // Columns are read by position: the first is the ID, the second the name, and the
                // third becomes the last row value. The query's column order must therefore stay
                // fixed.
                foreach (DataRow vLokal in Lokale.Tables[0].Rows)
                {
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow
                        (
                        Convert.ToInt32(vLokal.ItemArray[0]),
                        Convert.ToString(vLokal.ItemArray[1]),
                        false,
                        Convert.ToInt32(vLokal.ItemArray[2])
                        );
                }
            }
            this.Naglowek = Napisy.Napis("Lokale");
            // The optional ID-0 entry counts here, so with it a single location gives Count 2 and
            // the list stays enabled.
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count < 2)
            {
                this.Enabled = false;
            }
            else
            {
                this.Enabled = true;
            }
            
            this.Refresh  ();
        }

    }
}
