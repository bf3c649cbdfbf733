/*
 * Dialog asking the user to confirm an operation: the confirm button closes it with OK, and the
 * exit button with Cancel.
 */
using System;
using System.Windows.Forms;
using Narzedzia;

namespace Podstawa
{
    public partial class FrmWlaczenieNowegoLogowania : Kontrolki.FrmFormDialog
    {
        public FrmWlaczenieNowegoLogowania()
        {
            InitializeComponent();
            
            // The designer texts serve as translation keys, so they are replaced only after
            // InitializeComponent has set them.
            Text = Napisy.Napis(Text);
            lLabel1.Text = Napisy.Napis(lLabel1.Text);
            btnWybierz.Text = Napisy.Napis(btnWybierz.Text);
            btnWyjdz.Text = Napisy.Napis(btnWyjdz.Text);
            
        }

        private void btnWyjdz_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnWybierz_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
