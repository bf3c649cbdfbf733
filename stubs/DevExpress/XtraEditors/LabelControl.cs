// Stand-in for DevExpress LabelControl (outside UI suite, not served here): only the members Back end calls.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>A label whose Appearance (font, colours, alignment, word wrap) is applied when changed.</summary>
    public class LabelControl : Label
    {
        private readonly AppearanceObject m_wyglad = new AppearanceObject();
        private LabelAutoSizeMode m_trybRozmiaru = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            AutoSize = true;
            m_wyglad.Changed += delegate { ZastosujWyglad(); };
        }

        public AppearanceObject Appearance { get { return m_wyglad; } }

        /// <summary>None keeps the size set; the others size the label to its text.</summary>
        [DefaultValue(LabelAutoSizeMode.Default)]
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return m_trybRozmiaru; }
            set { m_trybRozmiaru = value; AutoSize = value != LabelAutoSizeMode.None; }
        }

        public ImageLocation ImageAlignToText { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public bool AllowHtmlString { get; set; }
        public string ToolTip { get; set; }

        private void ZastosujWyglad()
        {
            if (m_wyglad.Options.UseFont && m_wyglad.Font != null) Font = m_wyglad.Font;
            if (m_wyglad.Options.UseForeColor) ForeColor = m_wyglad.ForeColor;
            if (m_wyglad.Options.UseBackColor) BackColor = m_wyglad.BackColor;
            TextAlign = m_wyglad.WyrownanieTekstu(ContentAlignment.TopLeft);
            if (m_wyglad.Image != null) Image = m_wyglad.Image;
            Invalidate();
        }
    }
}
