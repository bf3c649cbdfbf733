using System;

namespace TorroVex
{
  partial class FrmKonfiguracjaWysylkaDanych
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
      this.panPanel1 = new Kontrolki.PanPanel();
      this.gbKonfiguracja = new Kontrolki.GbGroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.numCzestotliwosc12 = new Kontrolki.NumNumeric();
      this.dtGodzina12 = new Kontrolki.DtDateBoxGodzina();
      this.chCzyZablokowany = new Kontrolki.ChCheckBox();
      this.panInterfejsSQL = new Kontrolki.PanPanel();
      this.cbeInterfejsSQLBazaDanych = new Kontrolki.CbeComboBoxEdit();
      this.cbeInterfejsSQLSerwer = new Kontrolki.CbeComboBoxEdit();
      this.lInterfejsSQLBazaDanych = new Kontrolki.LLabel();
      this.lInterfejsSQLHaslo = new Kontrolki.LLabel();
      this.lInterfejsSQLUzytkownik = new Kontrolki.LLabel();
      this.lInterfejsSQLSerwer = new Kontrolki.LLabel();
      this.tbInterfejsSQLHaslo = new System.Windows.Forms.TextBox();
      this.tbInterfejsSQLUzytkownik = new Kontrolki.TbTextBox();
      this.numCzestotliwosc11 = new Kontrolki.NumNumeric();
      this.dtGodzina11 = new Kontrolki.DtDateBoxGodzina();
      this.numCzestotliwosc = new Kontrolki.NumNumeric();
      this.gbRodzajInterfejsu = new Kontrolki.GbGroupBox();
      this.rbInterfejsPlikowy = new Kontrolki.RbRadioButton();
      this.rbInterfejsRemoting = new Kontrolki.RbRadioButton();
      this.rbInterfejsSQL = new Kontrolki.RbRadioButton();
      this.numCzestotliwosc10 = new Kontrolki.NumNumeric();
      this.dtGodzina10 = new Kontrolki.DtDateBoxGodzina();
      this.dtGodzina = new Kontrolki.DtDateBoxGodzina();
      this.tbNazwa = new Kontrolki.TbTextBox();
      this.numCzestotliwosc9 = new Kontrolki.NumNumeric();
      this.dtGodzina9 = new Kontrolki.DtDateBoxGodzina();
      this.lGodzina = new Kontrolki.LLabel();
      this.lCzestotliwosc = new Kontrolki.LLabel();
      this.numCzestotliwosc8 = new Kontrolki.NumNumeric();
      this.dtGodzina8 = new Kontrolki.DtDateBoxGodzina();
      this.numCzestotliwosc7 = new Kontrolki.NumNumeric();
      this.numIDStanowiska = new Kontrolki.NumNumeric();
      this.lRodzajStanowiska = new Kontrolki.LLabel();
      this.lIDStanowiska = new Kontrolki.LLabel();
      this.chSprawdzajZgodnoscBaz = new Kontrolki.ChCheckBox();
      this.cbRodzajStanowiska = new Kontrolki.CbComboBox();
      this.lNazwa = new Kontrolki.LLabel();
      this.numCzestotliwosc6 = new Kontrolki.NumNumeric();
      this.dtGodzina6 = new Kontrolki.DtDateBoxGodzina();
      this.numCzestotliwosc5 = new Kontrolki.NumNumeric();
      this.dtGodzina5 = new Kontrolki.DtDateBoxGodzina();
      this.numCzestotliwosc4 = new Kontrolki.NumNumeric();
      this.dtGodzina4 = new Kontrolki.DtDateBoxGodzina();
      this.numCzestotliwosc3 = new Kontrolki.NumNumeric();
      this.dtGodzina3 = new Kontrolki.DtDateBoxGodzina();
      this.numCzestotliwosc2 = new Kontrolki.NumNumeric();
      this.dtGodzina2 = new Kontrolki.DtDateBoxGodzina();
      this.dtGodzina7 = new Kontrolki.DtDateBoxGodzina();
      this.panInterfejsRemoting = new Kontrolki.PanPanel();
      this.numInterfejsRemotingPort = new Kontrolki.NumNumeric();
      this.tbInterfejsRemotingAdres = new Kontrolki.TbTextBox();
      this.lInterfejsRemotingKlucz = new Kontrolki.LLabel();
      this.lInterfejsRemotingPort = new Kontrolki.LLabel();
      this.lInterfejsRemotingAdres = new Kontrolki.LLabel();
      this.tbInterfejsRemotingKlucz = new System.Windows.Forms.TextBox();
      this.panInterfejsPlikowy = new Kontrolki.PanPanel();
      this.btnInterfejsPlikowyKatalog = new Kontrolki.BtnButton();
      this.tbInterfejsPlikowyKatalog = new Kontrolki.TbTextBox();
      this.lInterfejsPlikowyKatalog = new Kontrolki.LLabel();
      this.panPanel2 = new Kontrolki.PanPanel();
      this.btnAnuluj = new Kontrolki.BtnButton();
      this.btnOK = new Kontrolki.BtnButton();
      ((System.ComponentModel.ISupportInitialize)(this.panPanel1)).BeginInit();
      this.panPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gbKonfiguracja)).BeginInit();
      this.gbKonfiguracja.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc12.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina12.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina12.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chCzyZablokowany.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panInterfejsSQL)).BeginInit();
      this.panInterfejsSQL.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cbeInterfejsSQLBazaDanych.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbeInterfejsSQLSerwer.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbInterfejsSQLUzytkownik.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc11.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina11.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina11.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gbRodzajInterfejsu)).BeginInit();
      this.gbRodzajInterfejsu.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc10.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina10.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina10.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbNazwa.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc9.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina9.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina9.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc8.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina8.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina8.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc7.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numIDStanowiska.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chSprawdzajZgodnoscBaz.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbRodzajStanowiska.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc6.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina6.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina6.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc5.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina5.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina5.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc4.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina4.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina4.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc3.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina3.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina3.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina2.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina7.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina7.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panInterfejsRemoting)).BeginInit();
      this.panInterfejsRemoting.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numInterfejsRemotingPort.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbInterfejsRemotingAdres.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panInterfejsPlikowy)).BeginInit();
      this.panInterfejsPlikowy.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tbInterfejsPlikowyKatalog.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panPanel2)).BeginInit();
      this.panPanel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // panPanel1
      // 
      this.panPanel1.Controls.Add(this.gbKonfiguracja);
      this.panPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panPanel1.Location = new System.Drawing.Point(0, 0);
      this.panPanel1.Name = "panPanel1";
      this.panPanel1.Size = new System.Drawing.Size(504, 405);
      this.panPanel1.TabIndex = 0;
      // 
      // gbKonfiguracja
      // 
      this.gbKonfiguracja.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gbKonfiguracja.Controls.Add(this.tableLayoutPanel1);
      this.gbKonfiguracja.Controls.Add(this.panInterfejsRemoting);
      this.gbKonfiguracja.Controls.Add(this.panInterfejsPlikowy);
      this.gbKonfiguracja.Location = new System.Drawing.Point(12, 12);
      this.gbKonfiguracja.Name = "gbKonfiguracja";
      this.gbKonfiguracja.Size = new System.Drawing.Size(480, 380);
      this.gbKonfiguracja.TabIndex = 0;
      this.gbKonfiguracja.Text = "Configuration";
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 7;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
      this.tableLayoutPanel1.Controls.Add(this.numCzestotliwosc12, 6, 9);
      this.tableLayoutPanel1.Controls.Add(this.dtGodzina12, 6, 8);
      this.tableLayoutPanel1.Controls.Add(this.chCzyZablokowany, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.panInterfejsSQL, 0, 11);
      this.tableLayoutPanel1.Controls.Add(this.numCzestotliwosc11, 5, 9);
      this.tableLayoutPanel1.Controls.Add(this.dtGodzina11, 5, 8);
      this.tableLayoutPanel1.Controls.Add(this.numCzestotliwosc, 1, 7);
      this.tableLayoutPanel1.Controls.Add(this.gbRodzajInterfejsu, 0, 10);
      this.tableLayoutPanel1.Controls.Add(this.numCzestotliwosc10, 4, 9);
      this.tableLayoutPanel1.Controls.Add(this.dtGodzina10, 4, 8);
      this.tableLayoutPanel1.Controls.Add(this.dtGodzina, 1, 6);
      this.tableLayoutPanel1.Controls.Add(this.tbNazwa, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.numCzestotliwosc9, 3, 9);
      this.tableLayoutPanel1.Controls.Add(this.dtGodzina9, 3, 8);
      this.tableLayoutPanel1.Controls.Add(this.lGodzina, 0, 6);
      this.tableLayoutPanel1.Controls.Add(this.lCzestotliwosc, 0, 7);
      this.tableLayoutPanel1.Controls.Add(this.numCzestotliwosc8, 2, 9);
      this.tableLayoutPanel1.Controls.Add(this.dtGodzina8, 2, 8);
      this.tableLayoutPanel1.Controls.Add(this.numCzestotliwosc7, 1, 9);
      this.tableLayoutPanel1.Controls.Add(this.numIDStanowiska, 1, 3);
      this.tableLayoutPanel1.Controls.Add(this.lRodzajStanowiska, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.lIDStanowiska, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.chSprawdzajZgodnoscBaz, 0, 4);
      this.tableLayoutPanel1.Controls.Add(this.cbRodzajStanowiska, 1, 2);
      this.tableLayoutPanel1.Controls.Add(this.lNazwa, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.numCzestotliwosc6, 6, 7);
      this.tableLayoutPanel1.Controls.Add(this.dtGodzina6, 6, 6);
      this.tableLayoutPanel1.Controls.Add(this.numCzestotliwosc5, 5, 7);
      this.tableLayoutPanel1.Controls.Add(this.dtGodzina5, 5, 6);
      this.tableLayoutPanel1.Controls.Add(this.numCzestotliwosc4, 4, 7);
      this.tableLayoutPanel1.Controls.Add(this.dtGodzina4, 4, 6);
      this.tableLayoutPanel1.Controls.Add(this.numCzestotliwosc3, 3, 7);
      this.tableLayoutPanel1.Controls.Add(this.dtGodzina3, 3, 6);
      this.tableLayoutPanel1.Controls.Add(this.numCzestotliwosc2, 2, 7);
      this.tableLayoutPanel1.Controls.Add(this.dtGodzina2, 2, 6);
      this.tableLayoutPanel1.Controls.Add(this.dtGodzina7, 1, 8);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 22);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 12;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(476, 356);
      this.tableLayoutPanel1.TabIndex = 16;
      // 
      // numCzestotliwosc12
      // 
      this.numCzestotliwosc12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.numCzestotliwosc12.CzyAkceptujeWartoscNull = true;
      this.numCzestotliwosc12.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numCzestotliwosc12.EnterMoveNextControl = true;
      this.numCzestotliwosc12.KontrolkaEtykiety = null;
      this.numCzestotliwosc12.Location = new System.Drawing.Point(423, 192);
      this.numCzestotliwosc12.Name = "numCzestotliwosc12";
      this.numCzestotliwosc12.Obiekt = null;
      this.numCzestotliwosc12.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numCzestotliwosc12.Properties.IsFloatValue = false;
      this.numCzestotliwosc12.Properties.Mask.EditMask = "N00";
      this.numCzestotliwosc12.Properties.MaxValue = new decimal(new int[] {
            10080,
            0,
            0,
            0});
      this.numCzestotliwosc12.Size = new System.Drawing.Size(50, 20);
      this.numCzestotliwosc12.TabIndex = 39;
      // 
      // dtGodzina12
      // 
      this.dtGodzina12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dtGodzina12.CzyAkceptujeWartoscNull = true;
      this.dtGodzina12.EditValue = null;
      this.dtGodzina12.EnterMoveNextControl = true;
      this.dtGodzina12.KontrolkaEtykiety = null;
      this.dtGodzina12.Location = new System.Drawing.Point(423, 168);
      this.dtGodzina12.Name = "dtGodzina12";
      this.dtGodzina12.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.dtGodzina12.Properties.DisplayFormat.FormatString = "t";
      this.dtGodzina12.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina12.Properties.EditFormat.FormatString = "t";
      this.dtGodzina12.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina12.Properties.Mask.EditMask = "t";
      this.dtGodzina12.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dtGodzina12.Size = new System.Drawing.Size(50, 20);
      this.dtGodzina12.TabIndex = 37;
      // 
      // chCzyZablokowany
      // 
      this.chCzyZablokowany.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.tableLayoutPanel1.SetColumnSpan(this.chCzyZablokowany, 7);
      this.chCzyZablokowany.CzyAkceptujeWartoscNull = true;
      this.chCzyZablokowany.EnterMoveNextControl = true;
      this.chCzyZablokowany.KontrolkaEtykiety = null;
      this.chCzyZablokowany.Location = new System.Drawing.Point(3, 27);
      this.chCzyZablokowany.Name = "chCzyZablokowany";
      this.chCzyZablokowany.Properties.Caption = "Synchronization blocked";
      this.chCzyZablokowany.Size = new System.Drawing.Size(470, 19);
      this.chCzyZablokowany.TabIndex = 15;
      // 
      // panInterfejsSQL
      // 
      this.panInterfejsSQL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tableLayoutPanel1.SetColumnSpan(this.panInterfejsSQL, 7);
      this.panInterfejsSQL.Controls.Add(this.cbeInterfejsSQLBazaDanych);
      this.panInterfejsSQL.Controls.Add(this.cbeInterfejsSQLSerwer);
      this.panInterfejsSQL.Controls.Add(this.lInterfejsSQLBazaDanych);
      this.panInterfejsSQL.Controls.Add(this.lInterfejsSQLHaslo);
      this.panInterfejsSQL.Controls.Add(this.lInterfejsSQLUzytkownik);
      this.panInterfejsSQL.Controls.Add(this.lInterfejsSQLSerwer);
      this.panInterfejsSQL.Controls.Add(this.tbInterfejsSQLHaslo);
      this.panInterfejsSQL.Controls.Add(this.tbInterfejsSQLUzytkownik);
      this.panInterfejsSQL.Location = new System.Drawing.Point(3, 221);
      this.panInterfejsSQL.Name = "panInterfejsSQL";
      this.panInterfejsSQL.Size = new System.Drawing.Size(470, 132);
      this.panInterfejsSQL.TabIndex = 12;
      // 
      // cbeInterfejsSQLBazaDanych
      // 
      this.cbeInterfejsSQLBazaDanych.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cbeInterfejsSQLBazaDanych.EnterPrzenosiFocus = true;
      this.cbeInterfejsSQLBazaDanych.Location = new System.Drawing.Point(160, 79);
      this.cbeInterfejsSQLBazaDanych.Name = "cbeInterfejsSQLBazaDanych";
      this.cbeInterfejsSQLBazaDanych.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)});
      this.cbeInterfejsSQLBazaDanych.Size = new System.Drawing.Size(294, 20);
      this.cbeInterfejsSQLBazaDanych.TabIndex = 7;
      this.cbeInterfejsSQLBazaDanych.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeInterfejsSQLBazaDanych_ButtonPressed);
      // 
      // cbeInterfejsSQLSerwer
      // 
      this.cbeInterfejsSQLSerwer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cbeInterfejsSQLSerwer.EnterPrzenosiFocus = true;
      this.cbeInterfejsSQLSerwer.Location = new System.Drawing.Point(160, 7);
      this.cbeInterfejsSQLSerwer.Name = "cbeInterfejsSQLSerwer";
      this.cbeInterfejsSQLSerwer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)});
      this.cbeInterfejsSQLSerwer.Size = new System.Drawing.Size(294, 20);
      this.cbeInterfejsSQLSerwer.TabIndex = 1;
      this.cbeInterfejsSQLSerwer.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeInterfejsSQLSerwer_ButtonPressed);
      // 
      // lInterfejsSQLBazaDanych
      // 
      this.lInterfejsSQLBazaDanych.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lInterfejsSQLBazaDanych.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lInterfejsSQLBazaDanych.Appearance.Options.UseFont = true;
      this.lInterfejsSQLBazaDanych.Appearance.Options.UseTextOptions = true;
      this.lInterfejsSQLBazaDanych.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lInterfejsSQLBazaDanych.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lInterfejsSQLBazaDanych.Location = new System.Drawing.Point(9, 81);
      this.lInterfejsSQLBazaDanych.Name = "lInterfejsSQLBazaDanych";
      this.lInterfejsSQLBazaDanych.Size = new System.Drawing.Size(145, 16);
      this.lInterfejsSQLBazaDanych.TabIndex = 6;
      this.lInterfejsSQLBazaDanych.Text = "Database";
      // 
      // lInterfejsSQLHaslo
      // 
      this.lInterfejsSQLHaslo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lInterfejsSQLHaslo.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lInterfejsSQLHaslo.Appearance.Options.UseFont = true;
      this.lInterfejsSQLHaslo.Appearance.Options.UseTextOptions = true;
      this.lInterfejsSQLHaslo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lInterfejsSQLHaslo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lInterfejsSQLHaslo.Location = new System.Drawing.Point(9, 57);
      this.lInterfejsSQLHaslo.Name = "lInterfejsSQLHaslo";
      this.lInterfejsSQLHaslo.Size = new System.Drawing.Size(145, 16);
      this.lInterfejsSQLHaslo.TabIndex = 4;
      this.lInterfejsSQLHaslo.Text = "Pass";
      // 
      // lInterfejsSQLUzytkownik
      // 
      this.lInterfejsSQLUzytkownik.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lInterfejsSQLUzytkownik.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lInterfejsSQLUzytkownik.Appearance.Options.UseFont = true;
      this.lInterfejsSQLUzytkownik.Appearance.Options.UseTextOptions = true;
      this.lInterfejsSQLUzytkownik.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lInterfejsSQLUzytkownik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lInterfejsSQLUzytkownik.Location = new System.Drawing.Point(9, 33);
      this.lInterfejsSQLUzytkownik.Name = "lInterfejsSQLUzytkownik";
      this.lInterfejsSQLUzytkownik.Size = new System.Drawing.Size(145, 16);
      this.lInterfejsSQLUzytkownik.TabIndex = 2;
      this.lInterfejsSQLUzytkownik.Text = "User";
      // 
      // lInterfejsSQLSerwer
      // 
      this.lInterfejsSQLSerwer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lInterfejsSQLSerwer.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lInterfejsSQLSerwer.Appearance.Options.UseFont = true;
      this.lInterfejsSQLSerwer.Appearance.Options.UseTextOptions = true;
      this.lInterfejsSQLSerwer.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lInterfejsSQLSerwer.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lInterfejsSQLSerwer.Location = new System.Drawing.Point(9, 7);
      this.lInterfejsSQLSerwer.Name = "lInterfejsSQLSerwer";
      this.lInterfejsSQLSerwer.Size = new System.Drawing.Size(145, 20);
      this.lInterfejsSQLSerwer.TabIndex = 0;
      this.lInterfejsSQLSerwer.Text = "Server";
      // 
      // tbInterfejsSQLHaslo
      // 
      this.tbInterfejsSQLHaslo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.tbInterfejsSQLHaslo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tbInterfejsSQLHaslo.Location = new System.Drawing.Point(160, 56);
      this.tbInterfejsSQLHaslo.Name = "tbInterfejsSQLHaslo";
      this.tbInterfejsSQLHaslo.PasswordChar = '*';
      this.tbInterfejsSQLHaslo.Size = new System.Drawing.Size(294, 20);
      this.tbInterfejsSQLHaslo.TabIndex = 5;
      this.tbInterfejsSQLHaslo.UseSystemPasswordChar = true;
      this.tbInterfejsSQLHaslo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbInterfejsSQLHaslo_KeyPress);
      // 
      // tbInterfejsSQLUzytkownik
      // 
      this.tbInterfejsSQLUzytkownik.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.tbInterfejsSQLUzytkownik.CzyAkceptujeWartoscNull = true;
      this.tbInterfejsSQLUzytkownik.CzyDomyslniePrzechodzicNaEnter = true;
      this.tbInterfejsSQLUzytkownik.EditValue = "";
      this.tbInterfejsSQLUzytkownik.EnterMoveNextControl = true;
      this.tbInterfejsSQLUzytkownik.KontrolkaEtykiety = null;
      this.tbInterfejsSQLUzytkownik.Location = new System.Drawing.Point(160, 33);
      this.tbInterfejsSQLUzytkownik.Name = "tbInterfejsSQLUzytkownik";
      this.tbInterfejsSQLUzytkownik.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tbInterfejsSQLUzytkownik.Properties.Appearance.Options.UseFont = true;
      this.tbInterfejsSQLUzytkownik.Size = new System.Drawing.Size(294, 19);
      this.tbInterfejsSQLUzytkownik.TabIndex = 3;
      this.tbInterfejsSQLUzytkownik.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbInterfejsSQLUzytkownik_KeyPress);
      // 
      // numCzestotliwosc11
      // 
      this.numCzestotliwosc11.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.numCzestotliwosc11.CzyAkceptujeWartoscNull = true;
      this.numCzestotliwosc11.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numCzestotliwosc11.EnterMoveNextControl = true;
      this.numCzestotliwosc11.KontrolkaEtykiety = null;
      this.numCzestotliwosc11.Location = new System.Drawing.Point(371, 192);
      this.numCzestotliwosc11.Name = "numCzestotliwosc11";
      this.numCzestotliwosc11.Obiekt = null;
      this.numCzestotliwosc11.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numCzestotliwosc11.Properties.IsFloatValue = false;
      this.numCzestotliwosc11.Properties.Mask.EditMask = "N00";
      this.numCzestotliwosc11.Properties.MaxValue = new decimal(new int[] {
            10080,
            0,
            0,
            0});
      this.numCzestotliwosc11.Size = new System.Drawing.Size(46, 20);
      this.numCzestotliwosc11.TabIndex = 38;
      // 
      // dtGodzina11
      // 
      this.dtGodzina11.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dtGodzina11.CzyAkceptujeWartoscNull = true;
      this.dtGodzina11.EditValue = null;
      this.dtGodzina11.EnterMoveNextControl = true;
      this.dtGodzina11.KontrolkaEtykiety = null;
      this.dtGodzina11.Location = new System.Drawing.Point(371, 168);
      this.dtGodzina11.Name = "dtGodzina11";
      this.dtGodzina11.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.dtGodzina11.Properties.DisplayFormat.FormatString = "t";
      this.dtGodzina11.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina11.Properties.EditFormat.FormatString = "t";
      this.dtGodzina11.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina11.Properties.Mask.EditMask = "t";
      this.dtGodzina11.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dtGodzina11.Size = new System.Drawing.Size(46, 20);
      this.dtGodzina11.TabIndex = 36;
      // 
      // numCzestotliwosc
      // 
      this.numCzestotliwosc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.numCzestotliwosc.CzyAkceptujeWartoscNull = true;
      this.numCzestotliwosc.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numCzestotliwosc.EnterMoveNextControl = true;
      this.numCzestotliwosc.KontrolkaEtykiety = null;
      this.numCzestotliwosc.Location = new System.Drawing.Point(163, 144);
      this.numCzestotliwosc.Name = "numCzestotliwosc";
      this.numCzestotliwosc.Obiekt = null;
      this.numCzestotliwosc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numCzestotliwosc.Properties.IsFloatValue = false;
      this.numCzestotliwosc.Properties.Mask.EditMask = "N00";
      this.numCzestotliwosc.Properties.MaxValue = new decimal(new int[] {
            10080,
            0,
            0,
            0});
      this.numCzestotliwosc.Size = new System.Drawing.Size(46, 20);
      this.numCzestotliwosc.TabIndex = 10;
      // 
      // gbRodzajInterfejsu
      // 
      this.gbRodzajInterfejsu.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.tableLayoutPanel1.SetColumnSpan(this.gbRodzajInterfejsu, 7);
      this.gbRodzajInterfejsu.Controls.Add(this.rbInterfejsPlikowy);
      this.gbRodzajInterfejsu.Controls.Add(this.rbInterfejsRemoting);
      this.gbRodzajInterfejsu.Controls.Add(this.rbInterfejsSQL);
      this.gbRodzajInterfejsu.Location = new System.Drawing.Point(4, 216);
      this.gbRodzajInterfejsu.Name = "gbRodzajInterfejsu";
      this.gbRodzajInterfejsu.Size = new System.Drawing.Size(468, 1);
      this.gbRodzajInterfejsu.TabIndex = 11;
      this.gbRodzajInterfejsu.Text = "Interface";
      this.gbRodzajInterfejsu.Visible = false;
      // 
      // rbInterfejsPlikowy
      // 
      this.rbInterfejsPlikowy.AutoSize = true;
      this.rbInterfejsPlikowy.Location = new System.Drawing.Point(365, 4);
      this.rbInterfejsPlikowy.Name = "rbInterfejsPlikowy";
      this.rbInterfejsPlikowy.Size = new System.Drawing.Size(41, 17);
      this.rbInterfejsPlikowy.TabIndex = 2;
      this.rbInterfejsPlikowy.Text = "File";
      this.rbInterfejsPlikowy.UseVisualStyleBackColor = true;
      this.rbInterfejsPlikowy.CheckedChanged += new System.EventHandler(this.rbInterfejs_CheckedChanged);
      // 
      // rbInterfejsRemoting
      // 
      this.rbInterfejsRemoting.AutoSize = true;
      this.rbInterfejsRemoting.Location = new System.Drawing.Point(180, 4);
      this.rbInterfejsRemoting.Name = "rbInterfejsRemoting";
      this.rbInterfejsRemoting.Size = new System.Drawing.Size(62, 17);
      this.rbInterfejsRemoting.TabIndex = 1;
      this.rbInterfejsRemoting.Text = "Remote";
      this.rbInterfejsRemoting.UseVisualStyleBackColor = true;
      this.rbInterfejsRemoting.CheckedChanged += new System.EventHandler(this.rbInterfejs_CheckedChanged);
      // 
      // rbInterfejsSQL
      // 
      this.rbInterfejsSQL.AutoSize = true;
      this.rbInterfejsSQL.Checked = true;
      this.rbInterfejsSQL.Location = new System.Drawing.Point(5, 4);
      this.rbInterfejsSQL.Name = "rbInterfejsSQL";
      this.rbInterfejsSQL.Size = new System.Drawing.Size(46, 17);
      this.rbInterfejsSQL.TabIndex = 0;
      this.rbInterfejsSQL.TabStop = true;
      this.rbInterfejsSQL.Text = "SQL";
      this.rbInterfejsSQL.UseVisualStyleBackColor = true;
      this.rbInterfejsSQL.CheckedChanged += new System.EventHandler(this.rbInterfejs_CheckedChanged);
      // 
      // numCzestotliwosc10
      // 
      this.numCzestotliwosc10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.numCzestotliwosc10.CzyAkceptujeWartoscNull = true;
      this.numCzestotliwosc10.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numCzestotliwosc10.EnterMoveNextControl = true;
      this.numCzestotliwosc10.KontrolkaEtykiety = null;
      this.numCzestotliwosc10.Location = new System.Drawing.Point(319, 192);
      this.numCzestotliwosc10.Name = "numCzestotliwosc10";
      this.numCzestotliwosc10.Obiekt = null;
      this.numCzestotliwosc10.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numCzestotliwosc10.Properties.IsFloatValue = false;
      this.numCzestotliwosc10.Properties.Mask.EditMask = "N00";
      this.numCzestotliwosc10.Properties.MaxValue = new decimal(new int[] {
            10080,
            0,
            0,
            0});
      this.numCzestotliwosc10.Size = new System.Drawing.Size(46, 20);
      this.numCzestotliwosc10.TabIndex = 35;
      // 
      // dtGodzina10
      // 
      this.dtGodzina10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dtGodzina10.CzyAkceptujeWartoscNull = true;
      this.dtGodzina10.EditValue = null;
      this.dtGodzina10.EnterMoveNextControl = true;
      this.dtGodzina10.KontrolkaEtykiety = null;
      this.dtGodzina10.Location = new System.Drawing.Point(319, 168);
      this.dtGodzina10.Name = "dtGodzina10";
      this.dtGodzina10.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.dtGodzina10.Properties.DisplayFormat.FormatString = "t";
      this.dtGodzina10.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina10.Properties.EditFormat.FormatString = "t";
      this.dtGodzina10.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina10.Properties.Mask.EditMask = "t";
      this.dtGodzina10.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dtGodzina10.Size = new System.Drawing.Size(46, 20);
      this.dtGodzina10.TabIndex = 31;
      // 
      // dtGodzina
      // 
      this.dtGodzina.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dtGodzina.CzyAkceptujeWartoscNull = true;
      this.dtGodzina.EditValue = null;
      this.dtGodzina.EnterMoveNextControl = true;
      this.dtGodzina.KontrolkaEtykiety = null;
      this.dtGodzina.Location = new System.Drawing.Point(163, 120);
      this.dtGodzina.Name = "dtGodzina";
      this.dtGodzina.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.dtGodzina.Properties.DisplayFormat.FormatString = "t";
      this.dtGodzina.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina.Properties.EditFormat.FormatString = "t";
      this.dtGodzina.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina.Properties.Mask.EditMask = "t";
      this.dtGodzina.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dtGodzina.Size = new System.Drawing.Size(46, 20);
      this.dtGodzina.TabIndex = 8;
      // 
      // tbNazwa
      // 
      this.tbNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tableLayoutPanel1.SetColumnSpan(this.tbNazwa, 6);
      this.tbNazwa.CzyAkceptujeWartoscNull = true;
      this.tbNazwa.CzyDomyslniePrzechodzicNaEnter = true;
      this.tbNazwa.EditValue = "";
      this.tbNazwa.EnterMoveNextControl = true;
      this.tbNazwa.KontrolkaEtykiety = null;
      this.tbNazwa.Location = new System.Drawing.Point(163, 3);
      this.tbNazwa.Name = "tbNazwa";
      this.tbNazwa.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tbNazwa.Properties.Appearance.Options.UseFont = true;
      this.tbNazwa.Size = new System.Drawing.Size(310, 19);
      this.tbNazwa.TabIndex = 1;
      // 
      // numCzestotliwosc9
      // 
      this.numCzestotliwosc9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.numCzestotliwosc9.CzyAkceptujeWartoscNull = true;
      this.numCzestotliwosc9.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numCzestotliwosc9.EnterMoveNextControl = true;
      this.numCzestotliwosc9.KontrolkaEtykiety = null;
      this.numCzestotliwosc9.Location = new System.Drawing.Point(267, 192);
      this.numCzestotliwosc9.Name = "numCzestotliwosc9";
      this.numCzestotliwosc9.Obiekt = null;
      this.numCzestotliwosc9.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numCzestotliwosc9.Properties.IsFloatValue = false;
      this.numCzestotliwosc9.Properties.Mask.EditMask = "N00";
      this.numCzestotliwosc9.Properties.MaxValue = new decimal(new int[] {
            10080,
            0,
            0,
            0});
      this.numCzestotliwosc9.Size = new System.Drawing.Size(46, 20);
      this.numCzestotliwosc9.TabIndex = 34;
      // 
      // dtGodzina9
      // 
      this.dtGodzina9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dtGodzina9.CzyAkceptujeWartoscNull = true;
      this.dtGodzina9.EditValue = null;
      this.dtGodzina9.EnterMoveNextControl = true;
      this.dtGodzina9.KontrolkaEtykiety = null;
      this.dtGodzina9.Location = new System.Drawing.Point(267, 168);
      this.dtGodzina9.Name = "dtGodzina9";
      this.dtGodzina9.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.dtGodzina9.Properties.DisplayFormat.FormatString = "t";
      this.dtGodzina9.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina9.Properties.EditFormat.FormatString = "t";
      this.dtGodzina9.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina9.Properties.Mask.EditMask = "t";
      this.dtGodzina9.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dtGodzina9.Size = new System.Drawing.Size(46, 20);
      this.dtGodzina9.TabIndex = 30;
      // 
      // lGodzina
      // 
      this.lGodzina.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.lGodzina.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lGodzina.Appearance.Options.UseFont = true;
      this.lGodzina.Appearance.Options.UseTextOptions = true;
      this.lGodzina.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lGodzina.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lGodzina.Location = new System.Drawing.Point(3, 122);
      this.lGodzina.Name = "lGodzina";
      this.lGodzina.Size = new System.Drawing.Size(154, 16);
      this.lGodzina.TabIndex = 7;
      this.lGodzina.Text = "Hour [hh:mm]";
      // 
      // lCzestotliwosc
      // 
      this.lCzestotliwosc.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.lCzestotliwosc.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lCzestotliwosc.Appearance.Options.UseFont = true;
      this.lCzestotliwosc.Appearance.Options.UseTextOptions = true;
      this.lCzestotliwosc.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lCzestotliwosc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lCzestotliwosc.Location = new System.Drawing.Point(3, 146);
      this.lCzestotliwosc.Name = "lCzestotliwosc";
      this.lCzestotliwosc.Size = new System.Drawing.Size(154, 16);
      this.lCzestotliwosc.TabIndex = 9;
      this.lCzestotliwosc.Text = "Frequency [min]";
      // 
      // numCzestotliwosc8
      // 
      this.numCzestotliwosc8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.numCzestotliwosc8.CzyAkceptujeWartoscNull = true;
      this.numCzestotliwosc8.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numCzestotliwosc8.EnterMoveNextControl = true;
      this.numCzestotliwosc8.KontrolkaEtykiety = null;
      this.numCzestotliwosc8.Location = new System.Drawing.Point(215, 192);
      this.numCzestotliwosc8.Name = "numCzestotliwosc8";
      this.numCzestotliwosc8.Obiekt = null;
      this.numCzestotliwosc8.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numCzestotliwosc8.Properties.IsFloatValue = false;
      this.numCzestotliwosc8.Properties.Mask.EditMask = "N00";
      this.numCzestotliwosc8.Properties.MaxValue = new decimal(new int[] {
            10080,
            0,
            0,
            0});
      this.numCzestotliwosc8.Size = new System.Drawing.Size(46, 20);
      this.numCzestotliwosc8.TabIndex = 33;
      // 
      // dtGodzina8
      // 
      this.dtGodzina8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dtGodzina8.CzyAkceptujeWartoscNull = true;
      this.dtGodzina8.EditValue = null;
      this.dtGodzina8.EnterMoveNextControl = true;
      this.dtGodzina8.KontrolkaEtykiety = null;
      this.dtGodzina8.Location = new System.Drawing.Point(215, 168);
      this.dtGodzina8.Name = "dtGodzina8";
      this.dtGodzina8.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.dtGodzina8.Properties.DisplayFormat.FormatString = "t";
      this.dtGodzina8.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina8.Properties.EditFormat.FormatString = "t";
      this.dtGodzina8.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina8.Properties.Mask.EditMask = "t";
      this.dtGodzina8.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dtGodzina8.Size = new System.Drawing.Size(46, 20);
      this.dtGodzina8.TabIndex = 29;
      // 
      // numCzestotliwosc7
      // 
      this.numCzestotliwosc7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.numCzestotliwosc7.CzyAkceptujeWartoscNull = true;
      this.numCzestotliwosc7.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numCzestotliwosc7.EnterMoveNextControl = true;
      this.numCzestotliwosc7.KontrolkaEtykiety = null;
      this.numCzestotliwosc7.Location = new System.Drawing.Point(163, 192);
      this.numCzestotliwosc7.Name = "numCzestotliwosc7";
      this.numCzestotliwosc7.Obiekt = null;
      this.numCzestotliwosc7.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numCzestotliwosc7.Properties.IsFloatValue = false;
      this.numCzestotliwosc7.Properties.Mask.EditMask = "N00";
      this.numCzestotliwosc7.Properties.MaxValue = new decimal(new int[] {
            10080,
            0,
            0,
            0});
      this.numCzestotliwosc7.Size = new System.Drawing.Size(46, 20);
      this.numCzestotliwosc7.TabIndex = 32;
      // 
      // numIDStanowiska
      // 
      this.numIDStanowiska.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.numIDStanowiska.CzyAkceptujeWartoscNull = true;
      this.numIDStanowiska.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numIDStanowiska.EnterMoveNextControl = true;
      this.numIDStanowiska.KontrolkaEtykiety = null;
      this.numIDStanowiska.Location = new System.Drawing.Point(163, 71);
      this.numIDStanowiska.Name = "numIDStanowiska";
      this.numIDStanowiska.Obiekt = null;
      this.numIDStanowiska.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numIDStanowiska.Properties.IsFloatValue = false;
      this.numIDStanowiska.Properties.Mask.EditMask = "N00";
      this.numIDStanowiska.Size = new System.Drawing.Size(46, 20);
      this.numIDStanowiska.TabIndex = 5;
      // 
      // lRodzajStanowiska
      // 
      this.lRodzajStanowiska.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.lRodzajStanowiska.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lRodzajStanowiska.Appearance.Options.UseFont = true;
      this.lRodzajStanowiska.Appearance.Options.UseTextOptions = true;
      this.lRodzajStanowiska.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lRodzajStanowiska.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lRodzajStanowiska.Location = new System.Drawing.Point(3, 47);
      this.lRodzajStanowiska.Name = "lRodzajStanowiska";
      this.lRodzajStanowiska.Size = new System.Drawing.Size(154, 18);
      this.lRodzajStanowiska.TabIndex = 2;
      this.lRodzajStanowiska.Text = "Type";
      // 
      // lIDStanowiska
      // 
      this.lIDStanowiska.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.lIDStanowiska.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lIDStanowiska.Appearance.Options.UseFont = true;
      this.lIDStanowiska.Appearance.Options.UseTextOptions = true;
      this.lIDStanowiska.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lIDStanowiska.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lIDStanowiska.Location = new System.Drawing.Point(3, 73);
      this.lIDStanowiska.Name = "lIDStanowiska";
      this.lIDStanowiska.Size = new System.Drawing.Size(154, 16);
      this.lIDStanowiska.TabIndex = 4;
      this.lIDStanowiska.Text = "ID";
      // 
      // chSprawdzajZgodnoscBaz
      // 
      this.chSprawdzajZgodnoscBaz.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.tableLayoutPanel1.SetColumnSpan(this.chSprawdzajZgodnoscBaz, 7);
      this.chSprawdzajZgodnoscBaz.CzyAkceptujeWartoscNull = true;
      this.chSprawdzajZgodnoscBaz.EnterMoveNextControl = true;
      this.chSprawdzajZgodnoscBaz.KontrolkaEtykiety = null;
      this.chSprawdzajZgodnoscBaz.Location = new System.Drawing.Point(3, 95);
      this.chSprawdzajZgodnoscBaz.Name = "chSprawdzajZgodnoscBaz";
      this.chSprawdzajZgodnoscBaz.Properties.Caption = "Check database schemata match";
      this.chSprawdzajZgodnoscBaz.Size = new System.Drawing.Size(470, 19);
      this.chSprawdzajZgodnoscBaz.TabIndex = 6;
      // 
      // cbRodzajStanowiska
      // 
      this.cbRodzajStanowiska.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tableLayoutPanel1.SetColumnSpan(this.cbRodzajStanowiska, 6);
      this.cbRodzajStanowiska.CzyAkceptujeWartoscNull = true;
      this.cbRodzajStanowiska.EditValue = 0;
      this.cbRodzajStanowiska.EnterMoveNextControl = true;
      this.cbRodzajStanowiska.KontrolkaEtykiety = null;
      this.cbRodzajStanowiska.Location = new System.Drawing.Point(163, 47);
      this.cbRodzajStanowiska.Name = "cbRodzajStanowiska";
      this.cbRodzajStanowiska.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cbRodzajStanowiska.Properties.NullText = "";
      this.cbRodzajStanowiska.Size = new System.Drawing.Size(310, 20);
      this.cbRodzajStanowiska.SzerokoscPola = 0;
      this.cbRodzajStanowiska.TabIndex = 3;
      this.cbRodzajStanowiska.Wartosc = 0;
      // 
      // lNazwa
      // 
      this.lNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lNazwa.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lNazwa.Appearance.Options.UseFont = true;
      this.lNazwa.Appearance.Options.UseTextOptions = true;
      this.lNazwa.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lNazwa.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lNazwa.Location = new System.Drawing.Point(3, 3);
      this.lNazwa.Name = "lNazwa";
      this.lNazwa.Size = new System.Drawing.Size(154, 18);
      this.lNazwa.TabIndex = 0;
      this.lNazwa.Text = "Name";
      // 
      // numCzestotliwosc6
      // 
      this.numCzestotliwosc6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.numCzestotliwosc6.CzyAkceptujeWartoscNull = true;
      this.numCzestotliwosc6.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numCzestotliwosc6.EnterMoveNextControl = true;
      this.numCzestotliwosc6.KontrolkaEtykiety = null;
      this.numCzestotliwosc6.Location = new System.Drawing.Point(423, 144);
      this.numCzestotliwosc6.Name = "numCzestotliwosc6";
      this.numCzestotliwosc6.Obiekt = null;
      this.numCzestotliwosc6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numCzestotliwosc6.Properties.IsFloatValue = false;
      this.numCzestotliwosc6.Properties.Mask.EditMask = "N00";
      this.numCzestotliwosc6.Properties.MaxValue = new decimal(new int[] {
            10080,
            0,
            0,
            0});
      this.numCzestotliwosc6.Size = new System.Drawing.Size(50, 20);
      this.numCzestotliwosc6.TabIndex = 29;
      // 
      // dtGodzina6
      // 
      this.dtGodzina6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dtGodzina6.CzyAkceptujeWartoscNull = true;
      this.dtGodzina6.EditValue = null;
      this.dtGodzina6.EnterMoveNextControl = true;
      this.dtGodzina6.KontrolkaEtykiety = null;
      this.dtGodzina6.Location = new System.Drawing.Point(423, 120);
      this.dtGodzina6.Name = "dtGodzina6";
      this.dtGodzina6.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.dtGodzina6.Properties.DisplayFormat.FormatString = "t";
      this.dtGodzina6.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina6.Properties.EditFormat.FormatString = "t";
      this.dtGodzina6.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina6.Properties.Mask.EditMask = "t";
      this.dtGodzina6.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dtGodzina6.Size = new System.Drawing.Size(50, 20);
      this.dtGodzina6.TabIndex = 24;
      // 
      // numCzestotliwosc5
      // 
      this.numCzestotliwosc5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.numCzestotliwosc5.CzyAkceptujeWartoscNull = true;
      this.numCzestotliwosc5.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numCzestotliwosc5.EnterMoveNextControl = true;
      this.numCzestotliwosc5.KontrolkaEtykiety = null;
      this.numCzestotliwosc5.Location = new System.Drawing.Point(371, 144);
      this.numCzestotliwosc5.Name = "numCzestotliwosc5";
      this.numCzestotliwosc5.Obiekt = null;
      this.numCzestotliwosc5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numCzestotliwosc5.Properties.IsFloatValue = false;
      this.numCzestotliwosc5.Properties.Mask.EditMask = "N00";
      this.numCzestotliwosc5.Properties.MaxValue = new decimal(new int[] {
            10080,
            0,
            0,
            0});
      this.numCzestotliwosc5.Size = new System.Drawing.Size(46, 20);
      this.numCzestotliwosc5.TabIndex = 28;
      // 
      // dtGodzina5
      // 
      this.dtGodzina5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dtGodzina5.CzyAkceptujeWartoscNull = true;
      this.dtGodzina5.EditValue = null;
      this.dtGodzina5.EnterMoveNextControl = true;
      this.dtGodzina5.KontrolkaEtykiety = null;
      this.dtGodzina5.Location = new System.Drawing.Point(371, 120);
      this.dtGodzina5.Name = "dtGodzina5";
      this.dtGodzina5.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.dtGodzina5.Properties.DisplayFormat.FormatString = "t";
      this.dtGodzina5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina5.Properties.EditFormat.FormatString = "t";
      this.dtGodzina5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina5.Properties.Mask.EditMask = "t";
      this.dtGodzina5.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dtGodzina5.Size = new System.Drawing.Size(46, 20);
      this.dtGodzina5.TabIndex = 23;
      // 
      // numCzestotliwosc4
      // 
      this.numCzestotliwosc4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.numCzestotliwosc4.CzyAkceptujeWartoscNull = true;
      this.numCzestotliwosc4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numCzestotliwosc4.EnterMoveNextControl = true;
      this.numCzestotliwosc4.KontrolkaEtykiety = null;
      this.numCzestotliwosc4.Location = new System.Drawing.Point(319, 144);
      this.numCzestotliwosc4.Name = "numCzestotliwosc4";
      this.numCzestotliwosc4.Obiekt = null;
      this.numCzestotliwosc4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numCzestotliwosc4.Properties.IsFloatValue = false;
      this.numCzestotliwosc4.Properties.Mask.EditMask = "N00";
      this.numCzestotliwosc4.Properties.MaxValue = new decimal(new int[] {
            10080,
            0,
            0,
            0});
      this.numCzestotliwosc4.Size = new System.Drawing.Size(46, 20);
      this.numCzestotliwosc4.TabIndex = 27;
      // 
      // dtGodzina4
      // 
      this.dtGodzina4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dtGodzina4.CzyAkceptujeWartoscNull = true;
      this.dtGodzina4.EditValue = null;
      this.dtGodzina4.EnterMoveNextControl = true;
      this.dtGodzina4.KontrolkaEtykiety = null;
      this.dtGodzina4.Location = new System.Drawing.Point(319, 120);
      this.dtGodzina4.Name = "dtGodzina4";
      this.dtGodzina4.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.dtGodzina4.Properties.DisplayFormat.FormatString = "t";
      this.dtGodzina4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina4.Properties.EditFormat.FormatString = "t";
      this.dtGodzina4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina4.Properties.Mask.EditMask = "t";
      this.dtGodzina4.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dtGodzina4.Size = new System.Drawing.Size(46, 20);
      this.dtGodzina4.TabIndex = 22;
      // 
      // numCzestotliwosc3
      // 
      this.numCzestotliwosc3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.numCzestotliwosc3.CzyAkceptujeWartoscNull = true;
      this.numCzestotliwosc3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numCzestotliwosc3.EnterMoveNextControl = true;
      this.numCzestotliwosc3.KontrolkaEtykiety = null;
      this.numCzestotliwosc3.Location = new System.Drawing.Point(267, 144);
      this.numCzestotliwosc3.Name = "numCzestotliwosc3";
      this.numCzestotliwosc3.Obiekt = null;
      this.numCzestotliwosc3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numCzestotliwosc3.Properties.IsFloatValue = false;
      this.numCzestotliwosc3.Properties.Mask.EditMask = "N00";
      this.numCzestotliwosc3.Properties.MaxValue = new decimal(new int[] {
            10080,
            0,
            0,
            0});
      this.numCzestotliwosc3.Size = new System.Drawing.Size(46, 20);
      this.numCzestotliwosc3.TabIndex = 26;
      // 
      // dtGodzina3
      // 
      this.dtGodzina3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dtGodzina3.CzyAkceptujeWartoscNull = true;
      this.dtGodzina3.EditValue = null;
      this.dtGodzina3.EnterMoveNextControl = true;
      this.dtGodzina3.KontrolkaEtykiety = null;
      this.dtGodzina3.Location = new System.Drawing.Point(267, 120);
      this.dtGodzina3.Name = "dtGodzina3";
      this.dtGodzina3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.dtGodzina3.Properties.DisplayFormat.FormatString = "t";
      this.dtGodzina3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina3.Properties.EditFormat.FormatString = "t";
      this.dtGodzina3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina3.Properties.Mask.EditMask = "t";
      this.dtGodzina3.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dtGodzina3.Size = new System.Drawing.Size(46, 20);
      this.dtGodzina3.TabIndex = 21;
      // 
      // numCzestotliwosc2
      // 
      this.numCzestotliwosc2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.numCzestotliwosc2.CzyAkceptujeWartoscNull = true;
      this.numCzestotliwosc2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.numCzestotliwosc2.EnterMoveNextControl = true;
      this.numCzestotliwosc2.KontrolkaEtykiety = null;
      this.numCzestotliwosc2.Location = new System.Drawing.Point(215, 144);
      this.numCzestotliwosc2.Name = "numCzestotliwosc2";
      this.numCzestotliwosc2.Obiekt = null;
      this.numCzestotliwosc2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numCzestotliwosc2.Properties.IsFloatValue = false;
      this.numCzestotliwosc2.Properties.Mask.EditMask = "N00";
      this.numCzestotliwosc2.Properties.MaxValue = new decimal(new int[] {
            10080,
            0,
            0,
            0});
      this.numCzestotliwosc2.Size = new System.Drawing.Size(46, 20);
      this.numCzestotliwosc2.TabIndex = 25;
      // 
      // dtGodzina2
      // 
      this.dtGodzina2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dtGodzina2.CzyAkceptujeWartoscNull = true;
      this.dtGodzina2.EditValue = null;
      this.dtGodzina2.EnterMoveNextControl = true;
      this.dtGodzina2.KontrolkaEtykiety = null;
      this.dtGodzina2.Location = new System.Drawing.Point(215, 120);
      this.dtGodzina2.Name = "dtGodzina2";
      this.dtGodzina2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.dtGodzina2.Properties.DisplayFormat.FormatString = "t";
      this.dtGodzina2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina2.Properties.EditFormat.FormatString = "t";
      this.dtGodzina2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina2.Properties.Mask.EditMask = "t";
      this.dtGodzina2.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dtGodzina2.Size = new System.Drawing.Size(46, 20);
      this.dtGodzina2.TabIndex = 20;
      // 
      // dtGodzina7
      // 
      this.dtGodzina7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dtGodzina7.CzyAkceptujeWartoscNull = true;
      this.dtGodzina7.EditValue = null;
      this.dtGodzina7.EnterMoveNextControl = true;
      this.dtGodzina7.KontrolkaEtykiety = null;
      this.dtGodzina7.Location = new System.Drawing.Point(163, 168);
      this.dtGodzina7.Name = "dtGodzina7";
      this.dtGodzina7.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.dtGodzina7.Properties.DisplayFormat.FormatString = "t";
      this.dtGodzina7.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina7.Properties.EditFormat.FormatString = "t";
      this.dtGodzina7.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtGodzina7.Properties.Mask.EditMask = "t";
      this.dtGodzina7.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dtGodzina7.Size = new System.Drawing.Size(46, 20);
      this.dtGodzina7.TabIndex = 28;
      // 
      // panInterfejsRemoting
      // 
      this.panInterfejsRemoting.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.panInterfejsRemoting.Controls.Add(this.numInterfejsRemotingPort);
      this.panInterfejsRemoting.Controls.Add(this.tbInterfejsRemotingAdres);
      this.panInterfejsRemoting.Controls.Add(this.lInterfejsRemotingKlucz);
      this.panInterfejsRemoting.Controls.Add(this.lInterfejsRemotingPort);
      this.panInterfejsRemoting.Controls.Add(this.lInterfejsRemotingAdres);
      this.panInterfejsRemoting.Controls.Add(this.tbInterfejsRemotingKlucz);
      this.panInterfejsRemoting.Location = new System.Drawing.Point(12, 111);
      this.panInterfejsRemoting.Name = "panInterfejsRemoting";
      this.panInterfejsRemoting.Size = new System.Drawing.Size(468, 88);
      this.panInterfejsRemoting.TabIndex = 13;
      this.panInterfejsRemoting.Visible = false;
      // 
      // numInterfejsRemotingPort
      // 
      this.numInterfejsRemotingPort.CzyAkceptujeWartoscNull = true;
      this.numInterfejsRemotingPort.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numInterfejsRemotingPort.EnterMoveNextControl = true;
      this.numInterfejsRemotingPort.KontrolkaEtykiety = null;
      this.numInterfejsRemotingPort.Location = new System.Drawing.Point(180, 32);
      this.numInterfejsRemotingPort.Name = "numInterfejsRemotingPort";
      this.numInterfejsRemotingPort.Obiekt = null;
      this.numInterfejsRemotingPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numInterfejsRemotingPort.Properties.IsFloatValue = false;
      this.numInterfejsRemotingPort.Properties.Mask.EditMask = "N00";
      this.numInterfejsRemotingPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
      this.numInterfejsRemotingPort.Properties.MinValue = new decimal(new int[] {
            1024,
            0,
            0,
            0});
      this.numInterfejsRemotingPort.Size = new System.Drawing.Size(80, 20);
      this.numInterfejsRemotingPort.TabIndex = 3;
      // 
      // tbInterfejsRemotingAdres
      // 
      this.tbInterfejsRemotingAdres.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.tbInterfejsRemotingAdres.CzyAkceptujeWartoscNull = true;
      this.tbInterfejsRemotingAdres.CzyDomyslniePrzechodzicNaEnter = true;
      this.tbInterfejsRemotingAdres.EditValue = "";
      this.tbInterfejsRemotingAdres.EnterMoveNextControl = true;
      this.tbInterfejsRemotingAdres.KontrolkaEtykiety = null;
      this.tbInterfejsRemotingAdres.Location = new System.Drawing.Point(180, 8);
      this.tbInterfejsRemotingAdres.Name = "tbInterfejsRemotingAdres";
      this.tbInterfejsRemotingAdres.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tbInterfejsRemotingAdres.Properties.Appearance.Options.UseFont = true;
      this.tbInterfejsRemotingAdres.Size = new System.Drawing.Size(272, 19);
      this.tbInterfejsRemotingAdres.TabIndex = 1;
      // 
      // lInterfejsRemotingKlucz
      // 
      this.lInterfejsRemotingKlucz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lInterfejsRemotingKlucz.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lInterfejsRemotingKlucz.Appearance.Options.UseFont = true;
      this.lInterfejsRemotingKlucz.Appearance.Options.UseTextOptions = true;
      this.lInterfejsRemotingKlucz.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lInterfejsRemotingKlucz.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lInterfejsRemotingKlucz.Location = new System.Drawing.Point(9, 57);
      this.lInterfejsRemotingKlucz.Name = "lInterfejsRemotingKlucz";
      this.lInterfejsRemotingKlucz.Size = new System.Drawing.Size(163, 16);
      this.lInterfejsRemotingKlucz.TabIndex = 4;
      this.lInterfejsRemotingKlucz.Text = "Security key";
      // 
      // lInterfejsRemotingPort
      // 
      this.lInterfejsRemotingPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lInterfejsRemotingPort.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lInterfejsRemotingPort.Appearance.Options.UseFont = true;
      this.lInterfejsRemotingPort.Appearance.Options.UseTextOptions = true;
      this.lInterfejsRemotingPort.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lInterfejsRemotingPort.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lInterfejsRemotingPort.Location = new System.Drawing.Point(9, 33);
      this.lInterfejsRemotingPort.Name = "lInterfejsRemotingPort";
      this.lInterfejsRemotingPort.Size = new System.Drawing.Size(163, 16);
      this.lInterfejsRemotingPort.TabIndex = 2;
      this.lInterfejsRemotingPort.Text = "Port";
      // 
      // lInterfejsRemotingAdres
      // 
      this.lInterfejsRemotingAdres.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lInterfejsRemotingAdres.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lInterfejsRemotingAdres.Appearance.Options.UseFont = true;
      this.lInterfejsRemotingAdres.Appearance.Options.UseTextOptions = true;
      this.lInterfejsRemotingAdres.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lInterfejsRemotingAdres.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lInterfejsRemotingAdres.Location = new System.Drawing.Point(9, 7);
      this.lInterfejsRemotingAdres.Name = "lInterfejsRemotingAdres";
      this.lInterfejsRemotingAdres.Size = new System.Drawing.Size(165, 20);
      this.lInterfejsRemotingAdres.TabIndex = 0;
      this.lInterfejsRemotingAdres.Text = "Address";
      // 
      // tbInterfejsRemotingKlucz
      // 
      this.tbInterfejsRemotingKlucz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.tbInterfejsRemotingKlucz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tbInterfejsRemotingKlucz.Location = new System.Drawing.Point(180, 56);
      this.tbInterfejsRemotingKlucz.Name = "tbInterfejsRemotingKlucz";
      this.tbInterfejsRemotingKlucz.PasswordChar = '*';
      this.tbInterfejsRemotingKlucz.Size = new System.Drawing.Size(272, 20);
      this.tbInterfejsRemotingKlucz.TabIndex = 5;
      // 
      // panInterfejsPlikowy
      // 
      this.panInterfejsPlikowy.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.panInterfejsPlikowy.Controls.Add(this.btnInterfejsPlikowyKatalog);
      this.panInterfejsPlikowy.Controls.Add(this.tbInterfejsPlikowyKatalog);
      this.panInterfejsPlikowy.Controls.Add(this.lInterfejsPlikowyKatalog);
      this.panInterfejsPlikowy.Location = new System.Drawing.Point(7, 259);
      this.panInterfejsPlikowy.Name = "panInterfejsPlikowy";
      this.panInterfejsPlikowy.Size = new System.Drawing.Size(468, 40);
      this.panInterfejsPlikowy.TabIndex = 14;
      this.panInterfejsPlikowy.Visible = false;
      // 
      // btnInterfejsPlikowyKatalog
      // 
      this.btnInterfejsPlikowyKatalog.Location = new System.Drawing.Point(427, 8);
      this.btnInterfejsPlikowyKatalog.Name = "btnInterfejsPlikowyKatalog";
      this.btnInterfejsPlikowyKatalog.Size = new System.Drawing.Size(33, 19);
      this.btnInterfejsPlikowyKatalog.TabIndex = 2;
      this.btnInterfejsPlikowyKatalog.Text = "...";
      this.btnInterfejsPlikowyKatalog.Click += new System.EventHandler(this.btnInterfejsPlikowyKatalog_Click);
      // 
      // tbInterfejsPlikowyKatalog
      // 
      this.tbInterfejsPlikowyKatalog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.tbInterfejsPlikowyKatalog.CzyAkceptujeWartoscNull = true;
      this.tbInterfejsPlikowyKatalog.CzyDomyslniePrzechodzicNaEnter = true;
      this.tbInterfejsPlikowyKatalog.EditValue = "";
      this.tbInterfejsPlikowyKatalog.EnterMoveNextControl = true;
      this.tbInterfejsPlikowyKatalog.KontrolkaEtykiety = null;
      this.tbInterfejsPlikowyKatalog.Location = new System.Drawing.Point(180, 8);
      this.tbInterfejsPlikowyKatalog.Name = "tbInterfejsPlikowyKatalog";
      this.tbInterfejsPlikowyKatalog.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tbInterfejsPlikowyKatalog.Properties.Appearance.Options.UseFont = true;
      this.tbInterfejsPlikowyKatalog.Size = new System.Drawing.Size(241, 19);
      this.tbInterfejsPlikowyKatalog.TabIndex = 1;
      // 
      // lInterfejsPlikowyKatalog
      // 
      this.lInterfejsPlikowyKatalog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lInterfejsPlikowyKatalog.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lInterfejsPlikowyKatalog.Appearance.Options.UseFont = true;
      this.lInterfejsPlikowyKatalog.Appearance.Options.UseTextOptions = true;
      this.lInterfejsPlikowyKatalog.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.lInterfejsPlikowyKatalog.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lInterfejsPlikowyKatalog.Location = new System.Drawing.Point(9, 7);
      this.lInterfejsPlikowyKatalog.Name = "lInterfejsPlikowyKatalog";
      this.lInterfejsPlikowyKatalog.Size = new System.Drawing.Size(165, 20);
      this.lInterfejsPlikowyKatalog.TabIndex = 0;
      this.lInterfejsPlikowyKatalog.Text = "Directory";
      // 
      // panPanel2
      // 
      this.panPanel2.Controls.Add(this.btnAnuluj);
      this.panPanel2.Controls.Add(this.btnOK);
      this.panPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panPanel2.Location = new System.Drawing.Point(0, 405);
      this.panPanel2.Name = "panPanel2";
      this.panPanel2.Size = new System.Drawing.Size(504, 41);
      this.panPanel2.TabIndex = 1;
      // 
      // btnAnuluj
      // 
      this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAnuluj.Location = new System.Drawing.Point(417, 6);
      this.btnAnuluj.Name = "btnAnuluj";
      this.btnAnuluj.Size = new System.Drawing.Size(75, 24);
      this.btnAnuluj.TabIndex = 1;
      this.btnAnuluj.Text = "Cancel";
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(336, 6);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 24);
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "Save";
      // 
      // FrmKonfiguracjaWysylkaDanych
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(504, 446);
      this.Controls.Add(this.panPanel1);
      this.Controls.Add(this.panPanel2);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.Name = "FrmKonfiguracjaWysylkaDanych";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "FrmKonfiguracjaWysylkaDanych";
      ((System.ComponentModel.ISupportInitialize)(this.panPanel1)).EndInit();
      this.panPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gbKonfiguracja)).EndInit();
      this.gbKonfiguracja.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc12.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina12.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina12.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chCzyZablokowany.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panInterfejsSQL)).EndInit();
      this.panInterfejsSQL.ResumeLayout(false);
      this.panInterfejsSQL.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cbeInterfejsSQLBazaDanych.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbeInterfejsSQLSerwer.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbInterfejsSQLUzytkownik.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc11.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina11.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina11.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gbRodzajInterfejsu)).EndInit();
      this.gbRodzajInterfejsu.ResumeLayout(false);
      this.gbRodzajInterfejsu.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc10.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina10.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina10.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbNazwa.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc9.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina9.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina9.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc8.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina8.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina8.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc7.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numIDStanowiska.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chSprawdzajZgodnoscBaz.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbRodzajStanowiska.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc6.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina6.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina6.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc5.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina5.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina5.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc4.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina4.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina4.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc3.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina3.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina3.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina2.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina7.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtGodzina7.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panInterfejsRemoting)).EndInit();
      this.panInterfejsRemoting.ResumeLayout(false);
      this.panInterfejsRemoting.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numInterfejsRemotingPort.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbInterfejsRemotingAdres.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panInterfejsPlikowy)).EndInit();
      this.panInterfejsPlikowy.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tbInterfejsPlikowyKatalog.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panPanel2)).EndInit();
      this.panPanel2.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private Kontrolki.PanPanel panPanel1;
    private Kontrolki.PanPanel panPanel2;
    private Kontrolki.BtnButton btnAnuluj;
    private Kontrolki.BtnButton btnOK;
    private Kontrolki.GbGroupBox gbKonfiguracja;
    private Kontrolki.GbGroupBox gbRodzajInterfejsu;
    private Kontrolki.RbRadioButton rbInterfejsRemoting;
    private Kontrolki.RbRadioButton rbInterfejsSQL;
    private Kontrolki.RbRadioButton rbInterfejsPlikowy;
    private Kontrolki.PanPanel panInterfejsSQL;
    private Kontrolki.CbeComboBoxEdit cbeInterfejsSQLBazaDanych;
    private Kontrolki.CbeComboBoxEdit cbeInterfejsSQLSerwer;
    private Kontrolki.LLabel lInterfejsSQLBazaDanych;
    private Kontrolki.LLabel lInterfejsSQLHaslo;
    private Kontrolki.LLabel lInterfejsSQLUzytkownik;
    private Kontrolki.LLabel lInterfejsSQLSerwer;
    private System.Windows.Forms.TextBox tbInterfejsSQLHaslo;
    private Kontrolki.TbTextBox tbInterfejsSQLUzytkownik;
    private Kontrolki.PanPanel panInterfejsRemoting;
    private Kontrolki.TbTextBox tbInterfejsRemotingAdres;
    private Kontrolki.LLabel lInterfejsRemotingKlucz;
    private Kontrolki.LLabel lInterfejsRemotingPort;
    private Kontrolki.LLabel lInterfejsRemotingAdres;
    private System.Windows.Forms.TextBox tbInterfejsRemotingKlucz;
    private Kontrolki.PanPanel panInterfejsPlikowy;
    private Kontrolki.BtnButton btnInterfejsPlikowyKatalog;
    private Kontrolki.TbTextBox tbInterfejsPlikowyKatalog;
    private Kontrolki.LLabel lInterfejsPlikowyKatalog;
    private Kontrolki.NumNumeric numCzestotliwosc;
    private Kontrolki.LLabel lCzestotliwosc;
    private Kontrolki.ChCheckBox chSprawdzajZgodnoscBaz;
    private Kontrolki.NumNumeric numInterfejsRemotingPort;
    private Kontrolki.CbComboBox cbRodzajStanowiska;
    private Kontrolki.LLabel lIDStanowiska;
    private Kontrolki.LLabel lRodzajStanowiska;
    private Kontrolki.NumNumeric numIDStanowiska;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    private Kontrolki.TbTextBox tbNazwa;
    private Kontrolki.LLabel lNazwa;
    private Kontrolki.DtDateBoxGodzina dtGodzina;
    private Kontrolki.LLabel lGodzina;
    private Kontrolki.ChCheckBox chCzyZablokowany;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private Kontrolki.NumNumeric numCzestotliwosc6;
    private Kontrolki.DtDateBoxGodzina dtGodzina6;
    private Kontrolki.NumNumeric numCzestotliwosc5;
    private Kontrolki.DtDateBoxGodzina dtGodzina5;
    private Kontrolki.NumNumeric numCzestotliwosc4;
    private Kontrolki.DtDateBoxGodzina dtGodzina4;
    private Kontrolki.NumNumeric numCzestotliwosc3;
    private Kontrolki.DtDateBoxGodzina dtGodzina3;
    private Kontrolki.NumNumeric numCzestotliwosc2;
    private Kontrolki.DtDateBoxGodzina dtGodzina2;
    private Kontrolki.NumNumeric numCzestotliwosc12;
    private Kontrolki.DtDateBoxGodzina dtGodzina12;
    private Kontrolki.NumNumeric numCzestotliwosc11;
    private Kontrolki.DtDateBoxGodzina dtGodzina11;
    private Kontrolki.NumNumeric numCzestotliwosc10;
    private Kontrolki.DtDateBoxGodzina dtGodzina10;
    private Kontrolki.NumNumeric numCzestotliwosc9;
    private Kontrolki.DtDateBoxGodzina dtGodzina9;
    private Kontrolki.NumNumeric numCzestotliwosc8;
    private Kontrolki.DtDateBoxGodzina dtGodzina8;
    private Kontrolki.NumNumeric numCzestotliwosc7;
    private Kontrolki.DtDateBoxGodzina dtGodzina7;
  }
}
