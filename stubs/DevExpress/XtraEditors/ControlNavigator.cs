// Stand-in for DevExpress ControlNavigator (outside UI suite, not served here): only the members Back end calls.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    /// <summary>A control whose records a navigator moves through.</summary>
    public interface INavigatableControl
    {
        void DoAction(NavigatorButtonType type);
    }

    /// <summary>The record navigator of a control: its buttons' actions go to NavigatableControl (the bar itself is not drawn).</summary>
    public class ControlNavigator : Control
    {
        public ControlNavigator() { Visible = false; }
        public ControlNavigator(INavigatableControl p_kontrolka) : this() { NavigatableControl = p_kontrolka; }

        public INavigatableControl NavigatableControl { get; set; }
        public bool TextStringFormat { get; set; }
    }
}
