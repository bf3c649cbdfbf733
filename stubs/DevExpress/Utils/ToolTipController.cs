// Stand-in for DevExpress ToolTipController (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object @object, string text) { Object = @object; Text = text; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position) { SelectedControl = control; ControlMousePosition = position; }
        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Shows a tooltip over a control; the text comes from GetActiveObjectInfo for the mouse position.</summary>
    public class ToolTipController : IDisposable
    {
        private readonly ToolTip m_tip = new ToolTip();
        private object m_ostatni;

        public ToolTipController() { }

        /// <summary>
        /// The container is ignored here. DevExpress adds the controller to it, so it would be
        /// disposed with the container's components.
        /// </summary>
        public ToolTipController(System.ComponentModel.IContainer p_kontener) { }

        public DefaultBoolean CloseOnClick { get; set; } = DefaultBoolean.Default;
        public ToolTipType ToolTipType { get; set; } = ToolTipType.Default;
        public ToolTipLocation ToolTipLocation { get; set; } = ToolTipLocation.Default;

        /// <summary>Shows the text as a tip over the control, below its mouse position.</summary>
        public void ShowHint(string p_strTekst, Control p_kontrolka, ToolTipLocation p_polozenie)
        {
            Point punkt = p_kontrolka.PointToClient(Control.MousePosition);
            m_tip.Show(p_strTekst, p_kontrolka, punkt.X + 12, punkt.Y + 12);
        }

        public bool AllowHtmlText { get; set; }
        public int InitialDelay { get { return m_tip.InitialDelay; } set { m_tip.InitialDelay = value; } }
        public int AutoPopDelay { get { return m_tip.AutoPopDelay; } set { m_tip.AutoPopDelay = value; } }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Called by the owner on mouse move: asks GetActiveObjectInfo and shows/hides the tip.</summary>
        public void ProcessMouseMove(Control p_kontrolka, Point p_punkt)
        {
            if (GetActiveObjectInfo == null) return;
            var e = new ToolTipControllerGetActiveObjectInfoEventArgs(p_kontrolka, p_punkt);
            GetActiveObjectInfo(this, e);
            if (e.Info == null || string.IsNullOrEmpty(e.Info.Text)) { m_tip.Hide(p_kontrolka); m_ostatni = null; return; }
            if (Equals(m_ostatni, e.Info.Object)) return;
            m_ostatni = e.Info.Object;
            m_tip.Show(e.Info.Text, p_kontrolka, p_punkt.X + 12, p_punkt.Y + 12);
        }

        /// <summary>
        /// Only forgets the last object here and leaves a shown tip on screen. DevExpress HideHint
        /// hides the current hint.
        /// </summary>
        public void HideHint() { m_ostatni = null; }

        public void Dispose() { m_tip.Dispose(); }
    }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }

        public bool Handled { get; set; }

        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }
}
