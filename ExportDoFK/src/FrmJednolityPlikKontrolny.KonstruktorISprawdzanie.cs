/*
 * Sets up a form for generating JPK files and checks its inputs before generation. The constructor
 * translates captions through Napisy.Napis and fills the output folder and tax office code from
 * Parametry. It binds the file kind and submission purpose combos to small in-memory lists, both
 * defaulting to ID 1, and presets the date range to the previous full month. SprawdzDane must pass
 * before data are produced, and DataString formats dates as yyyy-MM-dd text.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Narzedzia;

namespace ExportDoFK
{
    public partial class FrmJednolityPlikKontrolny : Kontrolki.FrmForm
    {
        /// <summary>
        /// Connection handed to listaWyboruLokali1.Start in the constructor.
        /// </summary>
        private SqlPolaczenie P = new SqlPolaczenie();

        public FrmJednolityPlikKontrolny()
        {
            InitializeComponent();
            Text = Napisy.Napis("Tworzenie jednolitego pliku kontrolnego");
            btnWyjdz.Text = Napisy.Napis(btnWyjdz.Text);
            btnPobierzDane.Text = Napisy.Napis("Generuj");
            lblPobieranieDanych.Text = Napisy.Napis(lblPobieranieDanych.Text);
            listaWyboruLokali1.Start(P);
            tbLokalizacja.Text = Parametry.KatalogTransferuDokumentow.Trim();
            // When the transfer folder parameter is blank after trimming, the order files folder
            // is used instead.
            if (tbLokalizacja.Text.Length == 0)
                tbLokalizacja.Text = Parametry.PAR_KatalogPlikowZamowien.Trim();
            tbKodUrzedu.Text = Parametry.PAR_KodUrzeduSkarbowego.Trim();
            tbKodUrzedu.ToolTip = "Kod urzędu z parametrów systemu";
            lKodUrzedu.ToolTip = "Kod urzędu z parametrów systemu";

                Zestawienia.DataSety.DSProsteWyswietlanieCombo DS;
                DS = new Zestawienia.DataSety.DSProsteWyswietlanieCombo();
                DS.ListaWartosci.AddListaWartosciRow(1, "JPK_V7M (rejestry VAT)", true, 0);
                DS.ListaWartosci.AddListaWartosciRow(2, "JPK_FA (faktury VAT)", false, 0);
                DS.ListaWartosci.AddListaWartosciRow(3, "JPK_MAG (dokumenty magazynowe)", false, 0);

                cbRodzajPliku.PowiazZKolumnaDataSeta(DS.ListaWartosci, "OpisPola", "ID", 100, "");
                // EditValue selects by the ID column, so 1 picks the JPK_V7M row.
                cbRodzajPliku.EditValue = 1;

            // domyslny zakres dat 
            ZakresDat._DataOd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-1);
            // On 15 March, DataOd is 1 March minus a month, which is 1 February, and DataDo is 1
            // March minus a day, which is the last day of February. In January, AddMonths rolls
            // back to December of the prior year.
            ZakresDat._DataDo = ZakresDat._DataOd.AddMonths(1).AddDays(-1);

                Zestawienia.DataSety.DSProsteWyswietlanieCombo DS1;
                DS1 = new Zestawienia.DataSety.DSProsteWyswietlanieCombo();
                DS1.ListaWartosci.AddListaWartosciRow(1, "po raz pierwszy", true, 0);
                DS1.ListaWartosci.AddListaWartosciRow(2, "korekta", false, 0);

                cbCelZlozenia.PowiazZKolumnaDataSeta(DS1.ListaWartosci, "OpisPola", "ID", 100, "");
                cbCelZlozenia.EditValue = 1;
            btnPokazPliki.Image = Zasoby.Properties.Resources.files_search_32;
            // The path is relative, so the file is looked up in the process's current working
            // directory.
            btnPokazPliki.Visible = File.Exists("rav_test.sem");
            
        }

        private void btnWyjdz_Click(object sender, EventArgs e)
        {
            Close();
        }

        private string DataString(object oData)
        {
            // Convert.ToDateTime throws on text that is not a date, and a null object yields
            // DateTime.MinValue.
            DateTime aData = Convert.ToDateTime(oData);
            return aData.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Stops at the first failed check, showing a message and focusing that control, so only
        /// one problem is reported per call.
        /// </summary>
        bool SprawdzDane()
        {
            if (tbKodUrzedu.Text.Trim().Length == 0)
            {
                MessageBox.Show("Wprowadź kod urzędu");
                tbKodUrzedu.Focus();
                return false;
            }

            if (tbLokalizacja.Text.Trim().Length == 0)
            {
                MessageBox.Show("Wprowadź lokalizację plików");
                tbLokalizacja.Focus();
                return false;
            }

            DateTime dOd = ZakresDat._DataOd;
            DateTime dDo = ZakresDat._DataDo;

            // Only the years are compared, so 2023-12-01 to 2024-01-31 is rejected, while any
            // range inside one calendar year passes.
            if (dOd.Year != dDo.Year)
            {
                MessageBox.Show("Nie można wygenerować plików z przełomu roku");
                ZakresDat.Focus();
                return false;
            }
            return true;
        }
}
}
