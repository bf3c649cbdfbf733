/*
 * Grid built on DgDataGrid that registers GridViewLikeRejestrator after the base view kinds and
 * creates the view named "DataGridLike" by default.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Drawing;

namespace Kontrolki
{
    public class DataGridLike : Kontrolki.DgDataGrid
    {
        protected override DevExpress.XtraGrid.Views.Base.BaseView CreateDefaultView()
        {
            // CreateView resolves this name against the view kinds registered in
            // RegisterAvailableViewsCore.
            return CreateView("DataGridLike");
        }

        protected override void RegisterAvailableViewsCore(DevExpress.XtraGrid.Registrator.InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new GridViewLikeRejestrator());
        }
    }
}
