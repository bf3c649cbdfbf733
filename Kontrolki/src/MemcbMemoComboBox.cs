/*
 * A MemoExEdit that binds its Text to one property of an object and moves focus onward when Enter
 * is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(TextBox))]
    public class MemcbMemoComboBox : DevExpress.XtraEditors.MemoExEdit
    {
        public MemcbMemoComboBox()
            : base()
        {

        }
        public void Podlacz(object Obiekt, string NazwaPola)
        {
            // Clearing first avoids a second Text binding, which WinForms rejects.
            this.DataBindings.Clear();
            this.DataBindings.Add("Text", Obiekt, NazwaPola);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    // Sending Tab moves focus to the next control; any SendKeys exception is
                    // ignored, and Enter still reaches the base handler.
                    SendKeys.Send("{TAB}");
                }
                catch (Exception)
                {
                }
            }
            base.OnKeyDown(e);
        }
    }

}
