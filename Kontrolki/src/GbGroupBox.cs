/*
 * DevExpress GroupControl subclass with no added behavior, using the GroupBox toolbox bitmap.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(GroupBox))]
    public class GbGroupBox : DevExpress.XtraEditors.GroupControl
    {
        public GbGroupBox()
        {

        }
    }
}
