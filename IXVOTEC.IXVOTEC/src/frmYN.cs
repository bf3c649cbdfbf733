/*
 * A Yes/No prompt whose caller reads KeyYN after it closes; Enter answers Yes and Esc answers No.
 */
using System;
using System.Windows.Forms;

namespace IXVOTEC.IXVOTEC
{
    /// <summary>
    /// Asks whether to keep waiting for the terminal's answer; KeyYN is true for Yes.
    /// </summary>
    public class frmYN : Form
    {
        public bool KeyYN;

        public frmYN()
        {
            Label lblMsg = new Label { Text = "No Response / Timeout. Wait for the terminal again?", Dock = DockStyle.Top, Height = 40 };
            Button btnYes = new Button { Text = "Yes", DialogResult = DialogResult.Yes, Left = 40, Top = 50 };
            Button btnNo = new Button { Text = "No", DialogResult = DialogResult.No, Left = 140, Top = 50 };
            Controls.AddRange(new Control[] { lblMsg, btnYes, btnNo });
            AcceptButton = btnYes;
            CancelButton = btnNo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(260, 90);
            Text = "ePOS";
        }

        protected override void OnClosed(EventArgs e)
        {
            // Any result other than Yes, such as No or Cancel from the title-bar close, sets KeyYN
            // false; it is set before base.OnClosed so Closed handlers already see it.
            KeyYN = DialogResult == DialogResult.Yes;
            base.OnClosed(e);
        }
    }
}
