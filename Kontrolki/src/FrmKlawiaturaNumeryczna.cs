/*
 * A numeric entry dialog: an on-screen keypad types into a text box, with a header label above it.
 * Callers pick which keys to show, then call StartFormatki to set the initial value, header text,
 * maximum and optional minimum. Confirming, by the keypad's confirm event or the Enter key, checks
 * the text against a signed-decimal pattern, parses it and tests the minimum; on success it sets
 * the bCzyZapisacDane flag and closes with OK. When the form is deactivated, that flag decides
 * whether the typed value (capped at the maximum) or the initial value becomes the result.
 */
using System;
using System.Text.RegularExpressions;
using System.Drawing;

namespace Kontrolki
{
    public class FrmKlawiaturaNumeryczna : FrmForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox tbTekst;
        private KbnKlawiaturaNumeryczna kbnKlawiaturaNumeryczna1;
        private LLabel lNaglowek;

        /// <summary>
        /// Backing delegate for _eventZmianaTekstu, invoked on every change of the text box.
        /// </summary>
        private EventHandler m_zmianaTekstu;

        Regex rx;
        /// <summary>
        /// When false, confirming skips validation and parsing, and the Deactivate and FormClosing
        /// handlers leave the numeric result and closing alone; only the trimmed string result is
        /// set.
        /// </summary>
        public bool CzyOdczytywacWartoscNumeryczna = true;
        private string m_strRegex = string.Empty;
        /// <summary>
        /// Taken from the current culture so the regex accepts the same decimal mark that
        /// Convert.ToDecimal parses.
        /// </summary>
        private string m_strSeparatorDziesietny = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

        private decimal m_dWynikZKlawiatury;
        private string m_strWynikZKlawiatury;

        private decimal m_dWartoscPoczatkowa;
        private decimal m_dWartoscMaksymalna;
        /// <summary>
        /// Null means no lower bound; it is checked on confirm and on closing.
        /// </summary>
        private decimal? m_dWartoscMinimalna = null;
        private string m_stropis = string.Empty;

        /// <summary>
        /// Set only by a successful confirm and reset by StartFormatki.
        /// </summary>
        private bool bCzyZapisacDane = false;

        public FrmKlawiaturaNumeryczna()
        {
            InitializeComponent();

            // With "," as separator this accepts "-12,5", "5" and ",5" but rejects "12," and "-",
            // because at least one digit must follow the optional separator.
            m_strRegex = @"^([-]?[0-9]*[" + m_strSeparatorDziesietny + "]?[0-9]+)$";
            rx = new Regex(m_strRegex);

            // Narrows the keypad to 80% when the 00, minus and comma keys are all hidden, e.g. 362
            // becomes 290; the designer shows all three, so this branch is skipped here.
            if (!kbnKlawiaturaNumeryczna1.Pokazywac00 &&
                !kbnKlawiaturaNumeryczna1.PokazywacMinus &&
                !kbnKlawiaturaNumeryczna1.PokazywacPrzecinek)
                kbnKlawiaturaNumeryczna1.Width = Convert.ToInt32(kbnKlawiaturaNumeryczna1.Width * 0.8);
            tbTekst.Width = kbnKlawiaturaNumeryczna1.Width;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbTekst = new System.Windows.Forms.TextBox();
            this.kbnKlawiaturaNumeryczna1 = new KbnKlawiaturaNumeryczna();
            this.lNaglowek = new LLabel();
            this.SuspendLayout();
            // 
            // tbTekst
            // 
            this.tbTekst.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tbTekst.Location = new System.Drawing.Point(12, 72);
            this.tbTekst.Name = "tbTekst";
            this.tbTekst.Size = new System.Drawing.Size(287, 27);
            this.tbTekst.TabIndex = 2;
            this.tbTekst.TextChanged += new System.EventHandler(this.tbTekst_Properties_EditValueChanged);
            this.tbTekst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KbnKlawiaturaNumeryczna_KeyDown);
            // 
            // kbnKlawiaturaNumeryczna1
            // 
            this.kbnKlawiaturaNumeryczna1.BackColor = System.Drawing.Color.Transparent;
            this.kbnKlawiaturaNumeryczna1.KontrolkaAktywna = this.tbTekst;
            this.kbnKlawiaturaNumeryczna1.Location = new System.Drawing.Point(12, 102);
            this.kbnKlawiaturaNumeryczna1.Name = "kbnKlawiaturaNumeryczna1";
            this.kbnKlawiaturaNumeryczna1.Pokazywac00 = true;
            this.kbnKlawiaturaNumeryczna1.PokazywacEnter = true;
            this.kbnKlawiaturaNumeryczna1.PokazywacMinus = true;
            this.kbnKlawiaturaNumeryczna1.PokazywacPrzecinek = true;
            this.kbnKlawiaturaNumeryczna1.Size = new System.Drawing.Size(362, 290);
            this.kbnKlawiaturaNumeryczna1.TabIndex = 3;
            this.kbnKlawiaturaNumeryczna1.Zatwierdz += new System.EventHandler(this.kbKlawiaturaNumeryczna_Zatwierdz);
            // 
            // lNaglowek
            // 
            this.lNaglowek.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lNaglowek.Appearance.Options.UseFont = true;
            this.lNaglowek.Appearance.Options.UseTextOptions = true;
            this.lNaglowek.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lNaglowek.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lNaglowek.Dock = System.Windows.Forms.DockStyle.Top;
            this.lNaglowek.Location = new System.Drawing.Point(0, 0);
            this.lNaglowek.Name = "lNaglowek";
            this.lNaglowek.Size = new System.Drawing.Size(388, 66);
            this.lNaglowek.TabIndex = 4;
            // 
            // FrmKlawiaturaNumeryczna
            // 
            this.ClientSize = new System.Drawing.Size(388, 404);
            this.Controls.Add(this.lNaglowek);
            this.Controls.Add(this.kbnKlawiaturaNumeryczna1);
            this.Controls.Add(this.tbTekst);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmKlawiaturaNumeryczna";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.FrmKlawiaturaNumeryczna_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmKlawiaturaNumeryczna_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Explicit accessors store handlers in m_zmianaTekstu so
        /// tbTekst_Properties_EditValueChanged can raise them.
        /// </summary>
        public event EventHandler _eventZmianaTekstu { add { m_zmianaTekstu = (EventHandler)Delegate.Combine(m_zmianaTekstu, value); } remove { m_zmianaTekstu = (EventHandler)Delegate.Remove(m_zmianaTekstu, value); } }
        public string _AktualnieWpisanyTekst { get { return tbTekst.Text; } }

        private void kbKlawiaturaNumeryczna_Zatwierdz(object sender, EventArgs e)
        {
            // The string result is stored before any check, so it changes even when validation
            // then fails.
            m_strWynikZKlawiatury = tbTekst.Text.Trim();

            if (CzyOdczytywacWartoscNumeryczna)
            {
                // The pattern is tested on the untrimmed text, so leading or trailing spaces fail
                // here.
                if (!rx.IsMatch(tbTekst.Text))
                {
                    tbTekst.BackColor = Color.Coral;
                    tbTekst.Focus();
                    return;
                }

                try
                {
                    // Parsed with the current culture; the catch also covers values too large for
                    // decimal.
                    m_dWynikZKlawiatury = Convert.ToDecimal(tbTekst.Text);
                }
                catch
                {
                    tbTekst.BackColor = Color.Coral;
                    tbTekst.Focus();
                    return;
                }

                // Only the minimum is enforced here; the maximum is applied later as a cap in the
                // Deactivate handler.
                if (m_dWartoscMinimalna != null && m_dWynikZKlawiatury < m_dWartoscMinimalna)
                {
                    tbTekst.BackColor = Color.Coral;
                    tbTekst.Focus();
                    return;
                }
            }

            bCzyZapisacDane = true;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void Przeskaluj()
        {
            // Form width follows the keypad width, e.g. 362 × 1.116 rounds to 404.
            this.Width = Convert.ToInt32(kbnKlawiaturaNumeryczna1.Width * 1.116);
            tbTekst.Width = kbnKlawiaturaNumeryczna1.Width;
        }

        public decimal WynikZKlawiatury
        {
            get
            {
                return m_dWynikZKlawiatury;
            }
            set
            {
                m_dWynikZKlawiatury = value;
            }
        }

        public string WynikZKlawiaturyString
        {
            get
            {
                return m_strWynikZKlawiatury;
            }
            set
            {
                m_strWynikZKlawiatury = value;
            }
        }

        public bool CzyKlawisz00
        { 
            get
            {
                return kbnKlawiaturaNumeryczna1.Pokazywac00;
            }
            set
            {
                kbnKlawiaturaNumeryczna1.Pokazywac00 = value;
                Przeskaluj();
            }
        }

        public bool CzyKlawiszMinus
        {
            get
            {
                return kbnKlawiaturaNumeryczna1.PokazywacMinus;
            }
            set
            {
                kbnKlawiaturaNumeryczna1.PokazywacMinus = value;
                Przeskaluj();
            }
        }

        public bool CzyKlawiszPrzecinek
        {
            get
            {
                return kbnKlawiaturaNumeryczna1.PokazywacPrzecinek;
            }
            set
            {
                kbnKlawiaturaNumeryczna1.PokazywacPrzecinek = value;
                Przeskaluj();
            }
        }

        public bool CzyKlawiszEnter
        {
            get
            {
                return kbnKlawiaturaNumeryczna1.PokazywacEnter;
            }
            set
            {
                kbnKlawiaturaNumeryczna1.PokazywacEnter = value;
            }
        }

        public string Opis
        {
            get
            {
                return this.lNaglowek.Text;
            }
            set
            {
                this.lNaglowek.Text = value;
            }
        }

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

        /// <summary>
        /// The overloads chain with defaults: empty header, maximum 0 (no cap) and no minimum.
        /// </summary>
        public void StartFormatki(decimal? p_dWartoscPoczatkowa)
        {
            StartFormatki(p_dWartoscPoczatkowa, string.Empty);
        }

        public void StartFormatki(decimal? p_dWartoscPoczatkowa, string p_strOpis)
        {
            StartFormatki(p_dWartoscPoczatkowa, p_strOpis, 0);
        }

        public void StartFormatki(decimal? p_dWartoscPoczatkowa, string p_strOpis, decimal p_dMaksymalnaWartosc)
        {
            StartFormatki(p_dWartoscPoczatkowa, p_strOpis, p_dMaksymalnaWartosc, null);
        }

        public void StartFormatki(decimal? p_dWartoscPoczatkowa, string p_strOpis, decimal p_dMaksymalnaWartosc, decimal? p_dMinimalnaWartosc)
        {
            // Clamps the initial value only when a nonzero maximum is given, e.g. 150 with maximum
            // 100 becomes 100.
            if (p_dWartoscPoczatkowa > p_dMaksymalnaWartosc && p_dWartoscPoczatkowa != null && p_dMaksymalnaWartosc != 0)
                p_dWartoscPoczatkowa = p_dMaksymalnaWartosc;

            // A null initial value leaves the text box and the stored initial value as they were.
            if (p_dWartoscPoczatkowa != null)
            {
                m_dWartoscPoczatkowa = Convert.ToDecimal(p_dWartoscPoczatkowa);
                tbTekst.Text = m_dWartoscPoczatkowa.ToString();
            }
            m_dWartoscMaksymalna = p_dMaksymalnaWartosc;
            m_dWartoscMinimalna = p_dMinimalnaWartosc;
            bCzyZapisacDane = false;
            m_stropis = p_strOpis;
            lNaglowek.Text = m_stropis;
            // Focus plus select-all lets the first key press replace the shown value.
            tbTekst.Focus();
            tbTekst.SelectAll();
        }

        private void FrmKlawiaturaNumeryczna_Deactivate(object sender, EventArgs e)
        {
            if (CzyOdczytywacWartoscNumeryczna)
            {
                if (bCzyZapisacDane)
                {
                    // Empty text yields 0; the result is capped only for a positive maximum, e.g.
                    // 120 with maximum 100 gives 100.
                    m_dWynikZKlawiatury = tbTekst.Text.Length > 0 ? Convert.ToDecimal(tbTekst.Text) : 0;
                    
                    if (m_dWynikZKlawiatury > m_dWartoscMaksymalna && m_dWartoscMaksymalna > 0)
                        m_dWynikZKlawiatury = m_dWartoscMaksymalna;
                    this.WynikZKlawiaturyString = this.WynikZKlawiatury.ToString();
                }
                else
                {
                    // Without confirmation, both results revert to the initial value.
                    m_dWynikZKlawiatury = m_dWartoscPoczatkowa;
                    this.WynikZKlawiaturyString = m_dWartoscPoczatkowa.ToString();
                }
            }
        }

        private void tbTekst_Properties_EditValueChanged(object sender, EventArgs e)
        {
            // Forwards each text change to subscribers, with this form as sender.
            if (m_zmianaTekstu != null)
                m_zmianaTekstu(this, e);
        }

        private void KbnKlawiaturaNumeryczna_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter in the text box takes the same path as the keypad's confirm.
            if(e.KeyCode == System.Windows.Forms.Keys.Enter)
                this.kbKlawiaturaNumeryczna_Zatwierdz(this, new EventArgs());
        }

        private void FrmKlawiaturaNumeryczna_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Compares the last stored numeric result, not the current text, against the minimum,
            // and cancels closing if it is lower and nothing was confirmed.
            if (CzyOdczytywacWartoscNumeryczna && !bCzyZapisacDane && m_dWartoscMinimalna != null && m_dWynikZKlawiatury < m_dWartoscMinimalna)
            {
                tbTekst.BackColor = Color.Coral;
                tbTekst.Focus();
                e.Cancel = true;
            }
        }
    }
}
