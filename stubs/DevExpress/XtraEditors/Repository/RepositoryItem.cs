// Stand-in for DevExpress RepositoryItem (outside UI suite, not served here): only the members Back end calls.
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings of an editor, shared by an edit control (its Properties) or a grid column (ColumnEdit).
    /// Change events raised by the owning edit are raised here too.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool m_bReadOnly;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            Appearance.Changed += delegate { OnPropertiesChanged(); };
        }

        public string Name { get; set; } = string.Empty;
        public virtual string EditorTypeName { get { return "BaseEdit"; } }
        public BaseEdit OwnerEdit { get; internal set; }
        public object Tag { get; set; }

        public bool ReadOnly
        {
            get { return m_bReadOnly; }
            set { m_bReadOnly = value; OnPropertiesChanged(); }
        }

        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public AppearanceObject AppearanceFocused { get; private set; }
        public AppearanceObject AppearanceReadOnly { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public BorderStyles BorderStyle { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event CancelEventHandler Validating;

        internal void RaiseEditValueChanged(object sender, EventArgs e) { if (EditValueChanged != null) EditValueChanged(sender, e); }
        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) { if (EditValueChanging != null) EditValueChanging(sender, e); }
        internal void RaiseEnter(object sender, EventArgs e) { if (Enter != null) Enter(sender, e); }
        internal void RaiseLeave(object sender, EventArgs e) { if (Leave != null) Leave(sender, e); }
        internal void RaiseValidating(object sender, CancelEventArgs e) { if (Validating != null) Validating(sender, e); }

        /// <summary>Text shown for the value: formatted by DisplayFormat.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            return DisplayFormat.GetDisplayText(editValue);
        }

        /// <summary>Copies the settings of another item of this kind.</summary>
        public virtual void Assign(RepositoryItem item)
        {
            // Only ReadOnly, AutoHeight, Appearance and the two formats are copied in this stub,
            // whereas DevExpress's Assign also copies the item's other settings, such as
            // BorderStyle and the other appearances.
            if (item == null) return;
            ReadOnly = item.ReadOnly; AutoHeight = item.AutoHeight; Appearance.Assign(item.Appearance);
            DisplayFormat.FormatType = item.DisplayFormat.FormatType; DisplayFormat.FormatString = item.DisplayFormat.FormatString;
            EditFormat.FormatType = item.EditFormat.FormatType; EditFormat.FormatString = item.EditFormat.FormatString;
        }

        /// <summary>Makes an edit control of this kind that uses these settings.</summary>
        public virtual BaseEdit CreateEditor()
        {
            BaseEdit edit = EditorFactory.Create(EditorTypeName);
            if (edit != null) edit.Properties.Assign(this);
            return edit;
        }

        protected internal virtual void OnPropertiesChanged()
        {
            if (OwnerEdit != null) OwnerEdit.OnPropertiesChangedCore();
        }

        /// <summary>
        /// BeginInit and BeginUpdate do nothing in this stub. Each change made before EndInit or
        /// EndUpdate is reported at once, and the end call reports once more. DevExpress instead
        /// holds change notices until the matching end call.
        /// </summary>
        public virtual void BeginInit() { }
        public virtual void EndInit() { OnPropertiesChanged(); }
        public void BeginUpdate() { }
        public void EndUpdate() { OnPropertiesChanged(); }
    }

    /// <summary>Creates edit controls by editor type name (built-in ones and those registered by the code).</summary>
    internal static class EditorFactory
    {
        internal static BaseEdit Create(string p_strNazwa)
        {
            foreach (Registrator.EditorClassInfo info in Registrator.EditorRegistrationInfo.Default.Editors)
                if (info.Name == p_strNazwa && info.EditorType != null) return (BaseEdit)Activator.CreateInstance(info.EditorType);
            Type t = typeof(BaseEdit).Assembly.GetType("DevExpress.XtraEditors." + p_strNazwa);
            return t == null ? null : (BaseEdit)Activator.CreateInstance(t);
        }
    }
}
