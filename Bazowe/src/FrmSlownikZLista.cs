/*
 * Provides a base form for browsing and editing dictionary records: a grid list on the left, a
 * tabbed edit area on the right and a row of action buttons underneath. Derived forms plug in by
 * overriding the protected virtual hooks for reading data, adding, modifying, deleting, saving,
 * printing and remembering the selected record. This class runs the browse/edit/delete state, held
 * in m_bEdycja, m_bDodawanie and m_bUsuwanie, and recomputes control availability in
 * mPrzyciskiDoEdycji after each add, modify, delete, save and cancel. Setup runs once through
 * ShowDialog or OnLoad into mbAlokacjaZasobow, which reads data and then shows the first record
 * through OnZmianaPozycji. Saving validates with the DevExpress validation provider, calls
 * mZapiszDane, then mOdswiez, which remembers and restores the selected row around the reload
 * while m_bIgnorujZmianePozycji suppresses position handling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using Bazowe.Narzedzia;
using Kontrolki;
using Narzedzia;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace Bazowe
{
    public partial class FrmSlownikZLista : Kontrolki.FrmForm
    {
        /// <summary>
        /// Last user action. mPoEdycji uses it to put focus back on the matching button, and
        /// mOdswiez uses it to skip the filtered-out-record notice after a delete. Save, delete and
        /// cancel reset it to Nieustalona when they finish.
        /// </summary>
        protected enum Operacja
        {
            Nieustalona = 0,
            Dodawanie = 1,
            Modyfikacja = 2,
            Usuwanie = 3,
            Anulowanie = 4
        }

        protected override IButtonControl PrzyciskZamykajacyFormatke
        {
            get
            {
                return btnZamknij;
            }
        }

        /// <summary>
        /// When true (the default from _zmienArgumentAnulacji), the base mPrzedEdycja clears Cancel
        /// and lets add, modify and delete go ahead. The callers create their CancelEventArgs with
        /// Cancel already true, so with this turned off an override of mPrzedEdycja has to clear
        /// Cancel itself, or the action is refused.
        /// </summary>
        protected bool CzyZmieniacArgumentAnulacji 
        {
            get
            {
                return _zmienArgumentAnulacji;
            }
            set
            {
               _zmienArgumentAnulacji = value;
            }
        }

        #region Pola

        protected long m_lFormID = 1301000000000L;

        /// <summary>
        /// Selected list position captured by OnZmianaPozycji on each position change, -1 until the
        /// first one. After a refresh, mPrzywrocZapamietany falls back to it when the key lookup in
        /// m_slWyszukiwanie finds no row.
        /// </summary>
        private int m_iAktualnieWybranyIndex = -1;

        /// <summary>
        /// When false, mPrzyciskiDoEdycji keeps btnModyfikuj hidden in every state. Its Enabled
        /// value is still computed separately from the edit flags and the open mode.
        /// </summary>
        protected bool CzyMoznaModyfikowac = true;

        protected string m_strKolumnyLista = "";

        protected string m_strKolumnyWlasne = "";

        protected Operacja m_eOstatniaOperacja;

        /// <summary>
        /// OnClosed reads this connection's state. Window sizes are saved only while the connection
        /// is not closed.
        /// </summary>
        protected SqlPolaczenie m_sqlPolaczenie = new SqlPolaczenie();

        /// <summary>
        /// Written only through the NazwaTabeli setter.
        /// </summary>
        protected string m_strNazwaTabeli = "";

        private string m_strNazwaWNaglowkuOkna = "";
        
        /// <summary>
        /// Row filter text taken from the grid after a filter-row value is applied. The
        /// clear-filter button empties it.
        /// </summary>
        private string m_strOstatniFiltr;

        /// <summary>
        /// While true, OnZmianaPozycji returns at once. It is set during setup, during refreshes
        /// and between the grid's BeforeSetFilterRowValue and AfterSetFilterRowValue events, so the
        /// focus moves of a reload do not each trigger a record read.
        /// </summary>
        protected bool m_bIgnorujZmianePozycji;

        /// <summary>
        /// Set when an action handler catches an exception and when OnLoad's setup fails. OnClosing
        /// then skips the save prompt unless the last validation failed, and OnClosed skips saving
        /// sizes.
        /// </summary>
        protected bool m_bZamykanieAwaryjne;

        /// <summary>
        /// Set when mbMoznaWyswietlic refuses the open mode. OnLoad's finally block then shows the
        /// no-permission message and starts the close timer.
        /// </summary>
        protected bool m_bBrakUprawnienDoWyswietlenia;

        /// <summary>
        /// Report names added through DodajRaport. When the collection is non-empty, the print
        /// button offers them as a context menu instead of printing the grid directly.
        /// </summary>
        private StringCollection m_scRaporty;

        /// <summary>
        /// Column name to value pairs that identify the record to focus again after a refresh.
        /// Callers can fill it through Wyszukiwanie, and mPrzywrocZapamietany clears it after each
        /// search, whether or not a row matched.
        /// </summary>
        protected SortedList<string, object> m_slWyszukiwanie;

        /// <summary>
        /// Exposed through Wybrany. This class only creates it and clears it in Dispose.
        /// </summary>
        protected SortedList<string, object> m_slWybrany;

        /// <summary>
        /// Bit flags. Dodawanie or Edycja make setup start adding or modifying straight after load
        /// and are then removed from the value. BezDodawania, BezZmiany and BezUsuwania disable the
        /// matching buttons, and Wybieranie shows and enables btnWybierz.
        /// </summary>
        protected EnumTrybOtwarcia m_enumTrybOtwarcia;

        /// <summary>
        /// True while a record is being added or modified. It disables navigation, the list, the
        /// filter bar and the browse buttons, and shows Zapisz and Anuluj.
        /// </summary>
        protected bool m_bEdycja;

        protected bool m_bZnaleziono;

        /// <summary>
        /// Set when a save attempt fails validation. It is cleared when an edit starts, when a save
        /// succeeds and when editing is cancelled.
        /// </summary>
        protected bool m_bProbaZapisu;

        /// <summary>
        /// True while adding or copying. m_bEdycja is always set with it, and
        /// mUstawAktywnaKontrolke then selects the first tab.
        /// </summary>
        protected bool m_bDodawanie;

        /// <summary>
        /// Set together with the add and edit flags by mKopiuj, and cleared by mPoEdycji.
        /// </summary>
        protected bool m_bKopiuj;

        /// <summary>
        /// True only while mOnBtnUsunClick runs the delete hooks. Its finally block resets it.
        /// </summary>
        protected bool m_bUsuwanie;

        /// <summary>
        /// Set by the base mAnulowano so the refresh after cancelling does not show the
        /// filtered-out-record notice. mOdswiez resets it in its finally block.
        /// </summary>
        private bool m_bAnulowanie = false;

        /// <summary>
        /// When true, neither setup nor refresh calls mCzytajDane, and the teFiltr text box is
        /// shown.
        /// </summary>
        protected bool m_bDuzySlownik;

        /// <summary>
        /// Set to true by the base mZapisano after a successful mZapiszDane, and read through
        /// ZapisanoPoprawnie.
        /// </summary>
        private bool m_bZapisanoPoprawnie;

        /// <summary>
        /// Guards mbAlokacjaZasobow so it runs once, whether ShowDialog loads resources before
        /// showing the form or OnLoad does it.
        /// </summary>
        protected bool bZasobyWczytane;

        /// <summary>
        /// When true, setup calls mdsOdczytajMetadaneZBazy. The DataSet it returns is not kept
        /// here.
        /// </summary>
        protected bool m_bOdczytujMetadaneZBazy;

        /// <summary>
        /// These six flags, set through UstawFunkcje1, UstawFunkcje2 and UstawFunkcje3, control the
        /// external function buttons. A TylkoWTrybieNieEdycji flag takes precedence and enables its
        /// button only outside editing. Otherwise a TylkoWTrybieEdycji flag enables it only while
        /// editing, and with both false the button stays enabled.
        /// </summary>
        protected bool m_bCzyFunkcja1TylkoWTrybieEdycji;

        protected bool m_bCzyFunkcja2TylkoWTrybieEdycji;

        protected bool m_bCzyFunkcja3TylkoWTrybieEdycji;

        protected bool m_bCzyFunkcja1TylkoWTrybieNieEdycji;

        protected bool m_bCzyFunkcja2TylkoWTrybieNieEdycji;

        protected bool m_bCzyFunkcja3TylkoWTrybieNieEdycji;

        /// <summary>
        /// Messages collected by the ValidationFailed handler during mSprawdzDane. The failed-save
        /// message box lists them.
        /// </summary>
        protected List<string> m_lstrBledyZapisu = new List<string>();

        /// <summary>
        /// Controls that failed the last validation, in the order reported. After a failed save,
        /// the first of them is selected and focused.
        /// </summary>
        protected List<Control> m_lctrlBledneKontrolki = new List<Control>();

        /* =========================================================
         * !!! UWAGA !!!
         * Zawsze należy pamiętać o sprawdzaniu, czy zaisanie powiodło się.
         * W tym celu należy sprawdzić zawartość CzyWystapilBladSprawdzaniaDanych.
         * ========================================================= */
        public bool CzyWystapilBladSprawdzaniaDanych;

        #endregion

        #region Inicjalizacja formatki

        /// <summary>
        /// The constructor builds the controls. At run time it then creates the collections and
        /// applies the large-dictionary setting. The timer lets the form close itself on a later
        /// tick, after OnLoad has returned, instead of closing inside the load handler.
        /// </summary>
        public FrmSlownikZLista()
        {
            InitializeComponent();
            // In the designer the custom setup is skipped, so the collections and the timer are
            // not created there.
            if (base.DesignMode)
            {
                return;
            }
            this.MyInitializeComponent();
            this.mSetDuzySlownik(this.m_bDuzySlownik);
            m_tCloseTimer = new System.Windows.Forms.Timer();
            m_tCloseTimer.Tick += new EventHandler(m_tTimer_Tick);
        }

        System.Windows.Forms.Timer m_tCloseTimer;

        /// <summary>
        /// The timer disables itself before closing, so one Enabled = true produces exactly one
        /// Close call.
        /// </summary>
        private void m_tTimer_Tick(object sender, EventArgs e)
        {
            m_tCloseTimer.Enabled = false;
            this.Close();
        }

        /// <summary>
        /// Empties the report list and both lookup lists, which MyInitializeComponent created,
        /// before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_scRaporty.Clear();
                m_slWybrany.Clear();
                m_slWyszukiwanie.Clear();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the collections that Dispose, printing and mPrzywrocZapamietany use. An override
        /// that does not call the base leaves them null for those members.
        /// </summary>
        protected virtual void MyInitializeComponent()
        {
            this.m_scRaporty = new System.Collections.Specialized.StringCollection();
            this.m_slWyszukiwanie = new SortedList<string, object>();
            this.m_slWybrany = new SortedList<string, object>();
        }

        /// <summary>
        /// Tłumaczenie napisów na kontrolkach.
        /// </summary>
        protected override void Lokalizuj()
        {
            base.Lokalizuj();
            foreach (XtraTabPage tpZakladka in this.tcZakladki.TabPages)
            {
                // Each tab's tooltip names its Ctrl shortcut by the page's 1-based position. For
                // example, the third page, at index 2, gets Ctrl+3.
                tpZakladka.Tooltip = Napisy.Napis("Naciśnij") + " Ctrl+" + (((DevExpress.XtraTab.XtraTabControl)(this.tcZakladki)).TabPages.IndexOf(tpZakladka)+1) + " " + Napisy.Napis("aby wybrać zakładkę.");
            }
        }
        #endregion

        #region Inicjalizacja kontrolek

        /// <summary>
        /// Formatka używa zestawu kontrolek: 
        /// panPanel, dgDataGrid, gvGridView, ... 
        /// Aby poprawnie działała przeróbka języka muszą zostać zachowane właściwości (domyślne) nadane tym kontrolkom na formatce.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSlownikZLista));
            this.panLista = new Kontrolki.PanPanel();
            this.dgLista = new Kontrolki.DgDataGrid();
            this.gvLista = new Kontrolki.GvGridView();
            this.tlpFiltr = new Kontrolki.TlpTableLayoutPanel();
            this.teFiltr = new DevExpress.XtraEditors.TextEdit();
            this.btnZapiszUklad = new Kontrolki.BtnButton();
            this.btnWyczyscFiltr = new Kontrolki.BtnButton();
            this.btnOdswiez = new Kontrolki.BtnButton();
            this.tlpNawigacja = new Kontrolki.TlpTableLayoutPanel();
            this.btnPierwszy = new Kontrolki.BtnButton();
            this.btnOstatni = new Kontrolki.BtnButton();
            this.btnPoprzedni = new Kontrolki.BtnButton();
            this.btnNastepny = new Kontrolki.BtnButton();
            this.panEdycja = new Kontrolki.PanPanel();
            this.tcZakladki = new Kontrolki.TcTabControl();
            this.panPrzyciski = new Kontrolki.PanPanel();
            this.tlpTableLayoutPanel1 = new Kontrolki.TlpTableLayoutPanel();
            this.btnDodaj = new Kontrolki.BtnButton();
            this.btnKopiuj = new Kontrolki.BtnButton();
            this.btnModyfikuj = new Kontrolki.BtnButton();
            this.btnUsun = new Kontrolki.BtnButton();
            this.btnDrukuj = new Kontrolki.BtnButton();
            this.btnAnuluj = new Kontrolki.BtnButton();
            this.btnZapisz = new Kontrolki.BtnButton();
            this.btnZamknij = new Kontrolki.BtnButton();
            this.btnWybierz = new Kontrolki.BtnButton();
            this.btnFunkcjaZewnetrzna1 = new Kontrolki.BtnButton();
            this.btnFunkcjaZewnetrzna2 = new Kontrolki.BtnButton();
            this.btnFunkcjaZewnetrzna3 = new Kontrolki.BtnButton();
            this.ilWlasne = new System.Windows.Forms.ImageList(this.components);
            this.ctxMenu = new System.Windows.Forms.ContextMenu();
            this.handsomeSplitter = new Kontrolki.HandsomeSplitter();
            this.valValidationProvider1 = new Kontrolki.ValValidationProvider();
            ((System.ComponentModel.ISupportInitialize)(this.panLista)).BeginInit();
            this.panLista.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLista)).BeginInit();
            this.tlpFiltr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teFiltr.Properties)).BeginInit();
            this.tlpNawigacja.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panEdycja)).BeginInit();
            this.panEdycja.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcZakladki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPrzyciski)).BeginInit();
            this.panPrzyciski.SuspendLayout();
            this.tlpTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valValidationProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // panLista
            // 
            this.panLista.Controls.Add(this.dgLista);
            this.panLista.Controls.Add(this.tlpFiltr);
            this.panLista.Controls.Add(this.tlpNawigacja);
            this.panLista.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLista.Location = new System.Drawing.Point(0, 0);
            this.panLista.Name = "panLista";
            this.panLista.Size = new System.Drawing.Size(164, 660);
            this.panLista.TabIndex = 1;
            // 
            // dgLista
            // 
            this.dgLista.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgLista.Location = new System.Drawing.Point(2, 38);
            this.dgLista.MainView = this.gvLista;
            this.dgLista.Name = "dgLista";
            this.dgLista.Size = new System.Drawing.Size(160, 560);
            this.dgLista.TabIndex = 0;
            this.dgLista.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLista});
            this.dgLista.DataSourceChanged += new System.EventHandler(this.dgLista_DataSourceChanged);
            // 
            // gvLista
            // 
            this.gvLista.ColumnPanelRowHeight = 25;
            this.gvLista.GridControl = this.dgLista;
            this.gvLista.Name = "gvLista";
            this.gvLista.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvLista.OptionsBehavior.AutoExpandAllGroups = true;
            this.gvLista.OptionsBehavior.Editable = false;
            this.gvLista.OptionsView.ShowAutoFilterRow = true;
            this.gvLista.OptionsView.ShowIndicator = false;
            this.gvLista.BeforeSetFilterRowValue += new System.EventHandler(this.gvLista_BeforeSetFilterRowValue);
            this.gvLista.AfterSetFilterRowValue += new System.EventHandler(this.gvLista_AfterSetFilterRowValue);
            this.gvLista.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gvLista_RowClick);
            this.gvLista.ShownEditor += new System.EventHandler(this.gvLista_ShownEditor);
            this.gvLista.RowCountChanged += new System.EventHandler(this.gvLista_RowCountChanged);
            // 
            // tlpFiltr
            // 
            this.tlpFiltr.ColumnCount = 4;
            this.tlpFiltr.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpFiltr.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpFiltr.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpFiltr.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpFiltr.Controls.Add(this.teFiltr, 0, 0);
            this.tlpFiltr.Controls.Add(this.btnZapiszUklad, 3, 0);
            this.tlpFiltr.Controls.Add(this.btnWyczyscFiltr, 2, 0);
            this.tlpFiltr.Controls.Add(this.btnOdswiez, 1, 0);
            this.tlpFiltr.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpFiltr.Location = new System.Drawing.Point(2, 2);
            this.tlpFiltr.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFiltr.Name = "tlpFiltr";
            this.tlpFiltr.RowCount = 1;
            this.tlpFiltr.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFiltr.Size = new System.Drawing.Size(160, 36);
            this.tlpFiltr.TabIndex = 3;
            // 
            // teFiltr
            // 
            this.teFiltr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.teFiltr.Location = new System.Drawing.Point(3, 8);
            this.teFiltr.Name = "teFiltr";
            this.teFiltr.Size = new System.Drawing.Size(34, 20);
            this.teFiltr.TabIndex = 1;
            this.teFiltr.Visible = false;
            // 
            // btnZapiszUklad
            // 
            this.btnZapiszUklad.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZapiszUklad.Appearance.Options.UseTextOptions = true;
            this.btnZapiszUklad.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnZapiszUklad.Location = new System.Drawing.Point(120, 0);
            this.btnZapiszUklad.Margin = new System.Windows.Forms.Padding(0);
            this.btnZapiszUklad.Name = "btnZapiszUklad";
            this.btnZapiszUklad.Size = new System.Drawing.Size(40, 36);
            this.btnZapiszUklad.TabIndex = 3;
            this.btnZapiszUklad.Tag = "10";
            this.btnZapiszUklad.Visible = false;
            this.btnZapiszUklad.Click += new System.EventHandler(this.btnZapiszUklad_Click);
            // 
            // btnWyczyscFiltr
            // 
            this.btnWyczyscFiltr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWyczyscFiltr.Appearance.Options.UseTextOptions = true;
            this.btnWyczyscFiltr.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWyczyscFiltr.Location = new System.Drawing.Point(80, 0);
            this.btnWyczyscFiltr.Margin = new System.Windows.Forms.Padding(0);
            this.btnWyczyscFiltr.Name = "btnWyczyscFiltr";
            this.btnWyczyscFiltr.Size = new System.Drawing.Size(40, 36);
            this.btnWyczyscFiltr.TabIndex = 0;
            this.btnWyczyscFiltr.Tag = "8";
            this.btnWyczyscFiltr.Click += new System.EventHandler(this.btnWyczyscFiltr_Click);
            // 
            // btnOdswiez
            // 
            this.btnOdswiez.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOdswiez.Appearance.Options.UseTextOptions = true;
            this.btnOdswiez.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdswiez.Location = new System.Drawing.Point(40, 0);
            this.btnOdswiez.Margin = new System.Windows.Forms.Padding(0);
            this.btnOdswiez.Name = "btnOdswiez";
            this.btnOdswiez.Size = new System.Drawing.Size(40, 36);
            this.btnOdswiez.TabIndex = 2;
            this.btnOdswiez.Tag = "10";
            this.btnOdswiez.Click += new System.EventHandler(this.btnOdswiez_Click);
            // 
            // tlpNawigacja
            // 
            this.tlpNawigacja.ColumnCount = 4;
            this.tlpNawigacja.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpNawigacja.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpNawigacja.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpNawigacja.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpNawigacja.Controls.Add(this.btnPierwszy, 0, 0);
            this.tlpNawigacja.Controls.Add(this.btnOstatni, 3, 0);
            this.tlpNawigacja.Controls.Add(this.btnPoprzedni, 1, 0);
            this.tlpNawigacja.Controls.Add(this.btnNastepny, 2, 0);
            this.tlpNawigacja.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpNawigacja.Location = new System.Drawing.Point(2, 598);
            this.tlpNawigacja.Margin = new System.Windows.Forms.Padding(0);
            this.tlpNawigacja.Name = "tlpNawigacja";
            this.tlpNawigacja.RowCount = 1;
            this.tlpNawigacja.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNawigacja.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpNawigacja.Size = new System.Drawing.Size(160, 60);
            this.tlpNawigacja.TabIndex = 4;
            // 
            // btnPierwszy
            // 
            this.btnPierwszy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPierwszy.Location = new System.Drawing.Point(0, 0);
            this.btnPierwszy.Margin = new System.Windows.Forms.Padding(0);
            this.btnPierwszy.Name = "btnPierwszy";
            this.btnPierwszy.Size = new System.Drawing.Size(40, 60);
            this.btnPierwszy.TabIndex = 0;
            this.btnPierwszy.Tag = "0";
            this.btnPierwszy.Text = "<<";
            this.btnPierwszy.Click += new System.EventHandler(this.btnNawigacja_Click);
            // 
            // btnOstatni
            // 
            this.btnOstatni.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOstatni.Location = new System.Drawing.Point(120, 0);
            this.btnOstatni.Margin = new System.Windows.Forms.Padding(0);
            this.btnOstatni.Name = "btnOstatni";
            this.btnOstatni.Size = new System.Drawing.Size(40, 60);
            this.btnOstatni.TabIndex = 3;
            this.btnOstatni.Tag = "3";
            this.btnOstatni.Text = ">>";
            this.btnOstatni.Click += new System.EventHandler(this.btnNawigacja_Click);
            // 
            // btnPoprzedni
            // 
            this.btnPoprzedni.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPoprzedni.Location = new System.Drawing.Point(40, 0);
            this.btnPoprzedni.Margin = new System.Windows.Forms.Padding(0);
            this.btnPoprzedni.Name = "btnPoprzedni";
            this.btnPoprzedni.Size = new System.Drawing.Size(40, 60);
            this.btnPoprzedni.TabIndex = 1;
            this.btnPoprzedni.Tag = "1";
            this.btnPoprzedni.Text = "<";
            this.btnPoprzedni.Click += new System.EventHandler(this.btnNawigacja_Click);
            // 
            // btnNastepny
            // 
            this.btnNastepny.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNastepny.Location = new System.Drawing.Point(80, 0);
            this.btnNastepny.Margin = new System.Windows.Forms.Padding(0);
            this.btnNastepny.Name = "btnNastepny";
            this.btnNastepny.Size = new System.Drawing.Size(40, 60);
            this.btnNastepny.TabIndex = 2;
            this.btnNastepny.Tag = "2";
            this.btnNastepny.Text = ">";
            this.btnNastepny.Click += new System.EventHandler(this.btnNawigacja_Click);
            // 
            // panEdycja
            // 
            this.panEdycja.Controls.Add(this.tcZakladki);
            this.panEdycja.Controls.Add(this.panPrzyciski);
            this.panEdycja.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panEdycja.Location = new System.Drawing.Point(164, 0);
            this.panEdycja.Name = "panEdycja";
            this.panEdycja.Padding = new System.Windows.Forms.Padding(15, 8, 8, 0);
            this.panEdycja.Size = new System.Drawing.Size(922, 660);
            this.panEdycja.TabIndex = 3;
            // 
            // tcZakladki
            // 
            this.tcZakladki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcZakladki.Location = new System.Drawing.Point(17, 10);
            this.tcZakladki.Name = "tcZakladki";
            this.tcZakladki.Size = new System.Drawing.Size(895, 575);
            this.tcZakladki.TabIndex = 0;
            // 
            // panPrzyciski
            // 
            this.panPrzyciski.Controls.Add(this.tlpTableLayoutPanel1);
            this.panPrzyciski.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panPrzyciski.Location = new System.Drawing.Point(17, 585);
            this.panPrzyciski.Name = "panPrzyciski";
            this.panPrzyciski.Size = new System.Drawing.Size(895, 73);
            this.panPrzyciski.TabIndex = 1;
            // 
            // tlpTableLayoutPanel1
            // 
            this.tlpTableLayoutPanel1.ColumnCount = 13;
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.25F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.25F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.25F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.25F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.25F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.25F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.25F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.25F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.25F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.25F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.25F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.25F));
            this.tlpTableLayoutPanel1.Controls.Add(this.btnDodaj, 0, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnKopiuj, 4, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnModyfikuj, 1, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnUsun, 2, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnDrukuj, 3, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnAnuluj, 12, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnZapisz, 11, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnZamknij, 10, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnWybierz, 9, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnFunkcjaZewnetrzna1, 5, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnFunkcjaZewnetrzna2, 6, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnFunkcjaZewnetrzna3, 7, 0);
            this.tlpTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tlpTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(1);
            this.tlpTableLayoutPanel1.Name = "tlpTableLayoutPanel1";
            this.tlpTableLayoutPanel1.RowCount = 1;
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTableLayoutPanel1.Size = new System.Drawing.Size(891, 69);
            this.tlpTableLayoutPanel1.TabIndex = 9;
            // 
            // btnDodaj
            // 
            this.btnDodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDodaj.Location = new System.Drawing.Point(1, 1);
            this.btnDodaj.Margin = new System.Windows.Forms.Padding(1);
            this.btnDodaj.Name = "btnDodaj";
            this.btnDodaj.Size = new System.Drawing.Size(71, 67);
            this.btnDodaj.TabIndex = 0;
            this.btnDodaj.Click += new System.EventHandler(this.btnDodaj_Click);
            // 
            // btnKopiuj
            // 
            this.btnKopiuj.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKopiuj.Location = new System.Drawing.Point(293, 1);
            this.btnKopiuj.Margin = new System.Windows.Forms.Padding(1);
            this.btnKopiuj.Name = "btnKopiuj";
            this.btnKopiuj.Size = new System.Drawing.Size(71, 67);
            this.btnKopiuj.TabIndex = 8;
            this.btnKopiuj.Visible = false;
            this.btnKopiuj.Click += new System.EventHandler(this.btnKopiuj_Click);
            // 
            // btnModyfikuj
            // 
            this.btnModyfikuj.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModyfikuj.Location = new System.Drawing.Point(74, 1);
            this.btnModyfikuj.Margin = new System.Windows.Forms.Padding(1);
            this.btnModyfikuj.Name = "btnModyfikuj";
            this.btnModyfikuj.Size = new System.Drawing.Size(71, 67);
            this.btnModyfikuj.TabIndex = 1;
            this.btnModyfikuj.Click += new System.EventHandler(this.btnModyfikuj_Click);
            // 
            // btnUsun
            // 
            this.btnUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsun.Location = new System.Drawing.Point(147, 1);
            this.btnUsun.Margin = new System.Windows.Forms.Padding(1);
            this.btnUsun.Name = "btnUsun";
            this.btnUsun.Size = new System.Drawing.Size(71, 67);
            this.btnUsun.TabIndex = 2;
            this.btnUsun.Click += new System.EventHandler(this.btnUsun_Click);
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrukuj.Location = new System.Drawing.Point(220, 1);
            this.btnDrukuj.Margin = new System.Windows.Forms.Padding(1);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(71, 67);
            this.btnDrukuj.TabIndex = 3;
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(812, 1);
            this.btnAnuluj.Margin = new System.Windows.Forms.Padding(1);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(78, 67);
            this.btnAnuluj.TabIndex = 7;
            this.btnAnuluj.Visible = false;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnZapisz
            // 
            this.btnZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZapisz.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnZapisz.Location = new System.Drawing.Point(739, 1);
            this.btnZapisz.Margin = new System.Windows.Forms.Padding(1);
            this.btnZapisz.Name = "btnZapisz";
            this.btnZapisz.Size = new System.Drawing.Size(71, 67);
            this.btnZapisz.TabIndex = 6;
            this.btnZapisz.Visible = false;
            this.btnZapisz.Click += new System.EventHandler(this.btnZapisz_Click);
            // 
            // btnZamknij
            // 
            this.btnZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnZamknij.Location = new System.Drawing.Point(666, 1);
            this.btnZamknij.Margin = new System.Windows.Forms.Padding(1);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.Size = new System.Drawing.Size(71, 67);
            this.btnZamknij.TabIndex = 5;
            this.btnZamknij.Click += new System.EventHandler(this.btnZamknij_Click);
            // 
            // btnWybierz
            // 
            this.btnWybierz.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWybierz.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnWybierz.Location = new System.Drawing.Point(593, 1);
            this.btnWybierz.Margin = new System.Windows.Forms.Padding(1);
            this.btnWybierz.Name = "btnWybierz";
            this.btnWybierz.Size = new System.Drawing.Size(71, 67);
            this.btnWybierz.TabIndex = 4;
            this.btnWybierz.Click += new System.EventHandler(this.btnWybierz_Click);
            // 
            // btnFunkcjaZewnetrzna1
            // 
            this.btnFunkcjaZewnetrzna1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFunkcjaZewnetrzna1.Appearance.Options.UseTextOptions = true;
            this.btnFunkcjaZewnetrzna1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnFunkcjaZewnetrzna1.Enabled = false;
            this.btnFunkcjaZewnetrzna1.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnFunkcjaZewnetrzna1.Location = new System.Drawing.Point(366, 1);
            this.btnFunkcjaZewnetrzna1.Margin = new System.Windows.Forms.Padding(1);
            this.btnFunkcjaZewnetrzna1.Name = "btnFunkcjaZewnetrzna1";
            this.btnFunkcjaZewnetrzna1.Size = new System.Drawing.Size(71, 67);
            this.btnFunkcjaZewnetrzna1.TabIndex = 9;
            this.btnFunkcjaZewnetrzna1.Visible = false;
            this.btnFunkcjaZewnetrzna1.Click += new System.EventHandler(this.btnFunkcjaZewnetrzna1_Click);
            // 
            // btnFunkcjaZewnetrzna2
            // 
            this.btnFunkcjaZewnetrzna2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFunkcjaZewnetrzna2.Appearance.Options.UseTextOptions = true;
            this.btnFunkcjaZewnetrzna2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnFunkcjaZewnetrzna2.Enabled = false;
            this.btnFunkcjaZewnetrzna2.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnFunkcjaZewnetrzna2.Location = new System.Drawing.Point(439, 1);
            this.btnFunkcjaZewnetrzna2.Margin = new System.Windows.Forms.Padding(1);
            this.btnFunkcjaZewnetrzna2.Name = "btnFunkcjaZewnetrzna2";
            this.btnFunkcjaZewnetrzna2.Size = new System.Drawing.Size(71, 67);
            this.btnFunkcjaZewnetrzna2.TabIndex = 10;
            this.btnFunkcjaZewnetrzna2.Visible = false;
            this.btnFunkcjaZewnetrzna2.Click += new System.EventHandler(this.btnFunkcjaZewnetrzna2_Click);
            // 
            // btnFunkcjaZewnetrzna3
            // 
            this.btnFunkcjaZewnetrzna3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFunkcjaZewnetrzna3.Appearance.Options.UseTextOptions = true;
            this.btnFunkcjaZewnetrzna3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnFunkcjaZewnetrzna3.Enabled = false;
            this.btnFunkcjaZewnetrzna3.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnFunkcjaZewnetrzna3.Location = new System.Drawing.Point(512, 1);
            this.btnFunkcjaZewnetrzna3.Margin = new System.Windows.Forms.Padding(1);
            this.btnFunkcjaZewnetrzna3.Name = "btnFunkcjaZewnetrzna3";
            this.btnFunkcjaZewnetrzna3.Size = new System.Drawing.Size(71, 67);
            this.btnFunkcjaZewnetrzna3.TabIndex = 11;
            this.btnFunkcjaZewnetrzna3.Visible = false;
            this.btnFunkcjaZewnetrzna3.Click += new System.EventHandler(this.btnFunkcjaZewnetrzna3_Click);
            // 
            // ilWlasne
            // 
            this.ilWlasne.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ilWlasne.ImageSize = new System.Drawing.Size(16, 16);
            this.ilWlasne.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // handsomeSplitter
            // 
            this.handsomeSplitter.BottomMargin = 12;
            this.handsomeSplitter.Location = new System.Drawing.Point(164, 0);
            this.handsomeSplitter.MinExtra = 461;
            this.handsomeSplitter.MinSize = 146;
            this.handsomeSplitter.Name = "handsomeSplitter";
            this.handsomeSplitter.Size = new System.Drawing.Size(6, 660);
            this.handsomeSplitter.TabIndex = 2;
            this.handsomeSplitter.TabStop = false;
            this.handsomeSplitter.TopMargin = 8;
            // 
            // valValidationProvider1
            // 
            this.valValidationProvider1.ValidationFailed += new DevExpress.XtraEditors.DXErrorProvider.ValidationFailedEventHandler(this.valValidationProvider1_ValidationFailed);
            // 
            // FrmSlownikZLista
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(1086, 660);
            this.Controls.Add(this.handsomeSplitter);
            this.Controls.Add(this.panEdycja);
            this.Controls.Add(this.panLista);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 560);
            this.Name = "FrmSlownikZLista";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSlownikZLista_KeyDown);
            this.Resize += new System.EventHandler(this.FrmSlownikZLista_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.panLista)).EndInit();
            this.panLista.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLista)).EndInit();
            this.tlpFiltr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teFiltr.Properties)).EndInit();
            this.tlpNawigacja.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panEdycja)).EndInit();
            this.panEdycja.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcZakladki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPrzyciski)).EndInit();
            this.panPrzyciski.ResumeLayout(false);
            this.tlpTableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.valValidationProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Defnicje metod obsługi zdarzeń

        /// <summary>
        /// The click handlers only forward to the shared action methods. The keyboard shortcuts in
        /// FrmSlownikZLista_KeyDown call the same methods, so both routes behave alike.
        /// </summary>
        private void btnDodaj_Click(object sender, EventArgs e)
        {
            mOnBtnDodajClick();
        }

        private void btnModyfikuj_Click(object sender, EventArgs e)
        {
            this.mOnBtnModyfikujClick();
        }

        private void btnUsun_Click(object sender, EventArgs e)
        {
            this.mOnBtnUsunClick();
        }

        /// <summary>
        /// If the edit panel is narrower than the splitter's MinExtra (461) while the window is in
        /// Normal state, the list is cut back to MinSize (146). Otherwise the list takes a third of
        /// the form width. For example, at the designer width of 1086 it gets 362 pixels.
        /// </summary>
        private void FrmSlownikZLista_Resize(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            if (this.panEdycja.Width < this.handsomeSplitter.MinExtra && this.WindowState == FormWindowState.Normal)
            {
                this.panLista.Width = this.handsomeSplitter.MinSize;
            }
            else
            {
                this.panLista.Width = base.Width / 3;
            }
            return;
        }

        /// <summary>
        /// Subscribes OnZmianaPozycji to the binding manager of the new source and runs it once, so
        /// the edit area shows the current record at once. A DataSet with an empty DataMember is
        /// skipped because it has no single list whose position could be tracked.
        /// </summary>
        private void dgLista_DataSourceChanged(object sender, EventArgs e)
        {
            if (this.dgLista.DataSource != null)
            {
                if (!(this.dgLista.DataSource is DataSet) || (this.dgLista.DataSource is DataSet && this.dgLista.DataMember != ""))
                {
                    base.BindingContext[this.dgLista.DataSource, this.dgLista.DataMember].CurrentChanged += new EventHandler(this.OnZmianaPozycji);
                    this.OnZmianaPozycji(this.dgLista, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Does nothing without a data source. The sender decides the move, so the keyboard handler
        /// reuses this method by passing the matching button. btnOstatni goes to the last visible
        /// row.
        /// </summary>
        private void btnNawigacja_Click(object sender, EventArgs e)
        {
            if (this.gvLista.DataSource != null)
            {
                if (sender == this.btnPierwszy)
                {
                    this.gvLista.MoveFirst();
                }
                if (sender == this.btnPoprzedni)
                {
                    this.gvLista.MovePrev();
                }
                if (sender == this.btnNastepny)
                {
                    this.gvLista.MoveNext();
                }
                if (sender == this.btnOstatni)
                {
                    this.gvLista.MoveLastVisible();
                }
            }
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            this.mOnBtnZapiszClick();
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            this.mOnBtnAnulujClick();
        }

        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            this.mOnBtnDrukujClick();
        }

        /// <summary>
        /// The menu item's text is one of the names added through DodajRaport. It is passed to
        /// mDrukowanie, where the derived form does the printing, and a failure marks the form for
        /// emergency close handling.
        /// </summary>
        private void RaportClick(object sender, EventArgs e)
        {
            try
            {
                MenuItem menuItem = (MenuItem)sender;
                this.mDrukowanie(new RaportClickEventArgs(menuItem.Text));
            }
            catch (Exception exception)
            {
                this.m_bZamykanieAwaryjne = true;
                global::Narzedzia.Wyjatki.Obsluz(exception, string.Concat(this.Text, "\n", global::Narzedzia.Napisy.Napis("Wystąpił nieoczekiwany błąd w procedurze przygotowania raportu.")));
            }
        }

        private void btnZamknij_Click(object sender, EventArgs e)
        {
            this.mOnBtnZamknijClick();
        }

        /// <summary>
        /// A failing refresh is reported with the form title prefixed, and the form is marked for
        /// emergency close handling so closing skips the save prompt.
        /// </summary>
        private void btnOdswiez_Click(object sender, EventArgs e)
        {
            try
            {
                this.mOdswiez();
            }
            catch (Exception exception)
            {
                this.m_bZamykanieAwaryjne = true;
                global::Narzedzia.Wyjatki.Obsluz(exception, string.Concat(this.Text, "\n", global::Narzedzia.Napisy.Napis("Wystąpił nieoczekiwany błąd podczas odświeżania danych.")));
            }
        }

        private void btnWybierz_Click(object sender, EventArgs e)
        {
            try
            {
                this.mWybrano();
            }
            catch (Exception exception)
            {
                this.m_bZamykanieAwaryjne = true;
                global::Narzedzia.Wyjatki.Obsluz(exception, string.Concat(this.Text, "\n", global::Narzedzia.Napisy.Napis("Wystąpił nieoczekiwany błąd w procedurze wybrania rekordu.")));
            }
        }

        /// <summary>
        /// Clears both the grid's active filter and the remembered filter text before calling the
        /// derived hook. Clearing a filter can change which row has focus, so the current record is
        /// read again afterwards.
        /// </summary>
        private void btnWyczyscFiltr_Click(object sender, EventArgs e)
        {
            this.gvLista.ActiveFilterString = "";
            this.m_strOstatniFiltr = "";
            this.mWyczyscFiltr();
            this.OnZmianaPozycji(null, EventArgs.Empty);
        }

        /// <summary>
        /// Shortcuts act only when the matching button is enabled, so they cannot get past the
        /// state set by mPrzyciskiDoEdycji. The key is marked handled whether or not the action
        /// ran.
        /// </summary>
        private void FrmSlownikZLista_KeyDown(object sender, KeyEventArgs e)
        {
            EnumKlawiszSkrotuFormularz enumKlawiszSkrotuFormularz = KlawiszSkrotuHelper.SprawdzKlawiszSkrotuFormularz(e);
            switch (enumKlawiszSkrotuFormularz)
            {
                // Anuluj and ZerowanieFiltra return without marking the key handled.
                case EnumKlawiszSkrotuFormularz.Anuluj:
                case EnumKlawiszSkrotuFormularz.ZerowanieFiltra:
                    {
                        return;
                    }
                // Focus moves to the save button first, so the editor being typed in loses focus
                // and commits its value before mOnBtnZapiszClick validates.
                case EnumKlawiszSkrotuFormularz.Zapisz:
                    {
                        if (this.btnZapisz.Enabled)
                        {
                            this.btnZapisz.Focus();
                            this.mOnBtnZapiszClick();
                        }
                        e.Handled = true;
                        break;
                    }
                case EnumKlawiszSkrotuFormularz.Dodaj:
                    {
                        if (this.btnDodaj.Enabled)
                        {
                            this.mOnBtnDodajClick();
                        }
                        e.Handled = true;
                        break;
                    }
                case EnumKlawiszSkrotuFormularz.Modyfikuj:
                    {
                        if (this.btnModyfikuj.Enabled)
                        {
                            this.mOnBtnModyfikujClick();
                        }
                        e.Handled = true;
                        break;
                    }
                case EnumKlawiszSkrotuFormularz.Usun:
                    {
                        if (this.btnUsun.Enabled)
                        {
                            this.mOnBtnUsunClick();
                        }
                        e.Handled = true;
                        break;
                    }
                case EnumKlawiszSkrotuFormularz.Drukuj:
                    {
                        if (this.btnDrukuj.Enabled)
                        {
                            this.mOnBtnDrukujClick();
                        }
                        e.Handled = true;
                        break;
                    }
                case EnumKlawiszSkrotuFormularz.Zamknij:
                    {
                        if (this.btnZamknij.Enabled)
                        {
                            this.mOnBtnZamknijClick();
                        }
                        e.Handled = true;
                        break;
                    }
                // Next and previous go through btnNawigacja_Click, with the matching button as
                // sender. The enum's zero value is passed to
                // KlawiszSkrotuHelper.PrzetwarzajKlawisz together with the form, and any other
                // value is left alone.
                default:
                    {
                        if (enumKlawiszSkrotuFormularz == EnumKlawiszSkrotuFormularz.Nastepny)
                        {
                            this.btnNawigacja_Click(this.btnNastepny, e);
                            e.Handled = true;
                            return;
                        }
                        else if (enumKlawiszSkrotuFormularz == EnumKlawiszSkrotuFormularz.Poprzedni)
                        {
                            this.btnNawigacja_Click(this.btnPoprzedni, e);
                            e.Handled = true;
                            return;
                        }
                        else if (enumKlawiszSkrotuFormularz == default(EnumKlawiszSkrotuFormularz))
                        {
                            KlawiszSkrotuHelper.PrzetwarzajKlawisz(e, this);
                            return;
                        }
                        return;
                    }
            }
        }
        /// <summary>
        /// Central handler for position changes, reached from the binding manager, row clicks,
        /// filter changes, refreshes and setup. It stores the list's selected record number, lets
        /// the derived form load that record through mZmianaPozycji, then recomputes the buttons.
        /// It is skipped while m_bIgnorujZmianePozycji is set or when the grid has no main view.
        /// </summary>
        private void OnZmianaPozycji(object sender, EventArgs e)
        {
            if (m_bIgnorujZmianePozycji || dgLista.MainView == null)
            {
                return;
            }
            try
            {
                m_iAktualnieWybranyIndex = dgLista.PodajWybranyNaLiscieNumerRekordu();
                mZmianaPozycji();
                mPrzyciskiDoEdycji();
            }
            catch (Exception exception)
            {
                this.m_bZamykanieAwaryjne = true;
                global::Narzedzia.Wyjatki.Obsluz(exception, string.Concat(this.Text, "\n", global::Narzedzia.Napisy.Napis("Wystąpił problem podczas odczytywania rekordu danych.")));
            }
        }

        private void btn_Layout(object sender, LayoutEventArgs e)
        {
            mUstawRozmiarFiltra();
        }

        private void gvLista_RowCountChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only for the auto-filter row, the active editor fires EditValueChanged in buffered mode.
        /// The filter is then applied after typing pauses rather than on every keystroke.
        /// </summary>
        private void gvLista_ShownEditor(object sender, EventArgs e)
        {
            GridView dataView = sender as GridView;
            if (dataView.IsFilterRow(dataView.FocusedRowHandle))
            {
                dataView.ActiveEditor.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            }
        }

        /// <summary>
        /// Pairs with BeforeSetFilterRowValue. Position changes stay ignored while the grid
        /// rebuilds its rows for the new filter value. Once the filter is applied, the row filter
        /// is remembered and the focused record is read a single time.
        /// </summary>
        private void gvLista_AfterSetFilterRowValue(object sender, EventArgs e)
        {
            // Niestety nie można zmienić polaczenia wiersza filtra EditValueChangedFiringMode. Trzeba zrobić jakaś róbkę z zdarzeniami
            m_bIgnorujZmianePozycji = false;
            {
                m_strOstatniFiltr = gvLista.RowFilter;
                OnZmianaPozycji(null, EventArgs.Empty);
            }
        }

        private void gvLista_BeforeSetFilterRowValue(object sender, EventArgs e)
        {
            m_bIgnorujZmianePozycji = true;
        }

        /// <summary>
        /// Called by the validation provider for each invalid control during Validate. mSprawdzDane
        /// empties both lists first, so they describe only the latest check.
        /// </summary>
        private void valValidationProvider1_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            m_lstrBledyZapisu.Add(KontrolkiObslugaBledowHelper.FormatujBlad(e));
            m_lctrlBledneKontrolki.Add(e.InvalidControl);
        }

        #region metody do przysłaniania

        /// <summary>
        /// Wywoływana przy akcji Dodawania.
        /// </summary>
        protected virtual void mDodawanie()
        {
        }

        /// <summary>
        /// Wywoływana przy akcji usunięcia rekordu
        /// </summary>
        protected virtual void mUsuwanie()
        {
        }

        /// <summary>
        /// Wywoływana przy akcji modyfikacji rekordu.
        /// </summary>
        protected virtual void mModyfikacja()
        {
        }

        /// <summary>
        /// Wywoływana przy akcji wydruku,
        /// należy zaimplementować zachowanie na własną rękę.
        /// </summary>
        protected virtual void mDrukowanie(RaportClickEventArgs p_rceaArgument)
        {
        }

        /// <summary>
        /// Wywoływana przy anulowaniu wszelkich akcji.
        /// </summary>
        protected virtual void mAnulowano()
        {
            // The flag stops the refresh that follows a cancel from showing the
            // filtered-out-record notice. An override that skips the base call brings that notice
            // back when a filter is active.
            m_bAnulowanie = true;
        }

        /// <summary>
        /// Metoda służy do implementowania akcji po usunięciu 
        /// aktualnie wskazywanego rekordu danych.
        /// </summary>
        protected virtual void mUsunieto()
        {
        }

        /// <summary>
        /// Metoda służy do implementowania funkcji zewnętrznej 1,
        /// która przypisana jest do odpowenidiego klawisza.
        /// </summary>
        protected virtual void mFunkcja1()
        {
        }

        /// <summary>
        /// Metoda służy do implementowania funkcji zewnętrznej 2,
        /// która przypisana jest do odpowenidiego klawisza.
        /// </summary>
        protected virtual void mFunkcja2()
        {
        }

        /// <summary>
        /// Metoda służy do implementowania funkcji zewnętrznej 3,
        /// która przypisana jest do odpowenidiego klawisza.
        /// </summary>
        protected virtual void mFunkcja3()
        {
        }

        /// <summary>
        /// Metoda wywoływana w momencie wysłania klikniecia na przycisk zapisz.
        /// </summary>
        protected virtual void mZapisano()
        {
            // Runs after mZapiszDane succeeded but while m_bEdycja is still true, before the
            // buttons, header and list change. The Zapisano event is raised here.
            m_bZapisanoPoprawnie = true;

            if (this.Zapisano != null)
            {
                Zapisano(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raised as the last step of a successful save from the button or shortcut, after leaving
        /// edit mode and refreshing the list.
        /// </summary>
        protected virtual void mZapisanoOstatecznie()
        {
            if (this.ZapisanoOstatecznie != null)
            {
                ZapisanoOstatecznie(this, new EventArgs());
            }
        }

        /// <summary>
        /// Metoda wywoływana w momencie zmiany pozycji na liście.
        /// </summary>
        protected virtual void mZmianaPozycji()
        {
        }

        /// <summary>
        /// Metoda służy do zaimplementowania odczytu rozmiarów i innych informacji z ustawień programu.
        /// </summary>
        protected virtual void mOdczytanoRozmiary()
        {
        }

        /// <summary>
        /// Wywoływane tuż przed wyjściem z formatki.
        /// </summary>
        protected virtual void mZapisywanieRozmiarow()
        {
        }

        /// <summary>
        /// Metoda, w której należy dokonać podstawienia tekstów odczytanych z plików resx.
        /// </summary>
        protected virtual void mPrzypisanieNapisow()
        {
        }

        /// <summary>
        /// Metoda wywoływana przed przejściem do trybu edycji. Daje mozliwość anulowania tego przejścia, 
        /// zgodnie z tym co otrzymano w zmiennej CancelEventArgs.
        /// </summary>
        protected virtual void mPrzedEdycja(System.ComponentModel.CancelEventArgs p_ceaArgument)
        {
            // Callers build the argument with Cancel already true. With this flag off and no
            // override, each add, modify and delete is refused.
            if (CzyZmieniacArgumentAnulacji)
            {
                p_ceaArgument.Cancel = false;
            }
        }

        /// <summary>
        /// Metoda wywoływana po edycji, np. zapisaniu zmian lub dodaniu, usunięciu rekordu.
        /// </summary>
        protected virtual void mPoEdycji()
        {
            // Puts focus back on the button of the operation just finished. Anulowanie and
            // Nieustalona leave focus where it is. The cancel path calls this before switching to
            // Anulowanie, so it still sees the add or modify that was cancelled.
            switch (m_eOstatniaOperacja)
            {
                case Operacja.Dodawanie:
                    btnDodaj.Focus();
                    break;
                case Operacja.Modyfikacja:
                    btnModyfikuj.Focus();
                    break;
                case Operacja.Usuwanie:
                    btnUsun.Focus();
                    break;
            }

            // Clears the copy flag after any finished, refused or cancelled edit.
            m_bKopiuj = false;
        }

        /// <summary>
        /// Metoda wywoływana przy odświeżaniu, zakończonym sukcesem.
        /// </summary>
        protected virtual void mOdswiez()
        {
            // Refresh sequence: remember the current record key, suppress position handling,
            // reload unless this is a large dictionary, rebuild the buttons, then focus the
            // remembered record. The finally block turns position handling back on and forces one
            // OnZmianaPozycji, so the edit area matches the final focus even when reloading threw.
            try
            {
                // The base mZapamietajAktualnieWybrany throws, so refreshing works only when a
                // derived form overrides it.
                mZapamietajAktualnieWybrany();
                m_bIgnorujZmianePozycji = true;
                if (!m_bDuzySlownik)
                {
                    mCzytajDane();
                }
                mPrzyciskiDoEdycji();
                bool bZnaleziono = mPrzywrocZapamietany();

                // A lookup miss while the grid has an active filter is reported as the record
                // being hidden by the filter. Deletes and cancels are excluded, and the message is
                // also suppressed when the Dictionary.AddNew.HideInvisibleAlert semaphore holds
                // "1".
                if (!bZnaleziono && gvLista.ActiveFilter.Count > 0 && m_eOstatniaOperacja != Operacja.Usuwanie && !m_bAnulowanie)
                {
                    if (global::Narzedzia.Semafory._WartoscSemafora("Dictionary.AddNew.HideInvisibleAlert") != "1")
                    {
                        MBox.Show(Napisy.Napis("Dodana pozycja nie będzie widoczna na liście ze względu ustawienia filtrowania"),
                            Napisy.Napis("Dodawanie"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            finally
            {
                m_bIgnorujZmianePozycji = false;
                OnZmianaPozycji(null, EventArgs.Empty);
                m_bAnulowanie = false;
            }
        }

        /// <summary>
        /// Metoda wywoływana przy wyborze rekordu ze slownika.
        /// </summary>
        protected virtual void mWybrano()
        {
        }

        /// <summary>
        /// Metoda wywoływana przy wyczyszczeniu filtra.
        /// </summary>
        protected virtual void mWyczyscFiltr()
        {
        }

        /// <summary>
        /// Metoda wywoływana przy zapisywaniu edytowanego rekordu.
        /// </summary>
        protected virtual bool mZapiszDane()
        {
            return true;
        }
        #endregion

        #region Metody wewnętrzne    
        /// <summary>
        /// Metoda jest jednorazowym nastawieniem i sprawdzeniem czy wszystko jest poprawnie zainicjalizowane.
        /// </summary>
        protected virtual bool mbAlokacjaZasobow()
        {
            // One-time setup. A false result stops the form from opening. Permissions are checked
            // first, then styles, bindings, sizes, texts, label links, optional metadata and
            // validation are set up, with position handling suppressed until data has been read.
            // Only then is the first record shown.
            try
            {
                if (!DesignMode)
                {
                    mUstawUprawnienia();

                    // The refusal is remembered so OnLoad can show its own message and close the
                    // form.
                    if (!mbMoznaWyswietlic(m_enumTrybOtwarcia))
                    {
                        m_bBrakUprawnienDoWyswietlenia = true;
                        return false;
                    }

                    m_bIgnorujZmianePozycji = true;
                    mUtworzStyle();
                    mUtworzDataBindings();
                    mCzytajRozmiary();
                    mCzytajNapisy();
                    mSkojarzKontrolkiZEtykietami();
                    if (m_bOdczytujMetadaneZBazy)
                    {
                        mdsOdczytajMetadaneZBazy();
                    }
                    mUstawWalidacje();
                    try
                    {
                        if (!m_bDuzySlownik)
                        {
                            // A read failure is reported and returns false. The finally block
                            // still turns position handling back on.
                            mCzytajDane();
                        }
                    }
                    catch (Exception exception)
                    {
                        global::Narzedzia.Wyjatki.Obsluz(exception,
                            global::Narzedzia.Napisy.Napis("Nie udało się odczytać danych z bazy."));
                        return false;
                    }
                    finally
                    {
                        m_bIgnorujZmianePozycji = false;
                    }

                    OnZmianaPozycji(null, EventArgs.Empty);

                    // When both flags are present, adding wins. The flag is removed before the
                    // action runs, so a second setup pass does not start it again.
                    if ((m_enumTrybOtwarcia & EnumTrybOtwarcia.Dodawanie) == EnumTrybOtwarcia.Dodawanie)
                    {
                        m_enumTrybOtwarcia &= ~EnumTrybOtwarcia.Dodawanie;
                        mOnBtnDodajClick();
                    }
                    else if ((m_enumTrybOtwarcia & EnumTrybOtwarcia.Edycja) == EnumTrybOtwarcia.Edycja)
                    {
                        m_enumTrybOtwarcia &= ~EnumTrybOtwarcia.Edycja;
                        mOnBtnModyfikujClick();
                    }
                }
            }
            catch (Exception exception1)
            {
                global::Narzedzia.Wyjatki.Obsluz(exception1,
                            global::Narzedzia.Napisy.Napis("Niespodziewany błąd w trakcie ładowania zasobów okna."));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Należy zaimplementować metodę odczytującą badane źródła danych,
        /// a nastepnie przypisać im właściwą wartość filtra wyszukiwania.
        /// </summary>
        protected virtual void mCzytajDane()
        {
        }

        /// <summary>
        /// Metoda, w której należy stworzyć style kontrolek źródeł danych (DataGridTableStyle).
        /// </summary>
        protected virtual void mUtworzStyle()
        {
        }

        /// <summary>
        /// Metoda, w której tworzone są połączenia źródeł danych z kontrolkami.
        /// </summary>
        protected virtual void mUtworzDataBindings()
        {
        }

        /// <summary>
        /// Metoda, w której należy przypisać uprawnienia użytkownika.
        /// </summary>
        protected virtual void mUstawUprawnienia()
        {
        }

        /// <summary>
        /// The default permits every open mode.
        /// </summary>
        protected virtual bool mbMoznaWyswietlic(EnumTrybOtwarcia enumTrybOtwarcia)
        {
            return true;
        }

        /// <summary>
        /// Ustawia obecność komponentu dgFiltr odpowiedzialnego za filtrowanie długiej listy.
        /// </summary>
        /// <param name="p_bDuzySlownik"></param>
        protected virtual void mSetDuzySlownik(bool p_bDuzySlownik)
        {
            // Besides showing teFiltr, the flag stops mCzytajDane from running during setup and
            // refresh. The constructor and the DuzySlownik setter both come through here.
            this.m_bDuzySlownik = p_bDuzySlownik;
            this.teFiltr.Visible = this.m_bDuzySlownik;
        }

        protected virtual void mZapamietajAktualnieWybrany()
        {
            // mOdswiez calls this before reloading, so a derived form has to override it for
            // refresh, save, delete and cancel to finish normally.
            throw new Exception("Klasa potomna musi implementować metodę mZapamietajAktualnieWybrany");
        }

        /// <summary>
        /// Ustawia na liście rekord zapamiętany przed odświeżeniem danych.
        /// Zwraca true, jeżeli odnaleziono rekord pasujący do wartości wyszukiwania.
        /// </summary>
        protected bool mPrzywrocZapamietany()
        {
            // First tries an exact key match. A row matches when each remembered key that names an
            // existing column equals the row's value, so keys for absent columns are ignored.
            // Equals compares boxed values, so the stored value needs the column's type: an int 5
            // does not equal a long 5. The keys are cleared after the search.
            bool bZnaleziono = false;
            if (m_slWyszukiwanie.Count > 0)
            {
                for (int iWiersz = 0; iWiersz < gvLista.RowCount; iWiersz++)
                {
                    DataRowView drvWiersz = (DataRowView)gvLista.GetRow(iWiersz);
                    // Rows whose GetRow result is null are skipped.
                    if (drvWiersz == null)
                    {
                        continue;
                    }
                    bool bZgodny = true;
                    foreach (KeyValuePair<string, object> kvpWartosc in m_slWyszukiwanie)
                    {
                        if (drvWiersz.Row.Table.Columns.Contains(kvpWartosc.Key) && !drvWiersz.Row[kvpWartosc.Key].Equals(kvpWartosc.Value))
                        {
                            bZgodny = false;
                            break;
                        }
                    }
                    if (bZgodny)
                    {
                        gvLista.FocusedRowHandle = iWiersz;
                        bZnaleziono = true;
                        break;
                    }
                }
                m_slWyszukiwanie.Clear();
            }

            if (!bZnaleziono)
            {
                // Fallback to the saved index. It is used only when the index is above 0 and below
                // RowCount and the grid has a focused data row. For example, saved index 4 with 10
                // rows and focus on row 0 moves focus to row 4. If focus is already on 4, no focus
                // change would occur, so the record is read directly. Index 0 or -1 goes to
                // MoveFirst when rows exist.
                if (m_iAktualnieWybranyIndex > 0 && m_iAktualnieWybranyIndex < gvLista.RowCount && gvLista.FocusedRowHandle >= 0)
                {
                    if (gvLista.FocusedRowHandle == m_iAktualnieWybranyIndex)
                    {
                        OnZmianaPozycji(null, EventArgs.Empty);
                    }
                    else
                    {
                        gvLista.FocusedRowHandle = m_iAktualnieWybranyIndex;
                    }
                }
                else if (gvLista.RowCount > 0)
                {
                    gvLista.MoveFirst();
                }
            }
            return bZnaleziono;
        }

        protected virtual void mOnZapiszDaneBlad()
        {
            // After mZapiszDane returns false, the provider switches to automatic mode, so
            // controls are checked again as the user corrects them. Edit mode stays on.
            this.ValidationProvider.ValidationMode = ValidationMode.Auto;
        }

        protected virtual void mOdswiezStanKontrolekEdycyjnych()
        {
        }

        protected virtual System.Data.DataSet mdsOdczytajMetadaneZBazy()
        {
            return null;
        }

        protected virtual void mUstawWalidacje()
        {
            // Attaches validation to the controls under the tab control. Setup calls this once,
            // after metadata and before reading data.
            KontrolkiObslugaBledowHelper.UstawWalidacje(this.tcZakladki, this.ValidationProvider);
        }

        protected virtual bool mbCzyMoznaUsuwac()
        {
            return true;
        }

        /// <summary>
        /// Ustawienie nagłówka okna.
        /// </summary>
        /// <param name="p_strNapisDodatkowy"></param>
        protected virtual void mUstawNaglowek(string p_strNapisDodatkowy)
        {
            // For example, a window name "Towary" with the extra text "Edycja" gives "Towary -
            // Edycja", with the name translated first. When DaneHelper.MaWartosc rejects the extra
            // text, only the translated name is shown.
            this.Text = Napisy.Napis(m_strNazwaWNaglowkuOkna)
                + (DaneHelper.MaWartosc(p_strNapisDodatkowy) ? " - " + p_strNapisDodatkowy : "");
        }
        #endregion

        #region Metody obsługi akcji użytkownika

        /// <summary>
        /// The edit and add flags are set before mPrzedEdycja, so the hook sees the coming mode. If
        /// Cancel is left set, both flags are rolled back and mPoEdycji restores focus. Either way
        /// the buttons are recomputed at the end.
        /// </summary>
        protected void mOnBtnDodajClick()
        {
            System.ComponentModel.CancelEventArgs cancelEventArg = new System.ComponentModel.CancelEventArgs(true);
            try
            {
                this.m_bEdycja = true;
                this.m_bDodawanie = true;
                this.mPrzedEdycja(cancelEventArg);
                if (!cancelEventArg.Cancel)
                {
                    this.m_eOstatniaOperacja = Operacja.Dodawanie;
                    this.mUstawNaglowek(global::Narzedzia.Napisy.Napis("Dodawanie"));
                    // A new edit starts with no failed save attempt recorded.
                    this.m_bProbaZapisu = false;
                    this.mDodawanie();
                }
                else
                {
                    this.m_bEdycja = false;
                    this.m_bDodawanie = false;
                    this.mPoEdycji();
                }
                this.mPrzyciskiDoEdycji();
            }
            catch (Exception exception)
            {
                this.m_bZamykanieAwaryjne = true;
                // An exception whose message contains the gxdotnet fragment gets a dedicated error
                // box instead of the general handler. Both paths mark the form for emergency close
                // handling.
                if (exception.Message.Contains("gxdotnet"))
                {
                    MBox.Show(Napisy.Napis("Dla poprawnej pracy czytnika dokumentów wymagana jest instalacja SDK w wersji 32 bitowej"), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);                   
                }
                else
                {
                    global::Narzedzia.Wyjatki.Obsluz(exception, string.Concat(this.Text, "\n", global::Narzedzia.Napisy.Napis("Wystąpił nieoczekiwany błąd w procedurze dodawania rekordu.")));
                }
            }
        }

        private void mOnBtnModyfikujClick()
        {
            Modyfikuj();
        }

        /// <summary>
        /// Public entry for modifying, used by the button, the shortcut and the Edycja open mode.
        /// It follows the same steps as adding, but with m_bDodawanie false and the Edycja header.
        /// </summary>
        public void Modyfikuj()
        {
            System.ComponentModel.CancelEventArgs cancelEventArg = new System.ComponentModel.CancelEventArgs(true);
            try
            {
                this.m_bEdycja = true;
                this.m_bDodawanie = false;
                this.mPrzedEdycja(cancelEventArg);
                if (!cancelEventArg.Cancel)
                {
                    this.m_eOstatniaOperacja = Operacja.Modyfikacja;
                    this.mUstawNaglowek(global::Narzedzia.Napisy.Napis("Edycja"));
                    this.m_bProbaZapisu = false;
                    this.mModyfikacja();
                }
                else
                {
                    this.m_bEdycja = false;
                    this.m_bDodawanie = false;
                    this.mPoEdycji();
                }
                this.mPrzyciskiDoEdycji();
            }
            catch (Exception exception)
            {
                this.m_bZamykanieAwaryjne = true;
                global::Narzedzia.Wyjatki.Obsluz(exception,
                    string.Concat(this.Text, "\n", global::Narzedzia.Napisy.Napis("Wystąpił nieoczekiwany błąd w procedurze modyfikowania rekordu.")));
            }
        }

        /// <summary>
        /// The checks run in this order: the mbCzyMoznaUsuwac veto, then user confirmation, then
        /// mPrzedEdycja. A No answer leaves every flag and button untouched.
        /// </summary>
        private void mOnBtnUsunClick()
        {
            bool bUsunieto = false;
            if (!this.mbCzyMoznaUsuwac())
            {
                return;
            }
            DialogResult dialogResult = MBox.Show(global::Narzedzia.Napisy.Napis("Czy na pewno usunąć?"), global::Narzedzia.Napisy.Napis("Usuwanie"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                System.ComponentModel.CancelEventArgs cancelEventArg = new System.ComponentModel.CancelEventArgs(true);
                this.m_bUsuwanie = true;
                try
                {
                    try
                    {
                        this.mPrzedEdycja(cancelEventArg);
                        if (!cancelEventArg.Cancel)
                        {
                            // mUsunieto runs only after mUsuwanie succeeded. A refresh follows only
                            // when the whole block completed (bUsunieto is true). An exception leaves
                            // the grid unrefreshed.
                            this.m_eOstatniaOperacja = Operacja.Usuwanie;
                            // With m_bUsuwanie set, this disables navigation, the list, the filter
                            // bar and the edit buttons while the derived delete runs.
                            this.mPrzyciskiDoEdycji();
                            this.mUsuwanie();
                            this.mUsunieto();
                            bUsunieto = true;
                        }
                    }
                    catch (Exception exception)
                    {
                        this.m_bZamykanieAwaryjne = true;
                        global::Narzedzia.Wyjatki.Obsluz(exception,
                            string.Concat(this.Text, "\n", global::Narzedzia.Napisy.Napis("Wystąpił nieoczekiwany błąd w trakcie usuwania rekordu.")));
                    }
                }
                finally
                {
                    // Always clears the delete flag and restores the buttons and focus, even after
                    // a refused or failed delete. When the delete ran, Nieustalona is set last so
                    // mPoEdycji and the refresh still see Usuwanie.
                    this.m_bUsuwanie = false;
                    this.mPrzyciskiDoEdycji();
                    this.mPoEdycji();
                    if (bUsunieto)
                    {
                        this.mOdswiez();
                    }
                    this.m_eOstatniaOperacja = Operacja.Nieustalona;
                }
            }
        }

        /// <summary>
        /// Save steps: validate, and on failure report the errors and focus the first invalid
        /// control. Otherwise persist through mZapiszDane, leave edit mode, refresh and raise the
        /// final event. The outer finally restores the cursor whatever happens.
        /// </summary>
        protected void mOnBtnZapiszClick()
        {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                try
                {
                    if (!this.mSprawdzDane())
                    {
                        XtraTabPage xtraTabPage;
                        Control control;
                        // The helper returns the first invalid control and its tab page. The page
                        // is selected before focusing, because a control on a hidden page cannot
                        // take focus.
                        Bazowe.Narzedzia.KontrolkiObslugaBledowHelper.WybierzPierwszaBlednaKontrolke(this, this.m_lctrlBledneKontrolki, out xtraTabPage, out control);
                        if (xtraTabPage != null)
                        {
                            this.tcZakladki.SelectedTabPage = xtraTabPage;
                        }
                        if (control != null)
                        {
                            control.Focus();
                        }
                        // The format puts two line breaks before and after the error list built
                        // from m_lstrBledyZapisu.
                        MessageBox.Show(string.Format(global::Narzedzia.Napisy.Napis("Nie można zapisać danych z powodu następujących błędów:{0}{1}{2}{3}{4}Należy poprawić błędy i zapisać dane ponownie."), new object[] { Environment.NewLine, Environment.NewLine, Bazowe.Narzedzia.KontrolkiObslugaBledowHelper.UtworzListeBledow(this.m_lstrBledyZapisu), Environment.NewLine, Environment.NewLine }), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.m_bProbaZapisu = true;
                        // Auto mode makes the provider check controls again as they change, so
                        // error marks clear while the user corrects them. Edit mode stays on.
                        this.ValidationProvider.ValidationMode = ValidationMode.Auto;
                        return;
                    }
                    if (this.mZapiszDane())
                    {
                        this.mZapisano();
                        this.m_bEdycja = false;
                        this.m_bDodawanie = false;
                        this.m_bProbaZapisu = false;
                        this.ValidationProvider.ValidationMode = ValidationMode.Manual;
                        this.mPrzyciskiDoEdycji();
                        this.mUstawNaglowek(global::Narzedzia.Napisy.Napis("Przeglądanie"));
                        // mPoEdycji runs while the operation still names the finished action, so
                        // focus goes back to its button. The refresh then focuses the saved record
                        // again, and only after that is the operation reset.
                        this.mPoEdycji();
                        {
                            this.mOdswiez();
                        }
                        this.m_eOstatniaOperacja = Operacja.Nieustalona;
                        mZapisanoOstatecznie();
                    }
                    else
                    {
                        this.mOnZapiszDaneBlad();
                    }
                }
                catch (Exception exception)
                {
                    this.m_bZamykanieAwaryjne = true;
                    global::Narzedzia.Wyjatki.Obsluz(exception, string.Concat(this.Text, "\n", global::Narzedzia.Napisy.Napis("Wystąpił problem podczas zapisywania danych.")));
                }
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }


        /// <summary>
        /// Clears the edit flags and every shown validation error, then refreshes so the edit area
        /// shows the stored data again. The operation is set to Anulowanie only for that refresh,
        /// after mPoEdycji has already used the previous operation to pick focus.
        /// </summary>
        private void mOnBtnAnulujClick()
        {
            try
            {
                this.mAnulowano();
                this.m_bEdycja = false;
                this.m_bDodawanie = false;
                this.m_bProbaZapisu = false;
                this.ValidationProvider.ValidationMode = ValidationMode.Manual;
                // The invalid controls are copied into a new list first, so removing errors cannot
                // affect the sequence being iterated.
                List<Control> controls = new List<Control>();
                controls.AddRange(this.ValidationProvider.GetInvalidControls());
                foreach (Control control in controls)
                {
                    this.ValidationProvider.RemoveControlError(control);
                }

                this.mPrzyciskiDoEdycji();
                this.mUstawNaglowek(global::Narzedzia.Napisy.Napis("Przeglądanie"));
                this.mPoEdycji();
                this.m_eOstatniaOperacja = Operacja.Anulowanie;
                this.mOdswiez();
                this.m_eOstatniaOperacja = Operacja.Nieustalona;
            }
            catch (Exception exception)
            {
                this.m_bZamykanieAwaryjne = true;
                global::Narzedzia.Wyjatki.Obsluz(exception, string.Concat(this.Text, "\n", global::Narzedzia.Napisy.Napis("Wystąpił nieoczekiwany błąd w procedurze anulowania zmian.")));
            }
        }

        /// <summary>
        /// Order of choice: a WydrukIndywidualny subscriber replaces all built-in printing. With no
        /// reports registered, the grid itself is printed. Otherwise a menu of report names opens
        /// above the print button, raised by one menu height per report, so three reports place it
        /// 3 × MenuHeight pixels up.
        /// </summary>
        private void mOnBtnDrukujClick()
        {
            if (this.WydrukIndywidualny != null)
            {
                this.WydrukIndywidualny(this, new EventArgs());
            }
            else if (this.m_scRaporty.Count == 0)
            {
                this.dgLista.Drukuj(false, this.Text);
            }
            else
            {
                this.ctxMenu.MenuItems.Clear();
                for (int i = 0; i < this.m_scRaporty.Count; i++)
                {
                    this.ctxMenu.MenuItems.Add(this.m_scRaporty[i], new EventHandler(this.RaportClick));
                }
                this.ctxMenu.Show(this.btnDrukuj, new Point(0, -1 * this.m_scRaporty.Count * SystemInformation.MenuHeight));
            }
        }

        private void mOnBtnZamknijClick()
        {
            Close();
        }

        #endregion

        #region Metody wgrywające formatkę i sprawdzające poprawnie zawartość danych w kontrolkach

        /// <summary>
        /// Empties the error lists, runs the provider over its controls and stores the outcome in
        /// the public flag that OnClosing also reads. Returns true only when no control is left
        /// invalid.
        /// </summary>
        protected virtual bool mSprawdzDane()
        {
            m_lstrBledyZapisu.Clear();
            m_lctrlBledneKontrolki.Clear();

            ValidationProvider.Validate();

            CzyWystapilBladSprawdzaniaDanych = (ValidationProvider.GetInvalidControls().Count > 0);
            return !CzyWystapilBladSprawdzaniaDanych;
        }

        #region Kontrolki wyboru

        /// <summary>
        /// Recomputes the state of the buttons, the list and the filter bar from m_bEdycja,
        /// m_bUsuwanie, the open-mode flags and the grid's row count. Every add, modify, delete,
        /// save and cancel path calls this after changing the flags.
        /// </summary>
        protected virtual void mPrzyciskiDoEdycji()
        {
            mUstalPozycje();

            this.btnPierwszy.Enabled = !this.m_bEdycja && !this.m_bUsuwanie;
            this.btnPoprzedni.Enabled = !this.m_bEdycja && !this.m_bUsuwanie;
            this.btnNastepny.Enabled = !this.m_bEdycja && !this.m_bUsuwanie;
            this.btnOstatni.Enabled = !this.m_bEdycja && !this.m_bUsuwanie;
            this.btnDodaj.Enabled = !this.m_bEdycja && !this.m_bUsuwanie && !((this.m_enumTrybOtwarcia & EnumTrybOtwarcia.BezDodawania) == EnumTrybOtwarcia.BezDodawania);
            // Modify and delete also need a data source with at least one row. BezZmiany and
            // BezUsuwania in the open mode block them.
            this.btnModyfikuj.Enabled = !this.m_bEdycja && !this.m_bUsuwanie && this.gvLista.DataSource != null && this.gvLista.RowCount != 0 && !((this.m_enumTrybOtwarcia & EnumTrybOtwarcia.BezZmiany) == EnumTrybOtwarcia.BezZmiany);
            this.btnUsun.Enabled = !this.m_bEdycja && !this.m_bUsuwanie && this.gvLista.DataSource != null && this.gvLista.RowCount != 0 && !((this.m_enumTrybOtwarcia & EnumTrybOtwarcia.BezUsuwania) == EnumTrybOtwarcia.BezUsuwania);
            this.btnDrukuj.Enabled = !this.m_bEdycja && !this.m_bUsuwanie;
            // Select needs the Wybieranie flag and at least one row, in addition to browse mode.
            this.btnWybierz.Enabled = !this.m_bEdycja && !this.m_bUsuwanie && (this.m_enumTrybOtwarcia & EnumTrybOtwarcia.Wybieranie) == EnumTrybOtwarcia.Wybieranie && this.gvLista.DataSource != null && this.gvLista.RowCount != 0;
            this.btnZamknij.Enabled = !this.m_bEdycja && !this.m_bUsuwanie;
            this.btnZapisz.Enabled = this.m_bEdycja;
            this.btnAnuluj.Enabled = this.m_bEdycja;
            dgLista.Enabled = !m_bEdycja && !m_bUsuwanie;
            tlpFiltr.Enabled = !m_bEdycja && !m_bUsuwanie;
            if (m_bCzyFunkcja1TylkoWTrybieNieEdycji)
            {
                this.btnFunkcjaZewnetrzna1.Enabled = !this.m_bEdycja;
            }
            else
        	{
                this.btnFunkcjaZewnetrzna1.Enabled = !this.m_bCzyFunkcja1TylkoWTrybieEdycji || this.m_bEdycja;
            }
            if (m_bCzyFunkcja2TylkoWTrybieNieEdycji)
            {
                this.btnFunkcjaZewnetrzna2.Enabled = !this.m_bEdycja;
            }
            else
            {
                this.btnFunkcjaZewnetrzna2.Enabled = !this.m_bCzyFunkcja2TylkoWTrybieEdycji || this.m_bEdycja;
            }
            if (this.m_bCzyFunkcja3TylkoWTrybieNieEdycji)
            {
                this.btnFunkcjaZewnetrzna3.Enabled = !this.m_bEdycja;
            }
            else
            {
                this.btnFunkcjaZewnetrzna3.Enabled = !this.m_bCzyFunkcja3TylkoWTrybieEdycji || this.m_bEdycja;
            }
            // The browse buttons are visible outside editing or during a delete. Zapisz and Anuluj
            // are visible only while editing.
            this.btnDodaj.Visible = !this.m_bEdycja || this.m_bUsuwanie;
            if (CzyMoznaModyfikowac)
            {
                this.btnModyfikuj.Visible = !this.m_bEdycja || this.m_bUsuwanie;
            }
            else
            {
                this.btnModyfikuj.Visible = false;
            }
            this.btnUsun.Visible = !this.m_bEdycja || this.m_bUsuwanie;
            this.btnDrukuj.Visible = !this.m_bEdycja || this.m_bUsuwanie;
            this.btnWybierz.Visible = (!this.m_bEdycja || this.m_bUsuwanie) && (this.m_enumTrybOtwarcia & EnumTrybOtwarcia.Wybieranie) == EnumTrybOtwarcia.Wybieranie;
            this.btnZamknij.Visible = !this.m_bEdycja || this.m_bUsuwanie;
            this.btnZapisz.Visible = this.m_bEdycja;
            this.btnAnuluj.Visible = this.m_bEdycja;
            // Escape maps to Anuluj while editing and to Zamknij otherwise. Anuluj's DialogResult
            // is cleared, so clicking it in a modal form runs the cancel logic without ending the
            // dialog.
            this.CancelButton = (this.m_bEdycja ? this.btnAnuluj : this.btnZamknij);
            this.btnAnuluj.DialogResult = DialogResult.None;
            this.AcceptButton = (this.m_bEdycja ? this.btnWybierz : null);

            // Ustawiamy tryb otwarcia kontrolek
            EnumTrybOtwarcia eTrybOtwarciaKontrolek = EnumTrybOtwarcia.Default;
            if (m_bDodawanie) eTrybOtwarciaKontrolek = EnumTrybOtwarcia.Dodawanie;
            // Adding also sets m_bEdycja, so this line wins: controls get Edycja both when adding
            // and when modifying, and Default outside editing.
            if (m_bEdycja) eTrybOtwarciaKontrolek = EnumTrybOtwarcia.Edycja;

            if (CzyZmieniacTrybKontrolkom)
            {
                KontrolkiHelper.UstawKontrolke(this, eTrybOtwarciaKontrolek);
            }

            // Reorders the buttons in the z-order before the helper sets the tab order on the
            // button panel.
            this.btnDrukuj.SendToBack();
            this.btnUsun.SendToBack();
            this.btnModyfikuj.SendToBack();
            this.btnDodaj.SendToBack();
            this.btnZapisz.SendToBack();
            this.btnAnuluj.SendToBack();
            this.btnWybierz.SendToBack();
            this.btnZamknij.SendToBack();

            KontrolkiHelper.UstawTabOrder(panPrzyciski);
            mOdswiezStanKontrolekEdycyjnych();

            // Focus is placed in the edit area only when an edit is starting.
            if (m_bEdycja) mUstawAktywnaKontrolke();
        }

        #endregion

        #endregion

        #region inne metody

        /// <summary>
        /// The header comes from the exact open mode. Any other value, such as a combination of
        /// flags, goes to the default branch and gets no extra text. Derived texts are applied last
        /// through mPrzypisanieNapisow, so they can replace the base texts.
        /// </summary>
        private void mCzytajNapisy()
        {
            switch (TrybOtwarcia)
            {
                case EnumTrybOtwarcia.Default:
                    mUstawNaglowek(Napisy.Napis("Przeglądanie"));
                    break;
                case EnumTrybOtwarcia.Dodawanie:
                    mUstawNaglowek(Napisy.Napis("Dodawanie"));
                    break;
                case EnumTrybOtwarcia.Edycja:
                    mUstawNaglowek(Napisy.Napis("Edycja"));
                    break;
                default:
                    mUstawNaglowek();
                    break;
            }
            btnZamknij.Text = Napisy.Napis("Zam&knij");
            btnWybierz.Text = Napisy.Napis("&Wybierz");
            btnDrukuj.Text = Napisy.Napis("D&rukuj");
            btnUsun.Text = Napisy.Napis("&Usuń");
            btnModyfikuj.Text = Napisy.Napis("Z&mień");
            btnDodaj.Text = Napisy.Napis("&Dodaj");
            btnAnuluj.Text = Napisy.Napis("&Anuluj");
            btnZapisz.Text = Napisy.Napis("&Zapisz");

            dgLista.Text = Napisy.Napis("Lista obiektów");

            btnKopiuj.Text = Napisy.Napis(@"Kopiuj");
            btnWyczyscFiltr.Text = Napisy.Napis(@"Zerowanie filtra");
            btnOdswiez.Text = Napisy.Napis(@"Odśwież");
            btnZapiszUklad.Text = Napisy.Napis(@"Zapisz układ");


            btnDodaj.ToolTip = Napisy.Napis("Dodanie nowego obiektu.");
            btnModyfikuj.ToolTip = Napisy.Napis("Zmiana wybranego obiektu.");
            btnUsun.ToolTip = Napisy.Napis("Usunięcie wybranego obiektu.");
            btnDrukuj.ToolTip = Napisy.Napis("Wydruk raportu listy obiektów.");
            btnZamknij.ToolTip = Napisy.Napis("Zamknięcie formularza.");
            btnZapisz.ToolTip = Napisy.Napis("Zapisanie dokonanych zmian.");
            btnAnuluj.ToolTip = Napisy.Napis("Anulowanie wykonanych zmian.");
            btnPierwszy.ToolTip = Napisy.Napis("Wybranie pierwszego rekordu listy.");
            btnPoprzedni.ToolTip = Napisy.Napis("Wybranie poprzedniego rekordu listy.");
            btnNastepny.ToolTip = Napisy.Napis("Wybranie następnego rekordu listy.");
            btnOstatni.ToolTip = Napisy.Napis("Wybranie ostatniego rekordu listy.");
            btnWybierz.ToolTip = Napisy.Napis("Wybranie obiektu z listy i wyjście.");

            btnWyczyscFiltr.ToolTip = Napisy.Napis("Wyczyszczenie filtra listy.");
            btnOdswiez.ToolTip = Napisy.Napis("Odświeżenie listy wg wprowadzonego filtra.");

            mPrzypisanieNapisow();

            Refresh();
            return;
        }

        private void mCzytajRozmiary()
        {
        }

        private void mZapiszRozmiary()
        {
        }

        /// <summary>
        /// Disables navigation when there is no source or no rows. When rows exist, the buttons are
        /// left unchanged.
        /// </summary>
        private void mUstalPozycje()
        {
            if (gvLista.DataSource == null || gvLista.RowCount == 0)
            {
                btnPierwszy.Enabled = false;
                btnPoprzedni.Enabled = false;
                btnNastepny.Enabled = false;
                btnOstatni.Enabled = false;
            }
        }

        /// <summary>
        /// Centers teFiltr vertically on btnOdswiez and places it 8 pixels right of
        /// btnWyczyscFiltr. With the designer layout, Top is 0 + (36 − 20) / 2 = 8 and Left is 120
        /// + 8 = 128. Since 128 is not below 40 − 8, the width is left unchanged.
        /// </summary>
        protected void mUstawRozmiarFiltra()
        {
            this.teFiltr.Top = this.btnOdswiez.Top + (this.btnOdswiez.Height - this.teFiltr.Height) / 2;
            this.teFiltr.Left = this.btnWyczyscFiltr.Right + 8;
            if (this.teFiltr.Left < btnOdswiez.Left - 8)
            {
                this.teFiltr.Width = this.btnOdswiez.Left - 8 - this.teFiltr.Left;
            }
        }

        private void mUstawNaglowek()
        {
            mUstawNaglowek(null);
        }

        protected void mUstawTabOrder()
        {
            KontrolkiHelper.UstawTabOrder(this.panEdycja);
        }

        /// <summary>
        /// When adding, the first tab is selected. A Tab key is then sent to move focus into the
        /// edit controls, and any SendKeys exception is ignored so the edit still starts.
        /// </summary>
        private void mUstawAktywnaKontrolke()
        {
            // Przeskakujemy na pierwsza zakłedkę
            if (m_bDodawanie) this.tcZakladki.SelectedTabPage = this.tcZakladki.TabPages[0];

            // Ustawiamy jakąś kontrolkę
            try
            {
                SendKeys.Send("{TAB}");
            }
            catch (Exception) { }
        }

        protected void mSkojarzKontrolkiZEtykietami()
        {
            KontrolkiHelper.SkojarzKontrolkiZEtykietami(this.tcZakladki);
        }
        #endregion

        #endregion

        /// <summary>
        /// Sizes are saved only after a close that is not an emergency, when a connection object
        /// exists, the window is in Normal state and its connection is not closed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (m_bZamykanieAwaryjne)
            {
                return;
            }

#pragma warning disable 253
            if (m_sqlPolaczenie == null)
            {
                return;
            }
#pragma warning restore 253

            if (this.WindowState != FormWindowState.Normal || m_sqlPolaczenie.Connection.State == ConnectionState.Closed)
            {
                return;
            }
            mZapiszRozmiary();
        }

        /// <summary>
        /// When false, closing does not ask about unsaved changes, unless the last validation
        /// failed.
        /// </summary>
        public bool CzyPytacPrzedZamknieciem = true;

        /// <summary>
        /// The prompt is skipped after an emergency close or when asking is turned off, unless
        /// validation failed. It asks only while editing and when closing is not already cancelled.
        /// Yes validates and saves, and keeps the form open if either step fails. No closes without
        /// saving, and Cancel keeps the form open.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs cea)
        {
            base.OnClosing(cea);
            if ((m_bZamykanieAwaryjne || !CzyPytacPrzedZamknieciem) && !CzyWystapilBladSprawdzaniaDanych)
            {
                return;
            }
            if (m_bEdycja && !cea.Cancel)
            {
                DialogResult dialogResult = MBox.Show(global::Narzedzia.Napisy.Napis("Czy zapisać zmienione dane?"), this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.Yes == dialogResult)
                {
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    bool bZapisano = false;
                    try
                    {
                        if (this.mSprawdzDane())
                        {
                            bZapisano = this.mZapiszDane();
                        }
                        if (!bZapisano)
                        {
                            cea.Cancel = true;
                        }
                        else
                        {
                            this.mPoEdycji();
                            cea.Cancel = false;
                        }
                    }
                    catch (Exception exception)
                    {
                        // If saving had already succeeded before the exception, mPoEdycji is still
                        // attempted, with its own exceptions ignored, before the error is
                        // reported.
                        this.m_bZamykanieAwaryjne = true;
                        try
                        {
                            if (bZapisano)
                            {
                                this.mPoEdycji();
                            }
                        }
                        catch
                        {
                        }
                        global::Narzedzia.Wyjatki.Obsluz(exception, string.Concat(this.Text, "\n", global::Narzedzia.Napisy.Napis("Wystąpił problem podczas zapisywania danych.")));

                    }
                    finally
                    {
                        Cursor.Current = cursor;
                    }
                }
                if (DialogResult.No == dialogResult)
                {
                    cea.Cancel = false;
                }
                if (DialogResult.Cancel == dialogResult)
                {
                    cea.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Runs the one-time setup unless ShowDialog already did. A false result only marks
        /// emergency close. An exception or a missing permission also starts the timer, so Close
        /// happens on a later tick, after OnLoad has returned.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode)
            {
                return;
            }

            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                try
                {
                    if (!bZasobyWczytane)
                    {
                        bZasobyWczytane = mbAlokacjaZasobow();
                    }

                    if (!bZasobyWczytane)
                    {
                        m_bZamykanieAwaryjne = true;
                    }
                    else
                    {
                        mUstawTabOrder();
                    }
                }
                catch (Exception exception)
                {
                    this.m_bZamykanieAwaryjne = true;
                    // The cursor is restored before the error dialog appears, not only in the
                    // finally block.
                    Cursor.Current = cursor;
                    global::Narzedzia.Wyjatki.ObsluzZWewnetrznymi(exception, global::Narzedzia.Napisy.Napis("W trakcie wyświetlania okna wystąpił nieoczekiwany błąd. Okno zostanie zamknięte."));
                    m_tCloseTimer.Enabled = true;
                }
            }
            finally
            {
                Cursor.Current = cursor;
                if (m_bBrakUprawnienDoWyswietlenia)
                {
                    MboxTlumaczony.Show("Brak uprawnień do otwarcia okna.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    m_tCloseTimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Each name becomes one entry in the print menu, in the order added. Duplicates produce
        /// duplicate entries.
        /// </summary>
        public void DodajRaport(string strNazwa)
        {
            this.m_scRaporty.Add(strNazwa);
        }

        /// <summary>
        /// Shorthand that leaves the outside-editing-only rule off.
        /// </summary>
        public void UstawFunkcje1(string p_strOpis, bool p_bCzyTrybEdycji, Image p_imageObrazek)
        {
            UstawFunkcje1(p_strOpis, p_bCzyTrybEdycji, p_imageObrazek, false);
        }

        /// <summary>
        /// Shows the button and sets its text, optional image and edit-mode rules. A null image
        /// keeps the current one. The designer creates the button disabled, so it becomes usable
        /// only when mPrzyciskiDoEdycji next runs.
        /// </summary>
        public void UstawFunkcje1(string p_strOpis, bool p_bCzyTrybEdycji, Image p_imageObrazek, bool p_bCzyTrybNieEdycji)
        {
            this.btnFunkcjaZewnetrzna1.Text = p_strOpis;
            if (p_imageObrazek != null)
            {
                this.btnFunkcjaZewnetrzna1.Image = p_imageObrazek;
            }
            this.m_bCzyFunkcja1TylkoWTrybieEdycji = p_bCzyTrybEdycji;
            this.m_bCzyFunkcja1TylkoWTrybieNieEdycji = p_bCzyTrybNieEdycji;
            this.btnFunkcjaZewnetrzna1.Visible = true;
        }

        /// <summary>
        /// Same as UstawFunkcje1, for the second external button.
        /// </summary>
        public void UstawFunkcje2(string p_strOpis, bool p_bCzyTrybEdycji, Image p_imageObrazek)
        {
            UstawFunkcje2(p_strOpis, p_bCzyTrybEdycji, p_imageObrazek, false);
        }

        public void UstawFunkcje2(string p_strOpis, bool p_bCzyTrybEdycji, Image p_imageObrazek, bool p_bCzyTrybNieEdycji)
        {
            this.btnFunkcjaZewnetrzna2.Text = p_strOpis;
            if (p_imageObrazek != null)
            {
                this.btnFunkcjaZewnetrzna2.Image = p_imageObrazek;
            }
            this.m_bCzyFunkcja2TylkoWTrybieEdycji = p_bCzyTrybEdycji;
            this.m_bCzyFunkcja2TylkoWTrybieNieEdycji = p_bCzyTrybNieEdycji;
            this.btnFunkcjaZewnetrzna2.Visible = true;
        }

        /// <summary>
        /// Same as UstawFunkcje1, for the third external button.
        /// </summary>
        public void UstawFunkcje3(string p_strOpis, bool p_bCzyTrybEdycji, Image p_imageObrazek)
        {
            UstawFunkcje3(p_strOpis, p_bCzyTrybEdycji, p_imageObrazek, false);
        }

        public void UstawFunkcje3(string p_strOpis, bool p_bCzyTrybEdycji, Image p_imageObrazek, bool p_bCzyTrybNieEdycji)
        {
            this.btnFunkcjaZewnetrzna3.Text = p_strOpis;
            if (p_imageObrazek != null)
            {
                this.btnFunkcjaZewnetrzna3.Image = p_imageObrazek;
            }
            this.m_bCzyFunkcja3TylkoWTrybieEdycji = p_bCzyTrybEdycji;
            this.m_bCzyFunkcja3TylkoWTrybieNieEdycji = p_bCzyTrybNieEdycji;
            this.btnFunkcjaZewnetrzna3.Visible = true;
        }

        #region Eventy

        public event EventHandler Zapisano;

        public event EventHandler ZapisanoOstatecznie;

        /// <summary>
        /// When anything subscribes, print clicks and the print shortcut raise this event instead
        /// of printing the grid or opening the report menu.
        /// </summary>
        public event EventHandler WydrukIndywidualny;

        #endregion

        #region Właściwości

        /// <summary>
        /// The setter rebuilds the title with no extra text, so any mode suffix such as Edycja is
        /// dropped until the next action sets it again.
        /// </summary>
        public string NazwaWNaglowkuOkna
        {
            get
            {
                return this.m_strNazwaWNaglowkuOkna;
            }
            set
            {
                this.m_strNazwaWNaglowkuOkna = value;
                this.mUstawNaglowek();
            }
        }

        /// <summary>
        /// Shows or hides the whole filter bar: teFiltr, refresh, clear filter and save layout.
        /// </summary>
        protected bool PokazFiltr
        {
            get
            {
                return this.tlpFiltr.Visible;
            }
            set
            {
                this.tlpFiltr.Visible = value;
            }
        }

        protected bool CzyEdycja
        {
            get
            {
                return this.m_bEdycja;
            }
        }

        protected bool CzyDodawanie
        {
            get
            {
                return this.m_bDodawanie;
            }
        }

        protected bool CzyUsuwanie
        {
            get
            {
                return this.m_bUsuwanie;
            }
        }

        /// <summary>
        /// Setting it goes through mSetDuzySlownik, so the filter box visibility follows the value.
        /// </summary>
        public bool DuzySlownik
        {
            get
            {
                return this.m_bDuzySlownik;
            }
            set
            {
                mSetDuzySlownik(value);
            }
        }

        protected virtual string NazwaTabeli
        {
            set
            {
                this.m_strNazwaTabeli = value;
            }
        }

        public EnumTrybOtwarcia TrybOtwarcia
        {
            get
            {
                return this.m_enumTrybOtwarcia;
            }
            set
            {
                this.m_enumTrybOtwarcia = value;
            }
        }

        public bool ZapisanoPoprawnie
        {
            get
            {
                return this.m_bZapisanoPoprawnie;
            }
        }

        /// <summary>
        /// Hidden from the designer and from serialization, so a fixed title is not stored.
        /// mUstawNaglowek builds the title at run time from NazwaWNaglowkuOkna and the mode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Returns the live list. Filling it chooses which record the next refresh focuses, and the
        /// refresh empties it.
        /// </summary>
        public SortedList<string, object> Wyszukiwanie
        {
            get
            {
                return this.m_slWyszukiwanie;
            }
        }

        public SortedList<string, object> Wybrany
        {
            get
            {
                return this.m_slWybrany;
            }
        }

        protected DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider ValidationProvider
        {
            get
            {
                return this.valValidationProvider1;
            }
        }
        #endregion


        /// <summary>
        /// Loads resources before the window appears. When setup fails or throws, Cancel is
        /// returned and the form is never shown. Exceptions here are ignored, because
        /// mbAlokacjaZasobow reports its own.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog()
        {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            if (!this.bZasobyWczytane)
            {
                try
                {
                    this.bZasobyWczytane = this.mbAlokacjaZasobow();
                }
                catch { }
            }

            Cursor.Current = cursor;

            if (!this.bZasobyWczytane)
            {
                return System.Windows.Forms.DialogResult.Cancel;
            }

            return base.ShowDialog();
        }

        private void tlpPrzyciski_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnKopiuj_Click(object sender, EventArgs e)
        {
            this.mKopiuj();
        }

        /// <summary>
        /// Sets the add, edit and copy flags together. Unlike mOnBtnDodajClick, it neither calls
        /// mPrzedEdycja nor recomputes the buttons.
        /// </summary>
        protected virtual void mKopiuj()
        {
            m_bDodawanie = m_bEdycja = m_bKopiuj = true;
        }

        private void btnFunkcjaZewnetrzna1_Click(object sender, EventArgs e)
        {
            this.mFunkcja1();
        }

        private void btnFunkcjaZewnetrzna2_Click(object sender, EventArgs e)
        {
            this.mFunkcja2();
        }

        private void btnFunkcjaZewnetrzna3_Click(object sender, EventArgs e)
        {
            this.mFunkcja3();
        }

        protected virtual void mZapiszUklad() { }

        private void btnZapiszUklad_Click(object sender, EventArgs e)
        {
            mZapiszUklad();
        }

        /// <summary>
        /// A row click reads the record again even when the current row does not change, because
        /// the binding manager reports only actual position changes.
        /// </summary>
        private void gvLista_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            OnZmianaPozycji(sender, new EventArgs());
        }

        #region Przyciski edycji

        /// <summary>
        /// These controls are declared protected so derived forms can use them directly. The filter
        /// and navigation layout panels stay private.
        /// </summary>
        protected Kontrolki.BtnButton btnDodaj;

        protected Kontrolki.BtnButton btnModyfikuj;

        protected Kontrolki.BtnButton btnUsun;

        protected Kontrolki.BtnButton btnWybierz;

        protected Kontrolki.BtnButton btnZamknij;

        protected Kontrolki.BtnButton btnZapisz;

        protected Kontrolki.BtnButton btnAnuluj;

        protected Kontrolki.BtnButton btnWyczyscFiltr;

        protected Kontrolki.PanPanel panLista;

        protected Kontrolki.PanPanel panEdycja;

        protected Kontrolki.PanPanel panPrzyciski;

        protected Kontrolki.TcTabControl tcZakladki;

        protected Kontrolki.BtnButton btnOstatni;

        protected Kontrolki.BtnButton btnNastepny;

        protected Kontrolki.BtnButton btnPoprzedni;

        protected Kontrolki.BtnButton btnPierwszy;

        protected System.Windows.Forms.ContextMenu ctxMenu;

        protected Kontrolki.BtnButton btnOdswiez;

        protected Kontrolki.BtnButton btnDrukuj;

        protected Kontrolki.HandsomeSplitter handsomeSplitter;

        protected Kontrolki.DgDataGrid dgLista;

        protected Kontrolki.GvGridView gvLista;

        protected DevExpress.XtraEditors.TextEdit teFiltr;

        private Kontrolki.TlpTableLayoutPanel tlpFiltr;

        private Kontrolki.TlpTableLayoutPanel tlpNawigacja;
        #endregion
        private System.Windows.Forms.ImageList ilWlasne;
        private Kontrolki.ValValidationProvider valValidationProvider1;
        protected BtnButton btnKopiuj;
        private TlpTableLayoutPanel tlpTableLayoutPanel1;
        private System.ComponentModel.IContainer components;

        protected BtnButton btnFunkcjaZewnetrzna1;

        protected BtnButton btnFunkcjaZewnetrzna2;

        protected BtnButton btnFunkcjaZewnetrzna3;

        protected BtnButton btnZapiszUklad;

        #region Zmienne opcjonalne
        /// <summary>
        /// Default true, so the base mPrzedEdycja lets actions proceed.
        /// </summary>
        private bool _zmienArgumentAnulacji = true;

        /// <summary>
        /// When true, mPrzyciskiDoEdycji passes the computed mode to KontrolkiHelper.UstawKontrolke
        /// for the whole form after each recompute.
        /// </summary>
        protected bool CzyZmieniacTrybKontrolkom = true;
        #endregion
    }
}
