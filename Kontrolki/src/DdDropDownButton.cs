/*
 * DevExpress DropDownButton subclass with no added behavior, shown in the toolbox with the Button
 * bitmap.
 */
using System.Drawing.Design;
using System.ComponentModel.Design;
using DevExpress.XtraEditors;

namespace Kontrolki
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.Button))]
    public class DdDropDownButton : DropDownButton
    {
        public DdDropDownButton()
        {

        }
    }
}
