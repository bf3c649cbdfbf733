/*
 * Switches a BtnButton between a highlighted and a normal look. ZaznaczPrzycisk turns off the
 * default look-and-feel, sets a flat style and enables a vertical gradient from WhiteSmoke to
 * Coral. OdznaczPrzycisk returns the button to the default look-and-feel and sets UseBackColor to
 * false, so the White/ButtonFace colours it assigns stay stored but are not applied. The two
 * methods can be called in any order and any number of times.
 */
using DevExpress.XtraEditors;

namespace Aplikacja
{
    public class MalowaniePrzycisku
    {
        public static void ZaznaczPrzycisk(BtnButton Przycisk)
        {
            Przycisk.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            Przycisk.Appearance.BackColor2 = System.Drawing.Color.Coral;
            // UseDefaultLookAndFeel must be false as well; otherwise the default skin is drawn and
            // the flat style and gradient colours are ignored.
            Przycisk.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            Przycisk.LookAndFeel.UseDefaultLookAndFeel = false;

            Przycisk.Appearance.Options.UseBackColor = true;
            Przycisk.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
        }

        public static void OdznaczPrzycisk(BtnButton Przycisk)
        {
            Przycisk.Appearance.BackColor = System.Drawing.Color.White;
            Przycisk.Appearance.BackColor2 = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ButtonFace);
            Przycisk.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            // Switching back to the default look-and-feel together with UseBackColor = false is
            // what actually removes the highlight.
            Przycisk.LookAndFeel.UseDefaultLookAndFeel = true;

            Przycisk.Appearance.Options.UseBackColor = false;
            Przycisk.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
        }
    }
}
