/*
 * Multi-line DevExpress MemoEdit, shown in the toolbox with the RichTextBox icon, which Podlacz
 * binds to one property of a data object.
 */
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(RichTextBox))]
    public class rbRichTextBox : MemoEdit
    {
        public rbRichTextBox()
            : base()
        {
        }

        public void Podlacz(object Obiekt, string NazwaPola)
        {
            // Existing bindings are removed first, so calling Podlacz again moves the Text binding
            // instead of adding a second one, which would throw.
            this.DataBindings.Clear();

            this.DataBindings.Add(new Binding("Text", Obiekt, NazwaPola));
        }


    }
}
