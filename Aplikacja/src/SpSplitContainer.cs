/*
 * Subclass of the DevExpress SplitContainerControl with nothing added; only its toolbox icon is
 * set.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Net.Mail;
using DevExpress.XtraEditors;

namespace Aplikacja
{
    [ToolboxBitmap(typeof(SplitContainerControl))]
    public class SpSplitContainer : SplitContainerControl
    {
        public SpSplitContainer()
            : base()
        {
        }
    }


}
