/*
 * Declares BmBarManager, a DevExpress BarManager subclass with no added members; the attribute
 * gives it the Windows Forms menu icon in the designer toolbox.
 */
using Kontrolki.Interfejsy;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;

namespace Kontrolki
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.Menu))]
    public class BmBarManager : DevExpress.XtraBars.BarManager
    {
        public BmBarManager()
        {
        }
    }
}
