/*
 * Wraps a DevExpress GridControl with a single GridView in a user control and turns the view's
 * editing and mouse events into its own notifications. A cell edit goes from the view's
 * CellValueChanged through one shared argument object to ValidateCell, then
 * NotifyCellValueChanged, then, when rows may be added and the last row changed, to NewRowNeeded.
 * A Cancel at any stage stops the later ones. Most properties read and write the view's options
 * directly and keep no state of their own. The add-row, delete and grouping flags and the binding
 * source are held in fields. Columns appear only through AddColumn unless automatic column
 * generation is switched on, and a right click shows a menu only after items have been added.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Kontrolki.ZALTARENGrid.ArgumentyZdarzen;

namespace Kontrolki.ZALTARENGrid.WidokiGrida
{
    /// <summary>
    /// Siatka edycyjna sterowana przez NotifyGridController: siatka z jednym widokiem, źródło
    /// danych NotifyBindingSource, zdarzenia zmiany komórki (ValidateCell, potem
    /// NotifyCellValueChanged), prośba o nowy wiersz po zmianie ostatniego wiersza
    /// (NewRowNeeded) i menu kontekstowe pod prawym przyciskiem myszy.
    /// </summary>
    [ToolboxItem(true)]
    public class NotifyGrid : UserControl
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so every property and forwarded
        /// event always refers to this same grid and view.
        /// </summary>
        private readonly GridControl m_grid;
        private readonly GridView m_widok;
        /// <summary>
        /// Shared by AddMenuItem, which fills it, and HandlerMouseUp, which shows it; it stays
        /// hidden while it has no items.
        /// </summary>
        private readonly ContextMenu m_menu = new ContextMenu();
        private BindingSource m_bsZrodlo;
        private bool m_bAllowDelete;
        private bool m_bAllowAddRows;
        /// <summary>
        /// Kept in step with the view's ShowGroupPanel by the IsGrouped setter; both start out
        /// false.
        /// </summary>
        private bool m_bIsGrouped;

        public event EventHandler<NotifyCellChangedEventArgs> NotifyCellValueChanged;
        public event EventHandler<NotifyCellChangedEventArgs> NotifyCellValueChanging;
        /// <summary>
        /// Raised before NotifyCellValueChanged with the same argument object; a subscriber that
        /// sets Cancel stops the change notification and the new-row request.
        /// </summary>
        public event EventHandler<NotifyCellChangedEventArgs> ValidateCell;
        /// <summary>
        /// The argument carries the handle of the edited last row, not of a row to be created.
        /// </summary>
        public event EventHandler<NotifyCancelEventArgs> NewRowNeeded;
        public event CancelEventHandler NotifyShowingEditor;
        public event EventHandler PrzedWyswietleniemMenuKontekstowego;

        public NotifyGrid()
        {
            m_grid = new GridControl();
            m_widok = new GridView(m_grid);
            m_grid.MainView = m_widok;
            m_grid.Dock = DockStyle.Fill;
            // Hides the group panel so the view matches the initial false value of m_bIsGrouped.
            m_widok.OptionsView.ShowGroupPanel = false;
            // Turned off so binding a data source adds no columns; columns come only from
            // AddColumn until AutoGenerateColumns is set.
            m_widok.OptionsBehavior.AutoPopulateColumns = false;

            m_widok.CellValueChanging += HandlerCellValueChanging;
            m_widok.CellValueChanged += HandlerCellValueChanged;
            m_widok.ShowingEditor += HandlerShowingEditor;
            // Key presses and mouse presses go to the inner grid, not to this control, so they are
            // passed to the control's own handlers to reach subscribers of its KeyDown and
            // MouseDown.
            m_grid.KeyDown += delegate (object sender, KeyEventArgs e) { OnKeyDown(e); };
            m_grid.MouseDown += delegate (object sender, MouseEventArgs e) { OnMouseDown(e); };
            m_grid.MouseUp += HandlerMouseUp;

            Controls.Add(m_grid);
        }

        #region Zdarzenia widoku

        /// <summary>
        /// These events attach handlers straight to the view, so subscribers receive the GridView,
        /// not this control, as sender.
        /// </summary>
        public event BaseContainerValidateEditorEventHandler ValidatingEditor { add { m_widok.ValidatingEditor += value; } remove { m_widok.ValidatingEditor -= value; } }
        public event FocusedRowChangedEventHandler FocusedRowChanged { add { m_widok.FocusedRowChanged += value; } remove { m_widok.FocusedRowChanged -= value; } }
        /// <summary>
        /// Handlers added here run alongside the internal HandlerCellValueChanging, which raises
        /// NotifyCellValueChanging for the same edit.
        /// </summary>
        public event CellValueChangedEventHandler CellValueChanging { add { m_widok.CellValueChanging += value; } remove { m_widok.CellValueChanging -= value; } }
        public event EventHandler ShownEditor { add { m_widok.ShownEditor += value; } remove { m_widok.ShownEditor -= value; } }
        public event EventHandler HiddenEditor { add { m_widok.HiddenEditor += value; } remove { m_widok.HiddenEditor -= value; } }
        public event EventHandler RowCountChanged { add { m_widok.RowCountChanged += value; } remove { m_widok.RowCountChanged -= value; } }
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell { add { m_widok.CustomDrawFooterCell += value; } remove { m_widok.CustomDrawFooterCell -= value; } }
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow { add { m_widok.CustomDrawGroupRow += value; } remove { m_widok.CustomDrawGroupRow -= value; } }
        /// <summary>
        /// Exposes the view's CustomDrawCell under a different public name.
        /// </summary>
        public event RowCellCustomDrawEventHandler NewCustomDrawCell { add { m_widok.CustomDrawCell += value; } remove { m_widok.CustomDrawCell -= value; } }
        public event CustomSummaryEventHandler CustomSummaryCalculate { add { m_widok.CustomSummaryCalculate += value; } remove { m_widok.CustomSummaryCalculate -= value; } }

        #endregion

        #region Właściwości

        public BindingSource NotifyBindingSource
        {
            get { return m_bsZrodlo; }
            set
            {
                m_bsZrodlo = value;
                // The grid binds to the same object that the getter returns, so replacing it
                // rebinds the grid at once.
                m_grid.DataSource = value;
            }
        }

        public int FocusedRowHandle
        {
            get { return m_widok.FocusedRowHandle; }
            set { m_widok.FocusedRowHandle = value; }
        }

        public GridColumn FocusedColumn
        {
            get { return m_widok.FocusedColumn; }
            set { m_widok.FocusedColumn = value; }
        }

        public BaseView FocusedView
        {
            get { return m_grid.FocusedView; }
            // The setter only gives focus to a non-null view; a null value does nothing, and the
            // getter always reports the grid's current focused view.
            set
            {
                if (value != null)
                {
                    value.Focus();
                }
            }
        }

        public int RowCount
        {
            get { return m_widok.RowCount; }
        }

        public int ColumnCount
        {
            get { return m_widok.Columns.Count; }
        }

        public bool IsLastRow
        {
            // Compares the focused handle with the last index; with RowCount 5, handle 4 gives
            // true and handle 3 gives false.
            get { return m_widok.FocusedRowHandle == m_widok.RowCount - 1; }
        }

        public string Caption
        {
            get { return m_widok.ViewCaption; }
            set { m_widok.ViewCaption = value; }
        }

        public bool AllowEdit
        {
            get { return m_widok.OptionsBehavior.Editable; }
            set { m_widok.OptionsBehavior.Editable = value; }
        }

        public bool AllowDelete
        {
            get { return m_bAllowDelete; }
            set { m_bAllowDelete = value; }
        }

        public bool AllowAddRows
        {
            get { return m_bAllowAddRows; }
            set { m_bAllowAddRows = value; }
        }

        public bool AllowSort
        {
            get { return m_widok.OptionsCustomization.AllowSort; }
            set { m_widok.OptionsCustomization.AllowSort = value; }
        }

        public bool AllowQuickHideColumns
        {
            get { return m_widok.OptionsCustomization.AllowQuickHideColumns; }
            set { m_widok.OptionsCustomization.AllowQuickHideColumns = value; }
        }

        /// <summary>
        /// Pokazuje panel grupowania, w którym użytkownik grupuje wiersze po kolumnach.
        /// </summary>
        public bool IsGrouped
        {
            get { return m_bIsGrouped; }
            set
            {
                m_bIsGrouped = value;
                // Setting false hides the panel, but groupings the user has already made are left
                // on the view.
                m_widok.OptionsView.ShowGroupPanel = value;
            }
        }

        public bool IsMultiRowSelect
        {
            get { return m_widok.OptionsSelection.MultiSelect; }
            set { m_widok.OptionsSelection.MultiSelect = value; }
        }

        public bool ShowFilterRow
        {
            get { return m_widok.OptionsView.ShowAutoFilterRow; }
            set { m_widok.OptionsView.ShowAutoFilterRow = value; }
        }

        public bool ShowFooter
        {
            get { return m_widok.OptionsView.ShowFooter; }
            set { m_widok.OptionsView.ShowFooter = value; }
        }

        public bool ShowIndicator
        {
            get { return m_widok.OptionsView.ShowIndicator; }
            set { m_widok.OptionsView.ShowIndicator = value; }
        }

        public bool AutoGenerateColumns
        {
            get { return m_widok.OptionsBehavior.AutoPopulateColumns; }
            set { m_widok.OptionsBehavior.AutoPopulateColumns = value; }
        }

        /// <summary>
        /// Gdy true, wejście w siatkę nie zgłasza zdarzenia Enter.
        /// </summary>
        public bool IgnoreHandlerGridControlEnter { get; set; }

        #endregion

        #region Metody

        public void AddColumn(GridColumn column)
        {
            m_widok.Columns.Add(column);
        }

        public void RemoveColumn(GridColumn column)
        {
            m_widok.Columns.Remove(column);
        }

        /// <summary>
        /// Dołącza widok szczegółów (relacja relationName źródła danych) do siatki.
        /// </summary>
        public void AddDetailView(string relationName, BaseView view)
        {
            view.Name = relationName;
            m_grid.ViewCollection.Add(view);
        }

        public void CollapseAllDetails()
        {
            m_widok.CollapseAllDetails();
        }

        public void ExpandMasterRow(int rowHandle, int relationIndex)
        {
            m_widok.ExpandMasterRow(rowHandle);
        }

        public DataRow GetDataRow(int rowHandle)
        {
            return m_widok.GetDataRow(rowHandle);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            m_widok.SetRowCellValue(rowHandle, fieldName, value);
        }

        public void SetRowFocused(int rowHandle)
        {
            m_widok.FocusedRowHandle = rowHandle;
        }

        public void HideEditor()
        {
            m_widok.HideEditor();
        }

        /// <summary>
        /// Ustawia się na kolumnie pola i otwiera jej edytor wraz z rozwijaną listą.
        /// </summary>
        public void OpenPopUpEditor(string fieldName)
        {
            // An unknown field name leaves focus and editors untouched.
            GridColumn kolumna = m_widok.Columns.ColumnByFieldName(fieldName);
            if (kolumna == null)
            {
                return;
            }
            m_widok.FocusedColumn = kolumna;
            m_widok.ShowEditor();
            // Only editors derived from PopupBaseEdit have a dropdown; other editors stay open
            // without one.
            PopupBaseEdit edytor = m_widok.ActiveEditor as PopupBaseEdit;
            if (edytor != null)
            {
                edytor.ShowPopup();
            }
        }

        public void RefreshData()
        {
            m_widok.RefreshData();
        }

        public void RemoveSortedColumns()
        {
            m_widok.ClearSorting();
        }

        public void UpdateSummaryColumns()
        {
            // Asks the view to recompute its layout, which redraws footer summaries after their
            // definitions change.
            m_widok.LayoutChanged();
        }

        /// <summary>
        /// The item is returned so the caller can enable, check or hide it, for example from
        /// PrzedWyswietleniemMenuKontekstowego.
        /// </summary>
        public MenuItem AddMenuItem(string caption, EventHandler handlerOnClick)
        {
            MenuItem pozycja = new MenuItem(caption, handlerOnClick);
            m_menu.MenuItems.Add(pozycja);
            return pozycja;
        }

        #endregion

        #region Obsługa zdarzeń

        protected override void OnEnter(EventArgs e)
        {
            // Skipping the base call keeps the Enter event from being raised while the flag is
            // true; focus still moves into the grid.
            if (!IgnoreHandlerGridControlEnter)
            {
                base.OnEnter(e);
            }
        }

        private NotifyCellChangedEventArgs UtworzArgumenty(CellValueChangedEventArgs e)
        {
            // A null column, as happens when a whole row changes, gives an empty field name; the
            // row object is read from the view, so it reflects the value already written.
            return new NotifyCellChangedEventArgs(e.Column == null ? string.Empty : e.Column.FieldName, e.RowHandle, m_widok.GetRow(e.RowHandle));
        }

        private void HandlerCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (NotifyCellValueChanging != null)
            {
                NotifyCellValueChanging(this, UtworzArgumenty(e));
            }
        }

        /// <summary>
        /// Wartość przechodzi ValidateCell; poprawna zgłasza NotifyCellValueChanged, a zmiana w
        /// ostatnim wierszu przy AllowAddRows prosi o nowy wiersz.
        /// </summary>
        private void HandlerCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // One object is shared by both events, so a Cancel or other change made in
            // ValidateCell is what NotifyCellValueChanged sees.
            NotifyCellChangedEventArgs argumenty = UtworzArgumenty(e);
            if (ValidateCell != null)
            {
                ValidateCell(this, argumenty);
                if (argumenty.Cancel)
                {
                    return;
                }
            }
            if (NotifyCellValueChanged != null)
            {
                NotifyCellValueChanged(this, argumenty);
                if (argumenty.Cancel)
                {
                    return;
                }
            }
            // With AllowAddRows true and RowCount 3, an edit in row handle 2 raises NewRowNeeded,
            // while an edit in handle 1 does not.
            if (m_bAllowAddRows && e.RowHandle == m_widok.RowCount - 1 && NewRowNeeded != null)
            {
                NewRowNeeded(this, new NotifyCancelEventArgs(e.RowHandle));
            }
        }

        /// <summary>
        /// A cancelled editor is never opened, so no later editing events follow for that cell.
        /// </summary>
        private void HandlerShowingEditor(object sender, CancelEventArgs e)
        {
            // With editing off, the editor is cancelled before NotifyShowingEditor runs, so
            // subscribers cannot re-enable it.
            if (!AllowEdit)
            {
                e.Cancel = true;
                return;
            }
            if (NotifyShowingEditor != null)
            {
                NotifyShowingEditor(this, e);
            }
        }

        private void HandlerMouseUp(object sender, MouseEventArgs e)
        {
            // Only a right-button release opens the menu, and only when it has at least one item.
            if (e.Button != MouseButtons.Right || m_menu.MenuItems.Count == 0)
            {
                return;
            }
            // Raised before the menu is shown so subscribers can adjust its items for the clicked
            // position.
            if (PrzedWyswietleniemMenuKontekstowego != null)
            {
                PrzedWyswietleniemMenuKontekstowego(this, EventArgs.Empty);
            }
            // The mouse location is relative to the grid, so the menu opens at the point of the
            // click.
            m_menu.Show(m_grid, e.Location);
        }

        #endregion
    }
}
