// Stand-in for DevExpress XtraPrinting bricks (outside UI suite, not served here): only the members Back end calls.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraPrinting
{
    public enum BrickAlignment { None, Near, Center, Far }
    public enum TextAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, TopJustify, MiddleJustify, BottomJustify }
    public enum ImageSizeMode { Normal, StretchImage, AutoSize, CenterImage, ZoomImage, Squeeze, Tile }
    public enum VerticalContentSplitting { Exact, Smart }

    /// <summary>Who a brick belongs to.</summary>
    public interface IBrickOwner { }

    /// <summary>Look of a brick: font, colours, border.</summary>
    public class BrickStyle
    {
        public BrickStyle() { Font = new Font(FontFamily.GenericSansSerif, 9f); ForeColor = Color.Black; BackColor = Color.Transparent; BorderColor = Color.Black; }

        public BrickStyle(BrickStyle source) : this()
        {
            if (source == null) return;
            Font = source.Font; ForeColor = source.ForeColor; BackColor = source.BackColor; BorderColor = source.BorderColor;
            BorderWidth = source.BorderWidth; TextAlignment = source.TextAlignment;
        }

        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public float BorderWidth { get; set; } = 1f;
        public TextAlignment TextAlignment { get; set; }
    }

    public class BrickCollection : List<VisualBrick> { }

    /// <summary>A rectangle of a printed page with a style and child bricks; Draw paints it.</summary>
    public class VisualBrick
    {
        public VisualBrick() { Style = new BrickStyle(); Bricks = new BrickCollection(); }
        public VisualBrick(IBrickOwner owner) : this() { Owner = owner; }

        public IBrickOwner Owner { get; private set; }
        public BrickStyle Style { get; set; }
        public BrickCollection Bricks { get; private set; }
        public SizeF Size { get; set; }
        public PointF Location { get; set; }
        public RectangleF Rect { get { return new RectangleF(Location, Size); } set { Location = value.Location; Size = value.Size; } }

        /// <summary>Paints the brick at the offset, then its children inside it.</summary>
        public virtual void Draw(Graphics g, PointF p_przesuniecie)
        {
            var r = new RectangleF(p_przesuniecie.X + Location.X, p_przesuniecie.Y + Location.Y, Size.Width, Size.Height);
            if (Style.BackColor.A > 0) using (var b = new SolidBrush(Style.BackColor)) g.FillRectangle(b, r);
            if (Style.BorderWidth > 0 && r.Width > 0) using (var p = new Pen(Style.BorderColor, Style.BorderWidth)) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
            foreach (VisualBrick b in Bricks) b.Draw(g, r.Location);
        }
    }

    public class PanelBrick : VisualBrick
    {
        public PanelBrick() { }
        public PanelBrick(IBrickOwner owner) : base(owner) { }
    }

    public class TextBrick : VisualBrick
    {
        public TextBrick() { }
        public TextBrick(IBrickOwner owner) : base(owner) { }

        public string Text { get; set; } = string.Empty;
        public HorzAlignment HorzAlignment { get; set; }
        public VertAlignment VertAlignment { get; set; }

        public override void Draw(Graphics g, PointF p_przesuniecie)
        {
            base.Draw(g, p_przesuniecie);
            var r = new RectangleF(p_przesuniecie.X + Location.X, p_przesuniecie.Y + Location.Y, Size.Width, Size.Height);
            // Text is always centred vertically here, and VertAlignment and Style.TextAlignment
            // are ignored; in DevExpress, a text brick's alignment settings decide where the text
            // sits.
            var f = new StringFormat
            {
                Alignment = HorzAlignment == HorzAlignment.Near ? StringAlignment.Near : HorzAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            using (var b = new SolidBrush(Style.ForeColor)) g.DrawString(Text, Style.Font, b, r, f);
        }
    }
}
