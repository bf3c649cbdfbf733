// Stand-in for DevExpress GridView (outside UI suite, not served here): column images and layout options (stored), sorting events (the stand-in sorts without raising them).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class OptionsColumnLayout
    {
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;
        public bool StoreAppearance { get; set; }
        public bool StoreAllOptions { get; set; }
    }

    /// <summary>What a saved layout of the view holds.</summary>
    public class GridOptionsLayout
    {
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
    }

    public partial class GridOptionsMenu
    {
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
    }

    public partial class GridView
    {
        public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();

        /// <summary>Images the column headers show (GridColumn.ImageIndex).</summary>
        public ImageList Images { get; set; }

        public event EventHandler StartSorting;
        public event EventHandler EndSorting;
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public partial class GridColumn
    {
        /// <summary>Index of the header image in the view's Images (-1: none).</summary>
        public int ImageIndex { get; set; } = -1;
        public StringAlignment ImageAlignment { get; set; } = StringAlignment.Near;
        /// <summary>The field the column sorts and groups by, when not its own.</summary>
        public string FieldNameSortGroup { get; set; } = string.Empty;
    }
}
