using System.Windows.Forms;

namespace Kontrolki
{
    /// <summary>
    /// Formatka okna dialogowego: stała ramka, bez minimalizacji i maksymalizacji, na środku
    /// okna wywołującego.
    /// </summary>
    public class FrmFormDialog : FrmForm
    {
        public FrmFormDialog()
            : base()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
