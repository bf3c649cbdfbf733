/*
 * Shows a text file in a modal window where it can be edited and, when the save button is made
 * visible, written back, and where it can also be printed page by page or mailed. Pokaz loads the
 * file and remembers its path in m_Nazwapliku, which the print, save and send handlers all reuse.
 * Printing opens its own reader in streamToPrint, which Pd_PrintPage consumes line by line across
 * pages until the file ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Kontrolki;
using Narzedzia;

namespace DanePobrane
{
    public partial class FrmPrzegladarka : FrmForm
    {
        private string m_Nazwapliku = "";
        public FrmPrzegladarka()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer texts are replaced with translated ones after the base class has done its
        /// own localization.
        /// </summary>
        protected override void Lokalizuj()
        {
            base.Lokalizuj();
            this.Text = Narzedzia.Napisy.Napis("Przegladanie plików");
            btnWyjdz.Text   = Narzedzia.Napisy.Napis("Wyjdź");
            btnDrukuj.Text  = Narzedzia.Napisy.Napis("Drukuj");
            btnZapisz.Text  = Narzedzia.Napisy.Napis("Zapisz");
            btnWyslij.Text  = Narzedzia.Napisy.Napis("Wyślij");
        }

        public void Pokaz(String Nazwapliku)
        {
            m_Nazwapliku = Nazwapliku;
            rbDane.Text = String.Empty;
            // If the file cannot be read, an error is shown and the dialog never opens, leaving
            // the text box cleared.
            try
            {
                using (var strm = new System.IO.StreamReader(Nazwapliku))
                {
                    rbDane.Text = strm.ReadToEnd();
                }
            }
            catch (Exception err)
            {
                Kontrolki.MBox.PokazKomunikatBledu(err.Message);
                return;
            }
            // ShowDialog blocks, so Pokaz returns only after the user closes the window.
            ShowDialog();
        }

        private void btnWyjdz_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.PrintDialog mydlg = new System.Windows.Forms.PrintDialog();
            mydlg.UseEXDialog = true;
            try
            {
                // The reader opens the file on disk, not rbDane's text, so unsaved edits are not
                // printed; the finally block closes it even when printing is cancelled.
                streamToPrint = new System.IO.StreamReader(m_Nazwapliku);
                try
                {
                    printFont = new System.Drawing.Font("Arial", 10);
                    System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                    System.Windows.Forms.DialogResult result = mydlg.ShowDialog();
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        pd.PrinterSettings = mydlg.PrinterSettings;
                    }
                    else
                    {
                        mydlg.Dispose();
                        return;
                    }
                    mydlg.Dispose();
                    pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Pd_PrintPage);
                    pd.Print();
                }
                finally
                {
                    streamToPrint.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void Pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            float leftMargin = ev.MarginBounds.Left;
            float topMargin = ev.MarginBounds.Top;
            string line = null;

            // With a margin height of 900 and a font height of 16, this gives 56.25, so lines with
            // count 0 through 56 are drawn.
            linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);

            // Print each line of the file. 
            while (count < linesPerPage && ((line = streamToPrint.ReadLine()) != null))
            {
                yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(line, printFont, System.Drawing.Brushes.Black,
                   leftMargin, yPos, new StringFormat());
                count++;
            }
            // When the page limit stops the loop, ReadLine is skipped and line still holds the
            // last printed line, so another page is requested; if the file ends exactly there,
            // that page draws nothing.
            if (line != null)
            {
                ev.HasMorePages = true;
            }
            else
            {
                ev.HasMorePages = false;
            }
        }
        private System.Drawing.Font printFont;
        private System.IO.StreamReader streamToPrint;

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            try
            {
                // The edited text overwrites the file; on failure the error is shown and the
                // window stays open.
                using (var strm = new System.IO.StreamWriter(m_Nazwapliku))
	            {
		             strm.Write(rbDane.Text);
	            }
            }
            catch (Exception err)
            {
                Kontrolki.MBox.PokazKomunikatBledu(err.Message);
                return;
            }
            Close();
        }

        private void btnWyslij_Click(object sender, EventArgs e)
        {
            Narzedzia.WysylkaMaili wyslij = new Narzedzia.WysylkaMaili();
            // The viewed file's path goes to Wyslij in a one-element array, with the address from
            // Parametry.PAR_MailDoSerwisu.
            wyslij.Wyslij(Narzedzia.Parametry.PAR_MailDoSerwisu, "LOG", "", new String[]{m_Nazwapliku}, false, false, false);
        }
    }
}
