/*
 * Tests the paged button list. FrmListaPrzyciskow shows the rows of a DataTable as buttons inside
 * a BlpButtonLayoutPanel, which splits them into pages linked by << and >> buttons, and it reports
 * the chosen row's number and key. The tests scroll one page and pick a button, cancel with the
 * exit button, and check the page layout of a 2x2 grid directly on the panel.
 */
using System.Drawing;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Kontrolki;
using Xunit;

namespace BackEnd.Tests
{
    [Collection("Kontrolki018")]
    public class ListaPrzyciskowTests
    {
        [Fact]
        public void FrmListaPrzyciskow_PrzewijaStronyIZwracaWybranyWiersz()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Nazwa", typeof(string));
            // Twelve rows with keys 10 to 120 are more than the 300x300 window holds, so the list
            // must have more than one page.
            for (int i = 1; i <= 12; i++)
            {
                dt.Rows.Add(i * 10, "Pozycja " + i);
            }

            using (FrmListaPrzyciskow frm = new FrmListaPrzyciskow(dt, "Nazwa", "ID", 300, 300, "Wybierz", "Wyjście"))
            {
                int iStron = 0;
                int iStronaPoPrzewinieciu = 0;
                string strWybrany = null;
                DialogResult wynik = Kontrolki018Pomoc.PokazIWykonaj(frm, f =>
                {
                    BlpButtonLayoutPanel blpPanel = Kontrolki018Pomoc.Znajdz<BlpButtonLayoutPanel>(f);
                    iStron = blpPanel.PobierzIloscPaneli();
                    Kontrolki018Pomoc.Kliknij(blpPanel, ">>");
                    // Pages are counted from 1, so one >> shows page 2; only buttons captioned
                    // Pozycja are picked, which skips the paging buttons.
                    iStronaPoPrzewinieciu = blpPanel.PobierzNumerWyswietlanegoPanela();
                    BtnDataButton btnPozycja = Kontrolki018Pomoc.Znajdz<BtnDataButton>(blpPanel.PobierzPanelNr(iStronaPoPrzewinieciu), b => b.Text.StartsWith("Pozycja"));
                    strWybrany = btnPozycja.Text;
                    Kontrolki018Pomoc.Kliknij(btnPozycja);
                });

                Assert.True(iStron > 1);
                Assert.Equal(2, iStronaPoPrzewinieciu);
                Assert.Equal(DialogResult.OK, wynik);
                // NumerWiersza indexes the DataTable row of the clicked button, and Wynik holds
                // that row's ID value.
                Assert.Equal(strWybrany, dt.Rows[frm.NumerWiersza]["Nazwa"]);
                Assert.Equal(dt.Rows[frm.NumerWiersza]["ID"], frm.Wynik);
            }
        }

        [Fact]
        public void FrmListaPrzyciskow_PrzyciskWyjscia_ZamykaZAnulowaniem()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Nazwa", typeof(string));
            dt.Rows.Add(1, "Jedyna");

            using (FrmListaPrzyciskow frm = new FrmListaPrzyciskow(dt, "Nazwa", "ID", 300, 300, "Wybierz", "Wyjście"))
            {
                // The exit button closes with Cancel and sets Wynik to the string Anuluj instead
                // of a key.
                DialogResult wynik = Kontrolki018Pomoc.PokazIWykonaj(frm, f => Kontrolki018Pomoc.Kliknij(f, "Wyjście"));

                Assert.Equal(DialogResult.Cancel, wynik);
                Assert.Equal("Anuluj", frm.Wynik);
            }
        }

        /// <summary>
        /// Strona 2x2: P1 P2 P3 &gt;&gt; | &lt;&lt; P4 P5 &gt;&gt; | &lt;&lt; P6 P7 &gt;&gt; | &lt;&lt; P8 P9.
        /// </summary>
        [Fact]
        public void BlpButtonLayoutPanel_Siatka_KazdaStronaKonczySiePrzyciskiemNastepny()
        {
            // Each 50x50 button takes a quarter of the 100x100 panel, so a page has four cells.
            using (BlpButtonLayoutPanel blpPanel = new BlpButtonLayoutPanel { CzyTlp = true, Size = new Size(100, 100) })
            {
                blpPanel.DodajPanel();
                // Nine buttons give four pages: the first page gives its last cell to >>, the
                // middle pages also give one to <<, and the last page holds P8 and P9 after <<.
                blpPanel.WypelnijPanelZKlawiszamiNastepnyPoprzedni(0, 0, Enumerable.Range(1, 9).Select(i => (Control)new BtnButton { Text = "P" + i, Size = new Size(50, 50) }).ToList());

                Assert.Equal(4, blpPanel.PobierzIloscPaneli());
                // Only pages 1 to 3 are compared, and each of them ends with >>.
                Assert.Equal(new[] { "P1 P2 P3 >>", "<< P4 P5 >>", "<< P6 P7 >>" }, Enumerable.Range(1, 3).Select(n => string.Join(" ", blpPanel.PobierzPanelNr(n).Controls.Cast<Control>().Select(c => c.Text))));
            }
        }
    }
}
