/*
 * Turns a list of VAT register types into a comma-separated string and passes it to
 * SqlKomendy.WyborRejestrowVAT. It loads the returned registers into the inherited value list and
 * enables the control only for two or more registers. Loading happens once: a list that already
 * has rows makes Start return before any work. Dispose frees the components container, then calls
 * the base class.
 */
using Narzedzia;
using Zestawienia;
using Zestawienia.DataSety;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SQLDostep;


namespace DanePobrane
{
    /// <summary>
    /// Lista wyboru
    /// </summary>
    public class ListaWyboruRejestrowVAT: ListaWyboruBazowa
    {
        #region Procedury wewnêtrzne
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Tworzy instancjê obiektu ListaWyboru
        /// </summary>
        public ListaWyboruRejestrowVAT()
        {
            InitializeComponent();
        }
        #endregion

        #region Metody publiczne
        /// <summary>
        /// Za³adowanie listy
        /// </summary>
        public void Start(SqlPolaczenie Polaczenie,List<EnumTypyRejestrowFakturVAT> ListaTypowRejestru)
        {

            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0)
            {
                // Once filled, the list is kept, even if a later call passes different register
                // types.
                return;
            }
            string ReTyp = string.Empty;
            // ListaTypowRejestru must not be null, since reading Count would throw. Each enum
            // value is cast to Byte, so types with values 1 and 3 build "1,3,".
            for (int i=0;i<ListaTypowRejestru.Count;i++)
            {
                ReTyp +=  ((Byte)ListaTypowRejestru[i]).ToString().Trim()+",";

            }
            // This drops the trailing comma, so "1,3," becomes "1,3". An empty type list leaves
            // the string empty and skips Substring, which would otherwise get length -1 and throw.
            if (ReTyp.Length > 0)
                ReTyp = ReTyp.Substring(0, ReTyp.Length - 1);
            // Pobranie danych

            DataSet DS;

            DS = SqlKomendy.WyborRejestrowVAT(Polaczenie,ReTyp);
            if (DS.Tables.Count > 0)
            {
                foreach (DataRow rr in DS.Tables[0].Rows)
                {
                    // The id and name are taken from the first two columns by position.
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(Convert.ToInt32(rr.ItemArray[0]), Convert.ToString(rr.ItemArray[1]), false,0);
                }
            }
            // Nag³ówek
            Naglowek = Narzedzia.Napisy.Napis("Rejestry VAT");
            // Zero or one register disables the control. Two or more enable it.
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

        #region Metody chronione

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
