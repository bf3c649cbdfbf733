// Stand-in for DevExpress grid view registration, view infos and handlers (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.Handler;

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>A kind of view a grid can create: its name, the view, its layout info and its input handler.</summary>
    public abstract class BaseInfoRegistrator
    {
        public abstract string ViewName { get; }
        public abstract BaseView CreateView(GridControl grid);
        public virtual BaseViewInfo CreateViewInfo(BaseView view) { return new BaseViewInfo(view); }
        public virtual BaseViewHandler CreateHandler(BaseView view) { return new BaseViewHandler(view); }
    }

    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName { get { return "GridView"; } }
        public override BaseView CreateView(GridControl grid) { return new GridView(grid); }
        public override BaseViewInfo CreateViewInfo(BaseView view) { return new GridViewInfo(view as GridView); }
        public override BaseViewHandler CreateHandler(BaseView view) { return new GridHandler(view as GridView); }
    }

    public class BandedGridInfoRegistrator : GridInfoRegistrator
    {
        /// <summary>
        /// BandedGridInfoRegistrator overrides neither CreateViewInfo nor CreateHandler, so a
        /// banded view gets a plain GridViewInfo and GridHandler here, while DevExpress gives it a
        /// BandedGridViewInfo and a BandedGridHandler.
        /// </summary>
        public override string ViewName { get { return "BandedGridView"; } }
        public override BaseView CreateView(GridControl grid) { return new BandedGridView(grid); }
    }

    public class AdvBandedGridInfoRegistrator : BandedGridInfoRegistrator
    {
        public override string ViewName { get { return "AdvBandedGridView"; } }
        public override BaseView CreateView(GridControl grid) { return new AdvBandedGridView(grid); }
        /// <summary>
        /// Only the view info is specific here, and the handler still comes from
        /// GridInfoRegistrator as a GridHandler, unlike DevExpress, which creates an
        /// AdvBandedGridHandler for this view.
        /// </summary>
        public override BaseViewInfo CreateViewInfo(BaseView view) { return new AdvBandedGridViewInfo(view as AdvBandedGridView); }
    }

    /// <summary>The view kinds of a grid, by name (a later registration of a name replaces the earlier one).</summary>
    public class InfoCollection : List<BaseInfoRegistrator>
    {
        public new void Add(BaseInfoRegistrator item)
        {
            int i = FindIndex(r => r.ViewName == item.ViewName);
            if (i >= 0) this[i] = item; else base.Add(item);
        }

        public BaseInfoRegistrator this[string viewName] { get { return Find(r => r.ViewName == viewName); } }
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    /// <summary>Layout info of a view.</summary>
    public class BaseViewInfo
    {
        public BaseViewInfo(BaseView view) { View = view; }
        public BaseView View { get; private set; }
        public Rectangle Bounds { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base.Handler
{
    /// <summary>Mouse and key input of a view.</summary>
    public class BaseViewHandler
    {
        public BaseViewHandler(BaseView view) { View = view; }
        public BaseView View { get; private set; }
        /// <summary>
        /// These four methods do nothing and return false, so no mouse or key input is ever treated
        /// as handled in this stub, whereas the DevExpress handler acts on clicks, drags and keys.
        /// </summary>
        public virtual bool OnMouseDown(System.Windows.Forms.MouseEventArgs e) { return false; }
        public virtual bool OnMouseUp(System.Windows.Forms.MouseEventArgs e) { return false; }
        public virtual bool OnMouseMove(System.Windows.Forms.MouseEventArgs e) { return false; }
        public virtual bool OnKeyDown(System.Windows.Forms.KeyEventArgs e) { return false; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    using DevExpress.Utils.Drawing;

    /// <summary>The columns laid out in a grid view.</summary>
    public class GridColumnsInfo : List<DevExpress.XtraGrid.Columns.GridColumn> { }

    /// <summary>Layout info of a grid view: row heights.</summary>
    public class GridViewInfo : BaseViewInfo
    {
        public GridViewInfo(GridView gridView) : base(gridView) { }

        public new GridView View { get { return (GridView)base.View; } }

        /// <summary>
        /// This stub always returns a fixed 16 pixels, while DevExpress derives the minimum row
        /// height from the view's fonts and painter.
        /// </summary>
        public virtual int MinRowHeight { get { return 16; } }

        /// <summary>Height of a row: at least min, and the view's RowHeight when set.</summary>
        public virtual int CalcRowHeight(Graphics graphics, int rowHandle, int min, int level, bool useCache, GridColumnsInfo columns)
        {
            // The graphics, row handle, level, cache flag and columns are ignored, so cell
            // contents never change a row's height. For example, with RowHeight 0 and min 10 the
            // result is 16. DevExpress instead measures the cells, for instance under
            // RowAutoHeight.
            int iWysokosc = View != null && View.RowHeight > 0 ? View.RowHeight : MinRowHeight;
            return Math.Max(min, iWysokosc);
        }
    }

    /// <summary>Info of a group row being drawn.</summary>
    public class GridGroupRowInfo : ObjectInfoArgs
    {
        public int RowHandle { get; set; }
        public string GroupText { get; set; }
        public int Level { get; set; }
        public bool GroupExpanded { get; set; }
        public object EditValue { get; set; }
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Handler
{
    public class GridHandler : BaseViewHandler
    {
        public GridHandler(GridView gridView) : base(gridView) { }
        public new GridView View { get { return (GridView)base.View; } }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A grid view whose columns are grouped under bands (shown here as plain columns).</summary>
    public partial class BandedGridView : GridView
    {
        public BandedGridView() : this(null) { }
        public BandedGridView(GridControl ownerGrid) : base(ownerGrid) { }
        protected override string ViewName { get { return "BandedGridView"; } }
    }

    public class AdvBandedGridView : BandedGridView
    {
        public AdvBandedGridView() : this(null) { }
        public AdvBandedGridView(GridControl ownerGrid) : base(ownerGrid) { }
        protected override string ViewName { get { return "AdvBandedGridView"; } }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public class BandedGridViewInfo : GridViewInfo
    {
        public BandedGridViewInfo(BandedGridView gridView) : base(gridView) { }
    }

    public class AdvBandedGridViewInfo : BandedGridViewInfo
    {
        public AdvBandedGridViewInfo(AdvBandedGridView gridView) : base(gridView) { }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.Handler
{
    public class BandedGridHandler : DevExpress.XtraGrid.Views.Grid.Handler.GridHandler
    {
        public BandedGridHandler(BandedGridView gridView) : base(gridView) { }
    }

    public class AdvBandedGridHandler : BandedGridHandler
    {
        public AdvBandedGridHandler(AdvBandedGridView gridView) : base(gridView) { }
    }
}
