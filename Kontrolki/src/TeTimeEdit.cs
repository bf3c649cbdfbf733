using DevExpress.XtraEditors;

namespace Kontrolki
{
    /// <summary>
    /// Edytor godziny (Time); Enter przenosi do następnej kontrolki jak w pozostałych edytorach.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.DateTimePicker))]
    public class TeTimeEdit : TimeEdit
    {
        public TeTimeEdit()
        {
            this.EnterMoveNextControl = true;
        }
    }
}
