// Stand-in for DevExpress GridSummaryItem/GridGroupSummaryItem, GridView.GroupSummary and GridColumn.GroupFormat
// (outside UI suite, not served here): the group summary settings of a grid view (stored values).
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string FieldName { get; set; } = string.Empty;
        public string DisplayFormat { get; set; } = string.Empty;
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }

        public GridGroupSummaryItem(SummaryItemType p_Typ, string p_strPole, GridColumn p_KolumnaPokazujaca, string p_strFormat)
        {
            SummaryType = p_Typ;
            FieldName = p_strPole;
            ShowInGroupColumnFooter = p_KolumnaPokazujaca;
            DisplayFormat = p_strFormat;
        }

        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    /// <summary>
    /// A plain list that only stores items, unlike DevExpress, whose group summary collection also
    /// offers an Add overload taking the summary type, field name, footer column and display
    /// format.
    /// </summary>
    public class GridGroupSummaryItemCollection : List<GridSummaryItem>
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView
    {
        private readonly GridGroupSummaryItemCollection m_podsumowaniaGrup = new GridGroupSummaryItemCollection();

        public GridGroupSummaryItemCollection GroupSummary { get { return m_podsumowaniaGrup; } }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public partial class GridColumn
    {
        private readonly FormatInfo m_formatGrupy = new FormatInfo();

        public FormatInfo GroupFormat { get { return m_formatGrupy; } }
    }
}
