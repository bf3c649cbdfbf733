/*
 * Builds DevExpress grids and lookup editors through the Kontrolki builders and the data provider,
 * then reads back the rows, display text and visible columns. The tests use a small table of
 * payment forms keyed by FPL_ID. They also check that bsBindingSource filters a column by
 * substring and treats LIKE wildcards and the apostrophe literally.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using Kontrolki;
using Kontrolki.ZALTARENGrid;
using Xunit;

namespace BackEnd.Tests
{
    [Collection("Kontrolki018")]
    public class BudowaSiatekTests
    {
        /// <summary>
        /// There are three rows: ID 2 is "Przelew" and ID 3 is "Karta", which the lookups below
        /// rely on.
        /// </summary>
        private static DataTable FormyPlatnosci()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("FPL_ID", typeof(int));
            dt.Columns.Add("FPL_Nr", typeof(int));
            dt.Columns.Add("FPL_Skrot", typeof(string));
            dt.Columns.Add("FPL_Nazwa", typeof(string));
            dt.Columns.Add("FPL_Kwota", typeof(decimal));
            dt.Rows.Add(1, 1, "GOT", "Gotówka", 10.5m);
            dt.Rows.Add(2, 2, "PRZ", "Przelew", 20m);
            dt.Rows.Add(3, 3, "KAR", "Karta", 30m);
            return dt;
        }

        [Fact]
        public void BudowniczyKolumn_SiatkaPokazujeWierszeTabeli()
        {
            DataTable dt = FormyPlatnosci();
            using (Form frm = new Form())
            {
                DgDataGrid dgLista = new DgDataGrid();
                GvGridView gvLista = new GvGridView();
                dgLista.MainView = gvLista;
                // Only these two built columns are expected to be visible, in the order of their
                // index arguments 0 and 1.
                gvLista.Columns.AddRange(new GridColumn[] {
                    BudowniczyKolumn.BudujKolumneTekstowa("Nazwa", "FPL_Nazwa", 0, true),
                    BudowniczyKolumnZALTAREN.BudujKolumneCena("FPL_Kwota", 1, true) });
                dgLista.DataSource = dt;
                frm.Controls.Add(dgLista);
                frm.Show();

                Assert.Equal(3, gvLista.RowCount);
                Assert.Equal("Przelew", gvLista.GetRowCellValue(1, "FPL_Nazwa"));
                Assert.Equal(20m, gvLista.GetRowCellValue(1, "FPL_Kwota"));
                // The table's other fields produce no visible columns.
                Assert.Equal(new[] { "FPL_Nazwa", "FPL_Kwota" }, gvLista.Columns.Cast<GridColumn>().Where(k => k.Visible).OrderBy(k => k.VisibleIndex).Select(k => k.FieldName));
            }
        }

        [Fact]
        public void ProviderDanych_ListaWyboruPokazujeNazweWybranegoWiersza()
        {
            BindingSource bs = new BindingSource(FormyPlatnosci(), null);
            using (Form frm = new Form())
            {
                GridLookUpEditLista glLista = new GridLookUpEditLista();
                frm.Controls.Add(glLista);
                ProviderDanych.WypelnijDaneFormamiPlatnosci(glLista, bs);
                frm.Show();
                // EditValue is the FPL_ID key, so 2 must show the name of the second row.
                glLista.EditValue = 2;

                Assert.IsType<RepositoryItemGridLookUpEditLista>(glLista.Properties);
                Assert.Equal("Przelew", glLista.Text);
                Assert.Equal(new[] { "FPL_Skrot", "FPL_Nazwa" }, glLista.Properties.View.Columns.Cast<GridColumn>().Where(k => k.Visible).OrderBy(k => k.VisibleIndex).Select(k => k.FieldName));
            }
        }

        [Fact]
        public void BudowniczyRepozytoriumZALTAREN_RepozytoriumPodajeNazweKlucza()
        {
            BindingSource bs = new BindingSource(FormyPlatnosci(), null);
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumFormPlatnosci(bs);

            // The repository resolves key 3 to its name without any editor or form.
            Assert.Equal("Karta", rep.GetDisplayValueByKeyValue(3));
            Assert.Contains("FPL_Nazwa", rep.View.Columns.Cast<GridColumn>().Select(k => k.FieldName));
        }

        /// <summary>
        /// Filtr LIKE bierze znaki % * [ ] i apostrof dosłownie.
        /// </summary>
        [Theory]
        [InlineData("50%", "50% rabatu")]
        [InlineData("a*b", "a*b")]
        [InlineData("[x]", "[x] kod")]
        [InlineData("O'N", "O'Neil")]
        [InlineData("rabat", "50% rabatu|50 rabatu")]
        public void bsBindingSource_FiltrujeDoslownie(string p_strFiltr, string p_strOczekiwane)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Nazwa", typeof(string));
            foreach (string s in new[] { "50% rabatu", "50 rabatu", "a*b", "ab", "axxb", "[x] kod", "x kod", "O'Neil" })
            {
                dt.Rows.Add(s);
            }
            // The third argument names the column that the filter is applied to.
            bsBindingSource bs = new bsBindingSource(dt, null, "Nazwa", "");
            bs.Filtrowanie = p_strFiltr;

            // "rabat" keeps both rows in table order, so the filter is a substring match. "a*b"
            // keeps neither "ab" nor "axxb", and "[x]" does not match "x kod".
            Assert.Equal(p_strOczekiwane.Split('|'), bs.Cast<DataRowView>().Select(w => (string)w["Nazwa"]));
        }
    }
}
