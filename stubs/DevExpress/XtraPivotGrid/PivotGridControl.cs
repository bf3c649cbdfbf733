// Stand-in for DevExpress XtraPivotGrid (pivot grid host; outside UI suite, not served here): only the members Back end calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPivotGrid.ViewInfo;

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
    public enum PivotSortOrder { Ascending, Descending }
    public enum PivotSortMode { Default, Value, DisplayText, Custom, Key, None }
    public enum PivotGridHitTest { None, Cell, Value, HeadersArea }
    public enum PivotGridScrolling { CellsArea, Control }
    public enum PivotGridMenuType { Header, HeaderArea, FieldValue, Cell }

    public class PivotGridFieldAppearances
    {
        public AppearanceObject Value { get; } = new AppearanceObject();
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject Cell { get; } = new AppearanceObject();
    }

    public partial class PivotGridFieldOptions
    {
        public DefaultBoolean AllowExpand { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowFilter { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDrag { get; set; } = DefaultBoolean.Default;
        public bool ShowValues { get; set; } = true;
    }

    public class PivotGridFieldFilterValues
    {
        public List<object> Values { get; } = new List<object>();
        public DevExpress.Data.PivotGrid.PivotFilterType FilterType { get; set; }
        public void Clear() { Values.Clear(); }
        public void Add(object value) { Values.Add(value); }
    }

    /// <summary>A field of the pivot: a column of the data source placed in an area.</summary>
    public partial class PivotGridField
    {
        public PivotGridField() { }
        public PivotGridField(string fieldName, PivotArea area) { FieldName = fieldName; Area = area; }

        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public int ColumnValueLineCount { get; set; } = 1;
        public string FieldName { get; set; } = string.Empty;
        public string Caption { get; set; }
        public PivotArea Area { get; set; }
        public int AreaIndex { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; } = 100;
        public int MinWidth { get; set; }
        public PivotSortOrder SortOrder { get; set; }
        public PivotSortMode SortMode { get; set; }
        public FormatInfo ValueFormat { get; } = new FormatInfo();
        public FormatInfo CellFormat { get; } = new FormatInfo();
        public PivotGridFieldAppearances Appearance { get; } = new PivotGridFieldAppearances();
        public PivotGridFieldOptions Options { get; } = new PivotGridFieldOptions();
        public PivotGridFieldFilterValues FilterValues { get; } = new PivotGridFieldFilterValues();
        public bool ExpandedInFieldsGroup { get; set; } = true;

        /// <summary>
        /// These only flip ExpandedInFieldsGroup, which the cell layout never reads, so nothing
        /// shown changes. In DevExpress they collapse or expand all of the field's values.
        /// </summary>
        public void CollapseAll() { ExpandedInFieldsGroup = false; }
        public void ExpandAll() { ExpandedInFieldsGroup = true; }
    }

    public partial class PivotGridFieldCollection : List<PivotGridField>
    {
        public PivotGridField Add(string fieldName, PivotArea area)
        {
            var f = new PivotGridField(fieldName, area) { AreaIndex = FindAll(p => p.Area == area).Count };
            Add(f);
            return f;
        }

        public PivotGridField this[string fieldName] { get { return Find(f => f.FieldName == fieldName || f.Name == fieldName); } }
    }

    /// <summary>The data rows under a pivot cell or value.</summary>
    public partial class PivotDrillDownDataSource : IDisposable
    {
        private readonly IList m_wiersze;

        public PivotDrillDownDataSource(IList rows) { m_wiersze = rows ?? new object[0]; }

        public int RowCount { get { return m_wiersze.Count; } }

        public object GetValue(int rowIndex, string fieldName) { return Wartosc(m_wiersze[rowIndex], fieldName); }

        /// <summary>A field of a data row read by name (null when the row has no such field).</summary>
        internal static object Wartosc(object p_wiersz, string p_strPole)
        {
            PropertyDescriptor pd = TypeDescriptor.GetProperties(p_wiersz).Find(p_strPole, true);
            return pd == null ? null : pd.GetValue(p_wiersz);
        }

        public PivotDrillDownDataRow this[int rowIndex] { get { return new PivotDrillDownDataRow(m_wiersze[rowIndex]); } }

        public void Dispose() { }
    }

    /// <summary>A cell of the pivot.</summary>
    public partial class PivotCellEventArgs : EventArgs
    {
        public PivotCellEventArgs(int columnIndex, int rowIndex, Rectangle bounds, object value) { ColumnIndex = columnIndex; RowIndex = rowIndex; Bounds = bounds; Value = value; }
        public int ColumnIndex { get; private set; }
        public int RowIndex { get; private set; }
        public Rectangle Bounds { get; private set; }
        public object Value { get; private set; }
        public bool Selected { get; internal set; }
        public bool Focused { get; internal set; }
        public PivotGridField DataField { get; internal set; }
        public PivotGridField ColumnField { get; internal set; }
        public PivotGridField RowField { get; internal set; }
        /// <summary>The data rows under the cell.</summary>
        internal IList Wiersze { get; set; }
        public PivotDrillDownDataSource CreateDrillDownDataSource() { return new PivotDrillDownDataSource(Wiersze); }
    }

    public delegate void PivotCellEventHandler(object sender, PivotCellEventArgs e);

    public class PivotCustomDrawCellEventArgs : PivotCellEventArgs
    {
        public PivotCustomDrawCellEventArgs(GraphicsCache cache, int columnIndex, int rowIndex, Rectangle bounds, object value, AppearanceObject appearance)
            : base(columnIndex, rowIndex, bounds, value) { GraphicsCache = cache; Appearance = appearance; }
        public GraphicsCache GraphicsCache { get; private set; }
        public Graphics Graphics { get { return GraphicsCache.Graphics; } }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void PivotCustomDrawCellEventHandler(object sender, PivotCustomDrawCellEventArgs e);

    public class PivotFieldDisplayTextEventArgs : EventArgs
    {
        public PivotFieldDisplayTextEventArgs(PivotGridField field, object value, string displayText) { Field = field; Value = value; DisplayText = displayText; }
        public PivotGridField Field { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }

    public delegate void PivotFieldDisplayTextEventHandler(object sender, PivotFieldDisplayTextEventArgs e);

    /// <summary>Compares two data rows for a field with custom sort: Result &lt; 0, 0 or &gt; 0.</summary>
    public class PivotGridCustomFieldSortEventArgs : EventArgs
    {
        private readonly IList m_wiersze;

        public PivotGridCustomFieldSortEventArgs(IList rows, PivotGridField field, int listSourceRowIndex1, int listSourceRowIndex2)
        {
            m_wiersze = rows; Field = field; ListSourceRowIndex1 = listSourceRowIndex1; ListSourceRowIndex2 = listSourceRowIndex2;
        }

        public PivotGridField Field { get; private set; }
        public int ListSourceRowIndex1 { get; private set; }
        public int ListSourceRowIndex2 { get; private set; }
        public int Result { get; set; }
        public bool Handled { get; set; }

        public object GetListSourceColumnValue(int listSourceRowIndex, string columnName)
        {
            return PivotDrillDownDataSource.Wartosc(m_wiersze[listSourceRowIndex], columnName);
        }
    }

    public delegate void PivotGridCustomFieldSortEventHandler(object sender, PivotGridCustomFieldSortEventArgs e);

    public class PivotGridMenuEventArgs : EventArgs
    {
        public PivotGridMenuEventArgs(PivotGridMenuType menuType, Point point) { MenuType = menuType; Point = point; Allow = true; }
        public PivotGridMenuType MenuType { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }

    public delegate void PivotGridMenuEventHandler(object sender, PivotGridMenuEventArgs e);

    /// <summary>A field value header under a point.</summary>
    public class PivotFieldValueEventArgs : EventArgs
    {
        public PivotGridField Field { get; internal set; }
        public object Value { get; internal set; }
        public DevExpress.XtraPivotGrid.Data.PivotGridViewInfoData Data { get; internal set; }
        /// <summary>
        /// This always gives an empty row source, unlike DevExpress, which gives the data rows
        /// under the field value.
        /// </summary>
        public PivotDrillDownDataSource CreateDrillDownDataSource() { return new PivotDrillDownDataSource(null); }
    }

    /// <summary>What is under a point of the pivot.</summary>
    public class PivotGridHitInfo
    {
        public PivotGridHitInfo(Point hitPoint) { HitPoint = hitPoint; }
        public Point HitPoint { get; private set; }
        public PivotGridHitTest HitTest { get; internal set; }
        public PivotCellEventArgs CellInfo { get; internal set; }
        public PivotFieldValueEventArgs ValueInfo { get; internal set; }
        public object ValueHitInfo { get; internal set; }
    }

    /// <summary>Selected cells (column, row).</summary>
    public class PivotCellPointCollection : List<Point>
    {
        public bool IsEmpty { get { return Count == 0; } }
    }

    public class PivotGridCellsMultiSelection
    {
        public PivotCellPointCollection SelectedCells { get; } = new PivotCellPointCollection();

        /// <summary>Selects just this cell.</summary>
        public void SetSelection(Point cell) { SelectedCells.Clear(); SelectedCells.Add(cell); }
    }

    /// <summary>
    /// The cells of the pivot, laid out from its data: a row for each distinct set of values of the visible row fields,
    /// a column for each distinct set of values of the visible column fields and each visible data field in it (in
    /// AreaIndex order), in the order the data brings them; a cell holds the data rows under it, its value their sum.
    /// </summary>
    public class PivotGridCells
    {
        private readonly PivotGridControl m_pivot;
        private Dictionary<Point, List<object>> m_dKomorki;

        internal PivotGridCells(PivotGridControl p_pivot) { m_pivot = p_pivot; }

        public PivotGridCellsMultiSelection MultiSelection { get; } = new PivotGridCellsMultiSelection();
        public Rectangle Selection { get; set; }
        public Point FocusedCell { get; set; }
        public int ColumnCount { get { Uloz(); return Kolumny.Count * PolaDanych.Count; } }
        public int RowCount { get { Uloz(); return Wiersze.Count; } }

        internal List<PivotGridField> PolaWierszy { get; private set; }
        internal List<PivotGridField> PolaKolumn { get; private set; }
        internal List<PivotGridField> PolaDanych { get; private set; }
        /// <summary>The values of the row (column) fields of each row (column of values).</summary>
        internal List<object[]> Wiersze { get; private set; }
        internal List<object[]> Kolumny { get; private set; }

        /// <summary>Drops the layout: it is made again from the data when next needed.</summary>
        internal void Odswiez() { m_dKomorki = null; }

        internal void Uloz()
        {
            if (m_dKomorki != null) return;
            // The layout here ignores FilterValues, Prefilter, SortOrder and SortMode: no row is
            // filtered out and values stay in the order the data brings them. DevExpress applies
            // all of these.
            Func<PivotArea, List<PivotGridField>> pola = a => m_pivot.Fields.Where(p => p.Visible && p.Area == a).OrderBy(p => p.AreaIndex).ToList();
            PolaWierszy = pola(PivotArea.RowArea); PolaKolumn = pola(PivotArea.ColumnArea); PolaDanych = pola(PivotArea.DataArea);
            Wiersze = new List<object[]>(); Kolumny = new List<object[]>();
            m_dKomorki = new Dictionary<Point, List<object>>();
            Dictionary<string, int> dWiersze = new Dictionary<string, int>(), dKolumny = new Dictionary<string, int>();
            IList dane = m_pivot.DataSource == null ? null : ListBindingHelper.GetList(m_pivot.DataSource, m_pivot.DataMember) as IList;
            foreach (object w in dane ?? new object[0])
            {
                Point p = new Point(Indeks(w, PolaKolumn, Kolumny, dKolumny), Indeks(w, PolaWierszy, Wiersze, dWiersze));
                if (!m_dKomorki.ContainsKey(p)) m_dKomorki.Add(p, new List<object>());
                m_dKomorki[p].Add(w);
            }
        }

        private static int Indeks(object p_wiersz, List<PivotGridField> p_pola, List<object[]> p_wartosci, Dictionary<string, int> p_indeksy)
        {
            object[] wartosci = p_pola.Select(p => PivotDrillDownDataSource.Wartosc(p_wiersz, p.FieldName)).ToArray();
            string strKlucz = string.Join("\u0001", wartosci);
            int i;
            if (!p_indeksy.TryGetValue(strKlucz, out i)) { p_indeksy.Add(strKlucz, i = p_wartosci.Count); p_wartosci.Add(wartosci); }
            return i;
        }

        /// <summary>The cell: its data field, its data rows and the sum of the field over them (none: no value).</summary>
        public PivotCellEventArgs GetCellInfo(int columnIndex, int rowIndex)
        {
            Uloz();
            PivotGridField pole = columnIndex < 0 || PolaDanych.Count == 0 ? null : PolaDanych[columnIndex % PolaDanych.Count];
            List<object> wiersze = null;
            if (pole != null) m_dKomorki.TryGetValue(new Point(columnIndex / PolaDanych.Count, rowIndex), out wiersze);
            object suma = null;
            // Every data field is summed here, unlike DevExpress, which aggregates by the field's
            // summary type; that type is Sum by default but may also be, for example, Count or
            // Average.
            foreach (object v in (wiersze ?? new List<object>()).Select(w => PivotDrillDownDataSource.Wartosc(w, pole.FieldName)).Where(v => v != null && v != DBNull.Value))
                suma = suma == null ? v : Convert.ToDecimal(suma) + Convert.ToDecimal(v);
            return new PivotCellEventArgs(columnIndex, rowIndex, Rectangle.Empty, suma) { DataField = pole, Wiersze = wiersze };
        }
    }

    public partial class PivotGridOptionsView
    {
        public bool ShowFilterHeaders { get; set; } = true;
        public bool ShowFilterSeparatorBar { get; set; } = true;
        public bool ShowDataHeaders { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowRowHeaders { get; set; } = true;
        public bool ShowColumnGrandTotals { get; set; } = true;
        public bool ShowColumnTotals { get; set; } = true;
        public bool ShowRowGrandTotals { get; set; } = true;
        public bool ShowRowTotals { get; set; } = true;

        public void HideAllTotals() { ShowColumnGrandTotals = ShowColumnTotals = ShowRowGrandTotals = ShowRowTotals = false; }
    }

    public class PivotGridOptionsBehavior
    {
        public PivotGridScrolling HorizontalScrolling { get; set; }
    }

    public class PivotGridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool MultiSelect { get; set; } = true;
    }

    public class PivotGridOptionsCustomization
    {
        public bool AllowDrag { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowExpand { get; set; } = true;
    }

    public class PivotGridAppearances
    {
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject Cell { get; } = new AppearanceObject();
        public AppearanceObject FieldHeader { get; } = new AppearanceObject();
    }

    public class Prefilter
    {
        public DevExpress.Data.Filtering.CriteriaOperator Criteria { get; set; }
        public bool Enabled { get; set; } = true;
    }

    /// <summary>
    /// A pivot grid host (plain stand-in): holds its data source, fields, options and selection, raises its events
    /// from the control's own; it lays out its cells from the data (no totals) and draws them plainly: two header lines
    /// (column values over their data fields' captions), then a line for each row; no field value is hit.
    /// </summary>
    public partial class PivotGridControl : Control, ISupportInitialize
    {
        private int m_iBlokada;
        private object m_zrodlo;

        public PivotGridControl()
        {
            Fields = new PivotGridFieldCollection();
            Cells = new PivotGridCells(this);
            HScrollBar = new System.Windows.Forms.HScrollBar { Dock = DockStyle.Bottom };
            Controls.Add(HScrollBar);
            SetStyle(ControlStyles.Selectable, true);
        }

        public object DataSource { get { return m_zrodlo; } set { m_zrodlo = value; RefreshData(); } }
        public string DataMember { get; set; } = string.Empty;
        public PivotGridFieldCollection Fields { get; private set; }
        public PivotGridCells Cells { get; private set; }
        public PivotGridOptionsView OptionsView { get; } = new PivotGridOptionsView();
        public PivotGridOptionsBehavior OptionsBehavior { get; } = new PivotGridOptionsBehavior();
        public PivotGridOptionsSelection OptionsSelection { get; } = new PivotGridOptionsSelection();
        public PivotGridOptionsCustomization OptionsCustomization { get; } = new PivotGridOptionsCustomization();
        public PivotGridAppearances Appearance { get; } = new PivotGridAppearances();
        public Prefilter Prefilter { get; } = new Prefilter();
        public ToolTipController ToolTipController { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public System.Windows.Forms.HScrollBar HScrollBar { get; private set; }
        public Point LeftTopCoord { get; set; }
        public bool IsUpdateLocked { get { return m_iBlokada > 0; } }

        /// <summary>
        /// This stub never raises CellDoubleClick, CellClick, CustomDrawCell, FieldValueDisplayText
        /// or CustomFieldSort. DevExpress raises them on cell clicks, cell drawing, field value
        /// text and custom sorting.
        /// </summary>
        public event PivotCellEventHandler CellDoubleClick;
        public event PivotCellEventHandler CellClick;
        public event PivotCustomDrawCellEventHandler CustomDrawCell;
        public event PivotFieldDisplayTextEventHandler FieldValueDisplayText;
        public event PivotGridCustomFieldSortEventHandler CustomFieldSort;
        public event PivotGridMenuEventHandler ShowMenu;

        public void BeginUpdate() { m_iBlokada++; }
        public void EndUpdate() { if (m_iBlokada > 0) m_iBlokada--; if (m_iBlokada == 0) RefreshData(); }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        /// <summary>Lays the cells out again from the data.</summary>
        public void RefreshData() { Cells.Odswiez(); Invalidate(); }

        private bool m_bZaladowana;

        /// <summary>Called once, when the pivot is first created on screen.</summary>
        protected virtual void OnLoaded() { }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!m_bZaladowana) { m_bZaladowana = true; OnLoaded(); }
        }

        /// <summary>The cell drawn at a point, if any.</summary>
        public PivotGridHitInfo CalcHitInfo(Point hitPoint)
        {
            PivotGridHitInfo hi = new PivotGridHitInfo(hitPoint);
            List<int> x = KrawedzieKolumn();
            int j = x.FindLastIndex(k => k <= hitPoint.X), i = (int)Math.Floor((double)hitPoint.Y / WysokoscWiersza) - 2;
            if (j < 0 || j >= Cells.ColumnCount || i < 0 || i >= Cells.RowCount) return hi;
            hi.HitTest = PivotGridHitTest.Cell;
            hi.CellInfo = Cells.GetCellInfo(j, i);
            return hi;
        }

        private int WysokoscWiersza { get { return Font.Height + 6; } }

        /// <summary>The left edge of the cells, then the right edge of each column of cells.</summary>
        private List<int> KrawedzieKolumn()
        {
            Cells.Uloz();
            List<int> x = new List<int> { Cells.PolaWierszy.Sum(p => p.Width) };
            for (int j = 0; j < Cells.ColumnCount; j++) x.Add(x[j] + Cells.PolaDanych[j % Cells.PolaDanych.Count].Width);
            return x;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            List<int> x = KrawedzieKolumn();
            int h = WysokoscWiersza, n = Cells.PolaDanych.Count, iX = 0;
            Napis(e.Graphics, string.Join(" / ", Cells.PolaKolumn.Select(p => p.Caption)), new Rectangle(0, 0, x[0], h));
            foreach (PivotGridField p in Cells.PolaWierszy) { Napis(e.Graphics, p.Caption, new Rectangle(iX, h, p.Width, h)); iX += p.Width; }
            for (int j = 0; j < Cells.ColumnCount; j++)
            {
                if (j % n == 0) Napis(e.Graphics, string.Join(" / ", Cells.Kolumny[j / n]), new Rectangle(x[j], 0, x[j + n] - x[j], h));
                Napis(e.Graphics, Cells.PolaDanych[j % n].Caption, new Rectangle(x[j], h, x[j + 1] - x[j], h));
            }
            for (int i = 0; i < Cells.RowCount; i++)
            {
                iX = 0;
                for (int k = 0; k < Cells.PolaWierszy.Count; iX += Cells.PolaWierszy[k++].Width)
                    Napis(e.Graphics, Convert.ToString(Cells.Wiersze[i][k]), new Rectangle(iX, (i + 2) * h, Cells.PolaWierszy[k].Width, h));
                for (int j = 0; j < Cells.ColumnCount; j++)
                {
                    PivotCellEventArgs komorka = Cells.GetCellInfo(j, i);
                    Rectangle r = new Rectangle(x[j], (i + 2) * h, x[j + 1] - x[j], h);
                    RepositoryItemCheckEdit ce = komorka.DataField.FieldEdit as RepositoryItemCheckEdit;
                    Napis(e.Graphics, ce == null ? Convert.ToString(komorka.Value) : string.Empty, r);
                    if (ce != null && komorka.Value != null)
                        ControlPaint.DrawCheckBox(e.Graphics, r.X + (r.Width - 13) / 2, r.Y + (h - 13) / 2, 13, 13, Equals(komorka.Value, ce.ValueChecked) ? ButtonState.Checked : ButtonState.Normal);
                }
            }
        }

        private void Napis(Graphics g, string p_strTekst, Rectangle r)
        {
            g.DrawRectangle(SystemPens.ControlDark, r);
            TextRenderer.DrawText(g, p_strTekst, Font, r, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        public PivotDrillDownDataSource CreateDrillDownDataSource(int columnIndex, int rowIndex) { return Cells.GetCellInfo(columnIndex, rowIndex).CreateDrillDownDataSource(); }

        public PivotCellEventArgs GetCellInfo(Point cell) { return Cells.GetCellInfo(cell.X, cell.Y); }

        /// <summary>
        /// Unlike DevExpress, which returns the field's values and their count, this stub always
        /// gives null and 0.
        /// </summary>
        public object GetFieldValue(PivotGridField field, int lastLevelIndex) { return null; }

        public int GetFieldValueCount(PivotGridField field) { return 0; }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (ToolTipController != null) ToolTipController.ProcessMouseMove(this, e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right || ShowMenu == null) return;
            // The menu type is always Cell here, even when the right click lands off any cell.
            // DevExpress reports the kind of element under the pointer, such as a header or a
            // field value.
            ShowMenu(this, new PivotGridMenuEventArgs(PivotGridMenuType.Cell, e.Location));
        }

        public void ShowPrintPreview()
        {
            var link = new DevExpress.XtraPrinting.PrintableComponentLink { Component = this };
            link.ShowPreview();
        }
    }
}

namespace DevExpress.XtraPivotGrid.ViewInfo
{
    using System.Drawing;

    /// <summary>The expand/collapse button of a field value.</summary>
    public class PivotFieldValueCollapsedButtonViewInfo { }

    /// <summary>Layout of the pivot: what is drawn at a point (nothing is laid out by the stand-in).</summary>
    public class PivotGridViewInfo
    {
        public object GetViewInfoAtPoint(Point pt) { return null; }
    }
}

namespace DevExpress.XtraPivotGrid.Data
{
    /// <summary>The pivot's data and layout.</summary>
    public class PivotGridViewInfoData
    {
        public DevExpress.XtraPivotGrid.ViewInfo.PivotGridViewInfo ViewInfo { get; } = new DevExpress.XtraPivotGrid.ViewInfo.PivotGridViewInfo();
    }
}

namespace DevExpress.Data.PivotGrid
{
    public enum PivotFilterType { Excluded, Included }
}
