/*
 * A Windows Forms timer that can be built with a form reference. Its ticks pass straight to the
 * base Timer, so Tick handlers run as usual.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Aplikacja
{
    [ToolboxBitmap(typeof(Timer))]
    public class TTimer : Timer
    {
        Form m_form;

        public TTimer()
            : base()
        {
        }

        public TTimer(IContainer o) : base(o)
        {
        }

        public TTimer(IContainer o, Form f): this(o)
        {
            m_form = f;
        }
        protected override void OnTick(EventArgs e)
        {
            base.OnTick(e);
        }

    }
}
