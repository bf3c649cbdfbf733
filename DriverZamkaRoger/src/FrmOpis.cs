/*
 * Displays two read-only resource texts under a header set from the constructor argument; Exit
 * closes the form.
 */
using System;
using System.Windows.Forms;

namespace DriverZamkaRoger
{
    public partial class FrmOpis : Form
    {
        public FrmOpis(string pOpis)
        {
            InitializeComponent();
            Opis.Text = pOpis;
        }

        private void btnWyjdz_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
