/*
 * A text or password entry control made of a docked TextBox and a square button that opens an
 * on-screen keyboard form modally. While that form is open, its change event mirrors the typed
 * text into the box. When it closes, its result replaces the box text and Zatwierdz is raised.
 * Return in the box also raises Zatwierdz, and _Event_ZmianaTekstu relays each change of the inner
 * box. The properties read and write the inner TextBox directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Kontrolki
{
    public partial class TbTextBoxPOSPass : UserControl
    {
        public TbTextBoxPOSPass()
        {
            InitializeComponent();

            btnKlawiatura.Image = global::Kontrolki.Properties.Resources.key_48;
        }

        public event EventHandler Zatwierdz;
        public event EventHandler _Event_ZmianaTekstu;

        private void btnKlawiatura_Click(object sender, EventArgs e)
        {
            FrmKlawiatura klawiatura = new FrmKlawiatura();
            klawiatura.PasswordChar = PasswordChar;
            klawiatura._StartFormatki(tbTekst.Text);
            klawiatura.BringToFront();
            // Subscribed before ShowDialog so live updates reach tbTekst while the modal form
            // blocks this method, and removed again after it returns.
            klawiatura._eventZmianaTekstu += new EventHandler(klawiatura_eventZmianaTekstu);
            klawiatura.ShowDialog();
            // Overwrites the mirrored text with the form's final result whichever way the dialog
            // closed, since no DialogResult is checked.
            tbTekst.Text = klawiatura._WynikZKlawiatury;
            klawiatura._eventZmianaTekstu -= new EventHandler(klawiatura_eventZmianaTekstu);
            klawiatura.Dispose();
            if (Zatwierdz != null) { Zatwierdz(this, e); }

        }

        void klawiatura_eventZmianaTekstu(object sender, EventArgs e)
        {
            tbTekst.Text = ((FrmKlawiatura)sender)._AktualnieWpisanyTekst;
        }

        protected override void OnResize(EventArgs e)
        {
            // Keeps the button square. For example, at height 52 the button becomes 52 wide and
            // the box gets 300 - 52 = 248, matching the designer sizes.
            btnKlawiatura.Width = btnKlawiatura.Height;
            tbTekst.Width = (this.Width - btnKlawiatura.Width);

            base.OnResize(e);
        }

        public string Text_Control
        {
            get
            {
                return tbTekst.Text;
            }
            set
            {
                tbTekst.Text = value;
            }
        }
        [Category("Misc")]
        public char PasswordChar
        {
            get
            {
                return tbTekst.PasswordChar;    
                
            }
            set
            {
                tbTekst.PasswordChar = value;    
            }
        }
        
        
        public System.Windows.Forms.HorizontalAlignment HAlignment
        {
            get { return tbTekst.TextAlign; }
            set { tbTekst.TextAlign = value; }
        }

        private void tbTekst_KeyDown(object sender, KeyEventArgs e)
        {
            // Re-raises inner key presses as this control's own KeyDown.
            base.OnKeyDown(e);
        }

        private void tbTekst_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys.Return converts to the carriage-return character, and Zatwierdz fires before
            // this control's KeyPress listeners run.
            if (e.KeyChar == Convert.ToChar(Keys.Return) && Zatwierdz != null) { Zatwierdz(this, e); }
            base.OnKeyPress(e);
        }

        public void UstawKolorTla(Color p_color)
        {
            tbTekst.BackColor = p_color;
        }

        private void tbTekst_EditValueChanged(object sender, EventArgs e)
        {
            if (_Event_ZmianaTekstu != null) { _Event_ZmianaTekstu(this, e); }
        }
     


    }
}
