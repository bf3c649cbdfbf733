// Stand-in for DevExpress XtraMessageBox (outside UI suite, not served here): the overload with a look-and-feel.
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors
{
    public static partial class XtraMessageBox
    {
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption) { return MessageBox.Show(text, caption); }
    }
}
