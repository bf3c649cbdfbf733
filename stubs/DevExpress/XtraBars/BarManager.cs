// Stand-in for DevExpress XtraBars (outside UI suite, not served here): only the members Back end calls.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>Owner of bars and popups of a form (the form's own menus are used here).</summary>
    public class BarManager : Component
    {
        public BarManager() { }
        public BarManager(IContainer container) { if (container != null) container.Add(this); }
        public Control Form { get; set; }
    }

    /// <summary>A panel shown as a drop-down at a point.</summary>
    public class PopupControlContainer : Panel
    {
        private ToolStripDropDown m_rozwijane;

        public PopupControlContainer() { Visible = false; BorderStyle = BorderStyle.FixedSingle; }

        public BarManager Manager { get; set; }
        public bool ShowCloseButton { get; set; }

        public void ShowPopup(Point p)
        {
            HidePopup();
            Visible = true;
            m_rozwijane = new ToolStripDropDown { Padding = Padding.Empty };
            m_rozwijane.Items.Add(new ToolStripControlHost(this) { AutoSize = false, Size = Size, Margin = Padding.Empty, Padding = Padding.Empty });
            m_rozwijane.Show(p);
        }

        public void ShowPopup(BarManager manager, Point p) { Manager = manager; ShowPopup(p); }

        public void HidePopup()
        {
            if (m_rozwijane == null) return;
            m_rozwijane.Close();
            m_rozwijane = null;
        }
    }
}
