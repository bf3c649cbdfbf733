/*
 * Windows Forms timer subclass whose constructors can take a container and an FrmForm, which is
 * stored in m_form. OnTick only calls the base, so ticking behaves as in a plain Timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(Timer))]
    public class TTimer : Timer
    {
        #region declarations
        private FrmForm m_form;
        #endregion

        #region Ctor
        public TTimer()
        {
        }

        /// <summary>
        /// The container argument is passed to the base class.
        /// </summary>
        public TTimer(IContainer o) : base(o)
        {
            
        }

        /// <summary>
        /// Runs the container overload first, then keeps the form reference.
        /// </summary>
        public TTimer(IContainer o, FrmForm f):this(o)
        {
            m_form = f;
        }
        #endregion
        protected override void OnTick(EventArgs e)
        {
            base.OnTick(e);
        }
    }
}
