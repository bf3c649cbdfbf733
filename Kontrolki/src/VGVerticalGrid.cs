/*
 * VGridControl subclass with no members of its own, shown with the VGridControl toolbox bitmap.
 */
using System.Drawing;
using DevExpress.XtraVerticalGrid;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(VGridControl))]
    public class VgVerticalGrid : VGridControl
    {
        #region Ctor
        #endregion
    }
}
