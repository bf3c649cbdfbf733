/*
 * DevExpress vertical scroll bar whose view info is built as WlasnyScrollBarViewInfo instead of
 * the default.
 */
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(System.Windows.Forms.CheckBox))]
    public class ScrollBarPionowy : VScrollBar
    {
        protected override ScrollBarViewInfo CreateScrollBarViewInfo()
        {
            return new WlasnyScrollBarViewInfo(this);
        }
    }
}
