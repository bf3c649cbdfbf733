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
    }
}
