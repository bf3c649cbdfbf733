/*
 * Fills the inherited value list with document groups from SqlKomendy.WyborGrupDokumentow, chosen
 * by a document type argument. It then sets the header and enables the control when at least two
 * groups arrive. The rows load only on the first call with an empty list. Dispose frees the
 * components container before calling the base implementation.
 */
using Narzedzia;
using Zestawienia;
using Zestawienia.DataSety;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SQLDostep;


namespace DanePobrane
{
    /// <summary>
    /// ListaWyboru
    /// </summary>
    public class ListaWyboruGrupyDokumentow : ListaWyboruBazowa
    {
        #region Procedury wewnêtrzne
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        /// <summary>
        /// Konstruktor ListaWyboru
        /// </summary>
        public ListaWyboruGrupyDokumentow()
        {
            InitializeComponent();
        }
        #endregion

        #region Metody publiczne
        /// <summary>
        /// Za³adowanie listy
        /// </summary>
        public void Start(SqlPolaczenie Polaczenie,Byte TypDokumentu)
        {

            // A filled list means an earlier call already loaded it. A second call with a
            // different TypDokumentu does not reload, so the first type's groups stay.
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
            {
                return;
            }
            DataSet DS = new DataSet();

            // Zero calls the overload taking only the connection. Any other value is passed on to
            // the two-argument overload. Either branch replaces the DataSet created above.
            if (TypDokumentu == 0)
            {
                DS = SqlKomendy.WyborGrupDokumentow(Polaczenie);

            }
            else
            {
                DS = SqlKomendy.WyborGrupDokumentow(Polaczenie, TypDokumentu);

            }

            if (DS.Tables.Count > 0)
            {
                foreach (DataRow rr in DS.Tables[0].Rows)
                {
                    // Columns are read by position, so the query must return the id first and the
                    // name second.
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(Convert.ToInt32(rr.ItemArray[0]), Convert.ToString(rr.ItemArray[1]), false, 0);
                }
            }
            Naglowek = Narzedzia.Napisy.Napis("Grupy dokumentów");
            // Fewer than two entries disable the control. For example, one group gives Count 1 and
            // Enabled false.
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count < 2)
            {
                Enabled = false;
            }
            else
            {
                Enabled = true;
            }

            Refresh();
        }
        #endregion

    }

}
