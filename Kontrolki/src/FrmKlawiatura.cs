/*
 * On-screen keyboard dialog for entering one line of text. The caller runs _StartFormatki to load
 * the initial text, the heading and an optional length limit, and the keyboard layout is picked
 * from a parameter. Confirming with the keyboard's confirm key or Enter closes with OK, cancelling
 * with its cancel key or Esc closes with Cancel, and the function key closes with Yes after
 * optionally replacing the text. Each close handler sets the save flag before closing, and
 * Deactivate uses that flag to fill _WynikZKlawiatury. Every text change is forwarded through
 * _eventZmianaTekstu.
 */
namespace Kontrolki
    {
    using System;
    using System.Windows.Forms;

    public partial class FrmKlawiatura : FrmForm
        {
        /// <summary>
        /// Null until the first deactivation; after that it holds either the typed text or the
        /// initial value.
        /// </summary>
        private string m_wynikzklawiatury;
        /// <summary>
        /// Set by every closing handler before Close and read by FrmKlawiatura_Deactivate to choose
        /// the result.
        /// </summary>
        private bool bCzyZapisacDane;
        private int m_iRozdzielczoscX;
        private int m_iRozdzielczoscY;
        /// <summary>
        /// False at full size; _ZmienWielkosc flips it after each resize.
        /// </summary>
        private bool m_bCzyPomniejszona;
        private string m_wartoscpoczatkowa = string.Empty;
        private string m_stropis = string.Empty;
        /// <summary>
        /// Empty means the function key closes without changing the text.
        /// </summary>
        private string m_strWynikFunkcji = "";

        public event EventHandler _eventZmianaTekstu;

        public FrmKlawiatura()
            {
            this.InitializeComponent();

            this.kbKlawiatura1._strZmienRozmiar = NapisyKontrolek.Napis("Zmniejsz");

            // Full size is the primary monitor's width minus 10, with half that as the height,
            // capped at the screen height: a 1920×1080 screen gives 1910×955.
            this.m_iRozdzielczoscX = SystemInformation.PrimaryMonitorSize.Width - 10;
            this.m_iRozdzielczoscY = SystemInformation.PrimaryMonitorSize.Height;

            this.Width = this.m_iRozdzielczoscX;
            this.Height = Convert.ToInt32(this.Width / 2);

            if (this.Height > this.m_iRozdzielczoscY)
                {
                this.Height = this.m_iRozdzielczoscY;
                }
            }

        public char PasswordChar
            {
            get { return this.tbTekst.PasswordChar; }
            set { this.tbTekst.PasswordChar = value; }
            }

        public string _AktualnieWpisanyTekst
            {
            get { return this.tbTekst.Text; }
            }

        public string _WynikZKlawiatury
            {
            get { return this.m_wynikzklawiatury; }
            set { this.m_wynikzklawiatury = value; }
            }

        private void _ZmienWielkosc()
            {
            if (this.m_bCzyPomniejszona)
                {
                this.Width = this.m_iRozdzielczoscX;
                this.Height = Convert.ToInt32(this.Width / 2);
                this.kbKlawiatura1._strZmienRozmiar = NapisyKontrolek.Napis("Zmniejsz");
                }
            else
                {
                // Shrinks by a factor of 1.5 with Convert.ToInt32 rounding, so 1910×955 becomes
                // 1273×637; the caption names the next action.
                this.Width = Convert.ToInt32(this.Width / 1.5);
                this.Height = Convert.ToInt32(this.Height / 1.5);
                this.kbKlawiatura1._strZmienRozmiar = NapisyKontrolek.Napis("Powiększ");
                }

            this.m_bCzyPomniejszona = !this.m_bCzyPomniejszona;
            }

        public void _StartFormatki(string strWartoscPoczatkowa)
            {
            this._StartFormatki(strWartoscPoczatkowa, string.Empty);
            }

        public void _StartFormatki(string strWartoscPoczatkowa, string strOpis)
            {
            this._StartFormatki(strWartoscPoczatkowa, strOpis, 0);
            }

        public void _StartFormatki(string strWartoscPoczatkowa, string strOpis, int iMaksymalnaDlugosc)
            {
            // A limit of 0 or less means no truncation and leaves MaxLength as it was, including a
            // limit set by an earlier call on this form.
            if (iMaksymalnaDlugosc > 0 && strWartoscPoczatkowa.Length > iMaksymalnaDlugosc)
                {
                strWartoscPoczatkowa = strWartoscPoczatkowa.Substring(0, iMaksymalnaDlugosc);
                }

            this.m_wartoscpoczatkowa = strWartoscPoczatkowa;
            // Resets the save flag so a reused form does not keep an earlier confirmation.
            this.bCzyZapisacDane = false;
            this.tbTekst.Text = this.m_wartoscpoczatkowa;

            this.m_stropis = strOpis;
            this.lNaglowek.Text = this.m_stropis;

            if (iMaksymalnaDlugosc > 0)
                {
                this.tbTekst.MaxLength = iMaksymalnaDlugosc;
                }

            // Any value other than 0, 1 or 2 keeps the current layout.
            switch (ParametryKontrolek.JezykKlawiaturyNumer())
                {
                case 0:
                    this.kbKlawiatura1.TrybKlawiatury = EnumTrybKlawiatury.Normalny;
                    break;
                case 1:
                    this.kbKlawiatura1.TrybKlawiatury = EnumTrybKlawiatury.Szwedzki;
                    break;
                case 2:
                    this.kbKlawiatura1.TrybKlawiatury = EnumTrybKlawiatury.Arabski;
                    break;
                }
            }

        public void _UstawFunkcje(string p_strOpisFunkcji, string p_strWynikFunkcji)
            {
            this.kbKlawiatura1._UstawFunkcje(p_strOpisFunkcji);
            this.m_strWynikFunkcji = p_strWynikFunkcji;
            }

        /// <summary>
        /// Runs whenever the form loses activation, so switching away before confirming stores the
        /// initial value.
        /// </summary>
        private void FrmKlawiatura_Deactivate(object sender, EventArgs e)
            {
            if (this.bCzyZapisacDane)
                {
                this.m_wynikzklawiatury = this.tbTekst.Text;
                return;
                }

            this.m_wynikzklawiatury = this.m_wartoscpoczatkowa;
            }

        private void tbTekst_Properties_EditValueChanged(object sender, EventArgs e)
            {
            if (this._eventZmianaTekstu != null)
                {
                this._eventZmianaTekstu(this, e);
                }
            }

        private void kbKlawiaturaAlfanumeryczna_Anuluj(object sender, EventArgs e)
            {
            this.bCzyZapisacDane = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
            }

        private void kbKlawiaturaAlfanumeryczna_Zatwierdz(object sender, EventArgs e)
            {
            this.bCzyZapisacDane = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
            }

        /// <summary>
        /// Closes with DialogResult.Yes rather than OK so the caller can tell the function path
        /// apart; the preset text is applied only when it is not empty.
        /// </summary>
        private void kbKlawiatura1_WykonajFunkcje(object sender, EventArgs e)
            {
            if (this.m_strWynikFunkcji.Length > 0)
                {
                this.tbTekst.Text = this.m_strWynikFunkcji;
                }

            this.bCzyZapisacDane = true;
            this.DialogResult = DialogResult.Yes;
            this.Close();
            }

        private void kbKlawiatura1_ZmienRozmiar(object sender, EventArgs e)
            {
            this._ZmienWielkosc();
            }

        /// <summary>
        /// Enter and Esc mirror the keyboard's confirm and cancel handlers; other keys are ignored.
        /// </summary>
        private void FrmKlawiatura_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
            if (e.KeyCode == Keys.Return)
                {
                this.bCzyZapisacDane = true;
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
                }

            if (e.KeyCode == Keys.Escape)
                {
                this.bCzyZapisacDane = false;
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                }
            }
        }
}
