/*
 * PictureEdit subclass adding only a toolbox icon; its constructor just calls the base
 * constructor.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Drawing;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(PictureBox))]
    public class PiPictureEdit : PictureEdit
    {
        public PiPictureEdit()
            : base()
        {
        }
    }
}
