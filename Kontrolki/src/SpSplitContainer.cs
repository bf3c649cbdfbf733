/*
 * Declares SpSplitContainer, a DevExpress SplitContainerControl subclass with no added members,
 * given the base control's toolbox icon.
 */
using System.Windows.Forms;
using Kontrolki.Interfejsy;
using DevExpress.XtraEditors;


namespace Kontrolki
{
    [System.Drawing.ToolboxBitmap(typeof(DevExpress.XtraEditors.SplitContainerControl))]
    public class SpSplitContainer : DevExpress.XtraEditors.SplitContainerControl
    {
        public SpSplitContainer() :base()
        {
        }
    }
}
