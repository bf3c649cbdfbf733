using System;
using System.Windows.Forms;

namespace S4HdbStart
{
    /// <summary>
    /// Asks for the SA password; OK leaves it in _PassSA, Cancel leaves _PassSA empty.
    /// </summary>
    public partial class FrmGetSAPass : Form
    {
        public string _PassSA = "";

        public FrmGetSAPass()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _PassSA = tbPassSA.Text;
        }
    }
}
