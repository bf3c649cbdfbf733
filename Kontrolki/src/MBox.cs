/*
 * Static helpers that show every message box through DevExpress XtraMessageBox and return the
 * button the user chose; the error variant fixes a caption, an OK button and the error icon.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;


namespace Kontrolki
{
    public static class MBox
    {
        public static DialogResult Show(string p_strTresc)
        {
            return XtraMessageBox.Show(p_strTresc);
        }

        public static DialogResult Show(string p_strTekst, string p_strTytul, MessageBoxButtons p_buttons, MessageBoxIcon p_icon)
        {
            return XtraMessageBox.Show(p_strTekst, p_strTytul, p_buttons, p_icon);
        }


        public static DialogResult PokazKomunikatBledu(string pTrescKomunikatu) {
	        return XtraMessageBox.Show(pTrescKomunikatu, "!*!", MessageBoxButtons.OK, MessageBoxIcon.Error);
	    }
    }
}
