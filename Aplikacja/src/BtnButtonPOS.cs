/*
 * Styles a BtnDataButton. In ultra-flat mode it gets a single light steel blue fill; otherwise it
 * gets an Office2003 vertical gradient from white to light steel blue. It never wraps text and
 * never accepts drag-and-drop.
 */
using System.Drawing;
using System.Windows.Forms;
using Kontrolki;

namespace Aplikacja
{
    [System.Drawing.ToolboxBitmap(typeof(Button))]
    public class BtnButtonPOS : BtnDataButton
    {
        public BtnButtonPOS()
        {
            // BtnDataButton.OnPaint copies BackColor2 over BackColor in ultra-flat mode, so the
            // colour set here is replaced at paint time unless BackColor2 matches it.
            if ( m_bCzyUltraFlat )
            {
                this.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            }
            else
            {
                this.Appearance.BackColor = System.Drawing.Color.White;
                this.Appearance.BackColor2 = System.Drawing.Color.LightSteelBlue;
                this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
                this.LookAndFeel.UseDefaultLookAndFeel=false;
                this.Appearance.Options.UseBackColor=true;
                this.Appearance.GradientMode=System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            }

            this.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.AllowDrop = false;
        }
    }
}
