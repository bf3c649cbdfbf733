/*
 * Configures a DtDateBox for large on-screen use: 15 pt Tahoma in the editor and 30 pt Tahoma
 * across the drop-down calendar, its header and their highlight states. It also fixes the size at
 * 240 by 50 and adds a wide calendar-image button.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(DateTimePicker))]
    public class DtDateBoxPOS : DtDateBox
    {
        public DtDateBoxPOS()
            : base()
        {
            // Null input is disallowed, so the user cannot clear the date to empty.
            this.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            this.Properties.Appearance.Options.UseFont = true;
            this.Properties.AppearanceDropDown.Font = new Font("Tahoma", 30F);
            this.Properties.AppearanceDropDown.Options.UseFont = true;
            this.Properties.AppearanceDropDownHeader.Font = new System.Drawing.Font("Tahoma", 30F);
            this.Properties.AppearanceDropDownHeader.Options.UseFont = true;
            this.Properties.AppearanceDropDownHeaderHighlight.Font = new System.Drawing.Font("Tahoma", 30F);
            this.Properties.AppearanceDropDownHeaderHighlight.Options.UseFont = true;
            this.Properties.AppearanceDropDownHighlight.Font = new System.Drawing.Font("Tahoma", 30F);
            this.Properties.AppearanceDropDownHighlight.Options.UseFont = true;
            // Without AutoHeight the editor keeps the 50-pixel height set below instead of sizing
            // itself to its font.
            this.Properties.AutoHeight = false;
            // Adds a glyph button 50 pixels wide, enabled and visible, on the right, with the
            // calendar image centred and no shortcut key.
            this.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Glyph, "", 50, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Kontrolki.Properties.Resources.calendar_48, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None))});
            // Hides the Today button of the drop-down.
            this.Properties.ShowToday = false;
            this.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.Size = new System.Drawing.Size(240, 50);
        }
    }

}
