// Stand-in for DevExpress lookup repository items (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of a lookup: the rows come from DataSource, the edit value is the row's ValueMember,
    /// the text shown is the row's DisplayMember.
    /// </summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object m_zrodlo;
        private string m_strDisplayMember = string.Empty;
        private string m_strValueMember = string.Empty;

        public override string EditorTypeName { get { return "LookUpEditBase"; } }

        public object DataSource { get { return m_zrodlo; } set { m_zrodlo = value; OnPropertiesChanged(); } }
        public string DisplayMember { get { return m_strDisplayMember; } set { m_strDisplayMember = value ?? string.Empty; OnPropertiesChanged(); } }
        public string ValueMember { get { return m_strValueMember; } set { m_strValueMember = value ?? string.Empty; OnPropertiesChanged(); } }
        public PopupFilterMode PopupFilterMode { get; set; }
        public bool ImmediatePopup { get; set; }
        public bool AutoComplete { get; set; } = true;
        public int DropDownRows { get; set; } = 7;

        /// <summary>The rows of the data source.</summary>
        public IList Wiersze
        {
            get
            {
                if (m_zrodlo == null) return new object[0];
                return ListBindingHelper.GetList(m_zrodlo) as IList ?? new object[0];
            }
        }

        /// <summary>A field of a row by name (DataRowView, DataRow or object property).</summary>
        public object WartoscPola(object p_wiersz, string p_strPole)
        {
            if (p_wiersz == null || string.IsNullOrEmpty(p_strPole)) return p_wiersz;
            PropertyDescriptor pd = ListBindingHelper.GetListItemProperties(m_zrodlo).Find(p_strPole, true)
                ?? TypeDescriptor.GetProperties(p_wiersz).Find(p_strPole, true);
            return pd == null ? null : pd.GetValue(p_wiersz);
        }

        /// <summary>The row whose ValueMember equals the key (numbers of different types compare by value).</summary>
        public object GetRowByKeyValue(object keyValue)
        {
            if (keyValue == null || keyValue == DBNull.Value) return null;
            foreach (object wiersz in Wiersze)
                if (RowneKlucze(WartoscPola(wiersz, ValueMember), keyValue)) return wiersz;
            return null;
        }

        /// <summary>The row's index in the data source, -1 if none.</summary>
        public int GetIndexByKeyValue(object keyValue)
        {
            object wiersz = GetRowByKeyValue(keyValue);
            return wiersz == null ? -1 : Wiersze.IndexOf(wiersz);
        }

        public object GetKeyValue(int index)
        {
            IList wiersze = Wiersze;
            return index < 0 || index >= wiersze.Count ? null : WartoscPola(wiersze[index], ValueMember);
        }

        public object GetDisplayValueByKeyValue(object keyValue)
        {
            object wiersz = GetRowByKeyValue(keyValue);
            return wiersz == null ? null : WartoscPola(wiersz, DisplayMember);
        }

        internal static bool RowneKlucze(object a, object b)
        {
            if (a == null || b == null || a == DBNull.Value || b == DBNull.Value) return false;
            if (a.Equals(b)) return true;
            if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
            {
                try { return Convert.ToDecimal(a) == Convert.ToDecimal(b); }
                catch (Exception) { return false; }
            }
            return string.Equals(Convert.ToString(a), Convert.ToString(b));
        }

        /// <summary>Shows the DisplayMember of the row found by the value; NullText when none.</summary>
        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue == DBNull.Value) return NullText ?? string.Empty;
            object wiersz = GetRowByKeyValue(editValue);
            if (wiersz == null) return editValue is string ? (string)editValue : NullText ?? string.Empty;
            return DisplayFormat.GetDisplayText(WartoscPola(wiersz, DisplayMember));
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var zrodlo = item as RepositoryItemLookUpEditBase;
            if (zrodlo == null) return;
            DataSource = zrodlo.DataSource; DisplayMember = zrodlo.DisplayMember; ValueMember = zrodlo.ValueMember;
            // This stub copies only the data source, the two members, PopupFilterMode and
            // ImmediatePopup, so AutoComplete and DropDownRows keep the target's own values,
            // whereas the DevExpress Assign copies these settings as well.
            PopupFilterMode = zrodlo.PopupFilterMode; ImmediatePopup = zrodlo.ImmediatePopup;
        }
    }

    public partial class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public override string EditorTypeName { get { return "LookUpEdit"; } }
        public DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection Columns { get; } = new DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
    }

    /// <summary>A lookup whose popup is a grid laid out by View.</summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        private DevExpress.XtraGrid.Views.Grid.GridView m_widok;

        public override string EditorTypeName { get { return "GridLookUpEdit"; } }

        public DevExpress.XtraGrid.Views.Grid.GridView View
        {
            get { if (m_widok == null) m_widok = new DevExpress.XtraGrid.Views.Grid.GridView(); return m_widok; }
            set { m_widok = value; }
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var zrodlo = item as RepositoryItemGridLookUpEdit;
            if (zrodlo != null) m_widok = zrodlo.m_widok;
        }
    }
}
