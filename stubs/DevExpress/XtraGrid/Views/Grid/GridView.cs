// Stand-in for DevExpress GridView (outside UI suite, not served here): only the members Back end calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMultiSelectMode { RowSelect, CellSelect }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }
    public enum GridMenuType { Column, Group, Summary, Row, User }

    public class GridOptionsView
    {
        private readonly GridView m_widok;
        private bool m_bFiltr, m_bGrupy = true, m_bWskaznik = true, m_bNaglowki = true, m_bStopka, m_bAutoSzerokosc = true, m_bAutoWysokosc;
        private NewItemRowPosition m_nowyWiersz;

        internal GridOptionsView(GridView p_widok) { m_widok = p_widok; }

        public bool ShowAutoFilterRow { get { return m_bFiltr; } set { m_bFiltr = value; m_widok.LayoutChanged(); } }
        public bool ShowGroupPanel { get { return m_bGrupy; } set { m_bGrupy = value; } }
        public bool ShowIndicator { get { return m_bWskaznik; } set { m_bWskaznik = value; m_widok.LayoutChanged(); } }
        public bool ShowColumnHeaders { get { return m_bNaglowki; } set { m_bNaglowki = value; m_widok.LayoutChanged(); } }
        public bool ShowFooter { get { return m_bStopka; } set { m_bStopka = value; } }
        public bool ShowViewCaption { get; set; }
        public bool ColumnAutoWidth { get { return m_bAutoSzerokosc; } set { m_bAutoSzerokosc = value; m_widok.LayoutChanged(); } }
        public bool RowAutoHeight { get { return m_bAutoWysokosc; } set { m_bAutoWysokosc = value; m_widok.LayoutChanged(); } }
        public NewItemRowPosition NewItemRowPosition { get { return m_nowyWiersz; } set { m_nowyWiersz = value; m_widok.LayoutChanged(); } }
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowGroupedColumns { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowFilterPanel { get; set; } = true;
        public bool ShowPreviewLines { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
    }

    public class GridOptionsNavigation
    {
        public bool EnterMoveNextColumn { get; set; }
        public bool AutoMoveRowFocus { get; set; } = true;
        public bool UseTabKey { get; set; } = true;
        public bool AutoFocusNewRow { get; set; }
        public bool UseOfficePageNavigation { get; set; } = true;
    }

    public partial class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool AllowExpandEmptyDetails { get; set; }
        public bool AllowZoomDetail { get; set; } = true;
    }

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object cellValue) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; Column = column; CellValue = cellValue; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, DevExpress.Utils.AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, DevExpress.Utils.AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class FooterCellCustomDrawEventArgs : RowCellCustomDrawEventArgs
    {
        public FooterCellCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds, DevExpress.Utils.AppearanceObject appearance, GridColumn column, string displayText)
            : base(cache, bounds, appearance, GridControl.InvalidRowHandle, column, null, displayText) { }
    }

    public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);

    public class GridMenuEventArgs : EventArgs
    {
        public GridMenuEventArgs(GridMenuType menuType, ContextMenuStrip menu, Point point) { MenuType = menuType; Menu = menu; Point = point; Allow = true; }
        public GridMenuType MenuType { get; private set; }
        public ContextMenuStrip Menu { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }

    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public enum GridHitTest { None, Row, RowCell, Column, ColumnEdge, EmptyRow, RowIndicator, Footer }

    /// <summary>What is under a point of the grid.</summary>
    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public Point HitPoint { get; internal set; }
        public bool InRow { get { return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
        public bool InColumnPanel { get { return InColumn; } }
        public bool IsValid { get { return HitTest != GridHitTest.None; } }
    }

    /// <summary>
    /// A grid view: rows and columns shown by the GridControl's grid, with an optional auto-filter row whose values
    /// (Get/SetFilterRowValue) filter the rows.
    /// </summary>
    public partial class GridView : ColumnView
    {
        private DrawFocusRectStyle m_ramka = DrawFocusRectStyle.CellFocus;

        public GridView() : this(null) { }

        public GridView(GridControl ownerGrid)
        {
            OptionsView = new GridOptionsView(this);
            OptionsCustomization = new GridOptionsCustomization();
            OptionsNavigation = new GridOptionsNavigation();
            OptionsMenu = new GridOptionsMenu();
            OptionsDetail = new GridOptionsDetail();
            AppearanceFocusedRow = new DevExpress.Utils.AppearanceObject();
            AppearanceEvenRow = new DevExpress.Utils.AppearanceObject();
            AppearanceRow = new DevExpress.Utils.AppearanceObject();
            if (ownerGrid != null) UstawSiatke(ownerGrid);
        }

        protected override string ViewName { get { return "GridView"; } }

        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; private set; }
        public GridOptionsNavigation OptionsNavigation { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsDetail OptionsDetail { get; private set; }
        public DevExpress.Utils.AppearanceObject AppearanceFocusedRow { get; private set; }
        public DevExpress.Utils.AppearanceObject AppearanceEvenRow { get; private set; }
        public DevExpress.Utils.AppearanceObject AppearanceRow { get; private set; }

        public DrawFocusRectStyle FocusRectStyle { get { return m_ramka; } set { m_ramka = value; LayoutChanged(); } }
        public int ColumnPanelRowHeight { get; set; } = -1;
        public int RowHeight { get; set; } = -1;
        public int IndicatorWidth { get; set; } = -1;
        public string GroupPanelText { get; set; } = string.Empty;
        /// <summary>
        /// GroupCount is always 0 in this stub, unlike DevExpress, where it is the number of
        /// columns the view is grouped by.
        /// </summary>
        public int GroupCount { get { return 0; } }
        /// <summary>
        /// IsGroupRow always returns false in this stub, whatever the handle; in DevExpress it is
        /// true for group row handles, which are negative.
        /// </summary>
        public bool IsGroupRow(int rowHandle) { return false; }

        public event RowClickEventHandler RowClick;
        public event RowCellClickEventHandler RowCellClick;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        public event GridMenuEventHandler ShowGridMenu;
        public event EventHandler MasterRowExpanded;

        internal void ZglosKlikniecieWiersza(RowClickEventArgs e) { if (RowClick != null) RowClick(this, e); }
        internal void ZglosKlikniecieKomorki(RowCellClickEventArgs e) { if (RowCellClick != null) RowCellClick(this, e); }
        internal void ZglosStylWiersza(RowStyleEventArgs e) { if (RowStyle != null) RowStyle(this, e); }
        internal void ZglosStylKomorki(RowCellStyleEventArgs e) { if (RowCellStyle != null) RowCellStyle(this, e); }
        internal bool MaRysowanieKomorki { get { return CustomDrawCell != null; } }
        internal void ZglosRysowanieKomorki(RowCellCustomDrawEventArgs e) { if (CustomDrawCell != null) CustomDrawCell(this, e); }
        internal void ZglosMenu(GridMenuEventArgs e) { if (ShowGridMenu != null) ShowGridMenu(this, e); }

        /// <summary>The value of a column's cell in the auto-filter row.</summary>
        protected virtual object GetFilterRowValue(GridColumn column)
        {
            object o;
            return column != null && FiltrWiersza.TryGetValue(column, out o) ? o : null;
        }

        /// <summary>Sets the value of a column's cell in the auto-filter row and filters the rows by it.</summary>
        protected virtual void SetFilterRowValue(GridColumn column, object _value)
        {
            if (column == null) return;
            if (_value == null || _value == DBNull.Value || (_value is string && ((string)_value).Length == 0)) FiltrWiersza.Remove(column);
            else FiltrWiersza[column] = _value;
            ApplyColumnsFilter();
        }

        /// <summary>The filter row's text box for the column changed: the value goes through SetFilterRowValue.</summary>
        internal void WpisanoWFiltrze(GridColumn p_kolumna, string p_strTekst)
        {
            object wartosc = p_strTekst;
            Type t = p_kolumna.ColumnType;
            if (t == typeof(bool) || t == typeof(bool?))
            {
                bool b;
                wartosc = bool.TryParse(p_strTekst, out b) ? (object)b : null;
            }
            SetFilterRowValue(p_kolumna, wartosc);
        }

        /// <summary>The filter row's text for the column, as GetFilterRowValue gives it.</summary>
        internal string TekstFiltru(GridColumn p_kolumna) { return Convert.ToString(GetFilterRowValue(p_kolumna)); }

        /// <summary>The total of a column computed by CustomSummaryCalculate (Start, Calculate per row, Finalize).</summary>
        public object ObliczPodsumowanie(GridColumn p_kolumna, object p_element)
        {
            if (CustomSummaryCalculate == null) return null;
            var start = new CustomSummaryEventArgs(GridControl.InvalidRowHandle, null, p_element, CustomSummaryProcess.Start);
            CustomSummaryCalculate(this, start);
            object suma = start.TotalValue;
            for (int i = 0; i < RowCount; i++)
            {
                var e = new CustomSummaryEventArgs(i, GetRowCellValue(i, p_kolumna), p_element, CustomSummaryProcess.Calculate) { TotalValue = suma };
                CustomSummaryCalculate(this, e);
                suma = e.TotalValue;
            }
            var koniec = new CustomSummaryEventArgs(GridControl.InvalidRowHandle, null, p_element, CustomSummaryProcess.Finalize) { TotalValue = suma };
            CustomSummaryCalculate(this, koniec);
            return koniec.TotalValue;
        }

        public GridHitInfo CalcHitInfo(Point pt) { return GridControl == null ? new GridHitInfo { HitPoint = pt } : GridControl.TrafienieW(pt); }
        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        /// <summary>
        /// ExpandAllGroups, CollapseAllGroups and CollapseAllDetails have empty bodies in this
        /// stub, whereas DevExpress expands or collapses every group row or detail view.
        /// </summary>
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }
        /// <summary>
        /// This stub ignores rowHandle and opens no detail view, and it raises MasterRowExpanded
        /// with EventArgs.Empty on every call. DevExpress instead expands the master row at that
        /// handle and passes event arguments that carry the row handle.
        /// </summary>
        public void ExpandMasterRow(int rowHandle) { if (MasterRowExpanded != null) MasterRowExpanded(this, EventArgs.Empty); }
        public void CollapseAllDetails() { }

        /// <summary>
        /// This stub sizes the columns through DataGridView.AutoResizeColumns using only the
        /// displayed cells, and does nothing when no GridControl is attached. DevExpress best-fits
        /// columns over all rows by default.
        /// </summary>
        public void BestFitColumns() { if (GridControl != null) GridControl.Siatka.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells); }

        public void MakeRowVisible(int rowHandle) { if (GridControl != null) GridControl.PokazWiersz(rowHandle); }

        public void ClearSorting() { foreach (GridColumn c in Columns) c.SortOrder = ColumnSortOrder.None; SortInfo.Clear(); LayoutChanged(); }

        private GridColumnSortInfoCollection m_sortowanie;
        public GridColumnSortInfoCollection SortInfo { get { return m_sortowanie ?? (m_sortowanie = new GridColumnSortInfoCollection()); } }
    }
}
