/*
 * Wraps a NotifyGrid view and a BindingSource to drive a data-bound, editable grid whose columns,
 * validation, row creation and empty-row rules come from subclasses through abstract and virtual
 * members. The constructor attaches handlers to the view's events. When the view raises Load, the
 * columns from GridViewColumns are added, plus a delete button column when allowed. The
 * BindingSource is then bound to the view, subclass hooks run, and a first new row may be added.
 * Edits, new-row requests and deletions are checked against the columns that implement
 * INotifyGridColumn, collected by field name, and accepted changes are reported through
 * RowValueChanged and the other public events. Empty rows are found by applying EmptyLineFilter to
 * the DataTable behind the BindingSource, and Dispose releases the view, the BindingSource and the
 * column list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Kontrolki.ZALTARENGrid.ArgumentyZdarzen;
using Kontrolki.ZALTARENGrid.Komparatory;
using Kontrolki.ZALTARENGrid.WidokiGrida;

namespace Kontrolki.ZALTARENGrid
{
    /// <summary>
    /// Subclasses must supply GridViewColumns; the base AddNewRow returns null, EmptyLineFilter and
    /// ColumnNameChoosed are empty, and most hooks do nothing, so real behaviour comes from
    /// overrides.
    /// </summary>
    public abstract class NotifyGridController : IDisposable
    {
        /// <summary>
        /// Second gate for the delete button column: even with AllowDelete true, CanAddDeleteColumn
        /// refuses while this is false. Changing it later neither adds nor removes an existing
        /// column.
        /// </summary>
        private bool _allowAddDeleteButton = true;

        /// <summary>
        /// Column list taken from GridViewColumns when the view loads; it stays null until then, so
        /// column lookups return null before Load. Delete and choose columns are added to and
        /// removed from this same list.
        /// </summary>
        private List<GridColumn> _gridViewColumns;
        /// <summary>
        /// A fresh empty source from the single-argument constructor, replaced by the caller's
        /// source in the two-argument one; Dispose releases it either way.
        /// </summary>
        private readonly BindingSource _dataSource;
        /// <summary>
        /// Delete and choose columns are recognised by comparing GridColumn.Caption with these
        /// values, not by field name, both for lookups and for the duplicate checks.
        /// </summary>
        private readonly string ColumnDelete = NapisyKontrolek.Napis("Usuń");
        private readonly string ColumnChoose = NapisyKontrolek.Napis("Wybierz");
        protected NotifyGrid _gridView;

        private bool _chooseOnlyOne;

        /// <summary>
        /// Keyed by FieldName and rebuilt on each load from columns that implement
        /// INotifyGridColumn; a field without an entry always counts as valid.
        /// </summary>
        private IDictionary<string, INotifyGridColumn> _columnValidators;

        private bool _allowCellValidating;

        /// <summary>
        /// RowDeleting and RowDeleted receive the same argument object, built before removal;
        /// RowDeleted fires only when OnDeleteCurrentRow reports success.
        /// </summary>
        public event EventHandler<NotifyRowChangedEventArgs> RowDeleting;
        public event EventHandler RowDeleted;
        public event EventHandler CreateContextMenu;
        public event EventHandler<NotifyCellChangedEventArgs> RowValueChanged;
        public event EventHandler<NotifyCellChangedEventArgs> RowValueChanging;
        public event EventHandler<EventArgs<DataRow>> RowAdding;
        public event EventHandler<EventArgs<DataRow>> RowAdded;
        public event EventHandler GridEnter;

        #region Public properties

        /// <summary>
        /// Read once per load; the returned list object is stored, not copied, and later changed in
        /// place when delete or choose columns are added or removed. An empty list hides the view.
        /// </summary>
        protected abstract List<GridColumn> GridViewColumns { get; }

        /// <summary>
        /// Field name of the boolean selection column. With the empty default,
        /// ContainsSelectedValue throws, and so does every cell edit while ChooseOnlyOne is true.
        /// </summary>
        protected virtual string ColumnNameChoosed => string.Empty;

        /// <summary>
        /// True when the bound table has no rows or any row matches EmptyLineFilter. If no
        /// DataTable can be resolved (neither a DataTable nor a DataSet with a DataMember), the
        /// BindingSource item count is used instead, so a bound list with 0 items gives true.
        /// </summary>
        public virtual bool ContainsEmptyLinesOrNoRows
        {
            get
            {
                DataTable dataTable = null;
                if (_dataSource.DataSource is DataTable)
                {
                    dataTable = _dataSource.DataSource as DataTable;
                }
                else if (
                    _dataSource.DataSource is DataSet
                    && !string.IsNullOrEmpty(_dataSource.DataMember))
                {
                    dataTable =
                        (_dataSource.DataSource as DataSet).Tables[_dataSource.DataMember];
                }
                return (dataTable == null ? _dataSource.Count == 0 : dataTable.Rows.Count == 0) || ContainsEmptyLines;
            }
        }

        /// <summary>
        /// A DataTable.Select filter expression that matches rows counting as empty. The empty
        /// default turns off ContainsEmptyLines, the subtraction in NonEmptyRowCount and
        /// DeleteEmptyLines.
        /// </summary>
        protected virtual string EmptyLineFilter => string.Empty;

        /// <summary>
        /// When true, a delete started from the delete button first requires every column validator
        /// to accept the focused row.
        /// </summary>
        protected virtual bool ValidateRowBeforeDelete => true;

        #endregion
        #region Protected Properties

        protected bool AllowCellValidating
        {
            get
            {
                return _allowCellValidating;
            }
            set
            {
                // Detaches or attaches GridViewValidatingEditor, which routes to
                // ValidateEditorValue. This is separate from HandlerGridViewValidatingEditor,
                // which is always attached and calls OnValidateEditor.
                if (!value)
                {
                    _gridView.ValidatingEditor -= GridViewValidatingEditor;
                }
                else
                {
                    _gridView.ValidatingEditor += GridViewValidatingEditor;
                }
                _allowCellValidating = value;
            }
        }

        protected bool AllowQuickHideColumns
        {
            get
            {
                return _gridView.AllowQuickHideColumns;
            }
            set
            {
                _gridView.AllowQuickHideColumns = value;
            }
        }

        protected int FocusedRowHandle
        {
            get
            {
                return _gridView.FocusedRowHandle;
            }
            set
            {
                _gridView.FocusedRowHandle = value;
            }
        }

        /// <summary>
        /// Zwraca true, gdy w grid'zie znajduje się co najmniej jeden wiersz zaznaczony.
        /// </summary>
        protected bool ContainsSelectedValue
        {
            get
            {
                if (string.IsNullOrEmpty(ColumnNameChoosed))
                {
                    throw new Exception("Należy podać nazwę wybranej kolumny");
                }

                // Walks handles 0 to RowCount - 1 and stops at the first row whose choose cell
                // reads as true; GetCellValue turns null or DBNull into false.
                for (int i = 0; i < RowCount; i++)
                {
                    if (GetCellValue<bool>(ColumnNameChoosed, i))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        protected bool AllowSort
        {
            get
            {
                return _gridView.AllowSort;
            }
            set
            {
                _gridView.AllowSort = value;
            }
        }

        /// <summary>
        /// Maps to the view's IsGrouped state rather than to a permission flag.
        /// </summary>
        protected bool AllowGrouping
        {
            get
            {
                return _gridView.IsGrouped;
            }
            set
            {
                _gridView.IsGrouped = value;
            }
        }

        protected string FirstFocusedColumn
        {
            get
            {
                if (_gridView.FocusedColumn != null)
                {
                    return _gridView.FocusedColumn.FieldName;
                }
                return null;
            }
            set
            {
                // A field name with no matching column leaves the focused column unchanged.
                var column = GetColumnByFieldName(value);
                if (column == null)
                {
                    return;
                }
                _gridView.FocusedColumn = column;
            }
        }

        protected bool IsGridMultiSelect
        {
            get
            {
                return _gridView.IsMultiRowSelect;
            }
            set
            {
                _gridView.IsMultiRowSelect = value;
            }
        }

        protected bool ShowGridFilterRow
        {
            get
            {
                return _gridView.ShowFilterRow;
            }
            set
            {
                _gridView.ShowFilterRow = value;
            }
        }

        protected bool ShowGridFooter
        {
            get
            {
                return _gridView.ShowFooter;
            }
            set
            {
                _gridView.ShowFooter = value;
            }
        }

        protected bool ShowIndicator
        {
            get
            {
                return _gridView.ShowIndicator;
            }
            set
            {
                _gridView.ShowIndicator = value;
            }
        }

        protected BindingSource DataSource => _dataSource;

        #endregion
        #region Public Properties

        public bool IsLastRow => _gridView.IsLastRow;

        public NotifyGrid View => _gridView;

        public string Description
        {
            get
            {
                return _gridView.Caption;
            }
            set
            {
                _gridView.Caption = value;
            }
        }

        public bool ChooseOnlyOne
        {
            get
            {
                return _chooseOnlyOne;
            }
            set
            {
                _chooseOnlyOne = value;
            }
        }

        public bool ContainsEmptyLines
        {
            get
            {
                if (_dataSource == null)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(EmptyLineFilter))
                {
                    return false;
                }

                DataTable dataTable = null;

                if (_dataSource.DataSource is DataTable)
                {
                    dataTable = _dataSource.DataSource as DataTable;
                }
                else if (
                    _dataSource.DataSource is DataSet
                    && !string.IsNullOrEmpty(_dataSource.DataMember))
                {
                    dataTable =
                        (_dataSource.DataSource as DataSet).Tables[_dataSource.DataMember];
                }

                if (dataTable == null)
                {
                    return false;
                }

                DataRow[] drs = dataTable.Select(EmptyLineFilter);

                if (drs == null || drs.Length == 0)
                {
                    return false;
                }

                return true;
            }
        }

        public BaseView FocusedView
        {
            get
            {
                return _gridView.FocusedView;
            }
            set
            {
                _gridView.FocusedView = value;
            }
        }

        public bool AutoGenerateColumns
        {
            get
            {
                return _gridView.AutoGenerateColumns;
            }
            set
            {
                _gridView.AutoGenerateColumns = value;
            }
        }

        public bool AllowDelete
        {
            get
            {
                return _gridView.AllowDelete;
            }
            set
            {
                // The view's flag is set first because AddDeleteColumn checks AllowDelete again
                // before building the button column.
                _gridView.AllowDelete = value;
                if (value)
                {
                    AddDeleteColumn();
                }
                else
                {
                    RemoveDeleteColumn();
                }
            }
        }

        public bool AllowEdit
        {
            get
            {
                return _gridView.AllowEdit;
            }
            set
            {
                _gridView.AllowEdit = value;
                if (_gridView.AllowEdit)
                {
                    // After editing is enabled on an empty source, one row is added so there is a
                    // row to type into. This is skipped when adding is off or an empty line
                    // already exists; the base AddNewRow adds nothing.
                    if (value && (
                        _dataSource != null
                        && _dataSource.Count == 0
                        && AllowAddRows
                        && !ContainsEmptyLines))
                    {
                        AddNewRow();
                    }
                }
            }
        }

        public bool AllowAddRows
        {
            get
            {
                return _gridView.AllowAddRows;
            }
            set
            {
                _gridView.AllowAddRows = value;
            }
        }

        public string Filter
        {
            get
            {
                return NotifyDataSource == null ? string.Empty : NotifyDataSource.Filter;
            }
            set
            {
                if (NotifyDataSource == null)
                {
                    return;
                }
                // Filters the bound source, then lets the subclass reposition the current row
                // through SetRowPosition; with no bound source the assignment is ignored.
                NotifyDataSource.Filter = value;
                SetRowPosition();
            }
        }

        public BindingSource NotifyDataSource => _gridView.NotifyBindingSource;

        public int RowCount => _gridView.RowCount;

        /// <summary>
        /// Subtracts the table rows matching EmptyLineFilter from the view's RowCount: 10 rows with
        /// 2 empty gives 8. Without a filter or a resolvable DataTable the full RowCount is
        /// returned.
        /// </summary>
        public int NonEmptyRowCount
        {
            get
            {
                if (_dataSource == null || string.IsNullOrEmpty(EmptyLineFilter))
                {
                    return RowCount;
                }
                var dt = GetGridDataTable();
                if (dt == null)
                {
                    return RowCount;
                }
                var rows = dt.Select(EmptyLineFilter);

                return RowCount - (rows == null ? 0 : rows.Length);
            }
        }

        public bool IgnoreHandlerGridControlEnter
        {
            get => _ignoreHandlerGridControlEnter;
            set
            {
                _ignoreHandlerGridControlEnter = value;
                // The value is pushed to the view as well, so both hold the same setting.
                if (_gridView != null)
                {
                    _gridView.IgnoreHandlerGridControlEnter = _ignoreHandlerGridControlEnter;
                }
            }
        }


        protected bool AllowAddDeleteButton
        {
            get
            {
                return _allowAddDeleteButton;
            }
            set
            {
                _allowAddDeleteButton = value;
            }
        }
        #endregion

        #region Constructors

        private bool _ignoreHandlerGridControlEnter;
        
        /// <summary>
        /// Chains to the single-argument constructor, which attaches HandlerGridViewLoad first.
        /// Handler_gridView_Load is added after it, so on Load the columns and binding are set up
        /// before OnGridViewLoaded runs. Only this constructor attaches that second handler.
        /// </summary>
        protected NotifyGridController(BindingSource dataSource, NotifyGrid gridView) : this(gridView)
        {
            // Replaces the BindingSource created by the chained constructor; the caller's source
            // is then disposed together with this controller.
            _dataSource = dataSource;
            gridView.Load += Handler_gridView_Load;
        }

        protected NotifyGridController(NotifyGrid gridView)
        {
            // _gridView must be assigned before InitializeEventHandlers and the property setters
            // below, since all of them go through it.
            if ((_gridView = gridView) == null)
            {
                throw new ArgumentNullException("Komponent prezentacji widoku nie może być null");
            }
            _dataSource = new BindingSource();
            _gridView = gridView;
            _columnValidators = new Dictionary<string, INotifyGridColumn>();
            InitializeEventHandlers();

            // Columns come only from GridViewColumns, so automatic generation from the bound
            // source is turned off.
            AutoGenerateColumns = false;
            AllowQuickHideColumns = false;
        }

        #endregion

        #region Event handlers

        private void Handler_gridView_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        private void Handler_gridView_Load(object sender, EventArgs e)
        {
            OnGridViewLoaded();
        }

        private void Handler_gridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            OnShowingEditor(sender, e);
        }

        private void HandlerGridViewCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            OnCellValueChanging(e);
            // After the subclass hook, editing the choose column in single-choice mode clears the
            // choose cell in every other row. Example: rows 0 to 3 with focus on row 2; ticking
            // row 2 sets rows 0, 1 and 3 to false.
            if (ChooseOnlyOne)
            {
                if (string.IsNullOrEmpty(ColumnNameChoosed))
                {
                    throw new Exception("Brak podanej nazwy kolumny, która przechowuje informacje o zaznaczaniu (ColumnNameChoosed)");
                }
                if (e.Column.FieldName.Equals(ColumnNameChoosed))
                {
                    ClearSelection();
                }
            }
        }

        private void HandlerGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            OnCustomDrawCell(e);
        }

        private void HandlerGridViewCustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            // Each footer cell's horizontal alignment comes from GetFooterAlignment for its field
            // name.
            e.Appearance.TextOptions.HAlignment = GetFooterAlignment(e.Column.FieldName);
        }

        private void HandlerGridViewCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            var info = e.Info as GridGroupRowInfo;
            if (info == null)
            {
                return;
            }
            CustomDrawGroupRow(info);
        }

        private void HandlerGridViewEnter(object sender, EventArgs e)
        {
            if (GridEnter != null)
            {
                GridEnter(sender, e);
            }
        }

        private void HandlerGridViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Negative handles, which DevExpress uses for group rows and other non-data rows, are
            // ignored, as are changes while binding is suspended. UpdateOnRowChanged therefore
            // only sees data rows.
            if (e.FocusedRowHandle >= 0 && NotifyDataSource != null && !NotifyDataSource.IsBindingSuspended)
            {
                UpdateOnRowChanged(e.FocusedRowHandle, e.PrevFocusedRowHandle);
            }
        }

        private void HandlerGridViewHiddenEditor(object sender, EventArgs e)
        {
            OnGridViewHiddenEditor();
        }

        private void HandlerGridViewLoad(object sender, EventArgs e)
        {
            // The order matters. Columns are built before binding, OnGridViewInitialized sees the
            // columns before any data is attached, and the context menu hooks run after binding.
            InitalizeGridView();
            OnGridViewInitialized();
            // Binding to the view happens only here, at Load, not in the constructor.
            _gridView.NotifyBindingSource = _dataSource;
            OnNotifyDataSourceSet();
            OnContextMenuCreating();
            if (CreateContextMenu != null)
            {
                CreateContextMenu(this, e);
            }
            // Only an editable view with row adding on gets an initial new row, and only when no
            // empty line already exists.
            if (!AllowEdit)
            {
                return;
            }
            if (AllowAddRows && !ContainsEmptyLines)
            {
                AddNewRow();
            }
        }

        private void HandlerGridViewMouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(sender, e);
        }

        private void HandlerGridViewNewRowNeeded(object sender, NotifyCancelEventArgs e)
        {
            mOnHandlerGridViewNewRowNeeded(sender, e);
        }

        private void HandlerGridViewNotifyCellValueChanged(object sender, NotifyCellChangedEventArgs e)
        {
            // A rejected value sets Cancel and returns, so no dependent columns update and nothing
            // is committed.
            e.Cancel = !IsCellValueValid(e.SourceColumnName, e.RowHandle);
            if (e.Cancel)
            {
                return;
            }
            // Dependent columns are updated first. EndEdit then commits the pending edit of the
            // current item to the underlying source, and only after that are subscribers notified.
            UpdateNotifyColumns(e.SourceColumnName, e.CurrentRow);
            _dataSource.EndEdit();
            if (RowValueChanged != null)
            {
                RowValueChanged(this, e);
            }
        }

        private void HandlerGridViewNotifyCellValueChanging(object sender, NotifyCellChangedEventArgs e)
        {
            if (RowValueChanging != null)
            {
                RowValueChanging(this, e);
            }
        }

        private void HandlerGridViewRowCountChanged(object sender, EventArgs e)
        {
            UpdateRowCountChanged();
        }

        private void HandlerGridViewShownEditor(object sender, EventArgs e)
        {
            OnGridViewShownEditor();
        }

        private void HandlerGridViewValidateCell(object sender, NotifyCellChangedEventArgs e)
        {
            // Cell validation applies only while editing is allowed; a read-only view never
            // cancels.
            if (AllowEdit)
            {
                e.Cancel = !IsCellValueValid(e.SourceColumnName, e.RowHandle);
            }
        }

        private void HandlerGridViewValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            OnValidateEditor(e, _gridView.FocusedColumn);
        }

        private void HandlerRemoveRowEventHandler(object sender, EventArgs arg)
        {
            mOnHandlerRemoveRowEventHandler(sender, arg);
        }

        #endregion


        #region Public methods


        /// <summary>
        /// The base version adds nothing and returns null. The AllowEdit setter, the Load handler,
        /// the new-row path and the delete path all rely on overrides to create the row.
        /// </summary>
        public virtual DataRow AddNewRow()
        {
            return null;
        }

        protected virtual void CustomDrawGroupRow(GridGroupRowInfo info)
        {
            
        }

        public virtual void DeleteEmptyLines()
        {
            // Removes empty lines and also accepts every pending change of the table.
            this.DeleteEmptyLines(true);
        }

        protected virtual HorzAlignment GetFooterAlignment(string fieldName)
        {
            // Far alignment is used for every footer column unless an override chooses otherwise.
            return HorzAlignment.Far;
        }

        #region Protected methods

        protected virtual void mOnHandlerGridViewNewRowNeeded(object sender, NotifyCancelEventArgs e)
        {
            // The first validator that rejects e.RowHandle cancels the request and ends the loop.
            foreach (var validator in _columnValidators.Values)
            {
                if (!validator.IsValid(e.RowHandle))
                {
                    e.Cancel = true;
                    break;
                }
            }

            // A cancelled request, or a view that disallows editing or adding, returns before any
            // row is added.
            if (e.Cancel || !AllowEdit || !AllowAddRows)
            {
                return;
            }

            // RowValueChanged is raised with the empty argument, which names no column, and only
            // after a row was added.
            if (PelneDodanieNowegoWiersza())
            {
                if (RowValueChanged != null)
                {
                    RowValueChanged(this, NotifyCellChangedEventArgs.Empty);
                }
            }
        }

        protected virtual bool PelneDodanieNowegoWiersza()
        {
            if (!AllowEdit || !AllowAddRows)
            {
                return false;
            }

            // RowAdding receives the DataRow of the current item, or null when there is none.
            // Current must be a DataRowView, otherwise the cast throws.
            if (RowAdding != null)
            {
                DataRow CurrentRow = null;
                DataRowView DataRowViewObj = (DataRowView)NotifyDataSource.Current;
                if (DataRowViewObj != null)
                {
                    CurrentRow = DataRowViewObj.Row;
                }

                RowAdding(this, new EventArgs<DataRow>(CurrentRow));
            }
            
            // The new row, which may be null from the base AddNewRow, is passed on to RowAdded.
            DataRow NewRowDataRow = AddNewRow();

            if (RowAdded != null)
            {
                RowAdded(this, new EventArgs<DataRow>(NewRowDataRow));
            }
            return true;
        }

        protected virtual void mOnHandlerRemoveRowEventHandler(object sender, EventArgs arg)
        {
            if (ValidateRowBeforeDelete)
            {
                // Every validator is run against the focused row without stopping early, and any
                // rejection cancels the delete.
                bool crit = true;
                foreach (var validator in _columnValidators.Values)
                {
                    if (!validator.IsValid(_gridView.FocusedRowHandle))
                    {
                        crit = false;
                    }
                }

                if (!crit)
                {
                    return;
                }
            }


            DeleteRow();

            // If the source is empty after the delete and adding is allowed, a fresh row is added
            // so the view does not stay without rows.
            if (NotifyDataSource.Count == 0 && AllowAddRows)
            {
                AddNewRow();
            }
        }

        protected virtual void mSetEditable(bool isEditable)
        {
            // AllowAddRows is set before AllowEdit so the setter's check for adding a first row
            // sees the new value. AllowDelete then adds or removes the delete button column.
            AllowAddRows = isEditable;
            AllowEdit = isEditable;
            AllowDelete = isEditable;
        }

        protected virtual void OnCellValueChanging(CellValueChangedEventArgs e)
        {
        }

        protected virtual void OnContextMenuCreating()
        {
        }

        protected virtual void OnCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
        }

        protected virtual bool OnDeleteCurrentRow()
        {
            // Removes the current item and commits, then returns true so RowDeleted is raised. An
            // override returning false suppresses RowDeleted, but OnRowDeleted still runs.
            _dataSource.RemoveCurrent();
            _dataSource.EndEdit();
            return true;
        }

        protected virtual void OnCustomSummaryCalculate(CustomSummaryEventArgs e)
        {
        }

        protected virtual void OnGridColumnAdded(GridColumn column)
        {
        }

        protected virtual void OnGridColumnAdding(GridColumn column)
        {
        }

        protected virtual void OnGridViewHiddenEditor()
        {
        }

        protected virtual void OnGridViewInitialized()
        {
        }

        protected virtual void OnGridViewLoaded()
        {
        }

        protected virtual void OnGridViewShownEditor()
        {
        }

        protected virtual void OnKeyDown(KeyEventArgs e)
        {
        }

        protected virtual void OnMouseDown(object sender, MouseEventArgs e)
        {
        }

        protected virtual void OnNotifyDataSourceSet()
        {
        }

        protected virtual void OnRowDeleted()
        {
        }

        protected virtual void OnRowDeleting(NotifyRowChangedEventArgs e)
        {
        }

        protected virtual void OnShowingEditor(object sender, CancelEventArgs e)
        {
        }

        protected virtual void OnValidateEditor(BaseContainerValidateEditorEventArgs e, GridColumn focusedColumn)
        {
        }

        public virtual void SetRowPosition()
        {
        }

        public virtual void UpdateNotifyColumns(string sourceColumn, object currentRow)
        {
        }

        protected virtual void UpdateOnRowChanged(int rowHandle, int previousRowHandle)
        {
        }

        protected virtual void UpdateRowCountChanged()
        {
        }

        public virtual bool Validate()
        {
            // The base version always reports the grid as valid.
            return true;
        }
        

        protected virtual void ValidateEditorValue(BaseContainerValidateEditorEventArgs e, GridColumn validateColumn)
        {
        }

        #endregion

        public void AddDetailView(string relationName, BaseView view)
        {
            _gridView.AddDetailView(relationName, view);
        }

        public void CollapsAllDetails()
        {
            _gridView.CollapseAllDetails();
        }

        /// <summary>
        /// Usuwa puste wiersze z DataTable i jeżeli bAccept jest true to zatwierdza zmiany
        /// </summary>
        public void DeleteEmptyLines(bool bAcceptChanges)
        {
            // Needs both a filter and a resolvable DataTable; otherwise nothing is removed.
            if (_dataSource == null || string.IsNullOrEmpty(EmptyLineFilter))
            {
                return;
            }

            DataTable dt = GetGridDataTable();
            if (dt == null)
            {
                return;
            }

            // DataTable.Select returns only current rows by default, so rows already marked
            // deleted are normally not matched. The RowState check skips them as well.
            DataRow[] drs = dt.Select(EmptyLineFilter);

            if (drs == null || drs.Length == 0)
            {
                return;
            }

            foreach (DataRow dr in drs)
            {
                if (dr != null && dr.RowState != DataRowState.Deleted)
                {
                    try
                    {
                        // Rows.Remove takes the row out of the table entirely rather than marking
                        // it deleted. A failure on one row is ignored, so the remaining rows are
                        // still removed.
                        dt.Rows.Remove(dr);
                    }
                    catch
                    {
                    }
                }
            }
            if (bAcceptChanges)
            {
                // AcceptChanges commits every pending change in the table, not only these
                // removals.
                dt.AcceptChanges();
            }
        }

        /// <summary>
        /// Funckja odpowiedzialna za powiększanie towarzyszącego wiersza grida. Znaczniki to rowHandle - wiersz aktualny, a relationIndex to indeks towarzyszącego grida
        /// </summary>
        public void ExpandMasterRow(int rowHandle, int relationIndex)
        {
            _gridView.ExpandMasterRow(rowHandle, relationIndex);
        }

        #region Public virtual methods

        public DataTable GetGridDataTable()
        {
            // Resolves the table behind the BindingSource: a bound DataTable directly, or the
            // DataMember table of a bound DataSet. Anything else gives null.
            DataTable dataSource = _dataSource.DataSource as DataTable;
            if (dataSource != null)
            {
                return dataSource;
            }
            else if (!string.IsNullOrEmpty(_dataSource.DataMember))
            {
                DataSet ds = _dataSource.DataSource as DataSet;
                if (ds != null)
                {
                    return ds.Tables[_dataSource.DataMember];
                }
            }
            return null;
        }

        public T GetSourceTable<T>() where T : DataTable
        {
            if (_dataSource == null)
            {
                throw new ArgumentException("There is no DataSource in controller");
            }
            // Without a DataMember the source itself is cast to T, giving null if it is not a T.
            // With a DataMember the source must be a DataSet, or the cast throws
            // InvalidCastException.
            if (string.IsNullOrEmpty(_dataSource.DataMember))
            {
                return _dataSource.DataSource as T;
            }
            else
            {
                return ((DataSet)_dataSource.DataSource).Tables[_dataSource.DataMember] as T;
            }
        }

        public T GetSourceTable<T>(string tableName) where T : DataTable
        {
            if (_dataSource == null)
            {
                throw new ArgumentException("There is no DataSource in controller");
            }

            // Always treats the source as a DataSet and ignores DataMember; an unknown table name
            // gives null.
            return ((DataSet)_dataSource.DataSource).Tables[tableName] as T;
        }

        public void HideEditor()
        {
            _gridView.HideEditor();
        }


        public virtual void SetEditable(bool isEditable)
        {
            mSetEditable(isEditable);
        }

        public void SetFocusOnFirstRow()
        {
            // Focuses handle 0, the first row.
            _gridView.SetRowFocused(0);
        }

        #endregion


        #region Protected methods

        protected MenuItem AddContextMenuItem(string caption, EventHandler handlerOnClick)
        {
            return _gridView.AddMenuItem(caption, handlerOnClick);
        }

        protected void ClearSelection()
        {
            // Has no effect unless ChooseOnlyOne is on.
            if (!ChooseOnlyOne)
            {
                return;
            }
            // Sets the choose cell to false for handles 0 to RowCount - 1, except the focused
            // handle.
            for (int i = 0; i < RowCount; i++)
            {
                if (!i.Equals(FocusedRowHandle))
                {
                    SetRowCellValue(ColumnNameChoosed, i, false);
                }
            }
        }

        protected T GetCellValue<T>(string fieldName, int rowHandle)
        {
            // Returns default(T) when the field has no column in the controller's list or the
            // focused view is not a GridView. The value is read from FocusedView, which need not
            // be _gridView itself.
            var column = GetColumnByFieldName(fieldName);
            if (column == null)
            {
                return default(T);
            }

            var gridView = FocusedView as GridView;
            if (gridView == null)
            {
                return default(T);
            }

            // A negative rowHandle means the focused row, so -1 reads the current row's cell.
            int handle = rowHandle < 0 ? gridView.FocusedRowHandle : rowHandle;
            object result = gridView.GetRowCellValue(handle, fieldName);

            if (result == null || result == DBNull.Value)
            {
                return default(T);
            }
            // A value that cannot be cast to T yields true when T is bool and default(T)
            // otherwise. For example, a cell holding the int 1 read as bool returns true.
            try
            {
                return (T)result;
            }
            catch (Exception)
            {
                if (default(T) is bool)
                {
                    result = true;
                    return (T)result;
                }
            }
            return default(T);
        }

        protected GridColumn GetColumnByFieldName(string fieldName)
        {
            if (_gridViewColumns == null)
            {
                return null;
            }
            // The first column with an exactly equal FieldName wins.
            foreach (GridColumn column in _gridViewColumns)
            {
                if (column.FieldName == fieldName)
                {
                    return column;
                }
            }

            // If no column has the field DSL_CenaBonowaniaBrutto, the column with the field
            // DSL_CenaBonowaniaNetto is returned in its place.
            if (fieldName == "DSL_CenaBonowaniaBrutto")
            {
                foreach (GridColumn column in _gridViewColumns)
                {
                    if (column.FieldName == "DSL_CenaBonowaniaNetto")
                    {
                        return column;
                    }
                }
            }

            return null;
        }

        protected DataRow GetDataRow(int rowHandle)
        {
            return _gridView.GetDataRow(rowHandle);
        }

        protected GridColumn GetDeleteColumn()
        {
            if (_gridViewColumns == null || _gridViewColumns.Count == 0)
            {
                return null;
            }

            GridColumn deleteCol = null;
            // Matches by caption and returns the first column found.
            foreach (GridColumn gridColumn in _gridViewColumns)
            {
                if (gridColumn.Caption == ColumnDelete)
                {
                    deleteCol = gridColumn;
                    break;
                }
            }
            return deleteCol;
        }

        protected GridColumn GetChooseColumn()
        {
            if (_gridViewColumns == null || _gridViewColumns.Count == 0)
            {
                return null;
            }

            GridColumn chooseCol = null;
            foreach (GridColumn gridColumn in _gridViewColumns)
            {
                if (gridColumn.Caption == ColumnChoose)
                {
                    chooseCol = gridColumn;
                    break;
                }
            }
            return chooseCol;
        }

        /// <summary>
        /// Returns first GridColumn with VisibleIndex greater than column VisibleIndex which has FieldName == sourceColumn;
        /// </summary>
        /// <param name="sourceColumn">FieldName of column to find.</param>
        protected GridColumn GetNextColumn(string sourceColumn)
        {
            // Sorts the shared column list in place with GridColumnComparer, so every later user
            // of _gridViewColumns sees the new order. The list exists only after Load.
            _gridViewColumns.Sort(new GridColumnComparer());

            for (int i = 0; i < _gridViewColumns.Count; i++)
            {
                // The neighbour must have a positive VisibleIndex. A neighbour at index 0 or
                // hidden at -1 gives null, as does a source column that is last in the list.
                if (_gridViewColumns[i].FieldName == sourceColumn
                    && (i + 1) < _gridViewColumns.Count
                    && _gridViewColumns[i + 1].VisibleIndex > 0)
                {
                    return _gridViewColumns[i + 1];
                }
            }
            return null;
        }

        protected void OpenPopUpEditor(string fieldName)
        {
            _gridView.OpenPopUpEditor(fieldName);
        }

        protected void RefreshData()
        {
            _gridView.RefreshData();
        }

        protected void RemoveSortedColumns()
        {
            _gridView.RemoveSortedColumns();
        }

        protected void SetColumnEditable(GridColumn column, bool isEditable)
        {
            // A null column is ignored.
            if (column == null)
            {
                return;
            }

            // Editing, read-only and focus are set together, so a locked column can be neither
            // edited nor focused.
            column.OptionsColumn.AllowEdit = isEditable;
            column.OptionsColumn.ReadOnly = !isEditable;
            column.OptionsColumn.AllowFocus = isEditable;
        }

        protected void SetColumnEditable(string fieldName, bool isEditable)
        {
            // An unknown field name is ignored.
            var column = GetColumnByFieldName(fieldName);
            if (column != null)
            {
                SetColumnEditable(column, isEditable);
            }
        }

        protected void SetColumnVisibility(string fieldName, bool isVisible)
        {
            var column = GetColumnByFieldName(fieldName);
            if (column != null)
            {
                SetColumnVisibility(column, isVisible);
            }
        }

        protected void SetColumnVisibility(GridColumn column, bool isVisible)
        {
            // Hiding sets VisibleIndex to -1; showing keeps the current VisibleIndex. This
            // overload does not check for a null column.
            column.VisibleIndex = isVisible ? column.VisibleIndex : -1;
            column.Visible = isVisible;
        }

        protected void SetRowCellValue(string fieldName, int rowHandle, object value)
        {
            _gridView.SetRowCellValue(rowHandle, fieldName, value);
        }

        protected void UpdateSummaryColumns()
        {
            _gridView.UpdateSummaryColumns();
        }

        #endregion

        #endregion

        #region Private methods

        private void AddDeleteColumn()
        {
            // Skipped unless both AllowDelete and CanAddDeleteColumn allow it; the latter also
            // prevents a second delete column.
            if (!AllowDelete || !CanAddDeleteColumn())
            {
                return;
            }

            // The builder receives the caption ColumnDelete, which later lookups depend on, the
            // view's current ColumnCount, and HandlerRemoveRowEventHandler, the entry point of the
            // validated delete path.
            GridColumn deleteColumn = BudowniczyKolumn.BudujKolumnePrzycisku(
                ColumnDelete,
                _gridView.ColumnCount,
                HandlerRemoveRowEventHandler,
                ButtonPredefines.Down,
                50,
                false);

            deleteColumn.OptionsColumn.AllowFocus = true;

            // Added to both the controller's list and the view, so caption lookups and the view
            // stay in step.
            _gridViewColumns.Add(deleteColumn);
            _gridView.AddColumn(deleteColumn);
        }

        private bool CanAddDeleteColumn()
        {
            // Refuses when the flag is off, when the columns are not loaded or the list is empty,
            // and when a delete column already exists.
            if (!_allowAddDeleteButton)
            {
                return false;
            }
            if (_gridViewColumns == null || _gridViewColumns.Count == 0)
            {
                return false;
            }

            foreach (GridColumn gridColumn in _gridViewColumns)
            {
                if (gridColumn.Caption == ColumnDelete)
                {
                    return false;
                }
            }
            return true;
        }

        private bool CanAddChooseColumn()
        {
            if (_gridViewColumns == null || _gridViewColumns.Count == 0)
            {
                return false;
            }

            foreach (GridColumn gridColumn in _gridViewColumns)
            {
                if (gridColumn.Caption == ColumnChoose)
                {
                    return false;
                }
            }
            return true;
        }

        private void DeleteRow()
        {
            // The argument captures the focused handle and current item before anything is
            // removed, so handlers of both events see the deleted row's data. Nothing is read back
            // from it, so a RowDeleting handler cannot stop the delete.
            var argument = new NotifyRowChangedEventArgs(_gridView.FocusedRowHandle, _gridView.NotifyBindingSource.Current);
            OnRowDeleting(argument);
            if (RowDeleting != null)
            {
                RowDeleting(this, argument);
            }

            var result = OnDeleteCurrentRow();

            // OnRowDeleted runs whatever OnDeleteCurrentRow returned; only the public event
            // depends on the result.
            OnRowDeleted();
            if (result && RowDeleted != null)
            {
                RowDeleted(this, argument);
            }
        }

        private void GridViewValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            ValidateEditorValue(e, _gridView.FocusedColumn);
        }

        private void InitalizeGridView()
        {
            // A view that allows deleting is made editable first, and this goes through the
            // AllowEdit setter.
            if (!AllowEdit && AllowDelete)
            {
                AllowEdit = true;
            }
            // Rebuilt on every load so a repeated load keeps no old entries. Two validating
            // columns with the same FieldName make Dictionary.Add throw ArgumentException.
            _columnValidators = new Dictionary<string, INotifyGridColumn>();

            _gridViewColumns = GridViewColumns;
            if (_gridViewColumns.Count == 0)
            {
                _gridView.Hide();
                return;
            }
            foreach (GridColumn item in _gridViewColumns)
            {
                if (item is INotifyGridColumn)
                {
                    _columnValidators.Add(item.FieldName, ((INotifyGridColumn)item));
                }

                // Each column is wrapped by the adding and added hooks, so subclasses can adjust
                // it before and after it joins the view.
                this.OnGridColumnAdding(item);
                _gridView.AddColumn(item);
                this.OnGridColumnAdded(item);
            }

            // The delete column is added after the subclass's columns.
            AddDeleteColumn();
        }

        private void _gridView_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            OnCustomSummaryCalculate(e);
        }

        private void InitializeEventHandlers()
        {
            // All handlers are attached once, from the constructor; none are detached in this
            // class.
            _gridView.Load += this.HandlerGridViewLoad;
            _gridView.NotifyCellValueChanged += HandlerGridViewNotifyCellValueChanged;
            _gridView.NotifyCellValueChanging += HandlerGridViewNotifyCellValueChanging;
            _gridView.ValidateCell += HandlerGridViewValidateCell;
            _gridView.ValidatingEditor += HandlerGridViewValidatingEditor;
            _gridView.NewRowNeeded += HandlerGridViewNewRowNeeded;
            _gridView.FocusedRowChanged += HandlerGridViewFocusedRowChanged;
            _gridView.CustomDrawFooterCell += HandlerGridViewCustomDrawFooterCell;
            _gridView.CellValueChanging += HandlerGridViewCellValueChanging;
            _gridView.CustomDrawGroupRow += HandlerGridViewCustomDrawGroupRow;
            _gridView.ShownEditor += HandlerGridViewShownEditor;
            _gridView.NotifyShowingEditor += Handler_gridView_ShowingEditor;
            _gridView.HiddenEditor += HandlerGridViewHiddenEditor;
            _gridView.NewCustomDrawCell += HandlerGridViewCustomDrawCell;
            _gridView.Enter += HandlerGridViewEnter;
            _gridView.MouseDown += HandlerGridViewMouseDown;
            _gridView.KeyDown += Handler_gridView_KeyDown;
            _gridView.RowCountChanged += HandlerGridViewRowCountChanged;
            _gridView.CustomSummaryCalculate += _gridView_CustomSummaryCalculate;
            
            _gridView.PrzedWyswietleniemMenuKontekstowego += PrzedWyswietleniemMenuKontekstowego;
        }

        /// <summary>
        /// Runs before the view shows its context menu; the base version does nothing.
        /// </summary>
        public virtual void PrzedWyswietleniemMenuKontekstowego(object sender, EventArgs e)
        {
            
        }

        private bool IsCellValueValid(string sourceColumn, int rowHandle)
        {
            // A column without a validator always passes.
            return !_columnValidators.ContainsKey(sourceColumn) || (_columnValidators[sourceColumn].IsValid(rowHandle));
        }

        private void RemoveDeleteColumn()
        {
            // Removes the column from both the list and the view; nothing happens when no delete
            // column exists.
            GridColumn deleteColumn = GetDeleteColumn();
            if (deleteColumn == null)
            {
                return;
            }
            _gridViewColumns.Remove(deleteColumn);
            _gridView.RemoveColumn(deleteColumn);
        }

        public void AddChooseColumn(string strNazwaPolaWybrany, int iPozycjaKolumny)
        {
            // Allows only one choose column, and none before the columns are loaded. Its caption
            // comes from the same text as ColumnChoose, so GetChooseColumn and RemoveChooseColumn
            // can find it.
            if (!CanAddChooseColumn())
            {
                return;
            }

            GridColumn chooseColumn = BudowniczyKolumn.BudujKolumneZaznaczenie(
                NapisyKontrolek.Napis("Wybierz"),
                strNazwaPolaWybrany,
                iPozycjaKolumny,
                false);

            chooseColumn.OptionsColumn.AllowFocus = true;

            _gridViewColumns.Add(chooseColumn);
            _gridView.AddColumn(chooseColumn);
        }

        public void RemoveChooseColumn()
        {
            GridColumn chooseColumn = GetChooseColumn();
            if (chooseColumn == null)
            {
                return;
            }
            _gridViewColumns.Remove(chooseColumn);
            _gridView.RemoveColumn(chooseColumn);
        }

        #endregion

        #region IDisposable Members

        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // Disposes the BindingSource (including one passed to the constructor), the view and
            // every column in the list, once. Later calls do nothing because disposedValue is set.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    _dataSource.Dispose();
                    _gridView.Dispose();
                    if (_gridViewColumns != null)
                    {
                        foreach (GridColumn column in _gridViewColumns)
                        {
                            column.Dispose();
                        }
                    }
                }
            }
            this.disposedValue = true;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        #endregion
    }
}
