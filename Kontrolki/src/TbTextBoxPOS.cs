/*
 * A user control pairing a text editor with a button that opens an on-screen keyboard dialog for
 * the same text. The button hands the current text to the dialog, copies each change back while
 * the dialog is open, then writes the final result and raises Zatwierdz. Pressing Enter in the
 * editor also raises Zatwierdz. Resizing keeps the button square unless a fixed width is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    public class TbTextBoxPOS : UserControl
    {
        public event EventHandler Zatwierdz;

        public TbTextBoxPOS()
        {
            InitializeComponent();
            btnKlawiatura.Image = Kontrolki.Properties.Resources.key_48;
        }

        private void btnKlawiatura_Click(object sender, EventArgs e)
        {
            FrmKlawiatura klaw = new FrmKlawiatura();
            klaw._StartFormatki(tbTekst.Text);
            klaw.BringToFront();
            // The handler is attached only while the modal dialog runs and is removed before
            // Dispose, so live edits reach tbTekst only during ShowDialog.
            klaw._eventZmianaTekstu += new EventHandler(klawiatura_eventZmianaTekstu);
            klaw.ShowDialog();
            klaw._eventZmianaTekstu -= new EventHandler(klawiatura_eventZmianaTekstu);
            // The dialog's final result overwrites the live-updated text, and Zatwierdz is then
            // raised without checking how the dialog closed.
            tbTekst.Text = klaw._WynikZKlawiatury;
            klaw.Dispose();

            if (Zatwierdz != null)
                Zatwierdz(this, e);
        }

        /// <summary>
        /// Zmiana tekstu w polu edycyjnym
        /// </summary>
        private void klawiatura_eventZmianaTekstu(object sender, EventArgs e)
        {
            tbTekst.Text = ((FrmKlawiatura)sender)._AktualnieWpisanyTekst;
        }

        protected override void OnResize(EventArgs e)
        {
            // A width of 0 means square: with height 52 the button gets 52 and the editor 300 - 52
            // = 248.
            if (m_iBtnWidth == 0)
                btnKlawiatura.Width = btnKlawiatura.Height;
            else
                btnKlawiatura.Width = m_iBtnWidth;

            tbTekst.Width = this.Width - btnKlawiatura.Width;

            base.OnResize(e);
        }

        private int m_iBtnWidth;
        public int _BtnWidth
        {
            get { return m_iBtnWidth; }
            set 
            {
                m_iBtnWidth = value;
                // Only the button changes here, and the editor width is recomputed on the next
                // OnResize.
                btnKlawiatura.Width = m_iBtnWidth;
            }
        }


        public String Text_Control
        {
            get { return tbTekst.Text; }
            set { tbTekst.Text = value; }
        }

        public DevExpress.Utils.HorzAlignment HAlignment
        {
            get { return tbTekst.Properties.Appearance.TextOptions.HAlignment; }
            set { tbTekst.Properties.Appearance.TextOptions.HAlignment = value; }
        }


        void tbTekst_KeyDown(object sender, KeyEventArgs e)
        {
            // The editor's key events are re-raised as this control's own events.
            base.OnKeyDown(e);
        }

        private void tbTekst_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Zatwierdz fires on Enter before validation, so its handlers see the unvalidated
            // text.
            if (e.KeyChar == Convert.ToChar(Keys.Return) && Zatwierdz != null)
                Zatwierdz(this, e);

            if (!tbTekst.DoValidate())
                e.Handled = true;
            base.OnKeyPress(e);
        }

        public void UstawKolorTla(Color p_color)
        {
            tbTekst.BackColor = p_color;
        }

        public event EventHandler _Event_ZmianaTekstu;
        private void tbTekst_EditValueChanged(object sender, EventArgs e)
        {
            if (_Event_ZmianaTekstu != null)
                _Event_ZmianaTekstu(this, e);
        }

        private IContainer components = null;
        private BtnButton btnKlawiatura;
        private TbTextBox tbTekst;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbTekst = new TbTextBox();
            this.btnKlawiatura = new BtnButton();
            ((ISupportInitialize)(this.tbTekst.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tbTekst
            // 
            this.tbTekst.CzyAkceptujeWartoscNull = true;
            this.tbTekst.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbTekst.Dock = DockStyle.Fill;
            this.tbTekst.EditValue = "";
            this.tbTekst.EnterMoveNextControl = true;
            this.tbTekst.KontrolkaEtykiety = null;
            this.tbTekst.Location = new Point(0, 0);
            this.tbTekst.Name = "tbTekst";
            this.tbTekst.Properties.Appearance.Font = new Font("Tahoma", 15F);
            this.tbTekst.Properties.Appearance.Options.UseFont = true;
            this.tbTekst.Properties.AutoHeight = false;
            this.tbTekst.Size = new Size(248, 52);
            this.tbTekst.TabIndex = 5;
            this.tbTekst.EditValueChanged += new EventHandler(this.tbTekst_EditValueChanged);
            this.tbTekst.KeyPress += new KeyPressEventHandler(this.tbTekst_KeyPress);
            this.tbTekst.KeyDown += new KeyEventHandler(this.tbTekst_KeyDown);
            // 
            // btnKlawiatura
            // 
            this.btnKlawiatura.Dock = DockStyle.Right;
            this.btnKlawiatura.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnKlawiatura.Location = new Point(248, 0);
            this.btnKlawiatura.Name = "btnKlawiatura";
            this.btnKlawiatura.Size = new Size(52, 52);
            this.btnKlawiatura.TabIndex = 6;
            this.btnKlawiatura.TabStop = false;
            this.btnKlawiatura.Click += new EventHandler(this.btnKlawiatura_Click);
            // 
            // TbTextBoxPOS
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.tbTekst);
            this.Controls.Add(this.btnKlawiatura);
            this.Name = "TbTextBoxPOS";
            this.Size = new Size(300, 52);
            ((ISupportInitialize)(this.tbTekst.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
