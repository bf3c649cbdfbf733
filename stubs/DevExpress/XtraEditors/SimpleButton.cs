// Stand-in for DevExpress SimpleButton/DropDownButton/CheckButton (outside UI suite, not served here): only the members Back end calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>A push button whose Appearance (colours, gradient, font, text options) is applied when changed.</summary>
    public class SimpleButton : Button
    {
        private readonly AppearanceObject m_wyglad = new AppearanceObject();
        private readonly UserLookAndFeel m_styl = new UserLookAndFeel();
        private ImageLocation m_polozenieObrazka;
        private bool m_bAllowFocus = true;
        private bool m_bTloZWygladu;

        public SimpleButton()
        {
            m_wyglad.Changed += delegate { ZastosujWyglad(); };
        }

        public AppearanceObject Appearance { get { return m_wyglad; } }
        public UserLookAndFeel LookAndFeel { get { return m_styl; } }
        /// <summary>
        /// This value is only stored, and neither painting path reads it. In DevExpress the border
        /// style changes how the button is drawn.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles ButtonStyle { get { return BorderStyle; } set { BorderStyle = value; } }
        /// <summary>
        /// The tip is only stored and is never shown on hover, unlike DevExpress, which displays
        /// it.
        /// </summary>
        public string ToolTip { get; set; }

        public new virtual Image Image { get { return base.Image; } set { base.Image = value; ZastosujWyglad(); } }

        /// <summary>Where the image sits against the text.</summary>
        public ImageLocation ImageLocation
        {
            get { return m_polozenieObrazka; }
            set { m_polozenieObrazka = value; ZastosujWyglad(); }
        }

        [DefaultValue(true)]
        public bool AllowFocus
        {
            get { return m_bAllowFocus; }
            set { m_bAllowFocus = value; SetStyle(ControlStyles.Selectable, value); }
        }

        private void ZastosujWyglad()
        {
            if (m_wyglad.Options.UseFont && m_wyglad.Font != null) Font = m_wyglad.Font;
            if (m_wyglad.Options.UseForeColor) ForeColor = m_wyglad.ForeColor;
            if (m_wyglad.Options.UseBackColor && !m_wyglad.BackColor.IsEmpty) { BackColor = m_wyglad.BackColor; UseVisualStyleBackColor = false; m_bTloZWygladu = true; }
            else if (m_bTloZWygladu) { ResetBackColor(); UseVisualStyleBackColor = true; m_bTloZWygladu = false; }
            switch (m_polozenieObrazka)
            {
                case ImageLocation.MiddleLeft: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
                case ImageLocation.MiddleRight: ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; break;
                case ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
                case ImageLocation.BottomCenter: ImageAlign = ContentAlignment.BottomCenter; TextImageRelation = TextImageRelation.TextAboveImage; break;
                default: ImageAlign = ContentAlignment.MiddleCenter; TextImageRelation = TextImageRelation.Overlay; break;
            }
            if (m_wyglad.Options.UseTextOptions || m_wyglad.TextOptions.HAlignment != HorzAlignment.Default) TextAlign = m_wyglad.WyrownanieTekstu(ContentAlignment.MiddleCenter);
            Invalidate();
        }

        /// <summary>With a second back colour, the background is a gradient in GradientMode.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_wyglad.Options.UseBackColor && !m_wyglad.BackColor2.IsEmpty && ClientRectangle.Width > 0 && ClientRectangle.Height > 0)
            {
                using (var pedzel = new LinearGradientBrush(ClientRectangle, m_wyglad.BackColor, m_wyglad.BackColor2, m_wyglad.GradientMode))
                    e.Graphics.FillRectangle(pedzel, ClientRectangle);
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, m_wyglad.Options.UseBorderColor ? m_wyglad.BorderColor : SystemColors.ControlDark, ButtonBorderStyle.Solid);
                if (Image != null) e.Graphics.DrawImage(Image, UkladObrazka(Image.Size));
                TextFormatFlags flagi = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | (m_wyglad.TextOptions.WordWrap == WordWrap.Wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, flagi);
                if (Focused && ShowFocusCues) ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -3, -3));
                return;
            }
            base.OnPaint(e);
        }

        private Rectangle UkladObrazka(Size p_rozmiar)
        {
            int y = (Height - p_rozmiar.Height) / 2;
            int x = m_polozenieObrazka == ImageLocation.MiddleLeft ? 4 : (Width - p_rozmiar.Width) / 2;
            return new Rectangle(new Point(x, y), p_rozmiar);
        }
    }

    /// <summary>A button with an attached drop-down menu shown on its arrow.</summary>
    public class DropDownButton : SimpleButton
    {
        public ContextMenuStrip DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }

        public event EventHandler ArrowButtonClick;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ActAsDropDown) PokazMenu();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // No arrow is drawn, so the drop-down part is just the rightmost 16 pixels. For
            // example, on an 80-pixel-wide button a release at X = 70 opens the menu, while one at
            // X = 60 does not. DevExpress draws a separate arrow button.
            if (!ActAsDropDown && e.X > Width - 16) PokazMenu();
        }

        private void PokazMenu()
        {
            if (ArrowButtonClick != null) ArrowButtonClick(this, EventArgs.Empty);
            if (DropDownControl != null) DropDownControl.Show(this, new Point(0, Height));
        }
    }

    /// <summary>A button that stays pressed: a click toggles Checked.</summary>
    public class CheckButton : SimpleButton
    {
        private bool m_bWcisniety;

        public event EventHandler CheckedChanged;

        [Bindable(true), DefaultValue(false)]
        public bool Checked
        {
            get { return m_bWcisniety; }
            set
            {
                if (m_bWcisniety == value) return;
                m_bWcisniety = value;
                FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
                Invalidate();
                if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A non-negative index only makes a click always set Checked to true. Other buttons with
        /// the same index stay checked here, whereas in DevExpress checking one button unchecks the
        /// rest of its group.
        /// </summary>
        public int GroupIndex { get; set; } = -1;

        protected override void OnClick(EventArgs e)
        {
            Checked = GroupIndex < 0 ? !Checked : true;
            base.OnClick(e);
        }
    }
}
