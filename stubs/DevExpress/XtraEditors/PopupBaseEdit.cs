// Stand-in for DevExpress PopupBaseEdit (outside UI suite, not served here): only the members Back end calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A button editor with a drop-down: the first button, Alt+Down or F4 opens it
    /// after QueryPopUp (cancellable); choosing in it closes it with CloseUp and sets EditValue.
    /// </summary>
    public class PopupBaseEdit : ButtonEdit
    {
        private Rozwijane m_rozwijane;
        private Control m_zawartosc;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }

        public override string EditorTypeName { get { return "PopupBaseEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event EventHandler Closed;

        public bool IsPopupOpen { get { return m_rozwijane != null && m_rozwijane.Visible; } }

        /// <summary>The control shown in the drop-down; null for none.</summary>
        protected virtual Control CreatePopupControl() { return null; }

        /// <summary>Opens the drop-down (unless read-only or QueryPopUp cancels).</summary>
        public virtual void ShowPopup()
        {
            if (IsPopupOpen || Properties.ReadOnly || !Enabled) return;
            var e = new CancelEventArgs();
            Properties.RaiseQueryPopUp(this, e);
            if (QueryPopUp != null) QueryPopUp(this, e);
            if (e.Cancel) return;
            ZatwierdzTekst();
            m_zawartosc = CreatePopupControl();
            if (m_zawartosc == null) return;
            Size rozmiar = Properties.PopupFormSize;
            if (rozmiar.Width <= 0 || rozmiar.Height <= 0) rozmiar = new Size(Math.Max(Width, 150), Math.Max(m_zawartosc.Height, 100));
            rozmiar = new Size(Math.Max(rozmiar.Width, Properties.PopupFormMinSize.Width), Math.Max(rozmiar.Height, Properties.PopupFormMinSize.Height));
            m_zawartosc.Size = rozmiar;
            var host = new ToolStripControlHost(m_zawartosc) { AutoSize = false, Size = rozmiar, Margin = Padding.Empty, Padding = Padding.Empty };
            m_rozwijane = new Rozwijane { AutoSize = true, Padding = Padding.Empty };
            m_rozwijane.Items.Add(host);
            m_rozwijane.Closed += Rozwijane_Closed;
            if (Properties.AppearanceDropDown.Options.UseFont && Properties.AppearanceDropDown.Font != null) m_zawartosc.Font = Properties.AppearanceDropDown.Font;
            m_rozwijane.Show(this, new Point(0, Height));
            m_zawartosc.Focus();
            Properties.RaisePopup(this, EventArgs.Empty);
            if (Popup != null) Popup(this, EventArgs.Empty);
        }

        /// <summary>Closes the drop-down without choosing.</summary>
        public void ClosePopup() { ZamknijPopup(EditValue, false); }

        public void CancelPopup() { ZamknijPopup(EditValue, false); }

        /// <summary>Closes the drop-down; CloseUp may change the value or refuse it; an accepted value becomes EditValue.</summary>
        protected void ZamknijPopup(object p_wartosc, bool p_bAkceptuj)
        {
            if (!IsPopupOpen) return;
            var e = new CloseUpEventArgs(p_wartosc, p_bAkceptuj);
            Properties.RaiseCloseUp(this, e);
            if (CloseUp != null) CloseUp(this, e);
            m_rozwijane.Zamknij();
            if (e.AcceptValue) EditValue = e.Value;
            MaskBox.Focus();
        }

        private void Rozwijane_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            var rozwijane = (ToolStripDropDown)sender;
            rozwijane.Closed -= Rozwijane_Closed;
            if (m_rozwijane == rozwijane) m_rozwijane = null;
            rozwijane.Dispose();
            OnPopupClosedCore();
            Properties.RaiseClosed(this, EventArgs.Empty);
            if (Closed != null) Closed(this, EventArgs.Empty);
        }

        /// <summary>The drop-down. Closed from code, it first lets go of the window's keys and clicks as a click on its
        /// item does: a plain Close can leave the hidden drop-down holding them, and it is disposed once closed.</summary>
        private class Rozwijane : ToolStripDropDown
        {
            public void Zamknij() { OnItemClicked(new ToolStripItemClickedEventArgs(Items[0])); Close(); }
        }

        /// <summary>The drop-down was closed.</summary>
        protected virtual void OnPopupClosedCore() { }

        /// <summary>The drop-down content, while open.</summary>
        protected Control PopupControl { get { return IsPopupOpen ? m_zawartosc : null; } }

        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            base.OnClickButton(buttonInfo);
            if (buttonInfo.Button.Index == 0)
            {
                if (IsPopupOpen) ClosePopup(); else ShowPopup();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Down && e.Alt) || e.KeyCode == Keys.F4)
            {
                ShowPopup();
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Escape && IsPopupOpen) { ClosePopup(); e.Handled = true; return; }
            if (Properties.CloseUpKey != null && Properties.CloseUpKey.IsExist && e.KeyData == Properties.CloseUpKey.Key && IsPopupOpen)
            {
                ClosePopup(); e.Handled = true; return;
            }
            base.OnKeyDown(e);
        }
    }
}
