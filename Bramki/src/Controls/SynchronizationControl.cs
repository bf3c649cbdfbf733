/*
 * A DevExpress user control that shows a single bold text line, which UserMessage reads and
 * replaces directly through the label.
 */
using System.Windows.Forms;

namespace Bramki.Controls
{
    public partial class SynchronizationControl : DevExpress.XtraEditors.XtraUserControl
    {
        public SynchronizationControl()
        {
            InitializeComponent();
        }

        public string UserMessage
        {
            get { return lblInfo.Text; }
            set { lblInfo.Text = value; }
        }
    }
}
