// Stand-in for DevExpress EditorButton (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>A button at the side of a button edit; the edit shows it and raises ButtonClick/ButtonPressed for it.</summary>
    public class EditorButton
    {
        private bool m_bVisible = true;
        private bool m_bEnabled = true;
        private string m_strCaption = string.Empty;

        public EditorButton() : this(ButtonPredefines.Glyph) { }

        public EditorButton(ButtonPredefines kind) : this(kind, string.Empty, -1, true, true, false, ImageLocation.MiddleCenter, null) { }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, new KeyShortcut()) { }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut)
        {
            Kind = kind; m_strCaption = caption ?? string.Empty; Width = width; m_bEnabled = enabled; m_bVisible = visible;
            IsLeft = isLeft; ImageLocation = imageLocation; Image = image; Shortcut = shortcut ?? new KeyShortcut();
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get { return m_strCaption; } set { m_strCaption = value ?? string.Empty; OnChanged(); } }
        public int Width { get; set; }
        public bool Enabled { get { return m_bEnabled; } set { m_bEnabled = value; OnChanged(); } }
        public bool Visible { get { return m_bVisible; } set { m_bVisible = value; OnChanged(); } }
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }

        /// <summary>Position in the owning collection.</summary>
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }

        internal EditorButtonCollection Collection { get; set; }

        private void OnChanged() { if (Collection != null) Collection.RaiseChanged(); }
    }

    /// <summary>The buttons of a button edit, in order; a change is reported to the edit.</summary>
    public class EditorButtonCollection : Collection<EditorButton>
    {
        public event EventHandler CollectionChanged;

        /// <summary>Adds the buttons; a list holding only the editor's untouched default button gets them in its place.</summary>
        public void AddRange(EditorButton[] buttons)
        {
            if (Count == 1 && this[0] == Domyslny) Clear();
            foreach (EditorButton b in buttons) Add(b);
        }

        /// <summary>The button the editor kind starts with.</summary>
        internal EditorButton Domyslny { get; set; }

        protected override void InsertItem(int index, EditorButton item) { item.Collection = this; base.InsertItem(index, item); RaiseChanged(); }
        protected override void SetItem(int index, EditorButton item) { item.Collection = this; base.SetItem(index, item); RaiseChanged(); }
        protected override void RemoveItem(int index) { this[index].Collection = null; base.RemoveItem(index); RaiseChanged(); }
        protected override void ClearItems() { foreach (EditorButton b in this) b.Collection = null; base.ClearItems(); RaiseChanged(); }

        public int VisibleCount { get { int n = 0; foreach (EditorButton b in this) if (b.Visible) n++; return n; } }

        internal void RaiseChanged() { if (CollectionChanged != null) CollectionChanged(this, EventArgs.Empty); }
    }
}
