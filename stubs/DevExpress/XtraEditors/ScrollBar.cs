// Stand-in for DevExpress scroll bars (outside UI suite, not served here): only the members Back end calls.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public interface IScrollBar
    {
        int Value { get; set; }
        int Minimum { get; set; }
        int Maximum { get; set; }
        int LargeChange { get; set; }
        int SmallChange { get; set; }
    }

    /// <summary>A vertical scroll bar; its painting info comes from CreateScrollBarViewInfo.</summary>
    public class VScrollBar : System.Windows.Forms.VScrollBar, IScrollBar
    {
        private DevExpress.XtraEditors.ViewInfo.ScrollBarViewInfo m_info;

        protected override void OnCreateControl() { base.OnCreateControl(); if (m_info == null) m_info = CreateScrollBarViewInfo(); }

        protected virtual DevExpress.XtraEditors.ViewInfo.ScrollBarViewInfo CreateScrollBarViewInfo() { return new DevExpress.XtraEditors.ViewInfo.ScrollBarViewInfo(this); }
    }

    public class HScrollBar : System.Windows.Forms.HScrollBar, IScrollBar { }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Painting info of a scroll bar.</summary>
    public class ScrollBarViewInfo
    {
        public ScrollBarViewInfo(IScrollBar scrollBar) { ScrollBar = scrollBar; }
        public IScrollBar ScrollBar { get; private set; }
    }
}
