// Stand-in for DevExpress TextEdit/MemoEdit (outside UI suite, not served here): only the members Back end calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>The text box inside a text editor.</summary>
    [ToolboxItem(false)]
    public class TextBoxMaskBox : TextBox
    {
        /// <summary>
        /// A plain TextBox, so Mask.EditMask never restricts keystrokes; it only matters when the
        /// text is parsed or displayed. DevExpress enforces the mask while the user types.
        /// </summary>
        public TextBoxMaskBox() { BorderStyle = System.Windows.Forms.BorderStyle.None; }

        /// <summary>The text as edited.</summary>
        public string EditText { get { return Text; } set { Text = value; } }

        /// <summary>The text as shown in the box.</summary>
        public string MaskBoxText { get { return Text; } set { Text = value; } }
    }

    /// <summary>
    /// A text editor: a text box whose text is the display text of EditValue; typed text becomes EditValue
    /// (at once, or on leaving/Enter for editors that parse it).
    /// </summary>
    public class TextEdit : BaseEdit
    {
        private readonly TextBoxMaskBox m_poleTekstu;
        private bool m_bAktualizacja;
        private bool m_bTekstZmieniony;

        public TextEdit()
        {
            m_poleTekstu = new TextBoxMaskBox { Dock = DockStyle.Fill };
            m_poleTekstu.TextChanged += PoleTekstu_TextChanged;
            m_poleTekstu.Leave += delegate { ZatwierdzTekst(); };
            m_poleTekstu.MouseWheel += PoleTekstu_MouseWheel;
            PodepnijWewnetrzna(m_poleTekstu);
            Controls.Add(m_poleTekstu);
            BackColor = SystemColors.Window;
            Padding = new Padding(1);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }

        public override string EditorTypeName { get { return "TextEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        public TextBoxMaskBox MaskBox { get { return m_poleTekstu; } }
        public override Control InnerControl { get { return m_poleTekstu; } }

        public int SelectionStart { get { return m_poleTekstu.SelectionStart; } set { m_poleTekstu.SelectionStart = value; } }
        public int SelectionLength { get { return m_poleTekstu.SelectionLength; } set { m_poleTekstu.SelectionLength = value; } }
        public string SelectedText { get { return m_poleTekstu.SelectedText; } set { m_poleTekstu.SelectedText = value; } }
        public void SelectAll() { m_poleTekstu.SelectAll(); }
        public void DeselectAll() { m_poleTekstu.DeselectAll(); }

        public override string Text
        {
            get { return m_poleTekstu.Text; }
            set
            {
                m_bTekstZmieniony = false;
                EditValue = ParseEditText(value);
                PokazWartosc();
            }
        }

        /// <summary>True: every keystroke updates EditValue; false: the text is taken on leaving or Enter.</summary>
        protected virtual bool WartoscPrzyKazdymZnaku { get { return Properties.Mask.MaskType == MaskType.None; } }

        /// <summary>Turns typed text into an edit value (plain text here; numeric masks give a decimal).</summary>
        protected virtual object ParseEditText(string p_strTekst)
        {
            if (string.IsNullOrEmpty(p_strTekst) && Properties.AllowNullInput == DefaultBoolean.True) return null;
            if (Properties.Mask.MaskType == MaskType.Numeric)
            {
                decimal d;
                if (string.IsNullOrWhiteSpace(p_strTekst)) return Properties.AllowNullInput == DefaultBoolean.False ? (object)0m : null;
                return SpinEdit.ParsujLiczbe(p_strTekst, out d) ? (object)d : EditValue;
            }
            if (Properties.Mask.MaskType == MaskType.DateTime)
            {
                DateTime dt;
                if (string.IsNullOrWhiteSpace(p_strTekst)) return null;
                return DateTime.TryParse(p_strTekst, out dt) ? (object)dt : EditValue;
            }
            return p_strTekst ?? string.Empty;
        }

        private void PoleTekstu_TextChanged(object sender, EventArgs e)
        {
            if (m_bAktualizacja) return;
            if (WartoscPrzyKazdymZnaku)
            {
                m_bAktualizacja = true;
                try { EditValue = ParseEditText(m_poleTekstu.Text); }
                finally { m_bAktualizacja = false; }
            }
            else m_bTekstZmieniony = true;
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>Takes the typed text as the value (when it was not taken on each keystroke).</summary>
        protected void ZatwierdzTekst()
        {
            if (!m_bTekstZmieniony) return;
            m_bTekstZmieniony = false;
            EditValue = ParseEditText(m_poleTekstu.Text);
            PokazWartosc();
        }

        /// <summary>Puts the display text of EditValue in the box.</summary>
        protected void PokazWartosc()
        {
            string strTekst = Focused || m_poleTekstu.Focused ? TekstEdycji() : GetDisplayText();
            if (m_poleTekstu.Text == strTekst) return;
            m_bAktualizacja = true;
            try { m_poleTekstu.Text = strTekst; }
            finally { m_bAktualizacja = false; }
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>The text of the value while editing (EditFormat when set).</summary>
        protected virtual string TekstEdycji()
        {
            if (EditValue == null || EditValue == DBNull.Value) return string.Empty;
            if (Properties.EditFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(Properties.EditFormat.FormatString))
                return Properties.EditFormat.GetDisplayText(EditValue);
            return GetDisplayText();
        }

        protected override void OnEditValueChanged()
        {
            if (!m_bAktualizacja) PokazWartosc();
            base.OnEditValueChanged();
        }

        protected override void OnEditValueChangingCancelled()
        {
            if (!m_bAktualizacja) return;
            BeginInvokeJesliMozna(PokazWartosc);
        }

        private void BeginInvokeJesliMozna(MethodInvoker p_akcja)
        {
            if (IsHandleCreated) BeginInvoke(p_akcja); else p_akcja();
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            ZatwierdzTekst();
            base.OnValidating(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) ZatwierdzTekst();
            if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && !e.Alt && !Properties.ReadOnly)
            {
                var spin = new SpinEventArgs(e.KeyCode == Keys.Up);
                OnSpin(spin);
                if (spin.Handled) e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        private void PoleTekstu_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Properties.ReadOnly || e.Delta == 0) return;
            OnSpin(new SpinEventArgs(e.Delta > 0));
        }

        public event SpinEventHandler Spin;

        /// <summary>Up/Down key or mouse wheel; editors that step their value do it here.</summary>
        protected virtual void OnSpin(SpinEventArgs e)
        {
            ZatwierdzTekst();
            if (Spin != null) Spin(this, e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (!m_bTekstZmieniony) PokazWartosc();
        }

        protected override void OnLeave(EventArgs e)
        {
            ZatwierdzTekst();
            base.OnLeave(e);
            BeginInvokeJesliMozna(PokazWartosc);
        }

        protected internal override void OnPropertiesChangedCore()
        {
            RepositoryItemTextEdit p = Properties;
            m_poleTekstu.ReadOnly = p.ReadOnly || !Enabled;
            // A MaxLength of 0 caps input at 32767 characters here, while in DevExpress 0 means
            // the length is not limited.
            m_poleTekstu.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            m_poleTekstu.CharacterCasing = p.CharacterCasing;
            // Setting PasswordChar back to '\0' leaves the earlier character masking the text,
            // unlike DevExpress, where '\0' turns masking off.
            if (p.PasswordChar != '\0') m_poleTekstu.PasswordChar = p.PasswordChar;
            m_poleTekstu.UseSystemPasswordChar = p.UseSystemPasswordChar;
            m_poleTekstu.TextAlign = p.TextAlignment;
            if (p.Appearance.Options.UseFont && p.Appearance.Font != null) Font = p.Appearance.Font;
            if (p.Appearance.Options.UseForeColor) m_poleTekstu.ForeColor = p.Appearance.ForeColor;
            if (p.Appearance.Options.UseBackColor) m_poleTekstu.BackColor = p.Appearance.BackColor;
            if (!m_bTekstZmieniony) PokazWartosc();
        }

        protected override void OnCreateControl()
        {
            OnPropertiesChangedCore();
            base.OnCreateControl();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (Properties.AutoHeight) Height = m_poleTekstu.PreferredHeight + Padding.Vertical + 2;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            MaskBox.Multiline = true;
            // This stays true whatever Properties.AcceptsReturn is set to, because the properties
            // step copies only WordWrap, ScrollBars and AcceptsTab. DevExpress honours
            // AcceptsReturn = false.
            MaskBox.AcceptsReturn = true;
            MaskBox.ScrollBars = ScrollBars.Vertical;
            Size = new Size(100, 96);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }

        public override string EditorTypeName { get { return "MemoEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        protected internal override void OnPropertiesChangedCore()
        {
            base.OnPropertiesChangedCore();
            MaskBox.WordWrap = Properties.WordWrap;
            MaskBox.ScrollBars = Properties.ScrollBars;
            MaskBox.AcceptsTab = Properties.AcceptsTab;
        }
    }
}
