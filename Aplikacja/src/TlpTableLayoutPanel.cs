/*
 * Subclass of TableLayoutPanel with nothing added; it only sets a toolbox icon.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Aplikacja
{
    [ToolboxBitmap(typeof(TableLayoutPanel))]
    public class TlpTableLayoutPanel : TableLayoutPanel
    {
        public TlpTableLayoutPanel()
            : base()
        {
        }
    }
}
