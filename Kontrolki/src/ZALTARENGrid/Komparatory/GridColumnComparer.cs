/*
 * Orders DevExpress grid columns by VisibleIndex, lowest first. Equal indexes give 0, and a null
 * column throws when its index is read.
 */
namespace Kontrolki.ZALTARENGrid.Komparatory
{
    using System.Collections.Generic;

    using DevExpress.XtraGrid.Columns;

    public class GridColumnComparer : IComparer<GridColumn>
    {
        public int Compare(GridColumn x, GridColumn y)
        {
            if (x.VisibleIndex == y.VisibleIndex)
            {
                return 0;
            }

            if (x.VisibleIndex > y.VisibleIndex)
            {
                return 1;
            }

            return -1;
        }
    }
}
