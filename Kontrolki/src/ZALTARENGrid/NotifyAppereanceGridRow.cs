/*
 * Static, read-only pair of row colors, DeepSkyBlue and LightCyan, shared by every caller in the
 * process.
 */
using System.Drawing;

namespace Kontrolki.ZALTARENGrid
{
    public static class NotifyAppereanceGridRow
    {
        private static Color _backColor = Color.DeepSkyBlue;
        private static Color _backColor2 = Color.LightCyan;

        public static Color BackColor
        {
            get { return _backColor; }
        }

        public static Color BackColor2
        {
            get { return _backColor2; }
        }
    }

}
