using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace Kontrolki
{
    /// <summary>
    /// Widok siatki DataGridLike: filtr wpisany w wierszu filtra szuka w dowolnym miejscu
    /// tekstu (jak GvGridView).
    /// </summary>
    public class GridViewLike : GvGridView
    {
        public GridViewLike()
            : base()
        {
        }

        public GridViewLike(GridControl grid)
            : this()
        {
            this.GridControl = grid;
        }

        protected override string ViewName
        {
            get { return "DataGridLike"; }
        }
    }

    /// <summary>
    /// Rejestruje widok "DataGridLike" (GridViewLike) dla siatki DataGridLike.
    /// </summary>
    public class GridViewLikeRejestrator : GridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "DataGridLike"; }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new GridViewLike(grid);
        }
    }
}
