/*
 * Renders a WinForms control, found from its window handle, into a new bitmap of the control's
 * size; the caller owns the returned image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki.ChartGrid.Components
{
    /// <summary>
    /// Zrzut okna kontrolki do obrazu.
    /// </summary>
    public class ScreenCapture
    {
        public Image CaptureWindow(IntPtr handle)
        {
            Control kontrolka = Control.FromHandle(handle);
            // Both sizes are raised to at least 1 because Bitmap rejects zero; e.g. a 0 by 20
            // control gives a 1 by 20 image.
            Bitmap obraz = new Bitmap(Math.Max(kontrolka.Width, 1), Math.Max(kontrolka.Height, 1));
            kontrolka.DrawToBitmap(obraz, new Rectangle(0, 0, obraz.Width, obraz.Height));
            return obraz;
        }
    }
}
