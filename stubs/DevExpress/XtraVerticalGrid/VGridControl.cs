// Stand-in for DevExpress XtraVerticalGrid (vertical grid host; outside UI suite, not served here): only the members Back end calls.
using System.Windows.Forms;

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>A vertical grid of one record's fields: shown here as a property grid of SelectedObject.</summary>
    public class VGridControl : PropertyGrid
    {
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
    }
}
