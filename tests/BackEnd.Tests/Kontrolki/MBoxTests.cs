/*
 * Checks that MBox shows the given text both as a plain message and as an error message. The call
 * does not return until its window is closed, so a WinForms timer started beforehand runs while
 * the window is open. On each tick the timer searches the open forms for the one carrying the
 * unique text, records its title and closes it, which lets the call return.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Kontrolki;
using Xunit;

namespace BackEnd.Tests
{
    [Collection("Kontrolki018")]
    public class MBoxTests
    {
        /// <summary>
        /// Czy okno niesie tekst: w tytule, w kontrolce albo w polu tekstowym obiektu okna.
        /// </summary>
        private static bool ZawieraTekst(Form p_frm, string p_strTekst)
        {
            // A message window may carry the text in its caption, in a child control or only in a
            // string field, so fields are searched as well, walking from the window's own type up
            // to Form.
            if (p_frm.Text == p_strTekst || Kontrolki018Pomoc.Znajdz<Control>(p_frm, c => c.Text == p_strTekst) != null)
            {
                return true;
            }
            for (Type t = p_frm.GetType(); t != null && t != typeof(Form); t = t.BaseType)
            {
                foreach (FieldInfo pole in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (pole.FieldType == typeof(string) && (string)pole.GetValue(p_frm) == p_strTekst)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MBox_PokazujeKomunikat(bool p_bCzyBlad)
        {
            // A GUID makes the text unique, so a window left open by another test cannot match.
            string strTresc = "Komunikat " + Guid.NewGuid().ToString("N");
            string strTytul = null;
            bool bPokazany = false;
            int iProby = 0;
            using (Timer tmr = new Timer { Interval = 200 })
            {
                tmr.Tick += delegate
                {
                    iProby++;
                    Form frmOkno = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && ZawieraTekst(f, strTresc));
                    // After more than 25 ticks (about five seconds at 200 ms) the last open form
                    // is closed anyway, so a missing match fails the assertion instead of hanging
                    // the test.
                    if (frmOkno == null && iProby > 25)
                    {
                        frmOkno = Application.OpenForms.Cast<Form>().LastOrDefault();
                    }
                    else if (frmOkno != null)
                    {
                        bPokazany = true;
                        strTytul = frmOkno.Text;
                    }
                    if (frmOkno != null)
                    {
                        tmr.Stop();
                        frmOkno.Close();
                    }
                };
                tmr.Start();
                if (p_bCzyBlad)
                {
                    MBox.PokazKomunikatBledu(strTresc);
                }
                else
                {
                    MBox.Show(strTresc);
                }
            }

            Assert.True(bPokazany);
            if (p_bCzyBlad)
            {
                // The error variant is expected to show the fixed title !*!.
                Assert.Equal("!*!", strTytul);
            }
        }
    }
}
