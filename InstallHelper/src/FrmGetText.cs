/*
 * A modal dialog that asks for one line of text. The caller sets the caption through _Opis, may
 * mask the input with UkrywajTekst, shows the form and reads _Text. Enter and Esc close it with OK
 * or Cancel through AcceptButton and CancelButton.
 */
using System;
using System.Windows.Forms;

namespace InstallHelper
{
    /// <summary>
    /// Okno pytania o tekst (np. hasło sa): opis, pole tekstowe, OK i Anuluj.
    /// </summary>
    public class FrmGetText : Form
    {
        private Label lOpis;
        private TextBox tbTekst;
        private Button btnOK;
        private Button btnAnuluj;

        public FrmGetText()
        {
            // This must run before the button captions are set, because it creates the buttons.
            InitializeComponent();
            btnOK.Text = Wspolne.Napis("OK");
            btnAnuluj.Text = Wspolne.Napis("Anuluj");
        }

        /// <summary>
        /// Opis nad polem tekstowym.
        /// </summary>
        public string _Opis
        {
            get { return lOpis.Text; }
            set { lOpis.Text = value; }
        }

        /// <summary>
        /// Wpisany tekst.
        /// </summary>
        public string _Text
        {
            get { return tbTekst.Text; }
            set { tbTekst.Text = value; }
        }

        /// <summary>
        /// Pole pokazuje gwiazdki zamiast wpisanych znaków.
        /// </summary>
        public void UkrywajTekst()
        {
            tbTekst.PasswordChar = '*';
        }

        private void InitializeComponent()
        {
            this.lOpis = new System.Windows.Forms.Label();
            this.tbTekst = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lOpis
            // 
            this.lOpis.Location = new System.Drawing.Point(12, 9);
            this.lOpis.Name = "lOpis";
            this.lOpis.Size = new System.Drawing.Size(300, 20);
            this.lOpis.TabIndex = 0;
            // 
            // tbTekst
            // 
            this.tbTekst.Location = new System.Drawing.Point(12, 32);
            this.tbTekst.Name = "tbTekst";
            this.tbTekst.Size = new System.Drawing.Size(300, 20);
            this.tbTekst.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(156, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(237, 64);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 3;
            // 
            // FrmGetText
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(324, 99);
            this.Controls.Add(this.lOpis);
            this.Controls.Add(this.tbTekst);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGetText";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
