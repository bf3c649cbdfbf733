/*
 * Scroll bar view info that only passes the scroll bar to the DevExpress base constructor.
 */
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors;

namespace Kontrolki
{
    public class WlasnyScrollBarViewInfo : ScrollBarViewInfo
    {
        public WlasnyScrollBarViewInfo(IScrollBar scrollBar)
            : base(scrollBar)
        { }
    }
}
