/*
 * A selection list of the rooms in the reservation lines set in dsRZL. Start adds one row per line
 * that is a room reservation and is neither to be deleted nor finished. The room name comes from
 * DanePobraneKlasa.Zasoby.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Narzedzia;

namespace DanePobrane
{
    public class ListaWyboruPokoiWRezerwacji : ListaWyboruBazowa
    {
        /// <summary>
        /// Must be assigned before Start; while it is null, Start does nothing.
        /// </summary>
        public Zestawienia.DataSety.DSRezerwacja.RZL_RezerwacjeLinijkiDataTable dsRZL;

        private System.ComponentModel.IContainer components = null;

        public ListaWyboruPokoiWRezerwacji()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Start - start filtra list wyboru pokoji z klasy rezerwacja
        /// </summary>
        public void Start()
        {
            // There is no check for rows already loaded, so each call to Start appends the
            // matching lines again. Enabled is not changed here.
            if (dsRZL == null) return;

            Zestawienia.DataSety.DSZasoby.ZAS_ZasobyRow W = null;
            int IDZas = 0;
            foreach (Zestawienia.DataSety.DSRezerwacja.RZL_RezerwacjeLinijkiRow Wiersz in dsRZL.Rows)
            {
                if (Wiersz.RZL_CzyRezerwacjaPokoju && !Wiersz.RZL_CzyUsunac && !Wiersz.RZL_CzyZakonczona)
                {
                    // The resource ID is read through WalkaZNullami.Int2Int and then used both to
                    // look up the room and as the row ID.
                    IDZas = WalkaZNullami.Int2Int(Wiersz.RZL_ZASID);
                    W = DanePobraneKlasa.Zasoby.ZAS_Zasoby.FindByZAS_ID(IDZas);
                    dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(IDZas, W.ZAS_Nazwa, false, 0);
                }
            }
            Naglowek = Napisy.Napis("Pokoje w rezerwacji");
            this.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

    }
}
