// Stand-in for DevExpress XtraReports (report designer host; outside UI suite, not served here): only the members Back end calls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    /// <summary>A report control: placed by Left/Top/Width/Height, printed through the brick it creates and fills.</summary>
    public class XRControl : Component, IBrickOwner
    {
        public string Name { get; set; } = string.Empty;
        public virtual string Text { get; set; } = string.Empty;
        public TextAlignment TextAlignment { get; set; }
        public float BorderWidth { get; set; } = 1f;
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 9f);
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Transparent;
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; } = 100;
        public int Height { get; set; } = 25;

        protected virtual VisualBrick CreateBrick(VisualBrick[] childrenBricks) { return new VisualBrick(this); }

        /// <summary>Puts the control's place and look into its brick.</summary>
        protected virtual void PutStateToBrick(VisualBrick brick, PrintingSystem ps)
        {
            brick.Size = new SizeF(Width, Height);
            brick.Style.Font = Font; brick.Style.ForeColor = ForeColor; brick.Style.BackColor = BackColor;
            brick.Style.BorderWidth = BorderWidth; brick.Style.TextAlignment = TextAlignment;
        }

        /// <summary>Paints the control on a page at the offset.</summary>
        internal virtual void Rysuj(Graphics g, PointF p_przesuniecie, PrintingSystem ps)
        {
            VisualBrick brick = CreateBrick(new VisualBrick[0]);
            PutStateToBrick(brick, ps);
            brick.Draw(g, new PointF(p_przesuniecie.X + Left, p_przesuniecie.Y + Top));
        }
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public ImageSizeMode Sizing { get; set; }

        internal override void Rysuj(Graphics g, PointF p_przesuniecie, PrintingSystem ps)
        {
            if (Image == null) return;
            var r = new RectangleF(p_przesuniecie.X + Left, p_przesuniecie.Y + Top, Width, Height);
            if (Sizing == ImageSizeMode.ZoomImage || Sizing == ImageSizeMode.Squeeze)
            {
                float skala = System.Math.Min(r.Width / Image.Width, r.Height / Image.Height);
                if (Sizing == ImageSizeMode.Squeeze) skala = System.Math.Min(1f, skala);
                g.DrawImage(Image, r.X, r.Y, Image.Width * skala, Image.Height * skala);
            }
            else if (Sizing == ImageSizeMode.StretchImage) g.DrawImage(Image, r);
            else g.DrawImageUnscaledAndClipped(Image, Rectangle.Round(r));
        }
    }

    /// <summary>A band of a report: its controls.</summary>
    public class Band : XRControl
    {
        public List<XRControl> Controls { get; } = new List<XRControl>();
    }

    public class DetailBand : Band { }

    /// <summary>A report of bands, shown in the print preview (one page: the bands one under another).</summary>
    public partial class XtraReport : Component
    {
        public bool Landscape { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public List<Band> Bands { get; } = new List<Band>();
        public PrintingSystem PrintingSystem { get; } = new PrintingSystem();

        /// <summary>
        /// The preview is the WinForms PrintPreviewDialog over a plain PrintDocument, not the
        /// DevExpress preview window.
        /// </summary>
        public void ShowPreview()
        {
            using (PrintDocument dokument = UtworzDokument())
            using (var podglad = new PrintPreviewDialog { Document = dokument })
                podglad.ShowDialog();
        }

        public void Print()
        {
            using (PrintDocument dokument = UtworzDokument()) dokument.Print();
        }

        private PrintDocument UtworzDokument()
        {
            var dokument = new PrintDocument();
            dokument.DefaultPageSettings.Landscape = Landscape;
            dokument.DefaultPageSettings.Margins = Margins;
            dokument.PrintPage += (s, e) =>
            {
                float y = e.MarginBounds.Top;
                foreach (Band b in Bands)
                {
                    float fWysokosc = 0;
                    foreach (XRControl c in b.Controls)
                    {
                        c.Rysuj(e.Graphics, new PointF(e.MarginBounds.Left, y), PrintingSystem);
                        fWysokosc = System.Math.Max(fWysokosc, c.Top + c.Height);
                    }
                    y += fWysokosc;
                }
                // Every band goes onto one page and HasMorePages is always false, so anything
                // below the bottom margin is cut off; the real report lays its bands out over as
                // many pages as needed.
                e.HasMorePages = false;
            };
            return dokument;
        }
    }
}
