/*
 * Sets up the GridLookUpEditLista editor for large, touch-sized use. It gives 15-point Tahoma text
 * in both the box and the drop-down, a fixed 450x52 size and an extra wide glyph button. The popup
 * filters rows that start with the typed text and opens as soon as the user types.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors;
using Kontrolki.Properties;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace Kontrolki
{
    public class CbeComboBoxLikePOS : GridLookUpEditLista
    {
        public CbeComboBoxLikePOS()
            : base()
        {
            this.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            this.Properties.Appearance.Options.UseFont = true;

            this.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Tahoma", 15F);
            this.Properties.AppearanceDropDown.Options.UseFont = true;

            this.Properties.AutoHeight = false;

            // Adds a 50-pixel-wide button that shows the down-arrow image resource, centred.
            this.Properties.Buttons.AddRange(new EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 50, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Resources.down_edited_48) });

            this.Properties.NullText = "";

            this.Size = new Size(450, 52);

            this.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;

            this.Properties.TextEditStyle = TextEditStyles.Standard;

            this.Properties.ImmediatePopup = true;
        }

        public object Wartosc
        {
            // An empty selection reads as a boxed 0 rather than null.
            get { return this.EditValue == null ? 0 : this.EditValue; }
            set { this.EditValue = value; }
        }
    }
}
