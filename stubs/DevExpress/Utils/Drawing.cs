// Stand-in for DevExpress Utils.Drawing painters (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    /// <summary>Graphics with cached pens/brushes; here a thin wrapper over Graphics.</summary>
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics g) { Graphics = g; }

        public Graphics Graphics { get; private set; }

        public void FillRectangle(Brush brush, Rectangle rect) { Graphics.FillRectangle(brush, rect); }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format) { Graphics.DrawString(text, font, brush, bounds, format); }

        /// <summary>
        /// Does nothing here. DevExpress GraphicsCache releases the pens and brushes it caches when
        /// disposed.
        /// </summary>
        public void Dispose() { }
    }

    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>What a painter paints: bounds, state and graphics.</summary>
    public class ObjectInfoArgs
    {
        public ObjectInfoArgs() { }
        public ObjectInfoArgs(GraphicsCache cache) { Cache = cache; }
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics { get { return Cache == null ? null : Cache.Graphics; } }
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
    }

    /// <summary>Paints a button in its state; derived painters pick how each state looks.</summary>
    public abstract class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e, AppearanceObject style)
        {
            if ((e.State & ObjectState.Pressed) != 0) DrawPressed(e, style);
            else if ((e.State & ObjectState.Hot) != 0) DrawHot(e, style);
            else DrawNormal(e, style);
        }

        protected virtual void DrawNormal(ObjectInfoArgs e, AppearanceObject style)
        {
            if (e.Graphics == null) return;
            Color kolor = style != null && !style.BackColor.IsEmpty ? style.BackColor : SystemColors.Control;
            using (Brush pedzel = new SolidBrush(kolor)) e.Graphics.FillRectangle(pedzel, e.Bounds);
            System.Windows.Forms.ControlPaint.DrawBorder3D(e.Graphics, e.Bounds);
        }

        protected virtual void DrawHot(ObjectInfoArgs e, AppearanceObject style) { DrawNormal(e, style); }

        protected virtual void DrawPressed(ObjectInfoArgs e, AppearanceObject style)
        {
            DrawNormal(e, style);
            if (e.Graphics != null) System.Windows.Forms.ControlPaint.DrawBorder3D(e.Graphics, e.Bounds, System.Windows.Forms.Border3DStyle.Sunken);
        }
    }

    /// <summary>
    /// These four painters add nothing here, so flat, ultra-flat, 3D and Office 2003 buttons all
    /// paint alike. In DevExpress each has its own look.
    /// </summary>
    public class FlatButtonObjectPainter : ObjectPainter { }
    public class UltraFlatButtonObjectPainter : ObjectPainter { }
    public class Style3DButtonObjectPainter : ObjectPainter { }
    public class Office2003ButtonObjectPainter : ObjectPainter { }
}
