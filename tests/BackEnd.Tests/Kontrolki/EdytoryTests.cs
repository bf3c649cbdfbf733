/*
 * Exercises the Kontrolki editors on real WinForms forms: two-way binding of text, numeric and
 * check editors to a DataTable row; required-field marking and validation; empty keys in the
 * lookup combo; mouse choice in its popup list; the clearing button of CbComboBoxNull; and
 * per-character cell printing of TextBoxCellReport. Each test builds its own data and form and
 * disposes the form with using, and ListaJedenDwa supplies the shared two-row lookup table.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using Kontrolki;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The Kontrolki018 collection is defined with DisableParallelization, so these form-showing
    /// tests do not run in parallel with other collections.
    /// </summary>
    [Collection("Kontrolki018")]
    public class EdytoryTests
    {
        /// <summary>Słownik listy wyboru: klucze 1 i 2 z opisami.</summary>
        private static DataTable ListaJedenDwa()
        {
            DataTable dt = new DataTable();
            // ID is the value column and OpisPola the display column that PowiazZKolumnaDataSeta
            // receives below; no row has key 0, so 0 and DBNull match no item.
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("OpisPola", typeof(string));
            dt.Rows.Add(1, "jeden");
            dt.Rows.Add(2, "dwa");
            return dt;
        }

        [Fact]
        public void Edytory_PodlaczoneDoWiersza_PokazujaIZapisujaWartosci_AWymaganePustePoleJestOznaczone()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Nazwa", typeof(string));
            dt.Columns.Add("Ilosc", typeof(decimal));
            dt.Columns.Add("CzyAktywny", typeof(bool));
            dt.Rows.Add("stara", 2m, false);
            // With no data member the BindingSource's current item is the table's single row, so
            // each Podlacz binds its editor to that row.
            BindingSource bs = new BindingSource(dt, null);

            using (Form frm = new Form())
            {
                LLabel lEtykieta = new LLabel { Text = "Nazwa" };
                TbTextBox tbNazwa = new TbTextBox();
                NumNumeric numIlosc = new NumNumeric();
                ChCheckBox chAktywny = new ChCheckBox();
                frm.Controls.AddRange(new Control[] { lEtykieta, tbNazwa, numIlosc, chAktywny });
                tbNazwa.Podlacz(bs, "Nazwa");
                numIlosc.Podlacz(bs, "Ilosc");
                chAktywny.Podlacz(bs, "CzyAktywny");
                frm.Show();

                Assert.Equal("stara", tbNazwa.Text);
                Assert.Equal(2m, numIlosc.Value);
                Assert.False(chAktywny.Checked);

                tbNazwa.Text = "nowa";
                numIlosc.Value = 5m;
                chAktywny.Checked = true;
                // ValidateChildren raises validation on each child so the bound values are pushed
                // back, and EndEdit commits the pending edit; the row asserts below read the
                // DataRow itself.
                frm.ValidateChildren();
                bs.EndEdit();

                Assert.Equal("nowa", dt.Rows[0]["Nazwa"]);
                Assert.Equal(5m, dt.Rows[0]["Ilosc"]);
                Assert.Equal(true, dt.Rows[0]["CzyAktywny"]);

                // Pole wymagane: pogrubiona etykieta i błąd walidacji, gdy puste.
                tbNazwa.KontrolkaEtykiety = lEtykieta;
                // With the label attached first, turning off null acceptance is expected to mark
                // the field as required by bolding that label.
                tbNazwa.CzyAkceptujeWartoscNull = false;
                Assert.True(lEtykieta.Font.Bold);
                ValValidationProvider walidator = new ValValidationProvider();
                // The VRNiepusty rule is registered on the provider; Validate checks every
                // registered control and GetInvalidControls lists the ones that failed.
                tbNazwa.UstawWalidator(walidator, new VRNiepusty());
                tbNazwa.Text = "";
                Assert.False(walidator.Validate());
                Assert.Contains(tbNazwa, walidator.GetInvalidControls());
                tbNazwa.Text = "jest";
                Assert.True(walidator.Validate());
            }
        }

        /// <summary>
        /// Lista wyboru z kluczem 0 (albo DBNull) liczy się jako pusta.
        /// </summary>
        [Theory]
        [InlineData(0, false)]
        [InlineData(2, true)]
        [InlineData(null, false)]
        public void VRNiepusty_ListaWyboru_ZeroJestPuste(int? p_iWartosc, bool p_bPoprawna)
        {
            DataTable dt = ListaJedenDwa();
            using (Form frm = new Form())
            {
                CbComboBox cbLista = new CbComboBox();
                frm.Controls.Add(cbLista);
                cbLista.PowiazZKolumnaDataSeta(dt, "OpisPola", "ID", 100, "");
                frm.Show();
                // A null case is passed as DBNull.Value; both 0 and DBNull must fail VRNiepusty,
                // while 2 selects the row shown as "dwa".
                cbLista.Wartosc = p_iWartosc.HasValue ? (object)p_iWartosc.Value : System.DBNull.Value;

                // The rule is called directly with EditValue, so no validation provider takes
                // part.
                Assert.Equal(p_bPoprawna, new VRNiepusty().Validate(cbLista, cbLista.EditValue));
                if (p_bPoprawna)
                {
                    Assert.Equal("dwa", cbLista.Text);
                }
            }
        }

        /// <summary>
        /// Lista rozwinięta przy wejściu w pole: pozycja wybrana myszą zostaje, a kliknięcie następnego
        /// pola przenosi do niego fokus i okno działa dalej.
        /// </summary>
        [Fact]
        public void ListaWyboru_WyborMyszaIKlikniecieNastepnegoPola_ZostawiaWartosc()
        {
            DataTable dt = ListaJedenDwa();
            using (Form frm = new Form())
            using (Timer tmr = new Timer { Interval = 500 })
            {
                CbComboBox cbLista = new CbComboBox();
                TbTextBox tbNastepne = new TbTextBox { Top = 40 };
                frm.Controls.AddRange(new Control[] { cbLista, tbNastepne });
                cbLista.PowiazZKolumnaDataSeta(dt, "OpisPola", "ID", 100, "");
                bool bFokusDalej = false;
                // Clicks are sent from Shown, when the handles exist and the ShowDialog message
                // loop is running to process them.
                frm.Shown += delegate
                {
                    cbLista.Focus();
                    // The popup is read through the non-public PopupControl property of
                    // PopupBaseEdit; the cast expects a ListBox, which focusing the combo is
                    // expected to have opened.
                    ListBox lista = (ListBox)typeof(DevExpress.XtraEditors.PopupBaseEdit).GetProperty("PopupControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cbLista);
                    // The y offset ItemHeight + 3 falls in the second item: with ItemHeight 13 the
                    // click is at 16, between 13 and 26, which is the row with ID 2.
                    ProgramNaEkranie.Kliknij(lista.Handle, 5, lista.ItemHeight + 3);
                    ProgramNaEkranie.Kliknij(tbNastepne.Handle, 5, 5);
                    tmr.Start();
                };
                // The 500 ms tick lets both clicks be processed before focus is read; the result
                // is kept in bFokusDalej because the asserts run only after ShowDialog returns.
                tmr.Tick += delegate { tmr.Stop(); bFokusDalej = tbNastepne.ContainsFocus; frm.Close(); };
                frm.ShowDialog();
                Assert.Equal(2, cbLista.Wartosc);
                Assert.True(bFokusDalej);
            }
        }

        [Fact]
        public void CbComboBoxNull_PrzyciskZerowania_ZerujePolePowiazaneZTabela()
        {
            DataTable dt = ListaJedenDwa();
            using (Form frm = new Form())
            {
                CbComboBoxNull cbLista = new CbComboBoxNull();
                frm.Controls.Add(cbLista);
                // Binding EditValue to ID makes the first row, with ID 1, the current value before
                // the clearing button is pressed.
                cbLista.DataBindings.Add("EditValue", new BindingSource(dt, ""), "ID");
                frm.Show();

                // The last button of Properties.Buttons is taken as the clearing button; the bound
                // value is expected to become 0, not null or DBNull.
                cbLista.PerformClick(cbLista.Properties.Buttons[cbLista.Properties.Buttons.Count - 1]);

                Assert.Equal(0, cbLista.EditValue);
            }
        }

        /// <summary>Drukuje kontrolkę tak jak raport: pusta cegiełka, potem PutStateToBrick.</summary>
        private class DrukKomorek : TextBoxCellReport
        {
            /// <summary>
            /// CreateBrick gets an empty array of inner bricks, then PutStateToBrick fills the
            /// returned panel using a fresh PrintingSystem, so its Bricks hold the printed cells.
            /// </summary>
            public VisualBrick Drukuj()
            {
                VisualBrick brick = CreateBrick(new VisualBrick[0]);
                PutStateToBrick(brick, new PrintingSystem());
                return brick;
            }
        }

        [Fact]
        public void TextBoxCellReport_PodzialNaZnakiZEtykieta_JednaEtykietaZaKomorkamiKolejnoPoSobie()
        {
            // SplitCharacters gives each character its own cell; each cell starts CellWidth +
            // CellSpace = 55 after the previous one, so A, B and C sit at 0, 55 and 110.
            DrukKomorek komorki = new DrukKomorek { Text = "ABC", LabelText = "Kod", SplitCharacters = true, CellWidth = 50, CellSpace = 5 };

            VisualBrick panel = komorki.Drukuj();

            // The cast requires every child brick to be a TextBrick; the label brick comes last
            // and only the first three positions are asserted.
            TextBrick[] cegielki = panel.Bricks.Cast<TextBrick>().ToArray();
            Assert.Equal(new[] { "A", "B", "C", "Kod" }, cegielki.Select(c => c.Text).ToArray());
            Assert.Equal(new[] { 0f, 55f, 110f }, cegielki.Take(3).Select(c => c.Location.X).ToArray());
        }
    }
}
