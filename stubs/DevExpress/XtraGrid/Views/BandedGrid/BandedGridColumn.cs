// Stand-in for DevExpress banded grid columns and bands (outside UI suite, not served here): only the members Back end calls.
using System.Collections.ObjectModel;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A column of a banded view; its row and place inside the band are stored values (shown as a plain column).</summary>
    public class BandedGridColumn : GridColumn
    {
        public int RowIndex { get; set; }
        public int ColVIndex { get; set; }
        public int RowCount { get; set; } = 1;
        public bool AutoFillDown { get; set; }
        public GridBand OwnerBand { get; internal set; }
    }

    public class OptionsBand
    {
        public bool ShowCaption { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowHotTrack { get; set; } = true;
        public bool AllowPress { get; set; } = true;
        public bool FixedWidth { get; set; }
    }

    /// <summary>The columns placed under a band.</summary>
    public class GridBandColumnCollection : Collection<BandedGridColumn>
    {
        private readonly GridBand m_pasmo;

        internal GridBandColumnCollection(GridBand p_pasmo) { m_pasmo = p_pasmo; }

        protected override void InsertItem(int index, BandedGridColumn item)
        {
            item.OwnerBand = m_pasmo;
            base.InsertItem(index, item);
        }
    }

    /// <summary>A band: a caption over a group of columns (its layout is stored, the columns show as plain columns).</summary>
    public class GridBand
    {
        public GridBand() { Columns = new GridBandColumnCollection(this); }

        public string Name { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int RowCount { get; set; } = 1;
        public int VisibleIndex { get; set; }
        public bool Visible { get; set; } = true;
        public FixedStyle Fixed { get; set; }
        public GridBandColumnCollection Columns { get; private set; }
        public OptionsBand OptionsBand { get; } = new OptionsBand();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
    }

    public class GridBandCollection : Collection<GridBand>
    {
        public void AddRange(GridBand[] bands) { foreach (GridBand b in bands) Add(b); }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    using DevExpress.XtraGrid.Views.Grid;

    public class BandedGridOptionsView : GridOptionsView
    {
        internal BandedGridOptionsView(GridView p_widok) : base(p_widok) { }

        public bool ShowBands { get; set; } = true;
    }

    public partial class BandedGridView
    {
        private BandedGridOptionsView m_opcjeWidoku;

        public GridBandCollection Bands { get; } = new GridBandCollection();

        public new BandedGridOptionsView OptionsView
        {
            get
            {
                if (m_opcjeWidoku == null)
                {
                    m_opcjeWidoku = new BandedGridOptionsView(this);
                    UstawOpcjeWidoku(m_opcjeWidoku);
                }
                return m_opcjeWidoku;
            }
        }
    }
}
