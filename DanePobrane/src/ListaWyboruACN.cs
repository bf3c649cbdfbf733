/*
 * Loads the logged-in employee's price analyses from a SQL function into the inherited
 * dsProstaLista list, then sets the header and enables the control only when at least two entries
 * exist. Call Start after construction with a connection; later calls do nothing once rows are
 * loaded.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DanePobrane
{
    public class ListaWyboruACN : ListaWyboruBazowaLong 
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
                if (disposing && components != null)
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

        public ListaWyboruACN()
        {
            InitializeComponent();
        }
        #region Dane
        public void Start(Narzedzia.SqlPolaczenie Polaczenie)
        {
            // Returning early keeps repeated Start calls from adding the same rows twice.
            if (dsProstaLista.Lista.Rows.Count > 0) //jeżeli wcześniej załadowano ten panel z danymi
            { return; }
            // The query always uses the fixed window from 2001-01-01 to 2049-01-01.
            DataSet ds = SQLDostep.SqlKomendy.fnACN_Lista(Polaczenie,ZalogowanyUzytkownik.IDPracownika, new System.DateTime(2001, 1, 1), new System.DateTime(2049, 1, 1)); //wypełnia dataset wynikiem procedury
            if (ds.Tables.Count > 0) //jeżli tabela istnieje
            {
                    foreach (DataRow wiersz in ds.Tables[0].Rows) //przeglada po kolei wszystkie wiersze w tabli
                    {
                        // ACN_ID is converted to long for the base list's key, and every row is
                        // added with false as its third argument.
                        dsProstaLista.Lista.AddListaRow(System.Convert.ToInt64(wiersz["ACN_ID"]), System.Convert.ToString(wiersz["ACN_Opis"]), false);
                    }
            }
            Naglowek = Narzedzia.Napisy.Napis("Analiza cen");

            //logika pracy formatki
            if (dsProstaLista.Lista.Rows.Count < 2)
            {
                // With one row or none, the control is disabled, so one returned analysis leaves
                // nothing to choose.
                this.Enabled = false;
            }
            else
            {
                this.Enabled = true;
            }
            this.Refresh();//wymusza na formati przerysowanie danych
        }
        #endregion
    }
}
