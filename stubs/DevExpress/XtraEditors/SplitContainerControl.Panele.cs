// Stand-in for DevExpress SplitContainerControl (outside UI suite, not served here): the splitter's bounds and swapping the panels' contents.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public partial class SplitContainerControl
    {
        public Rectangle SplitterBounds { get { return SplitterRectangle; } }

        /// <summary>Panel1's controls go to Panel2 and Panel2's to Panel1.</summary>
        public void SwapPanels()
        {
            Control[] tab1 = new Control[Panel1.Controls.Count];
            Control[] tab2 = new Control[Panel2.Controls.Count];
            Panel1.Controls.CopyTo(tab1, 0);
            Panel2.Controls.CopyTo(tab2, 0);
            Panel1.Controls.Clear();
            Panel2.Controls.Clear();
            Panel1.Controls.AddRange(tab2);
            Panel2.Controls.AddRange(tab1);
        }
    }
}
