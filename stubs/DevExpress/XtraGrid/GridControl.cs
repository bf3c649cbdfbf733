// Stand-in for DevExpress GridControl (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A data grid: shows DataSource (DataMember) through its MainView. The rows are drawn by a DataGridView bound to
    /// the same source, with one grid column per visible view column (FieldName, Caption, VisibleIndex, Width,
    /// ColumnEdit, DisplayFormat); the view's events are raised from the grid's.
    /// </summary>
    public partial class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        private readonly DataGridView m_siatka;
        private readonly Panel m_panelFiltru;
        private readonly Dictionary<DataGridViewColumn, GridColumn> m_kolumny = new Dictionary<DataGridViewColumn, GridColumn>();
        private readonly Dictionary<GridColumn, TextBox> m_polaFiltru = new Dictionary<GridColumn, TextBox>();
        private object m_zrodlo;
        private string m_strCzlonek = string.Empty;
        private BaseView m_widok;
        private InfoCollection m_rodzaje;
        private int m_iBlokada;
        private bool m_bOdswiezanie;

        public GridControl()
        {
            m_siatka = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                BackgroundColor = SystemColors.Window,
                BorderStyle = BorderStyle.None,
                RowHeadersWidth = 24,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2
            };
            m_panelFiltru = new Panel { Dock = DockStyle.Top, Height = 22, Visible = false };
            Controls.Add(m_siatka);
            Controls.Add(m_panelFiltru);
            m_siatka.BringToFront();
            PodepnijZdarzenia();
            Size = new Size(400, 200);
            ViewCollection = new List<BaseView>();
        }

        /// <summary>The grid control that draws the rows.</summary>
        public DataGridView Siatka { get { return m_siatka; } }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public bool UseEmbeddedNavigator { get; set; }
        public bool ShowOnlyPredefinedDetails { get; set; }
        public List<BaseView> ViewCollection { get; private set; }
        public List<BaseView> Views { get { return ViewCollection; } }
        public event EventHandler DataSourceChanged;

        [AttributeProvider(typeof(IListSource)), DefaultValue(null)]
        public object DataSource
        {
            get { return m_zrodlo; }
            set
            {
                if (m_zrodlo == value) return;
                m_zrodlo = value;
                PodlaczDane();
                if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty);
            }
        }

        [DefaultValue("")]
        public string DataMember
        {
            get { return m_strCzlonek; }
            set { m_strCzlonek = value ?? string.Empty; PodlaczDane(); }
        }

        /// <summary>The view shown; a grid without one creates its default view.</summary>
        public BaseView MainView
        {
            get
            {
                if (m_widok == null && !m_bOdswiezanie)
                {
                    m_bOdswiezanie = true;
                    try { MainView = CreateDefaultView(); }
                    finally { m_bOdswiezanie = false; }
                }
                return m_widok;
            }
            set
            {
                if (m_widok == value) return;
                BaseView stary = m_widok;
                m_widok = value;
                if (stary != null) { stary.UstawSiatke(null); stary.OnGridControlChanged(this); ViewCollection.Remove(stary); }
                if (value != null)
                {
                    GridControl poprzedni = value.GridControl;
                    if (poprzedni != null && poprzedni != this && poprzedni.m_widok == value) poprzedni.MainView = null;
                    value.UstawSiatke(this);
                    if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                    value.OnGridControlChanged(poprzedni);
                }
                OdswiezKolumny();
            }
        }

        /// <summary>
        /// This is always the main view, unlike DevExpress, where a focused detail view of a
        /// master-detail grid is returned instead.
        /// </summary>
        public BaseView FocusedView { get { return MainView; } }
        public BaseView DefaultView { get { return MainView; } }

        /// <summary>The kinds of view this grid can create, by name.</summary>
        public InfoCollection AvailableViews
        {
            get
            {
                if (m_rodzaje == null) { m_rodzaje = new InfoCollection(); RegisterAvailableViewsCore(m_rodzaje); }
                return m_rodzaje;
            }
        }

        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            // Only the plain grid and the two banded kinds are registered. CreateView with another
            // DevExpress kind, such as CardView or LayoutView, therefore throws ArgumentException
            // here, where DevExpress would create that view.
            collection.Add(new GridInfoRegistrator());
            collection.Add(new BandedGridInfoRegistrator());
            collection.Add(new AdvBandedGridInfoRegistrator());
        }

        protected virtual BaseView CreateDefaultView() { return CreateView("GridView"); }

        /// <summary>Creates a view of the registered kind with this name.</summary>
        public BaseView CreateView(string name)
        {
            BaseInfoRegistrator r = AvailableViews[name];
            if (r == null) throw new ArgumentException("View '" + name + "' is not registered", "name");
            BaseView v = r.CreateView(this);
            v.UstawSiatke(this);
            return v;
        }

        public void BeginUpdate() { m_iBlokada++; }
        public void EndUpdate() { if (m_iBlokada > 0 && --m_iBlokada == 0) OdswiezKolumny(); }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        public void ForceInitialize() { OdswiezKolumny(); }

        public void RefreshDataSource()
        {
            ColumnView v = MainView as ColumnView;
            if (v != null) v.RefreshData();
            m_siatka.Refresh();
        }

        #region Data and columns

        private void PodlaczDane()
        {
            m_siatka.DataSource = null;
            ColumnView v = MainView as ColumnView;
            if (v != null) v.OnGridControlChanged(this);
            if (m_zrodlo != null)
            {
                m_siatka.DataMember = m_strCzlonek;
                m_siatka.DataSource = m_zrodlo;
            }
            if (v != null && v.Columns.Count == 0 && v.OptionsBehavior.AutoPopulateColumns) v.PopulateColumns();
            OdswiezKolumny();
            if (v != null) { v.RaiseDataSourceChanged(); v.ZglosZmianeWiersza(); }
        }

        private bool m_bOdswiezeniePlanowane;

        internal void OdswiezKolumnyPozniej()
        {
            if (m_bOdswiezeniePlanowane || !IsHandleCreated) return;
            m_bOdswiezeniePlanowane = true;
            BeginInvoke((MethodInvoker)delegate { m_bOdswiezeniePlanowane = false; OdswiezKolumny(); });
        }

        /// <summary>Lays out the DataGridView columns from the view's visible columns.</summary>
        internal void OdswiezKolumny()
        {
            if (m_iBlokada > 0 || m_bOdswiezanie) return;
            var v = m_widok as ColumnView;
            m_bOdswiezanie = true;
            try
            {
                m_siatka.Columns.Clear();
                m_kolumny.Clear();
                if (v == null) return;
                var gv = v as GridView;
                bool bEdycja = v.OptionsBehavior.Editable && !v.OptionsBehavior.ReadOnly;
                foreach (GridColumn c in v.VisibleColumns)
                {
                    DataGridViewColumn dc = UtworzKolumne(v, c);
                    dc.Name = string.IsNullOrEmpty(c.Name) ? "col" + c.FieldName : c.Name;
                    dc.HeaderText = c.Caption;
                    dc.ToolTipText = c.ToolTip ?? string.Empty;
                    if (v.WlasnoscPola(c.FieldName) != null) dc.DataPropertyName = c.FieldName;
                    dc.Width = Math.Max(c.MinWidth, c.Width);
                    dc.ReadOnly = !bEdycja || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly;
                    dc.SortMode = c.OptionsColumn.AllowSort == DefaultBoolean.False || (gv != null && !gv.OptionsCustomization.AllowSort) ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
                    if (c.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(c.DisplayFormat.FormatString)) dc.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
                    if (c.AppearanceHeader.Options.UseTextOptions || c.AppearanceHeader.TextOptions.HAlignment != HorzAlignment.Default)
                        dc.HeaderCell.Style.Alignment = (DataGridViewContentAlignment)c.AppearanceHeader.WyrownanieTekstu(ContentAlignment.MiddleLeft);
                    if (c.AppearanceCell.Options.UseTextOptions) dc.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)c.AppearanceCell.WyrownanieTekstu(ContentAlignment.MiddleLeft);
                    if (c.AppearanceCell.Options.UseBackColor) dc.DefaultCellStyle.BackColor = c.AppearanceCell.BackColor;
                    if (c.AppearanceCell.Options.UseFont && c.AppearanceCell.Font != null) dc.DefaultCellStyle.Font = c.AppearanceCell.Font;
                    // Only left pinning is applied. A column set to FixedStyle.Right scrolls with
                    // the others, while DevExpress keeps it at the right edge.
                    if (c.Fixed == FixedStyle.Left) dc.Frozen = true;
                    m_kolumny[dc] = c;
                    m_siatka.Columns.Add(dc);
                }
                m_siatka.ReadOnly = !bEdycja;
                m_siatka.MultiSelect = v.OptionsSelection.MultiSelect;
                if (gv != null)
                {
                    m_siatka.RowHeadersVisible = gv.OptionsView.ShowIndicator;
                    m_siatka.ColumnHeadersVisible = gv.OptionsView.ShowColumnHeaders;
                    m_siatka.AutoSizeColumnsMode = gv.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                    m_siatka.AutoSizeRowsMode = gv.OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
                    m_siatka.SelectionMode = gv.FocusRectStyle == DrawFocusRectStyle.RowFocus || gv.FocusRectStyle == DrawFocusRectStyle.RowFullFocus || !bEdycja
                        ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
                    if (gv.RowHeight > 0) m_siatka.RowTemplate.Height = gv.RowHeight;
                    if (gv.ColumnPanelRowHeight > 0) { m_siatka.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing; m_siatka.ColumnHeadersHeight = gv.ColumnPanelRowHeight; }
                    // A new-item row appears only with NewItemRowPosition.Bottom and an
                    // IBindingList that allows new rows. Top, which DevExpress shows above the
                    // data, gives no new-item row here.
                    m_siatka.AllowUserToAddRows = bEdycja && gv.OptionsView.NewItemRowPosition == NewItemRowPosition.Bottom && v.Menedzer != null && v.Menedzer.List is IBindingList && ((IBindingList)v.Menedzer.List).AllowNew;
                    // The auto filter row is a panel of text boxes above the rows, not a grid row
                    // as in DevExpress, so no DataGridView row index stands for
                    // AutoFilterRowHandle.
                    m_panelFiltru.Visible = gv.OptionsView.ShowAutoFilterRow;
                    UlozWierszFiltru();
                }
            }
            finally { m_bOdswiezanie = false; }
        }

        /// <summary>A grid column for the view column: check box for bool/check editors, combo box for lookups, text otherwise.</summary>
        private static DataGridViewColumn UtworzKolumne(ColumnView v, GridColumn c)
        {
            RepositoryItem edytor = c.ColumnEdit;
            var lookup = edytor as RepositoryItemLookUpEditBase;
            if (lookup != null && lookup.DataSource != null && !string.IsNullOrEmpty(lookup.ValueMember))
                return new DataGridViewComboBoxColumn
                {
                    DataSource = lookup.DataSource,
                    DisplayMember = lookup.DisplayMember,
                    ValueMember = lookup.ValueMember,
                    DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing,
                    FlatStyle = FlatStyle.Flat
                };
            var check = edytor as RepositoryItemCheckEdit;
            if (check != null || (edytor == null && (c.ColumnType == typeof(bool) || c.ColumnType == typeof(bool?))))
            {
                var kol = new DataGridViewCheckBoxColumn();
                if (check != null && !(check.ValueChecked is bool)) { kol.TrueValue = check.ValueChecked; kol.FalseValue = check.ValueUnchecked; }
                return kol;
            }
            // A button editor becomes a button column only when its text editor is hidden, and
            // then only its first button is drawn and raised. Otherwise it falls through to a text
            // box with no buttons, while DevExpress shows the text together with every button.
            if (edytor is RepositoryItemButtonEdit && !(edytor is RepositoryItemPopupBase) && ((RepositoryItemButtonEdit)edytor).TextEditStyle == TextEditStyles.HideTextEditor)
            {
                var rb = (RepositoryItemButtonEdit)edytor;
                EditorButton b = rb.Buttons.Count > 0 ? rb.Buttons[0] : null;
                return new DataGridViewButtonColumn { Text = b == null ? string.Empty : b.Caption, UseColumnTextForButtonValue = b != null && b.Image == null };
            }
            // Any other editor, such as a date or spin editor, is edited as plain text here, with
            // none of the drop-down or spin buttons DevExpress would draw. Only a text editor's
            // MaxLength carries over.
            var tekst = new DataGridViewTextBoxColumn();
            var te = edytor as RepositoryItemTextEdit;
            if (te != null && te.MaxLength > 0) tekst.MaxInputLength = te.MaxLength;
            return tekst;
        }

        internal GridColumn KolumnaSiatki(int p_iKolumna)
        {
            if (p_iKolumna < 0 || p_iKolumna >= m_siatka.Columns.Count) return null;
            GridColumn c;
            return m_kolumny.TryGetValue(m_siatka.Columns[p_iKolumna], out c) ? c : null;
        }

        private DataGridViewColumn KolumnaDla(GridColumn p_kolumna)
        {
            foreach (KeyValuePair<DataGridViewColumn, GridColumn> p in m_kolumny) if (p.Value == p_kolumna) return p.Key;
            return null;
        }

        internal GridColumn KolumnaBiezaca() { return m_siatka.CurrentCell == null ? null : KolumnaSiatki(m_siatka.CurrentCell.ColumnIndex); }

        internal void UstawKolumneBiezaca(GridColumn p_kolumna)
        {
            DataGridViewColumn dc = KolumnaDla(p_kolumna);
            if (dc == null || m_siatka.CurrentCell == null) return;
            try { m_siatka.CurrentCell = m_siatka.Rows[m_siatka.CurrentCell.RowIndex].Cells[dc.Index]; } catch (InvalidOperationException) { }
        }

        internal void PokazWiersz(int p_iWiersz)
        {
            if (p_iWiersz < 0 || p_iWiersz >= m_siatka.Rows.Count) return;
            try
            {
                int iKolumna = m_siatka.CurrentCell != null ? m_siatka.CurrentCell.ColumnIndex : m_siatka.Columns.Count > 0 ? m_siatka.Columns.GetFirstColumn(DataGridViewElementStates.Visible).Index : -1;
                if (iKolumna >= 0) m_siatka.CurrentCell = m_siatka.Rows[p_iWiersz].Cells[iKolumna];
                if (!m_siatka.Rows[p_iWiersz].Displayed) m_siatka.FirstDisplayedScrollingRowIndex = p_iWiersz;
            }
            catch (InvalidOperationException) { }
        }

        internal void ZaznaczWiersz(int p_iWiersz, bool p_bZaznacz)
        {
            if (p_iWiersz >= 0 && p_iWiersz < m_siatka.Rows.Count) m_siatka.Rows[p_iWiersz].Selected = p_bZaznacz;
        }

        internal void ZakonczEdycje()
        {
            if (m_siatka.IsCurrentCellInEditMode) m_siatka.EndEdit();
        }

        internal GridHitInfo TrafienieW(Point p_punkt)
        {
            var info = new GridHitInfo { HitPoint = p_punkt };
            Point p = m_siatka.PointToClient(PointToScreen(p_punkt));
            DataGridView.HitTestInfo ht = m_siatka.HitTest(p.X, p.Y);
            info.Column = KolumnaSiatki(ht.ColumnIndex);
            switch (ht.Type)
            {
                case DataGridViewHitTestType.Cell: info.HitTest = GridHitTest.RowCell; info.RowHandle = ht.RowIndex; break;
                case DataGridViewHitTestType.RowHeader: info.HitTest = GridHitTest.RowIndicator; info.RowHandle = ht.RowIndex; break;
                case DataGridViewHitTestType.ColumnHeader: info.HitTest = GridHitTest.Column; break;
                // Every other spot, including a point on the filter text boxes, comes back as
                // EmptyRow. DevExpress would report a point on the filter text boxes as a cell of
                // AutoFilterRowHandle and tells many more areas apart.
                default: info.HitTest = GridHitTest.EmptyRow; break;
            }
            return info;
        }

        #endregion

        #region Auto-filter row

        /// <summary>One text box per visible column above the grid; typing filters through the view.</summary>
        private void UlozWierszFiltru()
        {
            var gv = m_widok as GridView;
            foreach (TextBox t in m_polaFiltru.Values) { m_panelFiltru.Controls.Remove(t); t.Dispose(); }
            m_polaFiltru.Clear();
            if (gv == null || !gv.OptionsView.ShowAutoFilterRow) return;
            foreach (KeyValuePair<DataGridViewColumn, GridColumn> p in m_kolumny)
            {
                GridColumn c = p.Value;
                var t = new TextBox { Text = gv.TekstFiltru(c), Tag = c };
                t.TextChanged += (s, e) => gv.WpisanoWFiltrze((GridColumn)((TextBox)s).Tag, ((TextBox)s).Text);
                m_polaFiltru[c] = t;
                m_panelFiltru.Controls.Add(t);
            }
            RozmiescPolaFiltru();
        }

        private void RozmiescPolaFiltru()
        {
            int iPrzesuniecie = m_siatka.RowHeadersVisible ? m_siatka.RowHeadersWidth : 0;
            foreach (KeyValuePair<DataGridViewColumn, GridColumn> p in m_kolumny)
            {
                TextBox t;
                if (!m_polaFiltru.TryGetValue(p.Value, out t)) continue;
                Rectangle r = p.Key.Index >= 0 && IsHandleCreated ? m_siatka.GetColumnDisplayRectangle(p.Key.Index, false) : Rectangle.Empty;
                t.Visible = r.Width > 0;
                t.SetBounds(r.X, 0, r.Width, m_panelFiltru.Height);
            }
            if (m_siatka.Columns.Count == 0) return;
            m_panelFiltru.Padding = new Padding(iPrzesuniecie, 0, 0, 0);
        }

        internal void OdswiezWierszFiltru()
        {
            var gv = m_widok as GridView;
            if (gv == null) return;
            foreach (KeyValuePair<GridColumn, TextBox> p in m_polaFiltru) p.Value.Text = gv.TekstFiltru(p.Key);
        }

        #endregion

        #region Events from the grid to the view

        private GridColumn m_poprzedniaKolumna;

        private void PodepnijZdarzenia()
        {
            m_siatka.CellFormatting += Siatka_CellFormatting;
            m_siatka.CellParsing += Siatka_CellParsing;
            m_siatka.CellBeginEdit += (s, e) =>
            {
                var v = m_widok as ColumnView;
                GridColumn c = KolumnaSiatki(e.ColumnIndex);
                if (v == null) return;
                if (c != null && (!c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || !c.OptionsColumn.AllowFocus)) { e.Cancel = true; return; }
                if (!v.ZglosPokazywanieEdytora()) e.Cancel = true;
            };
            m_siatka.EditingControlShowing += (s, e) => { var v = m_widok as ColumnView; if (v != null) v.ZglosPokazanieEdytora(); };
            m_siatka.CellEndEdit += (s, e) => { var v = m_widok as ColumnView; if (v != null) v.ZglosUkrycieEdytora(); };
            m_siatka.CellValidating += Siatka_CellValidating;
            m_siatka.CellValueChanged += (s, e) =>
            {
                var v = m_widok as ColumnView;
                GridColumn c = KolumnaSiatki(e.ColumnIndex);
                if (v == null || c == null || e.RowIndex < 0 || m_bOdswiezanie) return;
                object wartosc = m_siatka.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (string.IsNullOrEmpty(m_siatka.Columns[e.ColumnIndex].DataPropertyName)) v.SetRowCellValue(e.RowIndex, c, wartosc);
                else v.ZglosZmianeKomorki(e.RowIndex, c, wartosc, false);
            };
            m_siatka.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (m_siatka.CurrentCell is DataGridViewCheckBoxCell || m_siatka.CurrentCell is DataGridViewComboBoxCell) m_siatka.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            m_siatka.CurrentCellChanged += (s, e) =>
            {
                var v = m_widok as ColumnView;
                if (v == null) return;
                GridColumn c = KolumnaBiezaca();
                if (c != m_poprzedniaKolumna) { GridColumn p = m_poprzedniaKolumna; m_poprzedniaKolumna = c; v.ZglosZmianeKolumny(p, c); }
                v.ZglosZmianeWiersza();
            };
            m_siatka.SelectionChanged += (s, e) => { var v = m_widok as ColumnView; if (v != null) v.ZglosZmianeZaznaczenia(); };
            m_siatka.CellMouseClick += (s, e) =>
            {
                var gv = m_widok as GridView;
                if (gv == null || e.RowIndex < 0) return;
                var me = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
                gv.ZglosKlikniecieWiersza(new RowClickEventArgs(me, e.RowIndex));
                GridColumn c = KolumnaSiatki(e.ColumnIndex);
                if (c != null) gv.ZglosKlikniecieKomorki(new RowCellClickEventArgs(me, e.RowIndex, c, gv.GetRowCellValue(e.RowIndex, c)));
            };
            m_siatka.CellContentClick += (s, e) =>
            {
                var rb = KolumnaSiatki(e.ColumnIndex)?.ColumnEdit as RepositoryItemButtonEdit;
                if (rb == null || !(m_siatka.Columns[e.ColumnIndex] is DataGridViewButtonColumn) || rb.Buttons.Count == 0 || e.RowIndex < 0) return;
                var v = m_widok as ColumnView;
                if (v != null) v.FocusedRowHandle = e.RowIndex;
                rb.RaiseButtonPressed(this, new ButtonPressedEventArgs(rb.Buttons[0]));
                rb.RaiseButtonClick(this, new ButtonPressedEventArgs(rb.Buttons[0]));
            };
            m_siatka.CellPainting += Siatka_CellPainting;
            m_siatka.RowPrePaint += Siatka_RowPrePaint;
            // Errors the DataGridView raises while formatting or committing a value are dropped
            // with no message, whereas DevExpress reports an invalid cell value to the user.
            m_siatka.DataError += (s, e) => { e.ThrowException = false; };
            m_siatka.ColumnWidthChanged += (s, e) => { GridColumn c; if (!m_bOdswiezanie && m_kolumny.TryGetValue(e.Column, out c)) { m_bOdswiezanie = true; try { c.Width = e.Column.Width; } finally { m_bOdswiezanie = false; } } RozmiescPolaFiltru(); };
            m_siatka.Scroll += (s, e) => RozmiescPolaFiltru();
            m_siatka.Click += (s, e) => m_widok?.RaiseClick(e);
            m_siatka.DoubleClick += (s, e) => m_widok?.RaiseDoubleClick(e);
            m_siatka.KeyDown += (s, e) => { m_widok?.RaiseKeyDown(e); if (!e.Handled) OnKeyDown(e); };
            m_siatka.KeyUp += (s, e) => m_widok?.RaiseKeyUp(e);
            m_siatka.KeyPress += (s, e) => m_widok?.RaiseKeyPress(e);
            m_siatka.MouseDown += (s, e) => { m_widok?.RaiseMouseDown(e); OnMouseDown(e); };
            m_siatka.MouseUp += (s, e) => { m_widok?.RaiseMouseUp(e); OnMouseUp(e); };
            m_siatka.MouseMove += (s, e) => m_widok?.RaiseMouseMove(e);
            m_siatka.GotFocus += (s, e) => m_widok?.RaiseGotFocus(e);
            m_siatka.LostFocus += (s, e) => m_widok?.RaiseLostFocus(e);
            m_siatka.RowsAdded += (s, e) => RozmiescPolaFiltru();
        }

        private void Siatka_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var v = m_widok as ColumnView;
            GridColumn c = KolumnaSiatki(e.ColumnIndex);
            if (v == null || c == null || e.RowIndex < 0) return;
            object wartosc = string.IsNullOrEmpty(m_siatka.Columns[e.ColumnIndex].DataPropertyName) ? v.GetRowCellValue(e.RowIndex, c) : e.Value;
            if (m_siatka.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn || m_siatka.Columns[e.ColumnIndex] is DataGridViewButtonColumn) { if (e.Value == null) e.Value = wartosc; return; }
            if (m_siatka.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn && !(m_siatka.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode)) { }
            e.Value = v.TekstKomorki(e.RowIndex, c, wartosc);
            e.FormattingApplied = true;
        }

        private void Siatka_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            GridColumn c = KolumnaSiatki(e.ColumnIndex);
            var v = m_widok as ColumnView;
            if (c == null || v == null || !(e.Value is string)) return;
            Type t = Nullable.GetUnderlyingType(e.DesiredType) ?? e.DesiredType;
            string s = (string)e.Value;
            if (s.Length == 0) { e.Value = e.DesiredType.IsValueType && Nullable.GetUnderlyingType(e.DesiredType) == null ? DBNull.Value : null; e.ParsingApplied = true; return; }
            if (t == typeof(decimal) || t == typeof(double) || t == typeof(float))
            {
                decimal d;
                if (DevExpress.XtraEditors.SpinEdit.ParsujLiczbe(s, out d)) { e.Value = Convert.ChangeType(d, t); e.ParsingApplied = true; }
            }
            else if (t == typeof(DateTime))
            {
                var te = c.ColumnEdit as RepositoryItemTextEdit;
                DateTime d;
                string f = te != null && !string.IsNullOrEmpty(te.Mask.EditMask) ? te.Mask.EditMask : null;
                if (f != null && DateTime.TryParseExact(s, f, null, System.Globalization.DateTimeStyles.None, out d)) { e.Value = d; e.ParsingApplied = true; }
            }
        }

        private void Siatka_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var v = m_widok as ColumnView;
            if (v == null || !m_siatka.IsCurrentCellInEditMode) return;
            GridColumn c = KolumnaSiatki(e.ColumnIndex);
            if (c == null) return;
            object wartosc = e.FormattedValue;
            if (m_siatka.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
            {
                var lookup = (RepositoryItemLookUpEditBase)c.ColumnEdit;
                foreach (object w in lookup.Wiersze)
                    if (Convert.ToString(lookup.WartoscPola(w, lookup.DisplayMember)) == Convert.ToString(e.FormattedValue)) { wartosc = lookup.WartoscPola(w, lookup.ValueMember); break; }
            }
            var a = new BaseContainerValidateEditorEventArgs(wartosc);
            v.ZglosZmianeKomorki(e.RowIndex, c, wartosc, true);
            if (!v.ZglosWalidacjeEdytora(a))
            {
                e.Cancel = true;
                m_siatka.Rows[e.RowIndex].ErrorText = a.ErrorText ?? string.Empty;
            }
            else m_siatka.Rows[e.RowIndex].ErrorText = string.Empty;
        }

        private void Siatka_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            var gv = m_widok as GridView;
            if (gv == null || e.RowIndex < 0) return;
            var wyglad = new AppearanceObject();
            gv.ZglosStylWiersza(new RowStyleEventArgs(e.RowIndex, wyglad));
            DataGridViewRow r = m_siatka.Rows[e.RowIndex];
            if (wyglad.Options.UseBackColor) r.DefaultCellStyle.BackColor = wyglad.BackColor;
            if (wyglad.Options.UseForeColor) r.DefaultCellStyle.ForeColor = wyglad.ForeColor;
            if (wyglad.Options.UseFont && wyglad.Font != null) r.DefaultCellStyle.Font = wyglad.Font;
        }

        private void Siatka_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            var gv = m_widok as GridView;
            GridColumn c = KolumnaSiatki(e.ColumnIndex);
            if (gv == null || c == null || e.RowIndex < 0) return;
            var wyglad = new AppearanceObject();
            gv.ZglosStylKomorki(new RowCellStyleEventArgs(e.RowIndex, c, wyglad));
            if (wyglad.Options.UseBackColor) e.CellStyle.BackColor = wyglad.BackColor;
            if (wyglad.Options.UseForeColor) e.CellStyle.ForeColor = wyglad.ForeColor;
            if (wyglad.Options.UseFont && wyglad.Font != null) e.CellStyle.Font = wyglad.Font;
            if (!gv.MaRysowanieKomorki) return;
            wyglad.BackColor = e.CellStyle.BackColor; wyglad.ForeColor = e.CellStyle.ForeColor; wyglad.Font = e.CellStyle.Font;
            var a = new RowCellCustomDrawEventArgs(new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics), e.CellBounds, wyglad, e.RowIndex, c, gv.GetRowCellValue(e.RowIndex, c), Convert.ToString(e.FormattedValue));
            gv.ZglosRysowanieKomorki(a);
            if (a.Handled) e.Handled = true;
        }

        #endregion

        private bool m_bZaladowana;

        /// <summary>Called once, when the grid is first created on screen.</summary>
        protected virtual void OnLoaded() { }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (m_bZaladowana) return;
            m_bZaladowana = true;
            if (m_widok == null) OdswiezKolumny();
            OnLoaded();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            m_siatka.Focus();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            RozmiescPolaFiltru();
        }

        /// <summary>Prints the rows shown: a preview of a plain table of the visible columns.</summary>
        public void ShowPrintPreview()
        {
            using (var dokument = UtworzWydruk())
            using (var podglad = new PrintPreviewDialog { Document = dokument })
                podglad.ShowDialog(FindForm());
        }

        public void Print()
        {
            using (var dokument = UtworzWydruk()) dokument.Print();
        }

        private PrintDocument UtworzWydruk()
        {
            var dokument = new PrintDocument();
            int iWiersz = 0;
            dokument.BeginPrint += (s, e) => iWiersz = 0;
            dokument.PrintPage += (s, e) => iWiersz = WydrukujStrone(e, iWiersz);
            return dokument;
        }

        /// <summary>Prints the headers and as many rows as fit from p_iOd; returns the next row.</summary>
        internal int WydrukujStrone(PrintPageEventArgs e, int p_iOd)
        {
            var v = m_widok as ColumnView;
            Rectangle obszar = e.MarginBounds;
            if (v == null) { e.HasMorePages = false; return 0; }
            List<GridColumn> kolumny = v.VisibleColumns;
            int iSuma = Math.Max(1, kolumny.Sum(k => k.Width));
            Font czcionka = Font;
            int iWysokosc = (int)czcionka.GetHeight(e.Graphics) + 4;
            int y = obszar.Top, x = obszar.Left;
            foreach (GridColumn k in kolumny)
            {
                int w = obszar.Width * k.Width / iSuma;
                e.Graphics.DrawString(k.Caption, new Font(czcionka, FontStyle.Bold), Brushes.Black, new RectangleF(x, y, w, iWysokosc));
                x += w;
            }
            y += iWysokosc;
            int i = p_iOd;
            for (; i < v.RowCount && y + iWysokosc <= obszar.Bottom; i++, y += iWysokosc)
            {
                x = obszar.Left;
                foreach (GridColumn k in kolumny)
                {
                    int w = obszar.Width * k.Width / iSuma;
                    e.Graphics.DrawString(v.GetRowCellDisplayText(i, k), czcionka, Brushes.Black, new RectangleF(x, y, w, iWysokosc));
                    x += w;
                }
            }
            e.HasMorePages = i < v.RowCount;
            return i;
        }

        /// <summary>A separate view of a DataTable-backed source, so a drop-down can filter it without filtering the source.</summary>
        internal static object KopiaDoFiltrowania(object p_zrodlo)
        {
            if (p_zrodlo == null) return null;
            var bs = p_zrodlo as BindingSource;
            IList lista = bs != null ? bs.List : ListBindingHelper.GetList(p_zrodlo) as IList;
            var dv = lista as DataView;
            if (dv != null) return new DataView(dv.Table, dv.RowFilter, dv.Sort, dv.RowStateFilter);
            return p_zrodlo;
        }
    }

}
