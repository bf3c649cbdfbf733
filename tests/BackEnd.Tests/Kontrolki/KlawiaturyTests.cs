/*
 * Drives the on-screen keyboards FrmKlawiatura and FrmKlawiaturaNumeryczna by clicking their
 * buttons by caption through the Kontrolki018Pomoc helper. PokazIWykonaj shows the form, runs the
 * given actions against it and returns the DialogResult the tests compare. The result is then read
 * from _WynikZKlawiatury or WynikZKlawiatury. The text tests cover Shift and cancelling; the
 * numeric tests cover the minimum check, the culture's decimal separator and clamping to the
 * maximum.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Kontrolki;
using Xunit;

namespace BackEnd.Tests
{
    [Collection("Kontrolki018")]
    public class KlawiaturyTests
    {
        [Fact]
        public void FrmKlawiatura_ZwracaTekstWpisanyKlawiszami()
        {
            using (FrmKlawiatura frm = new FrmKlawiatura())
            {
                frm._StartFormatki("ab", "Nazwa", 10);
                DialogResult wynik = Kontrolki018Pomoc.PokazIWykonaj(frm, f =>
                {
                    TextBox tbTekst = Kontrolki018Pomoc.Znajdz<TextBox>(f);
                    // The caret is moved to the end so the typed keys append to the starting text
                    // "ab".
                    tbTekst.Select(tbTekst.TextLength, 0);
                    // Shift applies only to the next letter: C comes out upper case and d lower
                    // case, giving abCd7.
                    Kontrolki018Pomoc.Kliknij(f, "Shift");
                    Kontrolki018Pomoc.Kliknij(f, "C");
                    Kontrolki018Pomoc.Kliknij(f, "d");
                    Kontrolki018Pomoc.Kliknij(f, "7");
                    Kontrolki018Pomoc.Kliknij(f, "Enter");
                });

                Assert.Equal(DialogResult.OK, wynik);
                Assert.Equal("abCd7", frm._WynikZKlawiatury);
            }
        }

        [Fact]
        public void FrmKlawiatura_Anulowanie_ZwracaWartoscPoczatkowa()
        {
            using (FrmKlawiatura frm = new FrmKlawiatura())
            {
                frm._StartFormatki("ab");
                DialogResult wynik = Kontrolki018Pomoc.PokazIWykonaj(frm, f =>
                {
                    // Esc discards the typed x, so the result keeps the starting value and the
                    // dialog result is Cancel.
                    Kontrolki018Pomoc.Kliknij(f, "x");
                    Kontrolki018Pomoc.Kliknij(f, "Esc");
                });

                Assert.Equal(DialogResult.Cancel, wynik);
                Assert.Equal("ab", frm._WynikZKlawiatury);
            }
        }

        [Fact]
        public void FrmKlawiaturaNumeryczna_OdrzucaLiczbePonizejMinimum_APrzyjmujePoprawna()
        {
            using (FrmKlawiaturaNumeryczna frm = new FrmKlawiaturaNumeryczna())
            {
                frm.StartFormatki(5m, "Ilość", 100m, 1m);
                bool bOdrzucona = false;
                DialogResult wynik = Kontrolki018Pomoc.PokazIWykonaj(frm, f =>
                {
                    // C clears the field, so the lone 0 falls below the minimum given as the last
                    // argument.
                    Kontrolki018Pomoc.Kliknij(f, "C");
                    Kontrolki018Pomoc.Kliknij(f, "0");
                    Kontrolki018Pomoc.Kliknij(f, "Enter");
                    TextBox tbTekst = Kontrolki018Pomoc.Znajdz<TextBox>(f);
                    // A rejected entry leaves the form open with no DialogResult and turns the
                    // text box Coral; the flag is taken before the second attempt.
                    bOdrzucona = f.Visible && f.DialogResult == DialogResult.None && tbTekst.BackColor == Color.Coral;

                    Kontrolki018Pomoc.Kliknij(f, "C");
                    Kontrolki018Pomoc.Kliknij(f, "1");
                    Kontrolki018Pomoc.Kliknij(f, "2");
                    // The separator comes from the current culture, so 12.5 is entered correctly
                    // under any locale.
                    Kontrolki018Pomoc.Kliknij(f, NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                    Kontrolki018Pomoc.Kliknij(f, "5");
                    Kontrolki018Pomoc.Kliknij(f, "Enter");
                });

                Assert.True(bOdrzucona);
                Assert.Equal(DialogResult.OK, wynik);
                Assert.Equal(12.5m, frm.WynikZKlawiatury);
            }
        }

        /// <summary>
        /// Wpis musi być liczbą (cyfra po separatorze dziesiętnym bieżącej kultury); wartość ponad
        /// maksimum jest przycinana do maksimum.
        /// </summary>
        [Theory]
        [InlineData("abc", false, 0)]
        [InlineData("5{0}", false, 0)]
        [InlineData("-3{0}5", true, -3.5)]
        [InlineData("250", true, 200)]
        public void FrmKlawiaturaNumeryczna_SprawdzaWpis(string p_strWpis, bool p_bPrzyjety, double p_dWynik)
        {
            // {0} in the data is replaced by the current decimal separator, so 5{0} is a separator
            // with no digit after it.
            string strWpis = string.Format(p_strWpis, NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            using (FrmKlawiaturaNumeryczna frm = new FrmKlawiaturaNumeryczna())
            {
                // There is no starting value and the maximum is 200, so 250 is accepted as 200; an
                // invalid entry closes the form with Abort instead of keeping it open, unlike the
                // below-minimum case above.
                frm.StartFormatki(null, "Kwota", 200m);
                DialogResult wynik = Kontrolki018Pomoc.PokazIWykonaj(frm, f =>
                {
                    Kontrolki018Pomoc.Znajdz<TextBox>(f).Text = strWpis;
                    Kontrolki018Pomoc.Kliknij(f, "Enter");
                });

                Assert.Equal(p_bPrzyjety ? DialogResult.OK : DialogResult.Abort, wynik);
                if (p_bPrzyjety)
                {
                    Assert.Equal((decimal)p_dWynik, frm.WynikZKlawiatury);
                }
            }
        }
    }
}
