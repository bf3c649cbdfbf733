// Stand-in for DevExpress BaseView/ColumnView (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A view shown by a GridControl.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl m_siatka;
        private int m_iBlokada;

        public GridControl GridControl
        {
            get { return m_siatka; }
            set
            {
                if (m_siatka == value) return;
                if (m_siatka != null && m_siatka.MainView == this) m_siatka.MainView = null;
                m_siatka = value;
                if (value != null && value.MainView != this) value.MainView = this;
            }
        }

        internal void UstawSiatke(GridControl p_siatka) { m_siatka = p_siatka; }

        /// <summary>The registered name of the view kind.</summary>
        protected virtual string ViewName { get { return "BaseView"; } }

        public string Name { get; set; } = string.Empty;
        public string ViewCaption { get; set; } = string.Empty;
        public object Tag { get; set; }
        public virtual bool IsDetailView { get { return false; } }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        public object DataSource { get { return m_siatka == null ? null : m_siatka.DataSource; } }

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public event EventHandler DataSourceChanged;
        public event EventHandler Layout;

        internal void RaiseClick(EventArgs e) { if (Click != null) Click(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { if (DoubleClick != null) DoubleClick(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); }
        internal void RaiseKeyUp(KeyEventArgs e) { if (KeyUp != null) KeyUp(this, e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { if (KeyPress != null) KeyPress(this, e); }
        internal void RaiseMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { if (MouseMove != null) MouseMove(this, e); }
        internal void RaiseGotFocus(EventArgs e) { if (GotFocus != null) GotFocus(this, e); }
        internal void RaiseLostFocus(EventArgs e) { if (LostFocus != null) LostFocus(this, e); }
        internal void RaiseDataSourceChanged() { if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty); }

        protected bool IsLockUpdate { get { return m_iBlokada > 0; } }

        public void BeginUpdate() { m_iBlokada++; }
        public void EndUpdate() { if (m_iBlokada > 0 && --m_iBlokada == 0) LayoutChanged(); }
        public void BeginDataUpdate() { BeginUpdate(); }
        public void EndDataUpdate() { EndUpdate(); RefreshData(); }
        public virtual void BeginInit() { BeginUpdate(); }
        public virtual void EndInit() { EndUpdate(); }

        /// <summary>The view lays itself out again on its grid.</summary>
        public virtual void LayoutChanged() { if (Layout != null) Layout(this, EventArgs.Empty); }

        /// <summary>The data is read again from the source.</summary>
        public virtual void RefreshData() { }

        /// <summary>Called when the view is put on a grid (or taken off, with null).</summary>
        protected internal virtual void OnGridControlChanged(GridControl p_stara) { }

        public void Focus() { if (m_siatka != null) m_siatka.Focus(); }
        public bool IsFocusedView { get { return m_siatka != null && m_siatka.ContainsFocus; } }

        public void ShowPrintPreview() { if (m_siatka != null) m_siatka.ShowPrintPreview(); }
        public void Print() { if (m_siatka != null) m_siatka.Print(); }
    }

    public class ColumnViewOptionsBehavior
    {
        private readonly ColumnView m_widok;
        private bool m_bEditable = true, m_bReadOnly;

        internal ColumnViewOptionsBehavior(ColumnView p_widok) { m_widok = p_widok; }

        public bool Editable { get { return m_bEditable; } set { m_bEditable = value; m_widok.LayoutChanged(); } }
        public bool ReadOnly { get { return m_bReadOnly; } set { m_bReadOnly = value; m_widok.LayoutChanged(); } }
        /// <summary>
        /// These flags only store their value; nothing in this file acts on them, while in
        /// DevExpress they change how the view edits, searches, adds rows and scrolls.
        /// </summary>
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoExpandAllGroups { get; set; }
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool FocusLeaveOnTab { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public DevExpress.Utils.EditorShowMode EditorShowMode { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowAddRows { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowDeleteRows { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool SmartVertScrollBar { get; set; } = true;
    }

    public class ColumnViewOptionsSelection
    {
        private readonly ColumnView m_widok;
        private bool m_bMulti;

        internal ColumnViewOptionsSelection(ColumnView p_widok) { m_widok = p_widok; }

        public bool MultiSelect { get { return m_bMulti; } set { m_bMulti = value; m_widok.LayoutChanged(); } }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
        public DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public class ColumnViewOptionsFilter
    {
        /// <summary>
        /// These flags are only stored; none of them changes the filter UI as they do in
        /// DevExpress.
        /// </summary>
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    /// <summary>The filter applied to a view: Count conditions, Clear() removes them.</summary>
    public class ViewFilter
    {
        private readonly ColumnView m_widok;

        internal ViewFilter(ColumnView p_widok) { m_widok = p_widok; }

        public int Count { get { return m_widok.WarunkiFiltru().Count; } }
        public string Expression { get { return m_widok.ActiveFilterString; } }
        public void Clear() { m_widok.ClearColumnsFilter(); }
    }

    /// <summary>
    /// A view of columns over the grid's rows. A row handle is the row's position in the bound list (as the
    /// grid shows it); the focused row is the list's current position.
    /// </summary>
    public abstract class ColumnView : BaseView
    {
        public const int InvalidRowHandle = GridControl.InvalidRowHandle;

        private readonly GridColumnCollection m_kolumny;
        private string m_strFiltr = string.Empty;
        internal string extraFilter = string.Empty;
        private readonly Dictionary<GridColumn, object> m_filtrWiersza = new Dictionary<GridColumn, object>();
        private readonly Dictionary<object, Dictionary<string, object>> m_niezwiazane = new Dictionary<object, Dictionary<string, object>>();
        private readonly BindingContext m_wlasnyKontekst = new BindingContext();
        private CurrencyManager m_menedzer;
        private int m_iPoprzedni = GridControl.InvalidRowHandle;
        private GridColumn m_kolumnaAktywna;

        protected ColumnView()
        {
            m_kolumny = new GridColumnCollection(this);
            OptionsBehavior = new ColumnViewOptionsBehavior(this);
            OptionsSelection = new ColumnViewOptionsSelection(this);
            OptionsFilter = new ColumnViewOptionsFilter();
            ActiveFilter = new ViewFilter(this);
        }

        protected override string ViewName { get { return "ColumnView"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridColumnCollection Columns { get { return m_kolumny; } }

        /// <summary>Visible columns in VisibleIndex order.</summary>
        public List<GridColumn> VisibleColumns
        {
            get { return m_kolumny.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => m_kolumny.IndexOf(c)).ToList(); }
        }

        public ColumnViewOptionsBehavior OptionsBehavior { get; private set; }
        public ColumnViewOptionsSelection OptionsSelection { get; private set; }
        public ColumnViewOptionsFilter OptionsFilter { get; private set; }
        public ViewFilter ActiveFilter { get; private set; }
        /// <summary>
        /// Setting this flag only stores it, so the shown rows change only at the next
        /// ApplyColumnsFilter call, whereas DevExpress reapplies or drops the filter as soon as the
        /// flag changes.
        /// </summary>
        public bool ActiveFilterEnabled { get; set; } = true;

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event EventHandler RowCountChanged;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler SelectionChanged;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        #region Data

        /// <summary>The currency manager of the grid's data source (null when there is none).</summary>
        protected internal CurrencyManager Menedzer
        {
            get
            {
                object zrodlo = DataSource;
                if (zrodlo == null) { PodepnijMenedzera(null); return null; }
                BindingContext kontekst = GridControl.BindingContext ?? m_wlasnyKontekst;
                CurrencyManager cm;
                try { cm = kontekst[zrodlo, GridControl.DataMember ?? string.Empty] as CurrencyManager; }
                catch (ArgumentException) { cm = null; }
                PodepnijMenedzera(cm);
                return cm;
            }
        }

        private void PodepnijMenedzera(CurrencyManager p_cm)
        {
            if (m_menedzer == p_cm) return;
            if (m_menedzer != null) { m_menedzer.PositionChanged -= Menedzer_PositionChanged; m_menedzer.ListChanged -= Menedzer_ListChanged; }
            m_menedzer = p_cm;
            if (m_menedzer != null) { m_menedzer.PositionChanged += Menedzer_PositionChanged; m_menedzer.ListChanged += Menedzer_ListChanged; }
        }

        private int m_iLiczbaWierszy = -1;

        private void Menedzer_ListChanged(object sender, ListChangedEventArgs e)
        {
            int n = RowCount;
            if (n != m_iLiczbaWierszy) { m_iLiczbaWierszy = n; if (RowCountChanged != null) RowCountChanged(this, EventArgs.Empty); }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.Reset) GridControl?.OdswiezKolumnyPozniej();
        }

        private void Menedzer_PositionChanged(object sender, EventArgs e) { ZglosZmianeWiersza(); }

        internal void ZglosZmianeWiersza()
        {
            int iBiezacy = FocusedRowHandle;
            if (iBiezacy == m_iPoprzedni) return;
            int iPoprzedni = m_iPoprzedni;
            m_iPoprzedni = iBiezacy;
            OnFocusedRowChanged(new FocusedRowChangedEventArgs(iPoprzedni, iBiezacy));
        }

        protected virtual void OnFocusedRowChanged(FocusedRowChangedEventArgs e) { if (FocusedRowChanged != null) FocusedRowChanged(this, e); }

        /// <summary>The rows of the data source, in the order shown.</summary>
        protected internal IList Lista { get { CurrencyManager cm = Menedzer; return cm == null ? null : cm.List; } }

        /// <summary>The property that reads a field of the rows (null for an unbound field).</summary>
        internal PropertyDescriptor WlasnoscPola(string p_strPole)
        {
            if (string.IsNullOrEmpty(p_strPole)) return null;
            CurrencyManager cm = Menedzer;
            if (cm == null) return null;
            return cm.GetItemProperties().Find(p_strPole, true);
        }

        public int RowCount { get { IList l = Lista; return l == null ? 0 : l.Count; } }
        /// <summary>
        /// DataRowCount is simply RowCount here, whereas in DevExpress RowCount also includes group
        /// rows.
        /// </summary>
        public int DataRowCount { get { return RowCount; } }

        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }
        public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
        public bool IsFilterRow(int rowHandle) { return rowHandle == GridControl.AutoFilterRowHandle; }
        public bool IsNewItemRow(int rowHandle) { return rowHandle == GridControl.NewItemRowHandle; }

        /// <summary>The focused row; setting it moves the data source's current position.</summary>
        public virtual int FocusedRowHandle
        {
            get
            {
                CurrencyManager cm = Menedzer;
                if (cm == null || cm.Count == 0) return GridControl.InvalidRowHandle;
                return cm.Position;
            }
            set
            {
                CurrencyManager cm = Menedzer;
                if (cm == null || !IsValidRowHandle(value)) return;
                if (GridControl != null) GridControl.ZakonczEdycje();
                cm.Position = value;
                if (GridControl != null) GridControl.PokazWiersz(value);
                ZglosZmianeWiersza();
            }
        }

        public GridColumn FocusedColumn
        {
            get { return GridControl != null ? GridControl.KolumnaBiezaca() ?? m_kolumnaAktywna : m_kolumnaAktywna; }
            set
            {
                GridColumn poprzednia = FocusedColumn;
                m_kolumnaAktywna = value;
                if (GridControl != null) GridControl.UstawKolumneBiezaca(value);
                if (poprzednia != value && FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(poprzednia, value));
            }
        }

        internal void ZglosZmianeKolumny(GridColumn p_poprzednia, GridColumn p_biezaca)
        {
            m_kolumnaAktywna = p_biezaca;
            if (p_poprzednia != p_biezaca && FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(p_poprzednia, p_biezaca));
        }

        public object GetRow(int rowHandle) { IList l = Lista; return l != null && rowHandle >= 0 && rowHandle < l.Count ? l[rowHandle] : null; }
        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }

        public DataRow GetDataRow(int rowHandle)
        {
            object o = GetRow(rowHandle);
            return o is DataRowView ? ((DataRowView)o).Row : o as DataRow;
        }

        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }

        /// <summary>
        /// Row handles are plain positions in the bound list, with no sorting or grouping layer of
        /// the view's own, so handle, data source index and visible index are the same number; in
        /// DevExpress they differ once rows are sorted or grouped.
        /// </summary>
        public int GetDataSourceRowIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? rowHandle : -1; }
        public int GetRowHandle(int dataSourceIndex) { return IsValidRowHandle(dataSourceIndex) ? dataSourceIndex : GridControl.InvalidRowHandle; }
        public int GetVisibleIndex(int rowHandle) { return GetDataSourceRowIndex(rowHandle); }

        public object GetRowCellValue(int rowHandle, GridColumn column) { return column == null ? null : GetRowCellValue(rowHandle, column.FieldName); }

        /// <summary>The field of the row (an unbound field reads the value stored for the row).</summary>
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object wiersz = GetRow(rowHandle);
            if (wiersz == null) return null;
            PropertyDescriptor pd = WlasnoscPola(fieldName);
            if (pd != null) return pd.GetValue(wiersz);
            // An unbound field's value is kept per row object in m_niezwiazane and filled by
            // SetRowCellValue, not requested through a CustomUnboundColumnData event as in
            // DevExpress.
            Dictionary<string, object> wartosci;
            object o;
            return m_niezwiazane.TryGetValue(wiersz, out wartosci) && wartosci.TryGetValue(fieldName, out o) ? o : null;
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value) { if (column != null) UstawWartosc(rowHandle, column.FieldName, column, value); }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) { UstawWartosc(rowHandle, fieldName, m_kolumny.ColumnByFieldName(fieldName), value); }

        private void UstawWartosc(int rowHandle, string fieldName, GridColumn column, object value)
        {
            object wiersz = GetRow(rowHandle);
            if (wiersz == null) return;
            // CellValueChanging fires here for values set from code too, while DevExpress raises
            // it only as a user edits a value in a cell editor.
            if (column != null) OnCellValueChanging(new CellValueChangedEventArgs(rowHandle, column, value));
            PropertyDescriptor pd = WlasnoscPola(fieldName);
            if (pd != null) pd.SetValue(wiersz, value ?? (pd.PropertyType.IsValueType && wiersz is DataRowView ? DBNull.Value : null));
            else
            {
                Dictionary<string, object> wartosci;
                if (!m_niezwiazane.TryGetValue(wiersz, out wartosci)) m_niezwiazane[wiersz] = wartosci = new Dictionary<string, object>();
                wartosci[fieldName] = value;
            }
            if (GridControl != null) GridControl.Invalidate(true);
            if (column != null) OnCellValueChanged(new CellValueChangedEventArgs(rowHandle, column, value));
        }

        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }
        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }

        /// <summary>The text shown for a cell: column editor, display format, then CustomColumnDisplayText.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null) return string.Empty;
            return TekstKomorki(rowHandle, column, GetRowCellValue(rowHandle, column));
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName) { return GetRowCellDisplayText(rowHandle, m_kolumny.ColumnByFieldName(fieldName)); }

        public string GetFocusedDisplayText() { return GetRowCellDisplayText(FocusedRowHandle, FocusedColumn); }

        internal string TekstKomorki(int rowHandle, GridColumn column, object p_wartosc)
        {
            string strTekst;
            if (column.ColumnEdit != null && (column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase || column.DisplayFormat.FormatType == DevExpress.Utils.FormatType.None))
                strTekst = column.ColumnEdit.GetDisplayText(p_wartosc);
            else strTekst = column.DisplayFormat.GetDisplayText(p_wartosc);
            var e = new CustomColumnDisplayTextEventArgs(GetDataSourceRowIndex(rowHandle), column, p_wartosc, strTekst);
            OnCustomColumnDisplayText(e);
            return e.DisplayText;
        }

        protected virtual void OnCustomColumnDisplayText(CustomColumnDisplayTextEventArgs e) { if (CustomColumnDisplayText != null) CustomColumnDisplayText(this, e); }
        protected virtual void OnCellValueChanged(CellValueChangedEventArgs e) { if (CellValueChanged != null) CellValueChanged(this, e); }
        protected virtual void OnCellValueChanging(CellValueChangedEventArgs e) { if (CellValueChanging != null) CellValueChanging(this, e); }

        internal void ZglosZmianeKomorki(int rowHandle, GridColumn column, object value, bool p_bPrzed)
        {
            if (p_bPrzed) OnCellValueChanging(new CellValueChangedEventArgs(rowHandle, column, value));
            else OnCellValueChanged(new CellValueChangedEventArgs(rowHandle, column, value));
        }

        internal bool ZglosWalidacjeEdytora(BaseContainerValidateEditorEventArgs e) { if (ValidatingEditor != null) ValidatingEditor(this, e); return e.Valid; }
        internal bool ZglosPokazywanieEdytora() { var e = new CancelEventArgs(); if (ShowingEditor != null) ShowingEditor(this, e); return !e.Cancel; }
        internal void ZglosPokazanieEdytora() { if (ShownEditor != null) ShownEditor(this, EventArgs.Empty); }
        internal void ZglosUkrycieEdytora() { if (HiddenEditor != null) HiddenEditor(this, EventArgs.Empty); }
        internal void ZglosZmianeZaznaczenia() { if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty); }

        internal DevExpress.XtraEditors.Repository.RepositoryItem EdytorKomorki(int rowHandle, GridColumn column)
        {
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            if (CustomRowCellEdit != null) CustomRowCellEdit(this, e);
            return e.RepositoryItem;
        }

        #endregion

        #region Navigation

        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MovePrev() { if (FocusedRowHandle > 0) FocusedRowHandle = FocusedRowHandle - 1; }
        public void MoveNext() { if (FocusedRowHandle < RowCount - 1) FocusedRowHandle = FocusedRowHandle + 1; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveLastVisible() { MoveLast(); }
        public void MoveBy(int delta) { FocusedRowHandle = Math.Max(0, Math.Min(RowCount - 1, FocusedRowHandle + delta)); }

        /// <summary>The first row whose field equals the value, InvalidRowHandle if none.</summary>
        public int LocateByValue(string fieldName, object value)
        {
            for (int i = 0; i < RowCount; i++)
                if (DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase.RowneKlucze(GetRowCellValue(i, fieldName), value)) return i;
            return GridControl.InvalidRowHandle;
        }

        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            for (int i = Math.Max(0, startRowHandle); i < RowCount; i++)
                if (DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase.RowneKlucze(GetRowCellValue(i, column), value)) return i;
            return GridControl.InvalidRowHandle;
        }

        #endregion

        #region Selection and editing

        public void SelectRow(int rowHandle) { if (GridControl != null) GridControl.ZaznaczWiersz(rowHandle, true); }
        public void UnselectRow(int rowHandle) { if (GridControl != null) GridControl.ZaznaczWiersz(rowHandle, false); }
        public void ClearSelection() { if (GridControl != null) GridControl.Siatka.ClearSelection(); }
        public void SelectAll() { if (GridControl != null) GridControl.Siatka.SelectAll(); }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        /// <summary>
        /// The grid's selected rows and cells are collected whatever OptionsSelection.MultiSelect
        /// says, while DevExpress returns only the focused row when multi-select is off; with
        /// nothing selected the focused row is returned here too.
        /// </summary>
        public int[] GetSelectedRows()
        {
            if (GridControl == null) return IsValidRowHandle(FocusedRowHandle) ? new[] { FocusedRowHandle } : new int[0];
            var wynik = new SortedSet<int>();
            foreach (DataGridViewRow r in GridControl.Siatka.SelectedRows) if (!r.IsNewRow) wynik.Add(r.Index);
            foreach (DataGridViewCell c in GridControl.Siatka.SelectedCells) if (!c.OwningRow.IsNewRow) wynik.Add(c.RowIndex);
            if (wynik.Count == 0 && IsValidRowHandle(FocusedRowHandle)) wynik.Add(FocusedRowHandle);
            return wynik.ToArray();
        }

        public bool IsRowSelected(int rowHandle) { return Array.IndexOf(GetSelectedRows(), rowHandle) >= 0; }

        public bool IsEditing { get { return GridControl != null && GridControl.Siatka.IsCurrentCellInEditMode; } }

        /// <summary>The editor open in a cell: none here, cells are edited by the grid's own text boxes.</summary>
        public DevExpress.XtraEditors.BaseEdit ActiveEditor { get { return null; } }

        /// <summary>
        /// Gives the cell's edited formatted value (for a text box cell usually a string), not the
        /// editor's EditValue of the column's type as in DevExpress.
        /// </summary>
        public object EditingValue
        {
            get { return GridControl == null || GridControl.Siatka.CurrentCell == null ? null : GridControl.Siatka.CurrentCell.EditedFormattedValue; }
        }

        public void ShowEditor() { if (GridControl != null) GridControl.Siatka.BeginEdit(true); }
        public void HideEditor() { if (GridControl != null) GridControl.Siatka.CancelEdit(); if (GridControl != null) GridControl.Siatka.EndEdit(); }
        public void CloseEditor() { if (GridControl != null) GridControl.ZakonczEdycje(); }
        /// <summary>
        /// PostEditor and UpdateCurrentRow always return true here, while in DevExpress they return
        /// false when validation rejects the value or row.
        /// </summary>
        public bool PostEditor() { if (GridControl != null) GridControl.ZakonczEdycje(); return true; }
        public bool ValidateEditor() { return GridControl == null || GridControl.Siatka.EndEdit(); }

        /// <summary>Ends the edit of the current row in the data source.</summary>
        public bool UpdateCurrentRow()
        {
            CloseEditor();
            CurrencyManager cm = Menedzer;
            if (cm != null && cm.Count > 0) cm.EndCurrentEdit();
            return true;
        }

        public void DeleteRow(int rowHandle)
        {
            IList l = Lista;
            if (l != null && IsValidRowHandle(rowHandle)) l.RemoveAt(rowHandle);
        }

        public void DeleteSelectedRows() { foreach (int h in GetSelectedRows().OrderByDescending(i => i)) DeleteRow(h); }

        /// <summary>
        /// Only the currency manager's AddNew runs here; no InitNewRow event is raised as in
        /// DevExpress.
        /// </summary>
        public void AddNewRow()
        {
            CurrencyManager cm = Menedzer;
            if (cm != null) cm.AddNew();
        }

        #endregion

        #region Columns and filter

        /// <summary>Creates a visible column for each field of the data source.</summary>
        public virtual void PopulateColumns()
        {
            CurrencyManager cm = Menedzer;
            if (cm == null) return;
            BeginUpdate();
            try
            {
                m_kolumny.Clear();
                int i = 0;
                foreach (PropertyDescriptor pd in cm.GetItemProperties())
                {
                    if (typeof(IList).IsAssignableFrom(pd.PropertyType) && pd.PropertyType != typeof(byte[])) continue;
                    var c = new GridColumn { FieldName = pd.Name, Name = "col" + pd.Name };
                    m_kolumny.Add(c);
                    c.VisibleIndex = i++;
                }
            }
            finally { EndUpdate(); }
        }

        /// <summary>A column was added: the view takes it in.</summary>
        protected virtual void OnColumnAdded(GridColumn column) { }

        internal void KolumnaDodana(GridColumn p_kolumna)
        {
            OnColumnAdded(p_kolumna);
            KolumnaZmieniona(p_kolumna);
        }

        internal void KolumnaZmieniona(GridColumn p_kolumna) { if (!IsLockUpdate) LayoutChanged(); }

        public override void LayoutChanged()
        {
            if (IsLockUpdate) return;
            if (GridControl != null) GridControl.OdswiezKolumny();
            base.LayoutChanged();
        }

        public override void RefreshData()
        {
            CurrencyManager cm = Menedzer;
            if (cm != null) cm.Refresh();
            if (GridControl != null) GridControl.Invalidate(true);
        }

        public string ActiveFilterString
        {
            get { return m_strFiltr; }
            set { m_strFiltr = value ?? string.Empty; ApplyColumnsFilter(); }
        }

        /// <summary>The filter the rows are shown with.</summary>
        public string RowFilter { get { return m_strFiltr; } }

        public DevExpress.Data.Filtering.CriteriaOperator ActiveFilterCriteria
        {
            get { return DevExpress.Data.Filtering.CriteriaOperator.Parse(m_strFiltr); }
            set { ActiveFilterString = DevExpress.Data.Filtering.CriteriaOperator.ToString(value); }
        }

        /// <summary>Values typed in the auto-filter row, by column.</summary>
        internal IDictionary<GridColumn, object> FiltrWiersza { get { return m_filtrWiersza; } }

        internal List<string> WarunkiFiltru()
        {
            var warunki = new List<string>();
            if (!string.IsNullOrEmpty(m_strFiltr)) warunki.Add(m_strFiltr);
            if (!string.IsNullOrEmpty(extraFilter)) warunki.Add(extraFilter);
            foreach (KeyValuePair<GridColumn, object> p in m_filtrWiersza)
            {
                string w = WarunekKolumny(p.Key, p.Value);
                if (!string.IsNullOrEmpty(w)) warunki.Add(w);
            }
            return warunki;
        }

        /// <summary>The condition for a filter-row value: LIKE for text (the value's own % kept), = otherwise.</summary>
        private static string WarunekKolumny(GridColumn p_kolumna, object p_wartosc)
        {
            if (p_wartosc == null || p_wartosc == DBNull.Value || string.IsNullOrEmpty(p_kolumna.FieldName)) return null;
            string strWartosc = Convert.ToString(p_wartosc, System.Globalization.CultureInfo.InvariantCulture);
            if (strWartosc.Length == 0) return null;
            string strPole = "[" + p_kolumna.FieldName.Replace("]", "\\]") + "]";
            if (p_wartosc is bool) return string.Format("{0} = {1}", strPole, (bool)p_wartosc ? "true" : "false");
            if (!(p_wartosc is string) || p_kolumna.OptionsFilter.AutoFilterCondition == AutoFilterCondition.Equals)
                return p_wartosc is string ? string.Format("{0} = '{1}'", strPole, strWartosc.Replace("'", "''")) : string.Format("{0} = {1}", strPole, strWartosc);
            string strWzorzec = strWartosc.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]");
            if (p_kolumna.OptionsFilter.AutoFilterCondition == AutoFilterCondition.Contains && !strWzorzec.StartsWith("%")) strWzorzec = "%" + strWzorzec;
            if (!strWzorzec.EndsWith("%")) strWzorzec += "%";
            if (p_kolumna.ColumnType != typeof(string) && p_kolumna.ColumnType != typeof(object)) strPole = "Convert(" + strPole + ", 'System.String')";
            return string.Format("{0} LIKE '{1}'", strPole, strWzorzec);
        }

        /// <summary>Applies the view filter, the extra (search) filter and the filter row to the rows shown.</summary>
        public void ApplyColumnsFilter() { ApplyColumnsFilterEx(); }

        internal void ApplyColumnsFilterEx()
        {
            string strFiltr = ActiveFilterEnabled ? string.Join(" AND ", WarunkiFiltru().Select(w => "(" + w + ")")) : string.Empty;
            object zrodlo = DataSource;
            IBindingListView lista = zrodlo as IBindingListView ?? Lista as IBindingListView;
            if (zrodlo is DataTable) lista = ((DataTable)zrodlo).DefaultView;
            if (zrodlo is DataSet && GridControl != null && ((DataSet)zrodlo).Tables.Contains(GridControl.DataMember)) lista = ((DataSet)zrodlo).Tables[GridControl.DataMember].DefaultView;
            if (lista == null || !lista.SupportsFiltering) return;
            // The joined string goes to IBindingListView.Filter, so it is read in that list's
            // syntax (DataView row filter syntax for a DataTable, as WarunekKolumny writes its
            // LIKE and Convert terms), not in the DevExpress criteria language; a source that
            // cannot filter returns early above and keeps all its rows without any error.
            if (string.IsNullOrEmpty(strFiltr)) lista.RemoveFilter();
            else lista.Filter = strFiltr;
            if (ColumnFilterChanged != null) ColumnFilterChanged(this, EventArgs.Empty);
        }

        public void ClearColumnsFilter()
        {
            m_strFiltr = string.Empty;
            m_filtrWiersza.Clear();
            extraFilter = string.Empty;
            ApplyColumnsFilterEx();
            if (GridControl != null) GridControl.OdswiezWierszFiltru();
        }

        /// <summary>The search filter of a lookup's drop-down.</summary>
        internal void UstawFiltrWyszukiwania(string p_strFiltr)
        {
            extraFilter = p_strFiltr ?? string.Empty;
            ApplyColumnsFilterEx();
        }

        #endregion

        protected internal override void OnGridControlChanged(GridControl p_stara)
        {
            PodepnijMenedzera(null);
            m_iPoprzedni = GridControl.InvalidRowHandle;
            m_iLiczbaWierszy = -1;
            if (GridControl != null && Menedzer != null) m_iLiczbaWierszy = RowCount;
        }
    }
}
