// Stand-in for DevExpress AppearanceObject (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
    /// <summary>Stored look of an element (font, colours, text options); Changed tells the owner to apply it.</summary>
    public class AppearanceObject
    {
        private Font m_czcionka;
        private Color m_kolorTekstu, m_kolorTla, m_kolorTla2, m_kolorRamki;
        private LinearGradientMode m_gradient;

        public AppearanceObject()
        {
            Options = new AppearanceOptions(this);
            TextOptions = new TextOptions(this);
        }

        public event EventHandler Changed;

        internal void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        public Font Font { get { return m_czcionka; } set { m_czcionka = value; if (value != null) Options.UseFont = true; OnChanged(); } }
        public Color ForeColor { get { return m_kolorTekstu; } set { m_kolorTekstu = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor { get { return m_kolorTla; } set { m_kolorTla = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor2 { get { return m_kolorTla2; } set { m_kolorTla2 = value; OnChanged(); } }
        public Color BorderColor { get { return m_kolorRamki; } set { m_kolorRamki = value; Options.UseBorderColor = !value.IsEmpty; OnChanged(); } }
        public LinearGradientMode GradientMode { get { return m_gradient; } set { m_gradient = value; OnChanged(); } }
        public Image Image { get; set; }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        /// <summary>
        /// Here Assign leaves out Image, UseImage, UseBorderColor and Trimming. DevExpress Assign
        /// copies the whole appearance, including the image and all option flags.
        /// </summary>
        public void Assign(AppearanceObject p_zrodlo)
        {
            if (p_zrodlo == null) return;
            m_czcionka = p_zrodlo.Font; m_kolorTekstu = p_zrodlo.ForeColor; m_kolorTla = p_zrodlo.BackColor; m_kolorTla2 = p_zrodlo.BackColor2;
            m_kolorRamki = p_zrodlo.BorderColor; m_gradient = p_zrodlo.GradientMode;
            Options.UseFont = p_zrodlo.Options.UseFont; Options.UseForeColor = p_zrodlo.Options.UseForeColor; Options.UseBackColor = p_zrodlo.Options.UseBackColor;
            Options.UseTextOptions = p_zrodlo.Options.UseTextOptions;
            TextOptions.HAlignment = p_zrodlo.TextOptions.HAlignment; TextOptions.VAlignment = p_zrodlo.TextOptions.VAlignment; TextOptions.WordWrap = p_zrodlo.TextOptions.WordWrap;
        }

        /// <summary>The .NET content alignment of the text options.</summary>
        public ContentAlignment WyrownanieTekstu(ContentAlignment p_domyslne)
        {
            if (TextOptions.HAlignment == HorzAlignment.Default && TextOptions.VAlignment == VertAlignment.Default) return p_domyslne;
            int h = TextOptions.HAlignment == HorzAlignment.Near ? 0 : TextOptions.HAlignment == HorzAlignment.Far ? 2 : TextOptions.HAlignment == HorzAlignment.Center ? 1 : 0;
            int v = TextOptions.VAlignment == VertAlignment.Top ? 0 : TextOptions.VAlignment == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (v * 4 + h));
        }
    }

    public class AppearanceOptions
    {
        private readonly AppearanceObject m_wlasciciel;
        private bool m_bFont, m_bForeColor, m_bBackColor, m_bBorderColor, m_bTextOptions, m_bImage;

        internal AppearanceOptions(AppearanceObject p_wlasciciel) { m_wlasciciel = p_wlasciciel; }

        public bool UseFont { get { return m_bFont; } set { m_bFont = value; m_wlasciciel.OnChanged(); } }
        public bool UseForeColor { get { return m_bForeColor; } set { m_bForeColor = value; m_wlasciciel.OnChanged(); } }
        public bool UseBackColor { get { return m_bBackColor; } set { m_bBackColor = value; m_wlasciciel.OnChanged(); } }
        public bool UseBorderColor { get { return m_bBorderColor; } set { m_bBorderColor = value; m_wlasciciel.OnChanged(); } }
        public bool UseTextOptions { get { return m_bTextOptions; } set { m_bTextOptions = value; m_wlasciciel.OnChanged(); } }
        public bool UseImage { get { return m_bImage; } set { m_bImage = value; m_wlasciciel.OnChanged(); } }
    }

    public class TextOptions
    {
        private readonly AppearanceObject m_wlasciciel;
        private HorzAlignment m_poziomo;
        private VertAlignment m_pionowo;
        private WordWrap m_zawijanie;

        internal TextOptions(AppearanceObject p_wlasciciel) { m_wlasciciel = p_wlasciciel; }

        public HorzAlignment HAlignment { get { return m_poziomo; } set { m_poziomo = value; m_wlasciciel.OnChanged(); } }
        public VertAlignment VAlignment { get { return m_pionowo; } set { m_pionowo = value; m_wlasciciel.OnChanged(); } }
        public WordWrap WordWrap { get { return m_zawijanie; } set { m_zawijanie = value; m_wlasciciel.OnChanged(); } }
        public Trimming Trimming { get; set; }
    }
}
