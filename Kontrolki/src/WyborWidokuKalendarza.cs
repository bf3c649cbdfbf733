/*
 * DevExpress scheduler ViewSelector subclass adding only a toolbox icon.
 */
namespace Kontrolki
{
    using System.Drawing;

    using DevExpress.XtraScheduler.UI;

    [ToolboxBitmap(typeof(ViewSelector))]
    public class WyborWidokuKalendarza : ViewSelector
    {
        }
}
