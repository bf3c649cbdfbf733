// Stand-in for DevExpress GridColumn (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith, EndsWith }
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        private readonly GridColumn m_kolumna;
        private bool m_bAllowEdit = true, m_bReadOnly, m_bAllowFocus = true;

        internal OptionsColumn(GridColumn p_kolumna) { m_kolumna = p_kolumna; }

        public bool AllowEdit { get { return m_bAllowEdit; } set { m_bAllowEdit = value; m_kolumna.Zmieniona(); } }
        public bool ReadOnly { get { return m_bReadOnly; } set { m_bReadOnly = value; m_kolumna.Zmieniona(); } }
        public bool AllowFocus { get { return m_bAllowFocus; } set { m_bAllowFocus = value; m_kolumna.Zmieniona(); } }
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool TabStop { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; } = AutoFilterCondition.Default;
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

    /// <summary>
    /// A grid column: shows the field FieldName of the rows under Caption; Visible/VisibleIndex place it,
    /// ColumnEdit and DisplayFormat say how the value is edited and shown.
    /// </summary>
    public partial class GridColumn : Component
    {
        private string m_strPole = string.Empty;
        private string m_strNaglowek;
        private bool m_bWidoczna;
        private int m_iIndeks = -1;
        private int m_iSzerokosc = 75;
        private RepositoryItem m_edycja;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn(this);
            OptionsFilter = new OptionsColumnFilter();
            AppearanceHeader = new AppearanceObject();
            AppearanceCell = new AppearanceObject();
            DisplayFormat = new FormatInfo();
        }

        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public ColumnView View { get; internal set; }

        public string FieldName { get { return m_strPole; } set { m_strPole = value ?? string.Empty; Zmieniona(); } }

        /// <summary>The header text; the field name when none is set.</summary>
        public string Caption { get { return m_strNaglowek ?? m_strPole; } set { m_strNaglowek = value; Zmieniona(); } }

        public string CustomizationCaption { get; set; }

        public bool Visible
        {
            get { return m_bWidoczna; }
            set
            {
                if (m_bWidoczna == value) return;
                m_bWidoczna = value;
                if (value && m_iIndeks < 0) m_iIndeks = View == null ? 0 : View.VisibleColumns.Count;
                if (!value) m_iIndeks = -1;
                Zmieniona();
            }
        }

        /// <summary>Place among the visible columns; a negative value hides the column.</summary>
        public int VisibleIndex
        {
            get { return m_bWidoczna ? m_iIndeks : -1; }
            set { m_iIndeks = value; m_bWidoczna = value >= 0; Zmieniona(); }
        }

        public int Width { get { return m_iSzerokosc; } set { m_iSzerokosc = value; Zmieniona(); } }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }

        public RepositoryItem ColumnEdit { get { return m_edycja; } set { m_edycja = value; Zmieniona(); } }
        /// <summary>
        /// Returns null when no ColumnEdit is set, whereas in DevExpress RealColumnEdit gives the
        /// default editor created for the column's type.
        /// </summary>
        public RepositoryItem RealColumnEdit { get { return m_edycja; } }
        public FormatInfo DisplayFormat { get; private set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public OptionsColumnFilter OptionsFilter { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        /// <summary>
        /// SortOrder, SortIndex and GroupIndex are only stored. Setting them does not call
        /// Zmieniona, so the view hears nothing of the change, whereas in DevExpress setting them
        /// re-sorts or regroups the rows at once.
        /// </summary>
        public ColumnSortOrder SortOrder { get; set; }
        public int SortIndex { get; set; } = -1;
        public int GroupIndex { get; set; } = -1;
        public UnboundColumnType UnboundType { get; set; }
        public string UnboundExpression { get; set; }
        public FixedStyle Fixed { get; set; }
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

        /// <summary>The type of the field's values (object when unknown).</summary>
        public Type ColumnType
        {
            get
            {
                switch (UnboundType)
                {
                    case UnboundColumnType.Integer: return typeof(int);
                    case UnboundColumnType.Decimal: return typeof(decimal);
                    case UnboundColumnType.DateTime: return typeof(DateTime);
                    case UnboundColumnType.String: return typeof(string);
                    case UnboundColumnType.Boolean: return typeof(bool);
                }
                PropertyDescriptor pd = View == null ? null : View.WlasnoscPola(m_strPole);
                return pd == null ? typeof(object) : pd.PropertyType;
            }
        }

        internal void Zmieniona() { if (View != null) View.KolumnaZmieniona(this); }

        public override string ToString() { return Caption; }
    }

    /// <summary>The columns of a view, by position, field name or name.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView m_widok;

        public GridColumnCollection(ColumnView view) { m_widok = view; }

        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn c in this) if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        public GridColumn ColumnByName(string columnName)
        {
            foreach (GridColumn c in this) if (c.Name == columnName) return c;
            return null;
        }

        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }

        public GridColumn AddField(string fieldName)
        {
            var c = new GridColumn { FieldName = fieldName };
            Add(c);
            return c;
        }

        public GridColumn AddVisible(string fieldName) { return AddVisible(fieldName, fieldName); }

        public GridColumn AddVisible(string fieldName, string caption)
        {
            var c = new GridColumn { FieldName = fieldName, Caption = caption };
            Add(c);
            c.Visible = true;
            return c;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = m_widok;
            base.InsertItem(index, item);
            m_widok.KolumnaDodana(item);
        }

        protected override void RemoveItem(int index)
        {
            GridColumn c = this[index];
            base.RemoveItem(index);
            c.View = null;
            m_widok.KolumnaZmieniona(null);
        }

        protected override void ClearItems()
        {
            foreach (GridColumn c in this) c.View = null;
            base.ClearItems();
            m_widok.KolumnaZmieniona(null);
        }
    }
}
