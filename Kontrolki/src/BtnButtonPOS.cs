/*
 * Sets up a button derived from BtnDataButton with a fixed appearance. If the inherited
 * m_bCzyUltraFlat flag is set, it gets a flat light steel blue fill; otherwise it gets a vertical
 * white-to-light-steel-blue gradient in Office 2003 style. Text always wraps and dropping is
 * disabled.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(Button))]
    public class BtnButtonPOS : BtnDataButton
    {
        public BtnButtonPOS() : base ()
        {
            if (m_bCzyUltraFlat)
                Appearance.BackColor = Color.LightSteelBlue;
            else
            {
                Appearance.BackColor = Color.White;
                Appearance.BackColor2 = Color.LightSteelBlue;
                LookAndFeel.Style = LookAndFeelStyle.Office2003;
                // Turning off the default look and feel makes the control use its own style and
                // colors instead of the application-wide skin.
                LookAndFeel.UseDefaultLookAndFeel = false;
                Appearance.Options.UseBackColor = true;
                Appearance.GradientMode = LinearGradientMode.Vertical;
            }
            Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            AllowDrop = false;
        }
    }
}
