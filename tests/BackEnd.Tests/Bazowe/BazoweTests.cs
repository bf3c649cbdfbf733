/*
 * Tests shared WinForms helpers and the list-with-details dictionary form, using FrmSlownikNazw, a
 * subclass whose data is a two-row DataTable in memory. Tests that open a message box get it
 * answered by ZamknijKomunikat, whose timer finds the message window through ZnajdzOkno while the
 * message's modal loop runs, sets its answer or closes it, and returns its title. The tests run
 * one at a time, since they all share Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bazowe;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using Kontrolki;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Disabling parallel runs keeps two tests from showing forms at once, which would make
    /// ZnajdzOkno find the wrong message.
    /// </summary>
    [CollectionDefinition("Bazowe001", DisableParallelization = true)]
    public class Bazowe001Kolekcja { }

    [Collection("Bazowe001")]
    public class BazoweTests
    {
        /// <summary>
        /// Strona wywołująca: słownik nazw na FrmSlownikZLista, dane w tabeli w pamięci.
        /// </summary>
        private class FrmSlownikNazw : FrmSlownikZLista
        {
            public readonly DataTable Tabela = new DataTable("Nazwy");
            public readonly TbTextBox tbNazwa = new TbTextBox();
            /// <summary>
            /// ID of the row last saved; mZapiszDane sets it and mZapamietajAktualnieWybrany passes
            /// it on to the base form.
            /// </summary>
            private int m_iNoweID;

            public FrmSlownikNazw()
            {
                Tabela.Columns.Add("ID", typeof(int));
                Tabela.Columns.Add("Nazwa", typeof(string));
                Tabela.Rows.Add(1, "Pierwsza");
                Tabela.Rows.Add(2, "Druga");
                XtraTabPage tpOgolne = new XtraTabPage();
                tpOgolne.Text = "Ogólne";
                tbNazwa.Name = "tbNazwa";
                // The field must not be empty, so saving with an empty name stops with a message,
                // as PustePoleWymaganeZatrzymujeZapis expects.
                tbNazwa.CzyAkceptujeWartoscNull = false;
                tpOgolne.Controls.Add(tbNazwa);
                tcZakladki.TabPages.Add(tpOgolne);
                gvLista.Columns.Add(new GridColumn { FieldName = "Nazwa", Caption = "Nazwa", Visible = true });
            }

            protected override void mCzytajDane()
            {
                dgLista.DataSource = Tabela;
            }

            protected override void mZmianaPozycji()
            {
                DataRowView drv = gvLista.GetRow(gvLista.FocusedRowHandle) as DataRowView;
                // With no focused row the field is emptied instead of showing a stale name.
                tbNazwa.Text = drv == null ? "" : (string)drv["Nazwa"];
            }

            protected override void mDodawanie()
            {
                tbNazwa.Text = "";
            }

            protected override bool mZapiszDane()
            {
                // The new ID is the row count plus one, e.g. 3 after the two starting rows; rows
                // are never removed here, so IDs stay unique.
                m_iNoweID = Tabela.Rows.Count + 1;
                Tabela.Rows.Add(m_iNoweID, tbNazwa.Text);
                return true;
            }

            protected override void mZapamietajAktualnieWybrany()
            {
                // The saved row's ID goes under "ID" in m_slWyszukiwanie, so the list can select
                // that row after it is read again.
                m_slWyszukiwanie["ID"] = m_iNoweID;
            }

            public DgDataGrid Lista { get { return dgLista; } }

            public void Kliknij(string p_strNazwa)
            {
                ((Button)Controls.Find(p_strNazwa, true).Single()).PerformClick();
            }
        }

        private class FrmSlownikNazwZUsuwaniem : FrmSlownikNazw
        {
            public readonly List<string> Wywolania = new List<string>();

            protected override void mUsuwanie()
            {
                Wywolania.Add("mUsuwanie");
            }

            protected override void mUsunieto()
            {
                Wywolania.Add("mUsunieto");
            }
        }

        private static bool CzyNapisWKontrolkach(Control p_ctrl, string p_strTekst)
        {
            // Searches the whole tree of child controls, depth first, for an exact text match.
            return p_ctrl.Controls.Cast<Control>().Any(c => c.Text == p_strTekst || CzyNapisWKontrolkach(c, p_strTekst));
        }

        /// <summary>
        /// Okno komunikatu z podanym tekstem (w kontrolce, tytule albo polu okna).
        /// </summary>
        private static Form ZnajdzOkno(string p_strTekst)
        {
            // Visible forms other than the dictionary forms, newest first, so the most recent
            // message window is checked first.
            foreach (Form frm in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is FrmSlownikZLista)).Reverse())
            {
                if (frm.Text == p_strTekst || CzyNapisWKontrolkach(frm, p_strTekst))
                    return frm;
                // Also matches a string field declared on the form's own classes, from the form's
                // type up to but not including Form, for messages that keep their text in a field.
                for (Type t = frm.GetType(); t != null && t != typeof(Form); t = t.BaseType)
                    if (t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                        .Any(p => p.FieldType == typeof(string) && (string)p.GetValue(frm) == p_strTekst))
                        return frm;
            }
            return null;
        }

        /// <summary>
        /// Wykonuje p_akcja; okno komunikatu z p_strTekst, które ona otworzy, zamyka (z odpowiedzią
        /// p_drOdpowiedz, gdy podana) i zwraca jego tytuł (null, gdy takiego okna nie było).
        /// </summary>
        private static string ZamknijKomunikat(string p_strTekst, Action p_akcja, DialogResult p_drOdpowiedz = DialogResult.None)
        {
            string strTytul = null;
            int iProby = 0;
            // A WinForms timer ticks on the UI thread, so it keeps running inside the message
            // box's modal loop that p_akcja enters.
            using (Timer tmr = new Timer { Interval = 200 })
            {
                tmr.Tick += delegate
                {
                    Form frm = ZnajdzOkno(p_strTekst);
                    // It checks every 200 ms for up to 25 ticks, about five seconds, before giving
                    // up.
                    if (frm == null && ++iProby < 25) return;
                    tmr.Stop();
                    if (frm != null) strTytul = frm.Text;
                    // Setting DialogResult closes a modal window with that answer; without an
                    // answer the window is just closed.
                    if (frm != null && p_drOdpowiedz != DialogResult.None)
                        frm.DialogResult = p_drOdpowiedz;
                    else // bez szukanego tekstu zamyka ostatnie okno, żeby test się nie zawiesił
                        (frm ?? Application.OpenForms.Cast<Form>().Last()).Close();
                };
                tmr.Start();
                // Blocks until the message window closes; the timer is disposed once the action
                // returns.
                p_akcja();
            }
            return strTytul;
        }

        [Fact]
        public void MboxTlumaczony_PokazujeTekstPoPrzetlumaczeniu()
        {
            string strTytul = ZamknijKomunikat("Komunikat 001", () => MboxTlumaczony.Show("  Komunikat 001 ", " Tytuł 001 ", MessageBoxButtons.OK, MessageBoxIcon.Information));
            // The window's title comes back without the spaces around it.
            Assert.Equal("Tytuł 001", strTytul);
        }

        [Fact]
        public void UstawTabOrder_NumerujeKontrolkiWKolejnosciCzytania()
        {
            using (Form frm = new Form())
            {
                Button btnDol = new Button { Top = 50, Left = 0 };
                Button btnGoraPrawy = new Button { Top = 10, Left = 100 };
                Panel pan = new Panel { Top = 10, Left = 0 };
                TextBox tbPrawy = new TextBox { Top = 0, Left = 80 };
                TextBox tbLewy = new TextBox { Top = 0, Left = 5 };
                pan.Controls.AddRange(new Control[] { tbPrawy, tbLewy });
                frm.Controls.AddRange(new Control[] { btnDol, btnGoraPrawy, pan });

                KontrolkiHelper.UstawTabOrder(frm);

                // Reading order is top first, then left: the panel and btnGoraPrawy share Top 10
                // and the panel is further left, while btnDol at Top 50 comes last.
                Assert.Equal(new[] { 0, 1, 2 }, new[] { pan.TabIndex, btnGoraPrawy.TabIndex, btnDol.TabIndex });
                // Inside the panel the numbering starts again at 0, with the left box first.
                Assert.Equal(new[] { 0, 1 }, new[] { tbLewy.TabIndex, tbPrawy.TabIndex });
            }
        }

        [Fact]
        public void UstawAktywnaKontrolke_PomijaEtykieteIStawiaKursorWPolu()
        {
            using (Form frm = new Form())
            {
                Label lNazwa = new Label { Top = 0, Left = 0, Text = "Nazwa" };
                TextBox tbNazwa = new TextBox { Top = 0, Left = 100 };
                frm.Controls.AddRange(new Control[] { lNazwa, tbNazwa });
                frm.Show();

                Assert.True(KontrolkiHelper.UstawAktywnaKontrolke(frm));
                // The label comes first in reading order but cannot take focus, so the text box
                // gets it.
                Assert.Same(tbNazwa, frm.ActiveControl);
            }
        }

        /// <summary>
        /// Formatka jest pokazana niemodalnie: Mono zamyka okno modalne już przy nadaniu
        /// DialogResult przez przycisk Zapisz (przed jego Click), .NET dopiero po nim.
        /// </summary>
        [Fact]
        public void FrmSlownikZLista_ListujeDodajeIZapisujeWiersz()
        {
            using (FrmSlownikNazw frm = new FrmSlownikNazw())
            {
                frm.Show();
                Assert.Equal(2, frm.Lista.Count);
                // Outside add or edit mode the details field is read-only.
                Assert.True(frm.tbNazwa.Properties.ReadOnly);

                frm.Kliknij("btnDodaj");
                Assert.False(frm.tbNazwa.Properties.ReadOnly);
                frm.tbNazwa.Text = "Trzecia";
                frm.Kliknij("btnZapisz");

                Assert.True(frm.ZapisanoPoprawnie);
                Assert.Equal(3, frm.Lista.Count);
                Assert.Equal("Trzecia", frm.Tabela.Rows[2]["Nazwa"]);
                // The new row, third in the list, is selected; the record number counts from 0.
                Assert.Equal(2, frm.Lista.PodajWybranyNaLiscieNumerRekordu());
                Assert.True(frm.tbNazwa.Properties.ReadOnly);
                frm.Kliknij("btnZamknij");
            }
        }

        [Fact]
        public void FrmSlownikZLista_PustePoleWymaganeZatrzymujeZapis()
        {
            using (FrmSlownikNazw frm = new FrmSlownikNazw())
            {
                frm.Show();
                frm.Kliknij("btnDodaj");
                // The form's own title is searched for, because the validation message carries
                // that title.
                string strTytulKomunikatu = ZamknijKomunikat(frm.Text, () => frm.Kliknij("btnZapisz"));

                Assert.Equal(frm.Text, strTytulKomunikatu);
                Assert.True(frm.CzyWystapilBladSprawdzaniaDanych);
                // No row was added, because mZapiszDane is not reached when validation fails.
                Assert.Equal(2, frm.Tabela.Rows.Count);
                frm.Kliknij("btnAnuluj");
                frm.Kliknij("btnZamknij");
            }
        }

        [Fact]
        public void FrmSlownikZLista_PoPotwierdzeniuUsunietoPoUsuwaniu()
        {
            using (FrmSlownikNazwZUsuwaniem frm = new FrmSlownikNazwZUsuwaniem())
            {
                frm.Show();
                // The confirmation is answered Yes; its window title is returned.
                string strTytulKomunikatu = ZamknijKomunikat("Czy na pewno usunąć?", () => frm.Kliknij("btnUsun"), DialogResult.Yes);

                Assert.Equal("Usuwanie", strTytulKomunikatu);
                // mUsuwanie runs before mUsunieto, and each runs once.
                Assert.Equal(new[] { "mUsuwanie", "mUsunieto" }, frm.Wywolania);
                frm.Kliknij("btnZamknij");
            }
        }
    }
}
