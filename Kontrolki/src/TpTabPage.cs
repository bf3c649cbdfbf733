/*
 * Subclasses DevExpress XtraTabPage unchanged, adding only a tab-control toolbox icon.
 */
using DevExpress.XtraTab;
using System.Drawing;
 
 

namespace Kontrolki
{
    [ToolboxBitmap(typeof(System.Windows.Forms.TabControl))]
    public class TpTabPage : DevExpress.XtraTab.XtraTabPage
    {
    }
}
