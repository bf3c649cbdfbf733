/*
 * DevExpress CheckButton subclass adding nothing but the standard Button toolbox icon.
 */
namespace Kontrolki
    {
    using System.Drawing;

    using DevExpress.XtraEditors;

    [ToolboxBitmap(typeof(System.Windows.Forms.Button))]
    public class ChbCheckButton : DevExpress.XtraEditors.CheckButton
        {
        public ChbCheckButton()
            {
            }
        }
}
