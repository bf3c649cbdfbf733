/*
 * Walks a control tree depth first and gives each BtnButtonPOS beneath the given control the font
 * from DaneStale.CzcionkaNaKlawiszachPOS.
 */
using System.Windows.Forms;
using Kontrolki;
using Narzedzia;

namespace Bazowe
{
    /// <summary>
    /// Ustawia na klawiszach ekranów POS czcionkę z semafora "CzcionkiPOS" (DaneStale.CzcionkaNaKlawiszachPOS).
    /// </summary>
    public static class CzcionkiKlawiszyPOS
    {
        /// <summary>
        /// Only descendants are checked, so a BtnButtonPOS passed in directly keeps its own font.
        /// </summary>
        public static void UstawCzcionke(Control p_ctrlKontrolka)
        {
            foreach (Control ctrl in p_ctrlKontrolka.Controls)
            {
                if (ctrl is BtnButtonPOS)
                {
                    ((BtnButtonPOS)ctrl).Appearance.Font = DaneStale.CzcionkaNaKlawiszachPOS;
                }
                UstawCzcionke(ctrl);
            }
        }
    }
}
