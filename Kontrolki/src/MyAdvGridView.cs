using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.Handler;

namespace Kontrolki
{
    /// <summary>
    /// Widok pasmowy o nazwie "MyAdvGridView" (MyAdvGridViewInfoRegistrator).
    /// </summary>
    public class MyAdvGridView : AdvBandedGridView
    {
        public MyAdvGridView() : this(null) { }
        public MyAdvGridView(GridControl grid) : base(grid) { }

        protected override string ViewName
        {
            get { return "MyAdvGridView"; }
        }
    }

    /// <summary>
    /// Obsługa myszy i klawiatury widoku MyAdvGridView: ta sama co widoku pasmowego.
    /// </summary>
    public class MyGridHandler : AdvBandedGridHandler
    {
        public MyGridHandler(MyAdvGridView view) : base(view) { }
    }
}
