// Stand-in for DevExpress XtraTreeList (tree list host; outside UI suite, not served here): only the members Back end calls.
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    /// <summary>A tree list: shown here as a tree view.</summary>
    public class TreeList : TreeView
    {
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
    }
}
