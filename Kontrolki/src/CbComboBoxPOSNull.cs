/*
 * Combo box built on CbComboBoxPOS that appends one glyph button with a close image. When the
 * button at index 1 is clicked, it resets the edit value to zero of the type the value already
 * holds. The added button's index depends on how many buttons the base class defines before it.
 */
using System;
using DevExpress.XtraEditors.Controls;

namespace Kontrolki
{
    public class CbComboBoxPOSNull : CbComboBoxPOS
    {

        public CbComboBoxPOSNull() : base()
        {
            base.Properties.Buttons.AddRange(new EditorButton[] 
            {
                new EditorButton(ButtonPredefines.Glyph, "",50,true,true,false,DevExpress.XtraEditors.ImageLocation.MiddleCenter, Kontrolki.Properties.Resources.close_48)
            });
            ButtonClick += ButtonClickTaki;
        }

        private void ButtonClickTaki(object sender, ButtonPressedEventArgs e)
        {
            // A disabled or read-only editor ignores the click, so the value cannot be cleared
            // there.
            if (!Enabled || Properties.ReadOnly) return;

            if ((e.Button.Index == 1) && (EditValue != null)) 
            {
                // Zero is boxed with the current value's runtime type, so a long stays a long and
                // a short stays a short. Null, and types not listed here such as decimal, are left
                // unchanged.
                var t = EditValue.GetType();
                if (t == typeof(System.Int64))
                {
                    EditValue = (Int64)0;
                    return;
                }
                if (t == typeof(Int64))
                {
                    EditValue = (Int64)0;
                    return;
                }
                if (t == typeof(Int32))
                {
                    EditValue = 0;
                    return;
                }
                if (t == typeof(int))
                {
                    EditValue = 0;
                    return;
                }
                if (t == typeof(short))
                {
                    EditValue = (short)0;
                    return;
                }
                if (t == typeof(Int16))
                {
                    EditValue = (short)0;
                    return;
                }
                if (t == typeof(byte))
                {
                    EditValue = (byte)0;
                }
            }
        }
    }
}
