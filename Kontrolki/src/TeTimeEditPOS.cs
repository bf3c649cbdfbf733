/*
 * Large-font time editor built on TeTimeEdit, with an HH:mm mask and up and down glyph buttons. A
 * click steps the hour or the minute, depending on where the caret sits, then reselects that
 * two-character part so repeated presses keep acting on it. The minute step comes from _KrokMinut.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace Kontrolki
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.DateTimePicker))]
    public class TeTimeEditPOS : TeTimeEdit
    {
        private int m_iKrokMinut = 1;

        public TeTimeEditPOS() : base()
        {
            Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 20);
            Properties.Appearance.Options.UseFont = true;
            this.Properties.AutoHeight = false;
            // Three buttons are appended: index 0 captioned updown with width 0, then up and down
            // arrows. These become 1 and 2, the indexes the click handler reacts to, only if the
            // base class adds no buttons of its own.
            this.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] 
            { 
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "updown",0,true,false,false,DevExpress.XtraEditors.ImageLocation.MiddleCenter, (Image)null),
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "",50,true,true,false,DevExpress.XtraEditors.ImageLocation.MiddleCenter, Kontrolki.Properties.Resources.up_48),
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "",50,true,true,false,DevExpress.XtraEditors.ImageLocation.MiddleCenter,Kontrolki.Properties.Resources.down_48)
            });
            
            Size = new System.Drawing.Size(205, 52);
            Properties.Mask.EditMask = "HH:mm";
            ButtonClick += ButtonClickUpDown;
        }

        private void ButtonClickUpDown(object sender, ButtonPressedEventArgs e)
        {
            // The caret position picks the part of the HH:mm text: 0 means the hour, 3 the
            // minutes. Any other position does nothing. Each branch resets the caret to its own
            // part, so the later checks in the same click cannot match again. EditValue must hold
            // a DateTime, or the cast throws.
            if (e.Button.Index == 1 && SelectionStart == 0) //up hour
            {
                EditValue = ((DateTime)EditValue).AddHours(1);
                SelectionStart = 0;
                SelectionLength = 2;
            }
            if (e.Button.Index == 1 && SelectionStart == 3) //up min
            {
                // DateTime arithmetic carries over: 23:50 plus a 15-minute step gives 00:05 on the
                // next day, and the hour branches wrap the same way.
                EditValue = ((DateTime)EditValue).AddMinutes(m_iKrokMinut);
                SelectionStart = 3;
                SelectionLength = 2;
            }
            if (e.Button.Index == 2 && SelectionStart == 0) //down hour
            {
                EditValue = ((DateTime)EditValue).AddHours(-1);
                SelectionStart = 0;
                SelectionLength = 2;
            }
            if (e.Button.Index == 2 && SelectionStart == 3) //down min
            {
                EditValue = ((DateTime)EditValue).AddMinutes(-1 * m_iKrokMinut);
                SelectionStart = 3;
                SelectionLength = 2;
            }
        }

        /// <summary>
        /// Minute step for the buttons, default 1. There is no range check, so 0 makes minute
        /// clicks do nothing and a negative value reverses their direction.
        /// </summary>
        public int _KrokMinut
        {
            get { return m_iKrokMinut; }
            set { m_iKrokMinut = value; }
        }
    }
}
