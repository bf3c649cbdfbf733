// Stand-in for DevExpress RepositoryItemTextEdit and its button/popup descendants (outside UI suite, not served here): only the members Back end calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Input mask settings; Numeric and DateTime masks also format the shown value.</summary>
    public partial class MaskProperties
    {
        public string EditMask { get; set; } = string.Empty;
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool SaveLiteral { get; set; } = true;
        public bool IgnoreMaskBlank { get; set; } = true;
        public char PlaceHolder { get; set; } = '_';
        public bool BeepOnError { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int m_iMaxLength;

        public RepositoryItemTextEdit() { Mask = new MaskProperties(); }

        public override string EditorTypeName { get { return "TextEdit"; } }

        public MaskProperties Mask { get; private set; }
        public string NullText { get; set; } = string.Empty;
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public CharacterCasing CharacterCasing { get; set; }
        public char PasswordChar { get; set; }
        public bool UseSystemPasswordChar { get; set; }
        public HorizontalAlignment TextAlignment { get; set; }
        public int MaxLength { get { return m_iMaxLength; } set { m_iMaxLength = value; OnPropertiesChanged(); } }

        /// <summary>Null shows NullText; a value is formatted by the mask (when used as display format) or by DisplayFormat.</summary>
        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue == DBNull.Value) return NullText ?? string.Empty;
            if (Mask.UseMaskAsDisplayFormat && !string.IsNullOrEmpty(Mask.EditMask) && editValue is IFormattable
                && (Mask.MaskType == MaskType.Numeric || Mask.MaskType == MaskType.DateTime))
                return ((IFormattable)editValue).ToString(Mask.EditMask, Mask.Culture);
            return base.GetDisplayText(editValue);
        }

        /// <summary>
        /// Only NullText, MaxLength, CharacterCasing and three mask settings are copied here.
        /// PasswordChar, TextAlignment, AllowNullInput and the other mask options keep their own
        /// values, unlike DevExpress, whose Assign copies all settings.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var zrodlo = item as RepositoryItemTextEdit;
            if (zrodlo == null) return;
            NullText = zrodlo.NullText; MaxLength = zrodlo.MaxLength; CharacterCasing = zrodlo.CharacterCasing;
            Mask.EditMask = zrodlo.Mask.EditMask; Mask.MaskType = zrodlo.Mask.MaskType; Mask.UseMaskAsDisplayFormat = zrodlo.Mask.UseMaskAsDisplayFormat;
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName { get { return "MemoEdit"; } }
        public bool WordWrap { get; set; } = true;
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }
        public int LinesCount { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles m_styl;
        private readonly EditorButton m_domyslny;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            m_domyslny = CreateDefaultButton();
            if (m_domyslny != null) { Buttons.Add(m_domyslny); Buttons.Domyslny = m_domyslny; }
            Buttons.CollectionChanged += delegate { OnPropertiesChanged(); };
        }

        /// <summary>The button an editor of this kind has before any is set (none for spin editors).</summary>
        protected virtual EditorButton CreateDefaultButton() { return new EditorButton(ButtonPredefines.Ellipsis); }

        public override string EditorTypeName { get { return "ButtonEdit"; } }

        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get { return m_styl; } set { m_styl = value; OnPropertiesChanged(); } }
        public BorderStyles ButtonsStyle { get; set; }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        /// <summary>A click of the in-place editor (raised with its button's click).</summary>
        public event EventHandler Click;

        /// <summary>
        /// Click is raised only together with a button click in this stub. In DevExpress, Click
        /// fires when the editor itself is clicked.
        /// </summary>
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { if (ButtonClick != null) ButtonClick(sender, e); if (Click != null) Click(sender, EventArgs.Empty); }
        internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) { if (ButtonPressed != null) ButtonPressed(sender, e); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var zrodlo = item as RepositoryItemButtonEdit;
            if (zrodlo == null) return;
            TextEditStyle = zrodlo.TextEditStyle;
            Buttons.Clear();
            foreach (EditorButton b in zrodlo.Buttons)
                Buttons.Add(new EditorButton(b.Kind, b.Caption, b.Width, b.Enabled, b.Visible, b.IsLeft, b.ImageLocation, b.Image, b.Shortcut));
            ButtonClick += zrodlo.ButtonClick;
            ButtonPressed += zrodlo.ButtonPressed;
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase()
        {
            AppearanceDropDown = new AppearanceObject();
            CloseUpKey = new KeyShortcut(Keys.None);
        }

        public override string EditorTypeName { get { return "PopupBaseEdit"; } }

        protected override EditorButton CreateDefaultButton() { return new EditorButton(ButtonPredefines.Combo); }

        public AppearanceObject AppearanceDropDown { get; private set; }
        public KeyShortcut CloseUpKey { get; set; }
        public Size PopupFormSize { get; set; }
        public Size PopupFormMinSize { get; set; }
        public bool ShowPopupShadow { get; set; } = true;
        public bool ShowDropDown { get; set; } = true;
        public bool PopupSizeable { get; set; } = true;

        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event EventHandler Closed;

        internal void RaiseQueryPopUp(object sender, CancelEventArgs e) { if (QueryPopUp != null) QueryPopUp(sender, e); }
        internal void RaisePopup(object sender, EventArgs e) { if (Popup != null) Popup(sender, e); }
        internal void RaiseCloseUp(object sender, CloseUpEventArgs e) { if (CloseUp != null) CloseUp(sender, e); }
        internal void RaiseClosed(object sender, EventArgs e) { if (Closed != null) Closed(sender, e); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var zrodlo = item as RepositoryItemPopupBase;
            if (zrodlo == null) return;
            PopupFormSize = zrodlo.PopupFormSize; PopupFormMinSize = zrodlo.PopupFormMinSize; CloseUpKey = zrodlo.CloseUpKey;
            QueryPopUp += zrodlo.QueryPopUp;
        }
    }
}
