/*
 * Shows a modal list of premises from the shared DanePobraneKlasa.Lokale.LOK_Lokale table.
 * Clicking the grid stores the focused row's LOK_ID in Wybrany. OK looks that id up again, asks
 * for confirmation and closes with DialogResult.OK. Wyjdź resets Wybrany to 0 and closes with
 * Abort. Callers open the form through Pokaz and then read Wybrany.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Kontrolki;
using Narzedzia;
using Zestawienia.DataSety;

namespace DanePobrane
{
    public partial class FrmWyborLokaluDoLicencji : FrmFormDialog
    {
        /// <summary>
        /// Id of the chosen row; 0 until a grid row is clicked, and reset to 0 by Wyjdź.
        /// </summary>
        public int Wybrany;
        
        public FrmWyborLokaluDoLicencji() 
        {
            InitializeComponent();
            Text = Napisy.Napis("Wybierz lokal");

            btnOK.Text = Napisy.Napis("Wybierz");
            btnWyjdz.Text = Napisy.Napis("Wyjdź");

            foreach (DevExpress.XtraGrid.Columns.GridColumn kol in Widok.Columns)
            {
                // The designer captions are the text passed to Napisy.Napis for translation.
                kol.Caption = Napisy.Napis(kol.Caption);   
            }

            dgDane.DataSource = DanePobraneKlasa.Lokale.LOK_Lokale;
        }

        public DialogResult Pokaz()
        {
            return ShowDialog();
        }

        private void btnWyjdz_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Abort;
            Wybrany = 0;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DSLokale.LOK_LokaleRow lok = null;
            // If Wybrany matches no LOK_ID, lok stays null and the error message below is shown.
            foreach (var Lokal in DanePobraneKlasa.Lokale.LOK_Lokale)
            {
                if (Lokal.LOK_ID == Wybrany)
                {
                    lok = Lokal;
                    break;
                }
            }
            
            if (lok == null)
            {
                MBox.PokazKomunikatBledu(Napisy.Napis("Musisz wskazać lokal klikając w listę lokali"));
                return;
            }

            // Answering No keeps the dialog open with the current selection.
            if (MBox.Show(Napisy.Napis("Wybrałeś lokal") + " " + lok.LOK_Nazwa, 
                Napisy.Napis("Czy jesteś pewny ?"), 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void dgDane_Click(object sender, EventArgs e)
        {
            DataRow wiersz = Widok.GetFocusedDataRow();
            if (wiersz == null)
            {
                return;
            }
            // The selection is set from the grid's Click event; a focused row with no data row
            // returns above and keeps the previous Wybrany.
            Wybrany = WalkaZNullami.Int2Int(wiersz["LOK_ID"]);
        }
    }
}
