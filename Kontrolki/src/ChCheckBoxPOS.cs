/*
 * A larger checkbox that shows 15-point Tahoma text without wrapping and uses its own checked and
 * unchecked resource images.
 */
using System.Drawing;
using global::Kontrolki.Properties;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace Kontrolki
{
    public class ChCheckBoxPOS : ChCheckBox
    {
        public ChCheckBoxPOS()
        {
            Properties.Appearance.Font= new Font("Tahoma", 15);
            Properties.Appearance.Options.UseFont = true;
            Properties.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;

            // With AutoHeight off, the fixed 250×52 size set below holds instead of being fitted
            // to the font.
            Properties.AutoHeight = false;

            Properties.CheckStyle = CheckStyles.UserDefined;
            
            Properties.PictureChecked = Resources.checked_48;
            Properties.PictureUnchecked = Resources.unchecked_48;
            this.Size = new Size(250, 52);
        }
    }
}
