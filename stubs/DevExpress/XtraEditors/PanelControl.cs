// Stand-in for DevExpress PanelControl/GroupControl/SplitterControl/SplitContainerControl (outside UI suite, not served here): only the members Back end calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>A panel with a DevExpress-style border setting (NoBorder draws none).</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles m_ramka = BorderStyles.Default;
        private readonly AppearanceObject m_wyglad = new AppearanceObject();
        /// <summary>
        /// LookAndFeel is kept but never read in these controls, so skins and paint styles do not
        /// change how they are drawn, unlike DevExpress.
        /// </summary>
        private readonly UserLookAndFeel m_styl = new UserLookAndFeel();

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            m_wyglad.Changed += delegate
            {
                // Only BackColor and Font of Appearance are applied in this stub; other settings
                // such as the BackColor2 gradient are kept but not painted, unlike DevExpress.
                if (m_wyglad.Options.UseBackColor) BackColor = m_wyglad.BackColor;
                if (m_wyglad.Options.UseFont && m_wyglad.Font != null) Font = m_wyglad.Font;
            };
        }

        public AppearanceObject Appearance { get { return m_wyglad; } }
        public UserLookAndFeel LookAndFeel { get { return m_styl; } }

        public new BorderStyles BorderStyle
        {
            get { return m_ramka; }
            set
            {
                m_ramka = value;
                // Every other BorderStyles value, Default included, gives a single line here,
                // while DevExpress draws Simple, Flat, HotFlat, UltraFlat and Office2003 borders
                // differently.
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A panel with a caption (shown as a group box frame).</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        private readonly AppearanceObject m_wyglad = new AppearanceObject();
        private readonly AppearanceObject m_wygladNaglowka = new AppearanceObject();
        private readonly UserLookAndFeel m_styl = new UserLookAndFeel();

        public GroupControl()
        {
            // A caption font is set on the whole GroupBox, so child controls that inherit Font
            // change too, whereas in DevExpress AppearanceCaption affects only the caption.
            m_wygladNaglowka.Changed += delegate { if (m_wygladNaglowka.Options.UseFont && m_wygladNaglowka.Font != null) Font = m_wygladNaglowka.Font; };
        }

        public AppearanceObject Appearance { get { return m_wyglad; } }
        public AppearanceObject AppearanceCaption { get { return m_wygladNaglowka; } }
        public UserLookAndFeel LookAndFeel { get { return m_styl; } }
        public BorderStyles BorderStyle { get; set; }
        /// <summary>
        /// ShowCaption and BorderStyle are only stored: the GroupBox keeps its frame and caption
        /// when ShowCaption is false, unlike DevExpress, which hides the caption.
        /// </summary>
        public bool ShowCaption { get; set; } = true;

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A splitter bar.</summary>
    public class SplitterControl : Splitter
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    /// <summary>Two panels with a movable splitter; Horizontal puts them side by side.</summary>
    public partial class SplitContainerControl : SplitContainer
    {
        private SplitFixedPanel m_staly = SplitFixedPanel.Panel1;
        private SplitPanelVisibility m_widocznosc = SplitPanelVisibility.Both;

        public SplitContainerControl() { Orientation = Orientation.Vertical; }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }

        /// <summary>True (default): panels left and right; false: top and bottom.</summary>
        [DefaultValue(true)]
        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }

        /// <summary>Position of the splitter, counted from the fixed panel.</summary>
        public int SplitterPosition
        {
            get { return m_staly == SplitFixedPanel.Panel2 ? (Horizontal ? Width : Height) - SplitterDistance - SplitterWidth : SplitterDistance; }
            set
            {
                int iPozycja = m_staly == SplitFixedPanel.Panel2 ? (Horizontal ? Width : Height) - value - SplitterWidth : value;
                if (iPozycja > 0) try { SplitterDistance = iPozycja; } catch (Exception) { }
            }
        }

        public SplitFixedPanel FixedPanel
        {
            get { return m_staly; }
            set { m_staly = value; base.FixedPanel = value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None; }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return m_widocznosc; }
            set { m_widocznosc = value; Panel1Collapsed = value == SplitPanelVisibility.Panel2; Panel2Collapsed = value == SplitPanelVisibility.Panel1; }
        }

        public string Text1 { get; set; }
        public string Text2 { get; set; }
    }
}
