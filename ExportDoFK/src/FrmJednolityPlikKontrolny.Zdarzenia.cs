using System;
using System.IO;
using System.Windows.Forms;
using Narzedzia;

namespace ExportDoFK
{
    /// <summary>
    /// The event handlers the designer wires: generating the file, choosing its folder, the list of
    /// stored files, and the options that depend on the kind of file and the purpose.
    /// </summary>
    public partial class FrmJednolityPlikKontrolny
    {
        /// <summary>
        /// Checks the input (SprawdzDane) and builds the file (ZapiszDane) while the busy indicator shows.
        /// </summary>
        private void btnPobierzDane_Click(object sender, EventArgs e)
        {
            if (!SprawdzDane())
                return;
            lblPobieranieDanych.Visible = true;
            progresPobieraniaDanych.Visible = true;
            btnPobierzDane.Enabled = false;
            Refresh();
            try
            {
                ZapiszDane();
            }
            finally
            {
                lblPobieranieDanych.Visible = false;
                progresPobieraniaDanych.Visible = false;
                btnPobierzDane.Enabled = true;
            }
        }

        private void btnSzukaj_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog Okno = new FolderBrowserDialog())
            {
                Okno.Description = Napisy.Napis("Wskaż katalog do zapisu plików");
                if (Directory.Exists(tbLokalizacja.Text.Trim()))
                    Okno.SelectedPath = tbLokalizacja.Text.Trim();
                if (Okno.ShowDialog() == DialogResult.OK)
                    tbLokalizacja.Text = Okno.SelectedPath;
            }
        }

        private void btnPokazPliki_Click(object sender, EventArgs e)
        {
            using (FrmListaPlikowJPK Okno = new FrmListaPlikowJPK())
                Okno.ShowDialog();
        }

        /// <summary>
        /// The options of the VAT file (natural persons, sale dates, simplified invoices) show only for it.
        /// </summary>
        private void cbRodzajPliku_EditValueChanged(object sender, EventArgs e)
        {
            bool CzyRejestrVAT = Convert.ToInt32(cbRodzajPliku.EditValue ?? 0) == 1;
            lCzyFakturyFizyczni.Visible = chCzyFakturyFizyczni.Visible = CzyRejestrVAT;
            lCzyWgDatSprzedazy.Visible = chCzyWgDatSprzedazy.Visible = CzyRejestrVAT;
            lCzyFakturyUproszczone.Visible = chCzyFakturyUproszczone.Visible = CzyRejestrVAT;
        }

        /// <summary>
        /// The number of the correction is asked for only when the purpose is a correction.
        /// </summary>
        private void cbCelZlozenia_EditValueChanged(object sender, EventArgs e)
        {
            bool CzyKorekta = Convert.ToInt32(cbCelZlozenia.EditValue ?? 0) == 2;
            lNrKorekty.Visible = numNrKorekty.Visible = CzyKorekta;
        }
    }
}
