namespace ModulRaportow
{
    partial class FrmRaportyDlaLokali
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panDol = new Kontrolki.PanPanel();
            this.panEdycja = new Kontrolki.PanPanel();
            this.btnUstawNieukryte = new Kontrolki.BtnButton();
            this.btnUstawUkryte = new Kontrolki.BtnButton();
            this.btnUstawNiedomyslne = new Kontrolki.BtnButton();
            this.btnUstawDomyslne = new Kontrolki.BtnButton();
            this.btnZamknij = new Kontrolki.BtnButton();
            this.btnZapisz = new Kontrolki.BtnButton();
            this.btnDrukuj = new Kontrolki.BtnButton();
            this.btnAnuluj = new Kontrolki.BtnButton();
            this.btnModyfikuj = new Kontrolki.BtnButton();
            this.panZaznaczanie = new Kontrolki.PanPanel();
            this.panGlowny = new Kontrolki.PanPanel();
            this.tabelaPrzestawnaZWidokami1 = new DanePobrane.TabelaPrzestawnaZWidokami();
            this.MenuRaportow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ZaznaczDlaCalegoLokaluMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.OdznaczDlaCałegoLokaluMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ZaznaczDlaWszystkichLokaliMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odznaczDlaWszystkichLokaliMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fieldLokal = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldRaport = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldCzyUkryty = new DevExpress.XtraPivotGrid.PivotGridField();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.fieldCzyDomyslny = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldSSP = new DevExpress.XtraPivotGrid.PivotGridField();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.listaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panDol)).BeginInit();
            this.panDol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panEdycja)).BeginInit();
            this.panEdycja.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panZaznaczanie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panGlowny)).BeginInit();
            this.panGlowny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabelaPrzestawnaZWidokami1)).BeginInit();
            this.MenuRaportow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panDol
            // 
            this.panDol.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panDol.Controls.Add(this.panEdycja);
            this.panDol.Controls.Add(this.panZaznaczanie);
            this.panDol.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panDol.Location = new System.Drawing.Point(0, 489);
            this.panDol.Name = "panDol";
            this.panDol.Size = new System.Drawing.Size(984, 72);
            this.panDol.TabIndex = 2;
            // 
            // panEdycja
            // 
            this.panEdycja.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panEdycja.Controls.Add(this.btnUstawNieukryte);
            this.panEdycja.Controls.Add(this.btnUstawUkryte);
            this.panEdycja.Controls.Add(this.btnUstawNiedomyslne);
            this.panEdycja.Controls.Add(this.btnUstawDomyslne);
            this.panEdycja.Controls.Add(this.btnZamknij);
            this.panEdycja.Controls.Add(this.btnZapisz);
            this.panEdycja.Controls.Add(this.btnDrukuj);
            this.panEdycja.Controls.Add(this.btnAnuluj);
            this.panEdycja.Controls.Add(this.btnModyfikuj);
            this.panEdycja.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panEdycja.Location = new System.Drawing.Point(341, 0);
            this.panEdycja.Margin = new System.Windows.Forms.Padding(0);
            this.panEdycja.Name = "panEdycja";
            this.panEdycja.Size = new System.Drawing.Size(643, 72);
            this.panEdycja.TabIndex = 1;
            // 
            // btnUstawNieukryte
            // 
            this.btnUstawNieukryte.Appearance.Options.UseTextOptions = true;
            this.btnUstawNieukryte.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnUstawNieukryte.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnUstawNieukryte.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnUstawNieukryte.Location = new System.Drawing.Point(355, 0);
            this.btnUstawNieukryte.Name = "btnUstawNieukryte";
            this.btnUstawNieukryte.Size = new System.Drawing.Size(71, 72);
            this.btnUstawNieukryte.TabIndex = 45;
            this.btnUstawNieukryte.Text = "Ustaw widoczne jako nieukryte";
            this.btnUstawNieukryte.Click += new System.EventHandler(this.btnUstawNieukryte_Click);
            // 
            // btnUstawUkryte
            // 
            this.btnUstawUkryte.Appearance.Options.UseTextOptions = true;
            this.btnUstawUkryte.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnUstawUkryte.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnUstawUkryte.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnUstawUkryte.Location = new System.Drawing.Point(284, 0);
            this.btnUstawUkryte.Name = "btnUstawUkryte";
            this.btnUstawUkryte.Size = new System.Drawing.Size(71, 72);
            this.btnUstawUkryte.TabIndex = 44;
            this.btnUstawUkryte.Text = "Ustaw widoczne jako ukryte";
            this.btnUstawUkryte.Click += new System.EventHandler(this.btnUstawUkryte_Click);
            // 
            // btnUstawNiedomyslne
            // 
            this.btnUstawNiedomyslne.Appearance.Options.UseTextOptions = true;
            this.btnUstawNiedomyslne.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnUstawNiedomyslne.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnUstawNiedomyslne.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnUstawNiedomyslne.Location = new System.Drawing.Point(213, 0);
            this.btnUstawNiedomyslne.Name = "btnUstawNiedomyslne";
            this.btnUstawNiedomyslne.Size = new System.Drawing.Size(71, 72);
            this.btnUstawNiedomyslne.TabIndex = 43;
            this.btnUstawNiedomyslne.Text = "Ustaw widoczne jako niedomyślne";
            this.btnUstawNiedomyslne.Click += new System.EventHandler(this.btnUstawNiedomyslne_Click);
            // 
            // btnUstawDomyslne
            // 
            this.btnUstawDomyslne.Appearance.Options.UseTextOptions = true;
            this.btnUstawDomyslne.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnUstawDomyslne.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnUstawDomyslne.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnUstawDomyslne.Location = new System.Drawing.Point(142, 0);
            this.btnUstawDomyslne.Name = "btnUstawDomyslne";
            this.btnUstawDomyslne.Size = new System.Drawing.Size(71, 72);
            this.btnUstawDomyslne.TabIndex = 42;
            this.btnUstawDomyslne.Text = "Ustaw widoczne jako domyślne";
            this.btnUstawDomyslne.Click += new System.EventHandler(this.btnUstawDomyslne_Click);
            // 
            // btnZamknij
            // 
            this.btnZamknij.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnZamknij.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnZamknij.Location = new System.Drawing.Point(430, 0);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.Size = new System.Drawing.Size(71, 72);
            this.btnZamknij.TabIndex = 37;
            this.btnZamknij.Text = "Zamknij";
            this.btnZamknij.Click += new System.EventHandler(this.btnZamknij_Click);
            // 
            // btnZapisz
            // 
            this.btnZapisz.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnZapisz.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnZapisz.Location = new System.Drawing.Point(501, 0);
            this.btnZapisz.Name = "btnZapisz";
            this.btnZapisz.Size = new System.Drawing.Size(71, 72);
            this.btnZapisz.TabIndex = 38;
            this.btnZapisz.Text = "Zapisz";
            this.btnZapisz.Visible = false;
            this.btnZapisz.Click += new System.EventHandler(this.btnZapisz_Click);
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDrukuj.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnDrukuj.Location = new System.Drawing.Point(71, 0);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(71, 72);
            this.btnDrukuj.TabIndex = 41;
            this.btnDrukuj.Text = "Drukuj";
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAnuluj.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnAnuluj.Location = new System.Drawing.Point(572, 0);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(71, 72);
            this.btnAnuluj.TabIndex = 39;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.Visible = false;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnModyfikuj
            // 
            this.btnModyfikuj.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnModyfikuj.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnModyfikuj.Location = new System.Drawing.Point(0, 0);
            this.btnModyfikuj.Name = "btnModyfikuj";
            this.btnModyfikuj.Size = new System.Drawing.Size(71, 72);
            this.btnModyfikuj.TabIndex = 40;
            this.btnModyfikuj.Text = "Modyfikuj";
            this.btnModyfikuj.Click += new System.EventHandler(this.btnModyfikuj_Click);
            // 
            // panZaznaczanie
            // 
            this.panZaznaczanie.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panZaznaczanie.Dock = System.Windows.Forms.DockStyle.Left;
            this.panZaznaczanie.Location = new System.Drawing.Point(0, 0);
            this.panZaznaczanie.Name = "panZaznaczanie";
            this.panZaznaczanie.Size = new System.Drawing.Size(341, 72);
            this.panZaznaczanie.TabIndex = 0;
            // 
            // panGlowny
            // 
            this.panGlowny.Controls.Add(this.tabelaPrzestawnaZWidokami1);
            this.panGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panGlowny.Location = new System.Drawing.Point(0, 0);
            this.panGlowny.Name = "panGlowny";
            this.panGlowny.Size = new System.Drawing.Size(984, 489);
            this.panGlowny.TabIndex = 3;
            // 
            // tabelaPrzestawnaZWidokami1
            // 
            this.tabelaPrzestawnaZWidokami1.ContextMenuStrip = this.MenuRaportow;
            this.tabelaPrzestawnaZWidokami1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabelaPrzestawnaZWidokami1.DataSource = this.listaBindingSource;
            this.tabelaPrzestawnaZWidokami1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabelaPrzestawnaZWidokami1.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.fieldLokal,
            this.fieldRaport,
            this.fieldCzyUkryty,
            this.fieldCzyDomyslny,
            this.fieldSSP});
            this.tabelaPrzestawnaZWidokami1.Location = new System.Drawing.Point(2, 2);
            this.tabelaPrzestawnaZWidokami1.Name = "tabelaPrzestawnaZWidokami1";
            this.tabelaPrzestawnaZWidokami1.OptionsPrint.PrintUnusedFilterFields = false;
            this.tabelaPrzestawnaZWidokami1.OptionsView.ShowColumnGrandTotals = false;
            this.tabelaPrzestawnaZWidokami1.OptionsView.ShowColumnTotals = false;
            this.tabelaPrzestawnaZWidokami1.OptionsView.ShowDataHeaders = false;
            this.tabelaPrzestawnaZWidokami1.OptionsView.ShowFilterHeaders = false;
            this.tabelaPrzestawnaZWidokami1.OptionsView.ShowFilterSeparatorBar = false;
            this.tabelaPrzestawnaZWidokami1.OptionsView.ShowGrandTotalHeaderIfNoColumnFields = false;
            this.tabelaPrzestawnaZWidokami1.OptionsView.ShowRowGrandTotals = false;
            this.tabelaPrzestawnaZWidokami1.OptionsView.ShowRowTotals = false;
            this.tabelaPrzestawnaZWidokami1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit1});
            this.tabelaPrzestawnaZWidokami1.Size = new System.Drawing.Size(980, 485);
            this.tabelaPrzestawnaZWidokami1.TabIndex = 0;
            this.tabelaPrzestawnaZWidokami1.EditValueChanged += new DevExpress.XtraPivotGrid.EditValueChangedEventHandler(this.tabelaPrzestawnaZWidokami1_EditValueChanged);
            this.tabelaPrzestawnaZWidokami1.CustomCellEditForEditing += new System.EventHandler<DevExpress.XtraPivotGrid.PivotCustomCellEditEventArgs>(this.tabelaPrzestawnaZWidokami1_CustomCellEditForEditing);
            this.tabelaPrzestawnaZWidokami1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tabelaPrzestawnaZWidokami1_MouseMove);
            // 
            // MenuRaportow
            // 
            this.MenuRaportow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ZaznaczDlaCalegoLokaluMenu,
            this.OdznaczDlaCałegoLokaluMenu,
            this.ZaznaczDlaWszystkichLokaliMenuItem,
            this.odznaczDlaWszystkichLokaliMenuItem});
            this.MenuRaportow.Name = "Menu";
            this.MenuRaportow.Size = new System.Drawing.Size(229, 92);
            // 
            // ZaznaczDlaCalegoLokaluMenu
            // 
            this.ZaznaczDlaCalegoLokaluMenu.Name = "ZaznaczDlaCalegoLokaluMenu";
            this.ZaznaczDlaCalegoLokaluMenu.Size = new System.Drawing.Size(228, 22);
            this.ZaznaczDlaCalegoLokaluMenu.Text = "Zaznacz dla całego lokalu";
            this.ZaznaczDlaCalegoLokaluMenu.Click += new System.EventHandler(this.ZaznaczDlaCałegoLokaluMenu_Click);
            // 
            // OdznaczDlaCałegoLokaluMenu
            // 
            this.OdznaczDlaCałegoLokaluMenu.Name = "OdznaczDlaCałegoLokaluMenu";
            this.OdznaczDlaCałegoLokaluMenu.Size = new System.Drawing.Size(228, 22);
            this.OdznaczDlaCałegoLokaluMenu.Text = "Odznacz dla całego lokalu";
            this.OdznaczDlaCałegoLokaluMenu.Click += new System.EventHandler(this.OdznaczDlaCałegoLokaluMenu_Click);
            // 
            // ZaznaczDlaWszystkichLokaliMenuItem
            // 
            this.ZaznaczDlaWszystkichLokaliMenuItem.Name = "ZaznaczDlaWszystkichLokaliMenuItem";
            this.ZaznaczDlaWszystkichLokaliMenuItem.Size = new System.Drawing.Size(228, 22);
            this.ZaznaczDlaWszystkichLokaliMenuItem.Text = "Zaznacz dla wszystkich lokali";
            this.ZaznaczDlaWszystkichLokaliMenuItem.Click += new System.EventHandler(this.ZaznaczDlaWszystkichLokaliMenuItem_Click);
            // 
            // odznaczDlaWszystkichLokaliMenuItem
            // 
            this.odznaczDlaWszystkichLokaliMenuItem.Name = "odznaczDlaWszystkichLokaliMenuItem";
            this.odznaczDlaWszystkichLokaliMenuItem.Size = new System.Drawing.Size(228, 22);
            this.odznaczDlaWszystkichLokaliMenuItem.Text = "Odznacz dla wszystkich lokali";
            this.odznaczDlaWszystkichLokaliMenuItem.Click += new System.EventHandler(this.OdznaczDlaWszystkichLokaliMenuItem_Click);
            // 
            // fieldLokal
            // 
            this.fieldLokal.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.fieldLokal.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.fieldLokal.AreaIndex = 0;
            this.fieldLokal.Caption = "Lokal";
            this.fieldLokal.FieldName = "LOK_Nazwa";
            this.fieldLokal.Name = "fieldLokal";
            // 
            // fieldRaport
            // 
            this.fieldRaport.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea;
            this.fieldRaport.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.fieldRaport.AreaIndex = 0;
            this.fieldRaport.Caption = "Raport";
            this.fieldRaport.FieldName = "RAD_Nazwa";
            this.fieldRaport.Name = "fieldRaport";
            // 
            // fieldCzyUkryty
            // 
            this.fieldCzyUkryty.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
            this.fieldCzyUkryty.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.fieldCzyUkryty.AreaIndex = 1;
            this.fieldCzyUkryty.Caption = "Ukryty";
            this.fieldCzyUkryty.FieldEdit = this.repositoryItemCheckEdit1;
            this.fieldCzyUkryty.FieldName = "RAD_CzyUkryty";
            this.fieldCzyUkryty.Name = "fieldCzyUkryty";
            this.fieldCzyUkryty.Options.AllowExpand = DevExpress.Utils.DefaultBoolean.False;
            this.fieldCzyUkryty.Options.AllowFilter = DevExpress.Utils.DefaultBoolean.False;
            this.fieldCzyUkryty.Options.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.fieldCzyUkryty.Options.ShowCustomTotals = false;
            this.fieldCzyUkryty.Options.ShowGrandTotal = false;
            this.fieldCzyUkryty.Options.ShowTotals = false;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.DisplayFormat.FormatString = "c";
            this.repositoryItemCheckEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // fieldCzyDomyslny
            // 
            this.fieldCzyDomyslny.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
            this.fieldCzyDomyslny.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.fieldCzyDomyslny.AreaIndex = 0;
            this.fieldCzyDomyslny.Caption = "Domyślny";
            this.fieldCzyDomyslny.FieldEdit = this.repositoryItemCheckEdit1;
            this.fieldCzyDomyslny.FieldName = "RAD_CzyDomyslny";
            this.fieldCzyDomyslny.Name = "fieldCzyDomyslny";
            // 
            // fieldSSP
            // 
            this.fieldSSP.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.fieldSSP.AreaIndex = 1;
            this.fieldSSP.Caption = "Stan. sprzedaży";
            this.fieldSSP.FieldName = "SSP_Nazwa";
            this.fieldSSP.Name = "fieldSSP";
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("MAG_Nazwa", "Nazwa", 70, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.repositoryItemLookUpEdit1.DisplayMember = "MAG_Nazwa";
            this.repositoryItemLookUpEdit1.HeaderClickMode = DevExpress.XtraEditors.Controls.HeaderClickMode.AutoSearch;
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.ValueMember = "MAG_ID";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // FrmRaportyDlaLokali
            // 
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.panGlowny);
            this.Controls.Add(this.panDol);
            this.Name = "FrmRaportyDlaLokali";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.listaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panDol)).EndInit();
            this.panDol.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panEdycja)).EndInit();
            this.panEdycja.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panZaznaczanie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panGlowny)).EndInit();
            this.panGlowny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabelaPrzestawnaZWidokami1)).EndInit();
            this.MenuRaportow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DanePobrane.TabelaPrzestawnaZWidokami tabelaPrzestawnaZWidokami1;
        private System.Windows.Forms.BindingSource listaBindingSource;
        private DevExpress.XtraPivotGrid.PivotGridField fieldLokal;
        private DevExpress.XtraPivotGrid.PivotGridField fieldRaport;
        private DevExpress.XtraPivotGrid.PivotGridField fieldCzyUkryty;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private Kontrolki.PanPanel panDol;
        private Kontrolki.PanPanel panEdycja;
        protected Kontrolki.BtnButton btnZamknij;
        protected Kontrolki.BtnButton btnZapisz;
        protected Kontrolki.BtnButton btnDrukuj;
        protected Kontrolki.BtnButton btnAnuluj;
        protected Kontrolki.BtnButton btnModyfikuj;
        private Kontrolki.PanPanel panZaznaczanie;
        private Kontrolki.PanPanel panGlowny;
        private DevExpress.XtraPivotGrid.PivotGridField fieldCzyDomyslny;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraPivotGrid.PivotGridField fieldSSP;
        private System.Windows.Forms.ContextMenuStrip MenuRaportow;
        private System.Windows.Forms.ToolStripMenuItem ZaznaczDlaCalegoLokaluMenu;
        private System.Windows.Forms.ToolStripMenuItem OdznaczDlaCałegoLokaluMenu;
        private System.Windows.Forms.ToolStripMenuItem ZaznaczDlaWszystkichLokaliMenuItem;
        private System.Windows.Forms.ToolStripMenuItem odznaczDlaWszystkichLokaliMenuItem;
        protected Kontrolki.BtnButton btnUstawNiedomyslne;
        protected Kontrolki.BtnButton btnUstawDomyslne;
        protected Kontrolki.BtnButton btnUstawNieukryte;
        protected Kontrolki.BtnButton btnUstawUkryte;
    }
}
