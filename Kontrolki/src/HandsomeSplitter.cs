/*
 * SplitterControl subclass that adds BottomMargin and TopMargin as plain int properties. Their
 * backing fields start at 0, and the setters accept any value, including negative ones, with no
 * check. Nothing in this class reads either margin.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace Kontrolki
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.Splitter))]
    public class HandsomeSplitter : DevExpress.XtraEditors.SplitterControl
    {
        private int iBottomMargin;
        private int iTopMargin;
    
        public int BottomMargin
        {
            get { return iBottomMargin; }
            set { iBottomMargin = value; }
        }

        public int TopMargin
        {
            get { return iTopMargin; }
            set { iTopMargin = value; }
        }

        public HandsomeSplitter()
            : base()
        {

        }
    }
}
