/*
 * Lays out sixteen keys in a 4 by 4 TableLayoutPanel of equal cells. The digit keys, 00 and the
 * decimal separator type into KontrolkaAktywna, while backspace, clear, minus and Enter have their
 * own handlers. Each optional key is kept in a field so its Pokazywac property can hide it; its
 * cell then stays empty, because grid positions are fixed. Backspace reuses KbKlawiatura.UsunZnak,
 * so both keyboards erase the same way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Kontrolki
{
    /// <summary>
    /// Klawiatura numeryczna na ekran dotykowy. Klawisze wpisują znaki do KontrolkaAktywna
    /// (w miejscu kursora), "←" kasuje znak przed kursorem, "C" czyści pole, Enter zgłasza
    /// Zatwierdz. Klawisze 00, minus i przecinek (separator dziesiętny bieżącej kultury)
    /// można ukryć.
    /// </summary>
    [ToolboxBitmap(typeof(UserControl))]
    public class KbnKlawiaturaNumeryczna : UserControl
    {
        private readonly TableLayoutPanel tlpKlawisze;
        private readonly BtnButton btn00;
        private readonly BtnButton btnMinus;
        private readonly BtnButton btnPrzecinek;
        private readonly BtnButton btnEnter;
        private Control m_ctrlKontrolkaAktywna;
        private bool m_bPokazywacEnter = true;
        private bool m_bPokazywacPrzecinek = true;
        private bool m_bPokazywacMinus = true;
        private bool m_bPokazywac00 = true;

        public event EventHandler Zatwierdz;

        public KbnKlawiaturaNumeryczna()
        {
            // Read only once, here, so the separator key keeps the culture that was active when
            // the control was created.
            string strSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

            tlpKlawisze = new TlpTableLayoutPanel();
            tlpKlawisze.Dock = DockStyle.Fill;
            // Four 25% columns and four 25% rows make every key the same size, whatever the size
            // of the control.
            tlpKlawisze.ColumnCount = 4;
            tlpKlawisze.RowCount = 4;
            for (int i = 0; i < 4; i++)
            {
                tlpKlawisze.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                tlpKlawisze.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            }

            DodajKlawisz("7", 0, 0, Klawisz_Click);
            DodajKlawisz("8", 1, 0, Klawisz_Click);
            DodajKlawisz("9", 2, 0, Klawisz_Click);
            DodajKlawisz("←", 3, 0, Cofnij_Click);
            DodajKlawisz("4", 0, 1, Klawisz_Click);
            DodajKlawisz("5", 1, 1, Klawisz_Click);
            DodajKlawisz("6", 2, 1, Klawisz_Click);
            DodajKlawisz("C", 3, 1, Wyczysc_Click);
            DodajKlawisz("1", 0, 2, Klawisz_Click);
            DodajKlawisz("2", 1, 2, Klawisz_Click);
            DodajKlawisz("3", 2, 2, Klawisz_Click);
            btnMinus = DodajKlawisz("-", 3, 2, Minus_Click);
            DodajKlawisz("0", 0, 3, Klawisz_Click);
            btn00 = DodajKlawisz("00", 1, 3, Klawisz_Click);
            btnPrzecinek = DodajKlawisz(strSeparator, 2, 3, Klawisz_Click);
            btnEnter = DodajKlawisz("Enter", 3, 3, Enter_Click);

            Controls.Add(tlpKlawisze);
            Size = new Size(362, 290);
        }

        private BtnButton DodajKlawisz(string p_strTekst, int p_iKolumna, int p_iWiersz, EventHandler p_ehKlik)
        {
            BtnButton btn = new BtnButton();
            btn.Text = p_strTekst;
            // Names follow the label, e.g. btn7, btn00 or btnEnter; the separator key's name
            // depends on the culture.
            btn.Name = "btn" + p_strTekst;
            btn.Dock = DockStyle.Fill;
            btn.Font = new Font("Tahoma", 15F, FontStyle.Bold);
            btn.AllowFocus = false;
            btn.Click += p_ehKlik;
            // Column comes before row here, so the grid reads 7 8 9 across the top and 0, 00,
            // separator, Enter across the bottom.
            tlpKlawisze.Controls.Add(btn, p_iKolumna, p_iWiersz);
            return btn;
        }

        [DefaultValue(null)]
        public Control KontrolkaAktywna
        {
            get { return m_ctrlKontrolkaAktywna; }
            set { m_ctrlKontrolkaAktywna = value; }
        }

        [DefaultValue(true)]
        public bool Pokazywac00
        {
            get { return m_bPokazywac00; }
            set { m_bPokazywac00 = value; btn00.Visible = value; }
        }

        [DefaultValue(true)]
        public bool PokazywacMinus
        {
            get { return m_bPokazywacMinus; }
            set { m_bPokazywacMinus = value; btnMinus.Visible = value; }
        }

        [DefaultValue(true)]
        public bool PokazywacPrzecinek
        {
            get { return m_bPokazywacPrzecinek; }
            set { m_bPokazywacPrzecinek = value; btnPrzecinek.Visible = value; }
        }

        [DefaultValue(true)]
        public bool PokazywacEnter
        {
            get { return m_bPokazywacEnter; }
            set { m_bPokazywacEnter = value; btnEnter.Visible = value; }
        }

        /// <summary>
        /// Wpisuje tekst w miejsce zaznaczenia pola tekstowego albo dopisuje go na końcu.
        /// </summary>
        private void Wpisz(string p_strTekst)
        {
            if (m_ctrlKontrolkaAktywna == null) return;
            TextBoxBase tb = m_ctrlKontrolkaAktywna as TextBoxBase;
            if (tb != null)
            {
                // The text replaces the selection, or is inserted at the caret when nothing is
                // selected; unlike KbKlawiatura.Wpisz, no MaxLength check is made here.
                tb.SelectedText = p_strTekst;
            }
            else
            {
                // Controls without a caret get the text appended at the end.
                m_ctrlKontrolkaAktywna.Text += p_strTekst;
            }
        }

        private void Klawisz_Click(object sender, EventArgs e)
        {
            // The digit keys, 00 and the separator all type their own label.
            Wpisz(((Control)sender).Text);
        }

        /// <summary>
        /// Minus zmienia znak liczby: dodaje go na początku albo zdejmuje.
        /// </summary>
        private void Minus_Click(object sender, EventArgs e)
        {
            if (m_ctrlKontrolkaAktywna == null) return;
            string strTekst = m_ctrlKontrolkaAktywna.Text;
            // Works on the whole text regardless of the caret: '12' becomes '-12' and then '12'
            // again, and an empty field becomes '-'.
            m_ctrlKontrolkaAktywna.Text = strTekst.StartsWith("-") ? strTekst.Substring(1) : "-" + strTekst;
        }

        private void Cofnij_Click(object sender, EventArgs e)
        {
            // Uses the alphanumeric keyboard's backspace, including its early return when no
            // control is set.
            KbKlawiatura.UsunZnak(m_ctrlKontrolkaAktywna);
        }

        private void Wyczysc_Click(object sender, EventArgs e)
        {
            if (m_ctrlKontrolkaAktywna == null) return;
            // Clears the whole field, not only the selection.
            m_ctrlKontrolkaAktywna.Text = string.Empty;
        }

        private void Enter_Click(object sender, EventArgs e)
        {
            if (Zatwierdz != null)
            {
                // Raised with EventArgs.Empty; with no subscriber, the key does nothing.
                Zatwierdz(this, EventArgs.Empty);
            }
        }
    }
}
