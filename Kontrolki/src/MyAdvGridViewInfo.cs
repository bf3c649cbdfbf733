/*
 * View info for an AdvBandedGridView that reports a minimum row height of 2, letting rows be sized
 * far shorter than the default.
 */
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;

namespace Kontrolki
{
    public class MyAdvGridViewInfo : AdvBandedGridViewInfo
    {
        public MyAdvGridViewInfo(AdvBandedGridView gridView)
            : base(gridView)
        {
        }
        
        public override int MinRowHeight
        {
            get
            {
                return 2;
            }
        }
    }
}
