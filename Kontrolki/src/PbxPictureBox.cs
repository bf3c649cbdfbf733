/*
 * A PictureBox whose background is set to transparent in its constructor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(PictureBox))]
    public class PbxPictureBox : PictureBox
    {
        public PbxPictureBox()
        {
            this.BackColor = System.Drawing.Color.Transparent;
        }
    }

}
