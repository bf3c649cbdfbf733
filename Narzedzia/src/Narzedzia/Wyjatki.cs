/*
 * Shows error message boxes with an error caption from Napisy.Napis. The overloads differ only in
 * how the text is built: from the exception message, from a caller's lead-in plus that message,
 * from the whole inner-exception chain, or from plain text.
 */
using System;
using System.Windows.Forms;

namespace Narzedzia
{
    /// <summary>
    /// Obsługa wyjątków: pokazanie komunikatu o błędzie.
    /// </summary>
    public static class Wyjatki
    {
        public static void Obsluz(Exception p_ex)
        {
            MessageBox.Show(p_ex.Message, Napisy.Napis("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Obsluz(Exception p_ex, string p_strKomunikat)
        {
            MessageBox.Show(p_strKomunikat + Environment.NewLine + p_ex.Message, Napisy.Napis("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Jak Obsluz(p_ex, p_strKomunikat), z komunikatami wszystkich wyjątków wewnętrznych.
        /// </summary>
        public static void ObsluzZWewnetrznymi(Exception p_ex, string p_strKomunikat)
        {
            string strTresc = p_strKomunikat;
            // The walk starts at p_ex itself, so the outer message comes first. For example, outer
            // A wrapping B gives the lead-in, then A, then B, each on its own line. A null p_ex
            // leaves just the lead-in.
            for (Exception ex = p_ex; ex != null; ex = ex.InnerException)
                strTresc += Environment.NewLine + ex.Message;
            MessageBox.Show(strTresc, Napisy.Napis("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Obsluz(string p_strKomunikat)
        {
            MessageBox.Show(p_strKomunikat, Napisy.Napis("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
