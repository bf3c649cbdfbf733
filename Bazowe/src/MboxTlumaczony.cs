/*
 * Shows message boxes after trimming the text and title and passing each through Napisy.Napis,
 * then hands the results to MBox.Show.
 */
using System;
using System.Windows.Forms;
using Kontrolki;
using Narzedzia;

namespace Bazowe
{
    public static class MboxTlumaczony
    {
        public static DialogResult Show(string p_strTresc)
        {
            // Trim runs first, so a null text throws NullReferenceException before MBox is
            // reached.
            return MBox.Show(Napisy.Napis(p_strTresc.Trim()));
        }
        public static DialogResult Show(string p_strTekst, string p_strTytul, MessageBoxButtons p_buttons, MessageBoxIcon p_icon)
        {
            return MBox.Show(Napisy.Napis(p_strTekst.Trim()), Napisy.Napis(p_strTytul.Trim()), p_buttons, p_icon);
        }
    }
}
