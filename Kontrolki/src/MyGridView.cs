/*
 * Declares a GridView subclass that reports the view name MyGridView. It also declares a
 * banded-grid registrator that reports MyAdvGridView and supplies that view's object, view-info
 * and handler when the grid asks for them.
 */
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Scrolling;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Kontrolki
{
    public class MyGridView : GridView
    {
        public MyGridView() : this(null) { }
        /// <summary>
        /// The parameterless constructor passes null, leaving the view without a grid control.
        /// </summary>
        public MyGridView(DevExpress.XtraGrid.GridControl grid) : base(grid) { }
        protected override string ViewName
        {
            get { return "MyGridView"; }
        }
        
    }
    public class MyAdvGridViewInfoRegistrator : AdvBandedGridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "MyAdvGridView"; }
        }
        public override BaseView CreateView(GridControl grid)
        {
            return new MyAdvGridView(grid);
        }
        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            // The as casts yield null when the view is not a MyAdvGridView.
            return new MyAdvGridViewInfo(view as MyAdvGridView);
        }
        public override BaseViewHandler CreateHandler(BaseView view)
        {
            return new MyGridHandler(view as MyAdvGridView);
        }
    }
}
