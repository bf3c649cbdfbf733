/*
 * Builds a five-row touch keyboard of BtnButton keys, kept in m_lstWiersze. Row 0 holds the digits
 * and backspace, rows 1 to 3 hold eleven letter keys each, and the last row holds the special
 * keys. UstawNapisy rewrites the letter labels from the layout tables and the modifier flags.
 * Every change to a modifier, the layout or the digits-only flag goes through UstawNapisy, which
 * relabels, enables and highlights keys and then forces OnLayout. OnLayout splits the height
 * evenly between rows and shares each row's width among the keys that pass CzyMaBycWidoczny. Typed
 * text reaches KontrolkaAktywna through Wpisz, while Enter, Esc, the function key and the resize
 * key only raise events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    /// <summary>
    /// Klawiatura alfanumeryczna na ekran dotykowy. Klawisze wpisują znaki do KontrolkaAktywna
    /// w miejscu kursora. Shift działa na jeden znak, CapsLock do ponownego wciśnięcia, Alt
    /// (układ polski) daje polskie litery na jeden znak. Układ wybiera TrybKlawiatury.
    /// Enter, Esc, funkcja i zmiana rozmiaru zgłaszają zdarzenia formatce.
    /// </summary>
    [ToolboxBitmap(typeof(UserControl))]
    public class KbKlawiatura : UserControl
    {
        private const string c_strCyfry = "1234567890";
        /// <summary>
        /// Each string is one letter row with one key per character; when a row has fewer than
        /// eleven characters, its last keys stay hidden. The Polish table also serves the Angielski
        /// layout.
        /// </summary>
        private static readonly string[] s_tabPolski = { "qwertyuiop", "asdfghjkl", "zxcvbnm,.-" };
        private static readonly string[] s_tabSzwedzki = { "qwertyuiopå", "asdfghjklöä", "zxcvbnm,.-" };
        private static readonly string[] s_tabArabski = { "ضصثقفغعهخحج", "شسيبلاتنمكط", "ذئءؤرىةوزظد" };
        /// <summary>
        /// These two strings are aligned by index: Alt maps each base letter to the Polish letter
        /// at the same position, e.g. 'e' (2) to 'ę' and 'x' (7) to 'ź'.
        /// </summary>
        private const string c_strZwykle = "acelnosxz";
        private const string c_strPolskie = "ąćęłńóśźż";

        /// <summary>
        /// Index 0 is the digit row, 1 to 3 are the letter rows filled by UstawNapisy, and 4 holds
        /// the special keys; OnLayout stacks the rows in this order.
        /// </summary>
        private readonly List<List<BtnButton>> m_lstWiersze = new List<List<BtnButton>>();
        private readonly BtnButton btnShift;
        private readonly BtnButton btnCapsLock;
        private readonly BtnButton btnAlt;
        private readonly BtnButton btnTab;
        private readonly BtnButton btnEsc;
        private readonly BtnButton btnEnter;
        private readonly BtnButton btnFunkcja;
        private readonly BtnButton btnZmienRozmiar;

        private Control m_ctrlKontrolkaAktywna;
        private EnumTrybKlawiatury m_eJezyk = EnumTrybKlawiatury.Normalny;
        /// <summary>
        /// m_bShift and m_bAlt last for one character and are cleared by Znak_Click; m_bCapsLock
        /// stays on until pressed again.
        /// </summary>
        private bool m_bShift;
        private bool m_bCapsLock;
        private bool m_bAlt;
        private bool m_bCzyTylkoLiczby;
        private bool m_bCzyWidocznyEnter = true;
        private bool m_bCzyWidocznyEsc = true;
        private bool m_bCzyWidocznyTab = true;
        private bool m_bCzyWidocznyZmianaRozmiaru = true;

        public event EventHandler Zatwierdz;
        public event EventHandler Anuluj;
        public event EventHandler WykonajFunkcje;
        public event EventHandler ZmienRozmiar;

        public KbKlawiatura()
        {
            List<BtnButton> lstWiersz = new List<BtnButton>();
            foreach (char c in c_strCyfry)
            {
                lstWiersz.Add(UtworzKlawisz(c.ToString(), Znak_Click));
            }
            lstWiersz.Add(UtworzKlawisz("←", Cofnij_Click));
            m_lstWiersze.Add(lstWiersz);

            // Letter keys start blank; their labels and visibility come from UstawNapisy at the
            // end of the constructor.
            for (int i = 0; i < 3; i++)
            {
                lstWiersz = new List<BtnButton>();
                for (int j = 0; j < 11; j++)
                {
                    lstWiersz.Add(UtworzKlawisz(string.Empty, Znak_Click));
                }
                m_lstWiersze.Add(lstWiersz);
            }

            btnShift = UtworzKlawisz("Shift", Shift_Click);
            btnCapsLock = UtworzKlawisz("Caps Lock", CapsLock_Click);
            btnAlt = UtworzKlawisz("Alt", Alt_Click);
            btnTab = UtworzKlawisz("Tab", Tab_Click);
            btnEsc = UtworzKlawisz("Esc", Esc_Click);
            btnEnter = UtworzKlawisz("Enter", Enter_Click);
            // The function key stays hidden until _UstawFunkcje gives it a label.
            btnFunkcja = UtworzKlawisz(string.Empty, Funkcja_Click);
            btnFunkcja.Visible = false;
            btnZmienRozmiar = UtworzKlawisz(NapisyKontrolek.Napis("Zmniejsz"), ZmienRozmiar_Click);
            // The space key is the only unnamed key in this row and types through Znak_Click like
            // the letters.
            m_lstWiersze.Add(new List<BtnButton> { btnShift, btnCapsLock, btnAlt, UtworzKlawisz(" ", Znak_Click), btnTab, btnEsc, btnEnter, btnFunkcja, btnZmienRozmiar });

            // At this size, each of the five rows is 382 / 5 = 76 pixels high.
            Size = new Size(797, 382);
            UstawNapisy();
        }

        private BtnButton UtworzKlawisz(string p_strTekst, EventHandler p_ehKlik)
        {
            BtnButton btn = new BtnButton();
            btn.Text = p_strTekst;
            btn.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            btn.AllowFocus = false;
            btn.Click += p_ehKlik;
            Controls.Add(btn);
            return btn;
        }

        #region Właściwości

        /// <summary>
        /// Changes only the label; whether that key is shown depends on CzyWidocznyZmianaRozmiaru,
        /// not on its text.
        /// </summary>
        public string _strZmienRozmiar
        {
            get { return btnZmienRozmiar.Text; }
            set { btnZmienRozmiar.Text = value; }
        }

        [DefaultValue(false)]
        public bool CzyTylkoLiczby
        {
            get { return m_bCzyTylkoLiczby; }
            // Re-running UstawNapisy disables every letter-row key whose character is not a digit,
            // plus Shift, Caps Lock and Alt; the digit row, backspace and space stay usable.
            set { m_bCzyTylkoLiczby = value; UstawNapisy(); }
        }

        [DefaultValue(true)]
        public bool CzyWidocznyEnter
        {
            get { return m_bCzyWidocznyEnter; }
            // CzyMaBycWidoczny reads the same flag, so OnLayout leaves no gap where a hidden
            // special key would be; the other three setters below work the same way.
            set { m_bCzyWidocznyEnter = value; btnEnter.Visible = value; PerformLayout(); }
        }

        [DefaultValue(true)]
        public bool CzyWidocznyEsc
        {
            get { return m_bCzyWidocznyEsc; }
            set { m_bCzyWidocznyEsc = value; btnEsc.Visible = value; PerformLayout(); }
        }

        [DefaultValue(true)]
        public bool CzyWidocznyTab
        {
            get { return m_bCzyWidocznyTab; }
            set { m_bCzyWidocznyTab = value; btnTab.Visible = value; PerformLayout(); }
        }

        [DefaultValue(true)]
        public bool CzyWidocznyZmianaRozmiaru
        {
            get { return m_bCzyWidocznyZmianaRozmiaru; }
            set { m_bCzyWidocznyZmianaRozmiaru = value; btnZmienRozmiar.Visible = value; PerformLayout(); }
        }

        [DefaultValue(null)]
        public Control KontrolkaAktywna
        {
            get { return m_ctrlKontrolkaAktywna; }
            set { m_ctrlKontrolkaAktywna = value; }
        }

        /// <summary>
        /// Układ i stan klawiszy zmiany (CapsLock = 1, Shift = 2, Alt = 4 w układzie polskim).
        /// </summary>
        public EnumTrybKlawiatury TrybKlawiatury
        {
            get
            {
                switch (m_eJezyk)
                {
                    case EnumTrybKlawiatury.Szwedzki:
                        return m_bShift ? EnumTrybKlawiatury.Szwedzki_Shift : m_bCapsLock ? EnumTrybKlawiatury.Szwedzki_CapsLock : EnumTrybKlawiatury.Szwedzki;
                    case EnumTrybKlawiatury.Angielski:
                        return m_bShift ? EnumTrybKlawiatury.Angielski_Shift : m_bCapsLock ? EnumTrybKlawiatury.Angielski_CapsLock : EnumTrybKlawiatury.Angielski;
                    case EnumTrybKlawiatury.Arabski:
                        return EnumTrybKlawiatury.Arabski;
                    default:
                        // In the Normalny layout, the flags are packed as bits: e.g. Caps Lock
                        // with Alt gives 1 | 4 = 5, and all three together give 7.
                        return (EnumTrybKlawiatury)((m_bCapsLock ? 1 : 0) | (m_bShift ? 2 : 0) | (m_bAlt ? 4 : 0));
                }
            }
            set
            {
                m_bShift = value == EnumTrybKlawiatury.Szwedzki_Shift || value == EnumTrybKlawiatury.Angielski_Shift;
                m_bCapsLock = value == EnumTrybKlawiatury.Szwedzki_CapsLock || value == EnumTrybKlawiatury.Angielski_CapsLock;
                // Alt is cleared for every value; only the bitwise decoding in the last branch can
                // turn it back on.
                m_bAlt = false;
                // The Szwedzki range is tested before the open-ended Angielski comparison, so the
                // order of these branches decides which language a value maps to.
                if (value >= EnumTrybKlawiatury.Szwedzki && value <= EnumTrybKlawiatury.Szwedzki_CapsLock)
                {
                    m_eJezyk = EnumTrybKlawiatury.Szwedzki;
                }
                else if (value >= EnumTrybKlawiatury.Angielski)
                {
                    m_eJezyk = EnumTrybKlawiatury.Angielski;
                }
                else if (value == EnumTrybKlawiatury.Arabski)
                {
                    m_eJezyk = EnumTrybKlawiatury.Arabski;
                }
                else
                {
                    m_eJezyk = EnumTrybKlawiatury.Normalny;
                    // Values in none of the branches above are decoded bit by bit, the reverse of
                    // the getter: e.g. 6 gives Shift and Alt without Caps Lock.
                    m_bCapsLock = ((int)value & 1) != 0;
                    m_bShift = ((int)value & 2) != 0;
                    m_bAlt = ((int)value & 4) != 0;
                }
                // Relabels the keys so the new mode shows at once.
                UstawNapisy();
            }
        }

        #endregion

        /// <summary>
        /// Pokazuje klawisz dodatkowej funkcji z podanym opisem; pusty opis go chowa.
        /// </summary>
        public void _UstawFunkcje(string p_strOpisFunkcji)
        {
            btnFunkcja.Text = p_strOpisFunkcji;
            btnFunkcja.Visible = !string.IsNullOrEmpty(p_strOpisFunkcji);
            // PerformLayout lets OnLayout give the function key its share of the bottom row, or
            // hand that space back to the other keys.
            PerformLayout();
        }

        /// <summary>
        /// Napisy klawiszy liter wg układu i klawiszy zmiany.
        /// </summary>
        private void UstawNapisy()
        {
            // Only Szwedzki and Arabski have their own tables; Normalny and Angielski both use the
            // Polish letters.
            string[] tabWiersze = m_eJezyk == EnumTrybKlawiatury.Szwedzki ? s_tabSzwedzki : m_eJezyk == EnumTrybKlawiatury.Arabski ? s_tabArabski : s_tabPolski;
            // Shift and Caps Lock cancel each other out: with both on, letters are shown, and
            // therefore typed, in lower case.
            bool bDuze = m_bShift ^ m_bCapsLock;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < m_lstWiersze[i + 1].Count; j++)
                {
                    BtnButton btn = m_lstWiersze[i + 1][j];
                    // Keys past the end of the row string are blanked and hidden, e.g. the
                    // eleventh key in the Polish rows, which have ten characters.
                    if (j < tabWiersze[i].Length)
                    {
                        char c = tabWiersze[i][j];
                        int iPolska = c_strZwykle.IndexOf(c);
                        // Alt substitution applies only in the Normalny layout; letters not in
                        // c_strZwykle keep their base form.
                        if (m_bAlt && m_eJezyk == EnumTrybKlawiatury.Normalny && iPolska >= 0)
                        {
                            c = c_strPolskie[iPolska];
                        }
                        // The label is the character that gets typed, so the case and the Polish
                        // letter chosen here are exactly what Znak_Click writes.
                        btn.Text = (bDuze ? char.ToUpper(c) : c).ToString();
                        btn.Visible = true;
                        btn.Enabled = !m_bCzyTylkoLiczby || char.IsDigit(c);
                    }
                    else
                    {
                        btn.Text = string.Empty;
                        btn.Visible = false;
                    }
                }
            }
            // Alt is enabled only in the Normalny layout, the only one where substitution happens;
            // Shift and Caps Lock are disabled in Arabski, and all three are disabled in
            // digits-only mode.
            btnAlt.Enabled = m_eJezyk == EnumTrybKlawiatury.Normalny && !m_bCzyTylkoLiczby;
            btnShift.Enabled = btnCapsLock.Enabled = m_eJezyk != EnumTrybKlawiatury.Arabski && !m_bCzyTylkoLiczby;
            // UseBackColor is forced on so the highlight colour takes effect; Color.Empty returns
            // an inactive modifier to its default look.
            btnShift.Appearance.Options.UseBackColor = btnCapsLock.Appearance.Options.UseBackColor = btnAlt.Appearance.Options.UseBackColor = true;
            btnShift.Appearance.BackColor = m_bShift ? Color.LightSteelBlue : Color.Empty;
            btnCapsLock.Appearance.BackColor = m_bCapsLock ? Color.LightSteelBlue : Color.Empty;
            btnAlt.Appearance.BackColor = m_bAlt ? Color.LightSteelBlue : Color.Empty;
            // Needed because the number of visible letter keys in a row may have changed.
            PerformLayout();
        }

        /// <summary>
        /// Wiersze dzielą wysokość po równo, a klawisze widoczne w wierszu jego szerokość.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Layout can already run while the constructor is adding keys, before any row exists.
            if (m_lstWiersze.Count == 0) return;
            // Integer division leaves the remainder unused at the bottom and right edges, e.g. 797
            // / 11 = 72 pixels per digit key, with 5 pixels to spare.
            int iWysokosc = ClientSize.Height / m_lstWiersze.Count;
            for (int i = 0; i < m_lstWiersze.Count; i++)
            {
                // Hidden keys are left out rather than only made invisible, so the rest widen to
                // fill the row; e.g. with the function key hidden, the bottom row has 8 keys of 99
                // pixels each.
                List<BtnButton> lstWidoczne = m_lstWiersze[i].FindAll(CzyMaBycWidoczny);
                // A row with nothing visible keeps its height slot, so the rows below do not move
                // up.
                if (lstWidoczne.Count == 0) continue;
                int iSzerokosc = ClientSize.Width / lstWidoczne.Count;
                for (int j = 0; j < lstWidoczne.Count; j++)
                {
                    lstWidoczne[j].SetBounds(j * iSzerokosc, i * iWysokosc, iSzerokosc, iWysokosc);
                }
            }
        }

        private bool CzyMaBycWidoczny(BtnButton btn)
        {
            if (btn == btnEnter) return m_bCzyWidocznyEnter;
            if (btn == btnEsc) return m_bCzyWidocznyEsc;
            if (btn == btnTab) return m_bCzyWidocznyTab;
            if (btn == btnZmienRozmiar) return m_bCzyWidocznyZmianaRozmiaru;
            // The function key's visibility follows its text, matching _UstawFunkcje.
            if (btn == btnFunkcja) return btnFunkcja.Text.Length > 0;
            // Letter keys count as visible when they have a label, which UstawNapisy sets only for
            // characters of the current table.
            return btn.Text.Length > 0;
        }

        #region Klawisze

        /// <summary>
        /// Wpisuje tekst w miejsce zaznaczenia pola tekstowego albo dopisuje go na końcu.
        /// </summary>
        private void Wpisz(string p_strTekst)
        {
            if (m_ctrlKontrolkaAktywna == null) return;
            TextBoxBase tb = m_ctrlKontrolkaAktywna as TextBoxBase;
            if (tb != null)
            {
                // If the result would exceed MaxLength, the whole text is dropped: e.g. with
                // MaxLength 5 and 'abcd' with no selection, one more character is accepted and the
                // next is refused; a selection counts as freed space first.
                if (tb.MaxLength > 0 && tb.TextLength - tb.SelectionLength + p_strTekst.Length > tb.MaxLength) return;
                // Assigning SelectedText replaces the selection, or inserts at the caret when
                // nothing is selected.
                tb.SelectedText = p_strTekst;
            }
            else
            {
                // Controls without a caret just get the text appended at the end.
                m_ctrlKontrolkaAktywna.Text += p_strTekst;
            }
        }

        private void Znak_Click(object sender, EventArgs e)
        {
            // The sender is the key itself, so its current label is what gets typed.
            Wpisz(((Control)sender).Text);
            // Shift and Alt are cleared after one character, and labels are refreshed only if one
            // of them was on; Caps Lock is left unchanged.
            if (m_bShift || m_bAlt)
            {
                m_bShift = false;
                m_bAlt = false;
                UstawNapisy();
            }
        }

        private void Cofnij_Click(object sender, EventArgs e)
        {
            UsunZnak(m_ctrlKontrolkaAktywna);
        }

        /// <summary>
        /// Cofnięcie: usuwa zaznaczenie albo znak przed kursorem (w kontrolce bez kursora ostatni znak).
        /// </summary>
        internal static void UsunZnak(Control p_ctrlKontrolka)
        {
            // Static and internal so KbnKlawiaturaNumeryczna can share the same backspace; a null
            // control does nothing.
            if (p_ctrlKontrolka == null) return;
            TextBoxBase tb = p_ctrlKontrolka as TextBoxBase;
            if (tb != null && tb.SelectionLength > 0)
            {
                tb.SelectedText = string.Empty;
            }
            else if (tb != null)
            {
                int iPozycja = tb.SelectionStart;
                if (iPozycja > 0)
                {
                    // Reassigning Text moves the caret, so it is put back one place to the left:
                    // e.g. 'abc' with the caret at 2 becomes 'ac' with the caret at 1. At position
                    // 0 nothing is removed.
                    tb.Text = tb.Text.Remove(iPozycja - 1, 1);
                    tb.SelectionStart = iPozycja - 1;
                }
            }
            else if (p_ctrlKontrolka.Text.Length > 0)
            {
                p_ctrlKontrolka.Text = p_ctrlKontrolka.Text.Substring(0, p_ctrlKontrolka.Text.Length - 1);
            }
        }

        private void Shift_Click(object sender, EventArgs e)
        {
            // Shift and Alt are toggles, so a second press cancels them before any character is
            // typed.
            m_bShift = !m_bShift;
            UstawNapisy();
        }

        private void CapsLock_Click(object sender, EventArgs e)
        {
            m_bCapsLock = !m_bCapsLock;
            UstawNapisy();
        }

        private void Alt_Click(object sender, EventArgs e)
        {
            m_bAlt = !m_bAlt;
            UstawNapisy();
        }

        private void Tab_Click(object sender, EventArgs e)
        {
            if (m_ctrlKontrolkaAktywna != null && m_ctrlKontrolkaAktywna.Parent != null)
            {
                // Moves focus forward among tab stops inside the target's parent, including nested
                // controls, and wraps around at the end.
                m_ctrlKontrolkaAktywna.Parent.SelectNextControl(m_ctrlKontrolkaAktywna, true, true, true, true);
            }
        }

        private void Esc_Click(object sender, EventArgs e)
        {
            // This handler and the three below only raise their events; what confirm, cancel, the
            // function and resizing do is up to the subscriber.
            if (Anuluj != null) Anuluj(this, EventArgs.Empty);
        }

        private void Enter_Click(object sender, EventArgs e)
        {
            if (Zatwierdz != null) Zatwierdz(this, EventArgs.Empty);
        }

        private void Funkcja_Click(object sender, EventArgs e)
        {
            if (WykonajFunkcje != null) WykonajFunkcje(this, EventArgs.Empty);
        }

        private void ZmienRozmiar_Click(object sender, EventArgs e)
        {
            if (ZmienRozmiar != null) ZmienRozmiar(this, EventArgs.Empty);
        }

        #endregion
    }
}
