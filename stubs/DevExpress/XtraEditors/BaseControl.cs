// Stand-in for DevExpress BaseControl/BaseEdit (outside UI suite, not served here): only the members Back end calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A control with a stored look and a tooltip.</summary>
    public class BaseControl : Control
    {
        private readonly UserLookAndFeel m_wyglad = new UserLookAndFeel();
        private readonly System.Windows.Forms.ToolTip m_podpowiedz = new System.Windows.Forms.ToolTip();
        private string m_strToolTip = string.Empty;

        public UserLookAndFeel LookAndFeel { get { return m_wyglad; } }

        public ToolTipController ToolTipController { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public string ToolTipTitle { get; set; } = string.Empty;

        /// <summary>Text shown when the mouse rests on the control.</summary>
        [DefaultValue("")]
        public virtual string ToolTip
        {
            get { return m_strToolTip; }
            set
            {
                m_strToolTip = value ?? string.Empty;
                m_podpowiedz.ToolTipTitle = ToolTipTitle ?? string.Empty;
                m_podpowiedz.SetToolTip(this, m_strToolTip);
                foreach (Control c in Controls) m_podpowiedz.SetToolTip(c, m_strToolTip);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_podpowiedz.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// An editor: holds its EditValue (settable, bindable through DataBindings "EditValue"), raises
    /// EditValueChanging (cancellable) and EditValueChanged, and carries its settings in Properties.
    /// </summary>
    [DefaultBindingProperty("EditValue")]
    public class BaseEdit : BaseControl
    {
        private RepositoryItem m_ustawienia;
        private object m_wartosc;
        private bool m_bZaladowana;

        public BaseEdit()
        {
            SetStyle(ControlStyles.Selectable, true);
            m_ustawienia = UtworzUstawienia();
            m_ustawienia.OwnerEdit = this;
            Size = new Size(100, 20);
        }

        private RepositoryItem UtworzUstawienia()
        {
            Registrator.EditorClassInfo info = Registrator.EditorRegistrationInfo.Default.Editors[EditorTypeName];
            if (info != null && info.PropertiesType != null && typeof(RepositoryItem).IsAssignableFrom(info.PropertiesType))
                return (RepositoryItem)Activator.CreateInstance(info.PropertiesType);
            return CreateRepositoryItem();
        }

        /// <summary>The settings object of this kind of editor.</summary>
        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }

        public virtual string EditorTypeName { get { return "BaseEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties { get { return m_ustawienia; } }

        /// <summary>Moves the focus to the next control on Enter.</summary>
        [DefaultValue(false)]
        public bool EnterMoveNextControl { get; set; }

        public bool IsModified { get; set; }

        public virtual Control InnerControl { get { return null; } }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        /// <summary>The value edited; a change raises EditValueChanging (Cancel keeps the old value) and EditValueChanged.</summary>
        [Bindable(true), DefaultValue(null)]
        public virtual object EditValue
        {
            get { return m_wartosc; }
            set
            {
                if (RowneWartosci(m_wartosc, value)) return;
                var e = new ChangingEventArgs(m_wartosc, value);
                OnEditValueChanging(e);
                if (e.Cancel) { OnEditValueChangingCancelled(); return; }
                m_wartosc = e.NewValue;
                IsModified = true;
                OnEditValueChanged();
            }
        }

        private static bool RowneWartosci(object a, object b)
        {
            if (a == null || a == DBNull.Value) return b == null || b == DBNull.Value ? a == b : false;
            return a.Equals(b) && (b == null || a.GetType() == b.GetType());
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            m_ustawienia.RaiseEditValueChanging(this, e);
            if (EditValueChanging != null) EditValueChanging(this, e);
        }

        /// <summary>Called when a change was cancelled: the shown text goes back to the kept value.</summary>
        protected virtual void OnEditValueChangingCancelled() { }

        protected virtual void OnEditValueChanged()
        {
            m_ustawienia.RaiseEditValueChanged(this, EventArgs.Empty);
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }

        /// <summary>The text shown for the current value.</summary>
        public virtual string GetDisplayText() { return m_ustawienia.GetDisplayText(m_wartosc); }

        public override string Text
        {
            get { return GetDisplayText(); }
            set { EditValue = value; }
        }

        /// <summary>Validates the editor as on leaving it; false when validation was cancelled.</summary>
        public virtual bool DoValidate()
        {
            var e = new CancelEventArgs();
            OnValidating(e);
            if (e.Cancel) return false;
            OnValidated(EventArgs.Empty);
            return true;
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            m_ustawienia.RaiseValidating(this, e);
            base.OnValidating(e);
        }

        protected override void OnEnter(EventArgs e) { m_ustawienia.RaiseEnter(this, e); base.OnEnter(e); }
        protected override void OnLeave(EventArgs e) { m_ustawienia.RaiseLeave(this, e); base.OnLeave(e); }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter && !e.Control && !e.Alt)
            {
                if (Parent != null) Parent.SelectNextControl(this, !e.Shift, true, true, true);
                e.Handled = true;
            }
        }

        /// <summary>Called once, when the editor is first created on screen.</summary>
        protected virtual void OnLoaded() { }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!m_bZaladowana) { m_bZaladowana = true; OnLoaded(); }
        }

        /// <summary>The settings changed: the editor shows them again.</summary>
        protected internal virtual void OnPropertiesChangedCore() { }

        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); OnPropertiesChangedCore(); }

        /// <summary>Hooks the inner control's keys, mouse and focus to this editor.</summary>
        protected void PodepnijWewnetrzna(Control p_wewnetrzna)
        {
            p_wewnetrzna.KeyDown += (s, e) => OnKeyDown(e);
            p_wewnetrzna.KeyUp += (s, e) => OnKeyUp(e);
            p_wewnetrzna.KeyPress += (s, e) => OnKeyPress(e);
            p_wewnetrzna.PreviewKeyDown += (s, e) => OnPreviewKeyDown(e);
            p_wewnetrzna.Click += (s, e) => OnClick(e);
            p_wewnetrzna.DoubleClick += (s, e) => OnDoubleClick(e);
            p_wewnetrzna.MouseDown += (s, e) => OnMouseDown(e);
            p_wewnetrzna.MouseUp += (s, e) => OnMouseUp(e);
            p_wewnetrzna.GotFocus += (s, e) => OnGotFocus(e);
            p_wewnetrzna.LostFocus += (s, e) => OnLostFocus(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Control wewn = InnerControl;
            if (wewn != null && !wewn.Focused && wewn.CanFocus) wewn.Focus();
        }
    }
}
