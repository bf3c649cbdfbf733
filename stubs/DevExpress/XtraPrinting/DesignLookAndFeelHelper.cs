// Stand-in for DevExpress XtraPrinting.Native (outside UI suite, not served here): the look-and-feel of a designer.
using System.ComponentModel.Design;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraPrinting.Native
{
    public static class DesignLookAndFeelHelper
    {
        public static UserLookAndFeel GetLookAndFeel(System.IServiceProvider serviceProvider) { return UserLookAndFeel.Default; }
    }
}
