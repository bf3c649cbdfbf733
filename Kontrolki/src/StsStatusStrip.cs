/*
 * StatusStrip subclass with no added behavior, using the StatusStrip toolbox bitmap.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(System.Windows.Forms.StatusStrip))]
    public class StsStatusStrip : StatusStrip
    {
        public StsStatusStrip()
        {

        }
    }
}
