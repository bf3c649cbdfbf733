// Stand-in for DevExpress ScrollVisibility (outside UI suite, not served here).
namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Always, Auto }
}
