// Stand-in for DevExpress ListBoxControl/CheckedListBoxControl (outside UI suite, not served here): only the members Back end calls.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>A list box whose Appearance back colour is applied when changed.</summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        private readonly AppearanceObject m_wyglad = new AppearanceObject();

        public ListBoxControl()
        {
            m_wyglad.Changed += delegate { if (m_wyglad.Options.UseBackColor) BackColor = m_wyglad.BackColor; };
        }

        public AppearanceObject Appearance { get { return m_wyglad; } }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A list box with a check box at each item.</summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}
