// Stand-in for DevExpress LayoutView (outside UI suite, not served here): the grid shows its rows as a grid view does.
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutView : GridView
    {
        protected override string ViewName { get { return "LayoutView"; } }
    }
}
