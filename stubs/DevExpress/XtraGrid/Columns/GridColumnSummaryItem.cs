// Stand-in for DevExpress GridColumn.SummaryItem (outside UI suite, not served here): the column's footer summary settings (stored values).
using DevExpress.Data;

namespace DevExpress.XtraGrid
{
    public class GridColumnSummaryItem
    {
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string DisplayFormat { get; set; } = string.Empty;
        public object Tag { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public partial class GridColumn
    {
        private readonly GridColumnSummaryItem m_podsumowanie = new GridColumnSummaryItem();

        public GridColumnSummaryItem SummaryItem { get { return m_podsumowanie; } }
    }
}
