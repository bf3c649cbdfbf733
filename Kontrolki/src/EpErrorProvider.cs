/*
 * Derives from WinForms ErrorProvider unchanged, adding only a check-box toolbox icon.
 */
using DevExpress.XtraEditors;
using System.Drawing;
 

namespace Kontrolki
{
    [ToolboxBitmap(typeof(System.Windows.Forms.CheckBox))]
    public class EpErrorProvider : System.Windows.Forms.ErrorProvider
    {
    }
}
