/*
 * A fixed dialog with one label and text box per Settings row, filled by Interaction.GetSetting
 * under the IniFile name and the SYSTEM section, and written back with SaveSetting when OK is
 * clicked.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace IXVOTEC.IXVOTEC
{
    /// <summary>
    /// Edits the ePOSDLL.Ini / SYSTEM settings that PAX_Initialisation reads with GetSetting.
    /// </summary>
    public class frmConfiguration : Form
    {
        private const string IniFile = "ePOSDLL.Ini";
        /// <summary>
        /// Each row pairs a key with the default that GetSetting returns when the key was never
        /// saved; the row count sizes txtValue and the layout.
        /// </summary>
        private static readonly string[,] Settings =
        {
            { "Port", "" }, { "AckTimeout", ePOS.ePOS_RESTART }, { "TxnTimout", "30" }, { "SettleTimeout", "120" }, { "TracePath", "" }, { "TraceLog", "1" }
        };
        private readonly TextBox[] txtValue = new TextBox[Settings.GetLength(0)];

        public frmConfiguration()
        {
            for (int i = 0; i < txtValue.Length; i++)
            {
                Controls.Add(new Label { Text = Settings[i, 0], Left = 10, Top = 12 + i * 28, Width = 100 });
                // Rows are 28 pixels apart, so row 2 sits at Top 66; each label starts 2 pixels
                // lower to line up with its box text.
                txtValue[i] = new TextBox { Left = 115, Top = 10 + i * 28, Width = 200, Text = Interaction.GetSetting(IniFile, "SYSTEM", Settings[i, 0], Settings[i, 1]) };
                Controls.Add(txtValue[i]);
            }
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 155, Top = 20 + txtValue.Length * 28 };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 240, Top = 20 + txtValue.Length * 28 };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            // With six settings the buttons sit at Top 188 and the client height is 228.
            ClientSize = new System.Drawing.Size(330, 60 + txtValue.Length * 28);
            Text = "ePOS Configuration";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Every box is saved, unchanged or empty ones included; Cancel never runs this
            // handler, so nothing is written.
            for (int i = 0; i < txtValue.Length; i++)
                Interaction.SaveSetting(IniFile, "SYSTEM", Settings[i, 0], txtValue[i].Text);
        }
    }
}
