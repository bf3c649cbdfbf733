/*
 * Fills the inherited selection list with every row of the article query, using VART_ARTID as the
 * key and VART_Nazwa as the text. Start is called after construction. It sets the header first and
 * then loads rows only if the list is still empty, so a repeated call refreshes the header without
 * querying again. The control ends up enabled only when there is an actual choice.
 */
using System;

namespace DanePobrane
{
    public class ListaWyboruArtykulu : ListaWyboruBazowa
    {
        private System.ComponentModel.IContainer components = null;

        public ListaWyboruArtykulu()
        {
            InitializeComponent();
        }

        // funkcja ladujaca liste artykulow
        public void Start(Narzedzia.SqlPolaczenie Polaczenie)
        {
            // The header is set before the early return, so it is applied on every call, even when
            // the list is already loaded.
            this.Naglowek = Narzedzia.Napisy.Napis("Artykuły");

            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0) return;
            System.Data.DataSet Dane = SQLDostep.SqlKomendy.ArtykulyListaWszystkich(Polaczenie);
            if(Dane.Tables.Count>0)
                foreach (System.Data.DataRow row in Dane.Tables[0].Rows)
                    this.dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(
                        Convert.ToInt32(row["VART_ARTID"]),
                        Convert.ToString(row["VART_Nazwa"]),
                        false,
                        0);




            // With fewer than two entries (zero or one) there is nothing to choose, so the control
            // is disabled.
            if (this.dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count < 2)
                this.Enabled = false;
            else
                this.Enabled = true;

            this.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
