/*
 * RadioButton subclass with no added behavior; its constructor only calls the base one.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;


namespace Kontrolki
{
    public class RbRadioButton : RadioButton
    {
        public RbRadioButton() : base()
        {
        }
    }
}
