// Stand-in for DevExpress SplitContainerControl (outside UI suite, not served here): the event raised when the splitter moves.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public partial class SplitContainerControl
    {
        private EventHandler m_przesuniecie;
        private bool m_bPodpiete;

        /// <summary>Raised after the splitter moved (SplitterMoved of the Windows Forms container).</summary>
        public event EventHandler SplitterPositionChanged
        {
            add
            {
                m_przesuniecie += value;
                if (m_bPodpiete) return;
                m_bPodpiete = true;
                SplitterMoved += delegate { if (m_przesuniecie != null) m_przesuniecie(this, EventArgs.Empty); };
            }
            remove { m_przesuniecie -= value; }
        }
    }
}
