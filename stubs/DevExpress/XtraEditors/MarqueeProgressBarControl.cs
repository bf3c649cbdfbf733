// Stand-in for DevExpress MarqueeProgressBarControl (outside UI suite, not served here): only the members Back end calls.
namespace DevExpress.XtraEditors
{
    /// <summary>A bar that shows work in progress without a measure: an editor whose value is only held.</summary>
    public class MarqueeProgressBarControl : BaseEdit
    {
        public override string EditorTypeName { get { return "MarqueeProgressBarControl"; } }
    }
}
