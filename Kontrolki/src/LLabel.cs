/*
 * DevExpress label control subclass with no behavior of its own, shown with the Label toolbox
 * icon.
 */
namespace Kontrolki
{
    using System.Drawing;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;

    [ToolboxBitmap(typeof(System.Windows.Forms.Label))]
    public class LLabel : DevExpress.XtraEditors.LabelControl
    {
        public LLabel()
            {
            }
        }
}
