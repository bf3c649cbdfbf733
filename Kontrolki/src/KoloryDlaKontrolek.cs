/*
 * Supplies the background colors that mark validation state: light red for invalid input and white
 * for valid. Each getter returns a new Color value, and neither can be set.
 */
namespace Kontrolki
{
    using System.Drawing;

    public static class KoloryDlaKontrolek
    {
        // Kolor podświetlanej kontrolki - invalid pattern
        public static Color KolorNiepoprawnejWalidacji
        {
            get
            {
                return Color.FromArgb(255, 168, 179);
                }
            }

        // Kolor podświetlanej kontrolki - valid pattern
        public static Color KolorPoprawnejWalidacji
        {
            get
            {
                return Color.White;
                }
            }
        }
}
