// Stand-in for DevExpress LookUpEdit/GridLookUpEdit (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A lookup: EditValue is the ValueMember of a row of Properties.DataSource, the text shown is its
    /// DisplayMember; typing searches the rows by display text (AutoSearchText), the drop-down lists them.
    /// </summary>
    public class LookUpEditBase : PopupBaseEdit
    {
        private string m_strSzukany = string.Empty;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEditBase(); }

        public override string EditorTypeName { get { return "LookUpEditBase"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }

        /// <summary>The text typed to search the rows.</summary>
        public string AutoSearchText
        {
            get { return m_strSzukany; }
            set { m_strSzukany = value ?? string.Empty; }
        }

        protected override bool WartoscPrzyKazdymZnaku { get { return false; } }

        protected override void OnTextChanged(EventArgs e)
        {
            if (MaskBox.Focused)
            {
                m_strSzukany = MaskBox.Text;
                if (Properties.ImmediatePopup && m_strSzukany.Length > 0 && !IsPopupOpen) ShowPopup();
                else if (IsPopupOpen) OdswiezPopup();
            }
            base.OnTextChanged(e);
        }

        /// <summary>The drop-down shows the rows matching AutoSearchText again.</summary>
        protected virtual void OdswiezPopup() { }

        /// <summary>Whether a row's display text matches the search text (by PopupFilterMode).</summary>
        protected bool Pasuje(object p_wiersz, string p_strSzukany)
        {
            if (string.IsNullOrEmpty(p_strSzukany)) return true;
            string strTekst = Convert.ToString(Properties.WartoscPola(p_wiersz, Properties.DisplayMember)) ?? string.Empty;
            return Properties.PopupFilterMode == PopupFilterMode.Contains
                ? strTekst.IndexOf(p_strSzukany, StringComparison.CurrentCultureIgnoreCase) >= 0
                : strTekst.StartsWith(p_strSzukany, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>Typed text picks the first row whose display text matches; empty text clears the value.</summary>
        protected override object ParseEditText(string p_strTekst)
        {
            if (string.IsNullOrEmpty(p_strTekst)) return null;
            if (p_strTekst == GetDisplayText()) return EditValue;
            foreach (object wiersz in Properties.Wiersze)
                if (Pasuje(wiersz, p_strTekst)) return Properties.WartoscPola(wiersz, Properties.ValueMember);
            return EditValue;
        }

        /// <summary>The row of the current value (a DataRowView for a DataTable source).</summary>
        public object GetSelectedDataRow() { return Properties.GetRowByKeyValue(EditValue); }

        public object GetColumnValue(string fieldName) { return Properties.WartoscPola(GetSelectedDataRow(), fieldName); }

        protected override void OnEditValueChanged()
        {
            m_strSzukany = string.Empty;
            base.OnEditValueChanged();
        }

        protected override void OnPopupClosedCore() { m_strSzukany = string.Empty; }
    }

    /// <summary>A lookup whose drop-down is a list of display texts.</summary>
    public class LookUpEdit : LookUpEditBase
    {
        private ListBox m_lista;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }

        public override string EditorTypeName { get { return "LookUpEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        /// <summary>Index of the current value's row in the data source.</summary>
        public int ItemIndex
        {
            get { return Properties.GetIndexByKeyValue(EditValue); }
            set { EditValue = Properties.GetKeyValue(value); }
        }

        /// <summary>
        /// The drop-down here is a plain list of DisplayMember texts, while DevExpress shows the
        /// Properties.Columns as a table with a header row.
        /// </summary>
        protected override Control CreatePopupControl()
        {
            m_lista = new ListBox { IntegralHeight = false, BorderStyle = BorderStyle.None };
            OdswiezPopup();
            m_lista.Height = Math.Max(1, Math.Min(m_lista.Items.Count, Properties.DropDownRows)) * m_lista.ItemHeight + 4;
            m_lista.MouseClick += (s, e) => Wybierz();
            m_lista.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Wybierz(); };
            return m_lista;
        }

        protected override void OdswiezPopup()
        {
            if (m_lista == null) return;
            m_lista.Items.Clear();
            object biezacy = GetSelectedDataRow();
            foreach (object wiersz in Properties.Wiersze)
                if (Pasuje(wiersz, AutoSearchText))
                {
                    int i = m_lista.Items.Add(new Pozycja(wiersz, Convert.ToString(Properties.WartoscPola(wiersz, Properties.DisplayMember))));
                    if (wiersz == biezacy) m_lista.SelectedIndex = i;
                }
        }

        private void Wybierz()
        {
            var p = m_lista.SelectedItem as Pozycja;
            if (p != null) ZamknijPopup(Properties.WartoscPola(p.Wiersz, Properties.ValueMember), true);
        }

        private class Pozycja
        {
            public Pozycja(object w, string t) { Wiersz = w; Tekst = t; }
            public object Wiersz;
            public string Tekst;
            public override string ToString() { return Tekst; }
        }
    }

    /// <summary>A lookup whose drop-down is a grid laid out by Properties.View over the data source.</summary>
    public class GridLookUpEdit : LookUpEditBase
    {
        private DevExpress.XtraGrid.GridControl m_siatka;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemGridLookUpEdit(); }

        public override string EditorTypeName { get { return "GridLookUpEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)base.Properties; } }

        protected override Control CreatePopupControl()
        {
            DevExpress.XtraGrid.Views.Grid.GridView widok = Properties.View;
            if (widok.GridControl != null && widok.GridControl != m_siatka) widok.GridControl.MainView = null;
            // The grid drop-down always opens 200 pixels tall in this stub, while DevExpress sizes
            // it from the repository item's popup form size settings.
            m_siatka = new DevExpress.XtraGrid.GridControl { Height = 200 };
            m_siatka.MainView = widok;
            m_siatka.DataSource = DevExpress.XtraGrid.GridControl.KopiaDoFiltrowania(Properties.DataSource);
            OdswiezPopup();
            widok.FocusedRowHandle = widok.LocateByValue(Properties.ValueMember, EditValue);
            m_siatka.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Wybierz(); };
            widok.RowClick += (s, e) => Wybierz();
            return m_siatka;
        }

        protected override void OdswiezPopup()
        {
            if (m_siatka == null) return;
            string strSzukany = AutoSearchText.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            string strFiltr = string.Empty;
            if (strSzukany.Length > 0 && !string.IsNullOrEmpty(Properties.DisplayMember))
                strFiltr = string.Format(Properties.PopupFilterMode == PopupFilterMode.Contains ? "[{0}] LIKE '%{1}%'" : "[{0}] LIKE '{1}%'", Properties.DisplayMember, strSzukany);
            Properties.View.UstawFiltrWyszukiwania(strFiltr);
        }

        private void Wybierz()
        {
            DevExpress.XtraGrid.Views.Grid.GridView widok = Properties.View;
            if (widok.FocusedRowHandle < 0) return;
            ZamknijPopup(widok.GetRowCellValue(widok.FocusedRowHandle, Properties.ValueMember), true);
        }
    }
}
