/*
 * Provides a dialog for typing till readings by hand into a grid bound to the Towary table of
 * dSOdczytKasy, which the caller reads through DaneOdczytane. The constructor fills a second
 * table, daneDoKas.Towary, which supplies the article list in the grid and the search by article
 * number. Each cell edit may fill in the article and price, then recomputes the row value.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Aplikacja.DataSety;
using Narzedzia;
using Zestawienia.DataSety;

namespace KasyECR
{
    public partial class FrmWczytanieReczne : Kontrolki.FrmFormDialog
    {
        /// <summary>
        /// Exposes the dataset the grid edits directly; the OK or Cancel result comes from the
        /// buttons' DialogResult.
        /// </summary>
        public DSOdczytKasy DaneOdczytane
        {
            get { return dSOdczytKasy; }
        }

        public FrmWczytanieReczne(DaneDoKas.TowaryDataTable DaneTowarow)
        {
            InitializeComponent();
            daneDoKas.Towary.Merge(DaneTowarow);
            Text = Napisy.Napis("Wczytywanie ręczne danych z kasy");
            btnOK.Text = Napisy.Napis("OK");
            btnWyjdz.Text = Napisy.Napis("Wyjdź");

            foreach (DevExpress.XtraGrid.Columns.GridColumn Kolumna in gridView1.Columns)
                Kolumna.Caption = Napisy.Napis(Kolumna.Caption);
        }

        private void btnWyjdz_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DataRow Row = gridView1.GetFocusedDataRow();
            if (Row != null)
            {
                if (e.Column.Name == "colNumerArtykulu")
                {
                    Int32 NumerTowaru = WalkaZNullami.Int2Int(e.Value);
                    // Only positive numbers are searched; the first row with an equal Numer wins,
                    // otherwise the row stays unchanged.
                    if (NumerTowaru > 0)
                        foreach (DaneDoKas.TowaryRow TwrRow in daneDoKas.Towary.Rows)
                            if (TwrRow.Numer == NumerTowaru)
                            {
                                Row["ARTID"] = TwrRow.ID;
                                Row["Cena"] = TwrRow.CenaSprzedazy;
                                break;
                            }
                }

                // Runs after any column edit. For example, Cena 2.50 and Ilosc 3 give 7.50 through
                // ZaokraglijKwote. A price of zero or less leaves Wartosc as it was.
                if (WalkaZNullami.Decimal2Decimal(Row["Cena"]) > 0) Row["Wartosc"] = ZaokraglanieLiczb.ZaokraglijKwote(WalkaZNullami.Decimal2Decimal(Row["Cena"]) * 
                                                                                        WalkaZNullami.Decimal2Decimal(Row["Ilosc"]));
            }
        }
    }
}
