/*
 * PrintingSystem subclass with no added behavior, shown in the toolbox with the PrintingSystem
 * bitmap.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(PrintingSystem))]
    public class SdSystemDrukowania : PrintingSystem
    {
        public SdSystemDrukowania()
        {

        }
    }
}
