/*
 * Sets up the pick list for touch use: Tahoma 15 in both the editor and the drop-down, a 450 by 52
 * control, and one wide drop-down button showing a picture.
 */
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace Kontrolki
{
    /// <summary>
    /// Lista wyboru w wersji dotykowej: duża czcionka i duży przycisk rozwijania (indeks 0).
    /// </summary>
    public class CbComboBoxPOS : CbComboBox
    {
        public CbComboBoxPOS()
            : base()
        {
            this.Properties.Appearance.Font = new Font("Tahoma", 15.0F);
            // UseFont must be on, otherwise the appearance font is ignored.
            this.Properties.Appearance.Options.UseFont = true;
            this.Properties.AppearanceDropDown.Font = new Font("Tahoma", 15.0F);
            this.Properties.AppearanceDropDown.Options.UseFont = true;
            // With AutoHeight off, the editor keeps the 52 pixel height set below instead of
            // fitting its font.
            this.Properties.AutoHeight = false;
            this.Properties.Buttons.Clear();
            this.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo, "", 50, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Kontrolki.Properties.Resources.down_edited_48)});
            // An empty NullText leaves the field blank when no value is selected.
            this.Properties.NullText = "";
            this.Size = new Size(450, 52);
        }
    }
}
