/*
 * DevExpress PopupControlContainer subclass with no added behavior, shown in the toolbox with the
 * ContainerControl bitmap.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace Kontrolki
{
	[ToolboxBitmap(typeof(System.Windows.Forms.ContainerControl))]
    public class PccPpopupControlContainer : PopupControlContainer
    {
        public PccPpopupControlContainer()
        {

        }
    }
}
