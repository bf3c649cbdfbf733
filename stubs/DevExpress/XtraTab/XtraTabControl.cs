// Stand-in for DevExpress XtraTab (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    /// <summary>A tab page; Tooltip is shown over its tab, PageVisible hides it.</summary>
    public class XtraTabPage : TabPage
    {
        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value ?? string.Empty; } }
        public bool PageEnabled { get { return Enabled; } set { Enabled = value; } }
        /// <summary>
        /// PageVisible is only stored here: a page set to false still shows its tab, unlike
        /// DevExpress, which hides it.
        /// </summary>
        public bool PageVisible { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// The image is stored but never drawn on the tab, unlike DevExpress, which shows it beside
        /// the caption.
        /// </summary>
        public System.Drawing.Image Image { get; set; }
    }

    /// <summary>The pages of a tab control, as XtraTabPage.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl m_wlasciciel;

        internal XtraTabPageCollection(XtraTabControl p_wlasciciel) { m_wlasciciel = p_wlasciciel; }

        private TabControl.TabPageCollection Strony { get { return ((TabControl)m_wlasciciel).TabPages; } }

        public int Count { get { return Strony.Count; } }
        public XtraTabPage this[int index] { get { return (XtraTabPage)Strony[index]; } }
        public int IndexOf(XtraTabPage page) { return Strony.IndexOf(page); }
        public bool Contains(XtraTabPage page) { return Strony.Contains(page); }
        public void Add(XtraTabPage page) { Strony.Add(page); }
        public XtraTabPage Add(string text) { var p = new XtraTabPage { Text = text }; Strony.Add(p); return p; }
        public void AddRange(XtraTabPage[] pages) { foreach (XtraTabPage p in pages) Strony.Add(p); }
        public void Insert(int index, XtraTabPage page) { Strony.Insert(index, page); }
        public void Remove(XtraTabPage page) { Strony.Remove(page); }
        public void Clear() { Strony.Clear(); }
        public IEnumerator<XtraTabPage> GetEnumerator() { foreach (TabPage p in Strony) yield return (XtraTabPage)p; }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>A tab control of XtraTabPage pages; adding a page calls OnTabPageAdded and OnTagPagesCollectionChanged.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly XtraTabPageCollection m_strony;
        private XtraTabPage m_poprzednia;

        public XtraTabControl()
        {
            m_strony = new XtraTabPageCollection(this);
            ShowToolTips = true;
        }

        public new XtraTabPageCollection TabPages { get { return m_strony; } }

        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
        /// <summary>
        /// Appearance and LookAndFeel are kept but never applied to painting in this stub, unlike
        /// DevExpress, where they set the control's look.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public event TabPageChangedEventHandler SelectedPageChanged;

        public void BeginInit() { }
        public void EndInit() { }

        protected virtual void OnTabPageAdded(XtraTabPage page) { }

        protected virtual void OnTagPagesCollectionChanged(object sender, CollectionChangeEventArgs e) { }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var strona = e.Control as XtraTabPage;
            if (strona == null) return;
            OnTabPageAdded(strona);
            OnTagPagesCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, strona));
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is XtraTabPage) OnTagPagesCollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, e.Control));
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage poprzednia = m_poprzednia;
            m_poprzednia = SelectedTabPage;
            if (SelectedPageChanged != null) SelectedPageChanged(this, new TabPageChangedEventArgs(poprzednia, m_poprzednia));
        }
    }
}
