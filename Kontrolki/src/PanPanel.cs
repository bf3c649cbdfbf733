/*
 * Wraps DevExpress PanelControl unchanged, shown in the toolbox with the standard Panel icon.
 */
using DevExpress.XtraEditors;

namespace Kontrolki
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.Panel))]
    public class PanPanel : PanelControl
    {
        public PanPanel()
            : base()
        {
        }
    }
}
