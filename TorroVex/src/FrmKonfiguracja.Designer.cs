using DevExpress.XtraEditors.Repository;
using System.Drawing;
using Microsoft.Win32;
using System.IO;
using System;
using System.ServiceProcess;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorroVex
{
    public partial class FrmKonfiguracja : System.Windows.Forms.Form
    {
        #region Kod generowany przez Projektant formularzy systemu Windows

        /// <summary>
        /// Inicjacja komponentów formularza
        /// </summary>
        private void InitializeComponent()
        {
            this.panPanel1 = new Kontrolki.PanPanel();
            this.gbWysylajDaneSlownikowe = new Kontrolki.GbGroupBox();
            this.btnWysylajDaneUsun = new Kontrolki.BtnButton();
            this.btnWysylajDaneEdytuj = new Kontrolki.BtnButton();
            this.btnWysylajDaneDodaj = new Kontrolki.BtnButton();
            this.ddWysylajDane = new Kontrolki.DDDataGridDokument();
            this.gvWysylajDane = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcolNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcolOpis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chWysylajDaneSlownikowe = new Kontrolki.ChCheckBox();
            this.gbWysylajDaneTransakcyjne = new Kontrolki.GbGroupBox();
            this.tlpTransfer = new System.Windows.Forms.TableLayoutPanel();
            this.cbeInterfejsSQLBazaDanych = new Kontrolki.CbeComboBoxEdit();
            this.chSprawdzajZgodnoscBaz = new Kontrolki.ChCheckBox();
            this.cbeInterfejsSQLSerwer = new Kontrolki.CbeComboBoxEdit();
            this.chWysylajDaneTransakcyjne = new Kontrolki.ChCheckBox();
            this.numCzestotliwosc = new Kontrolki.NumNumeric();
            this.tbInterfejsSQLHaslo = new System.Windows.Forms.TextBox();
            this.dtGodzina2 = new Kontrolki.DtDateBoxGodzina();
            this.tbInterfejsSQLUzytkownik = new Kontrolki.TbTextBox();
            this.numCzestotliwosc2 = new Kontrolki.NumNumeric();
            this.lInterfejsSQLSerwer = new Kontrolki.LLabel();
            this.dtGodzina3 = new Kontrolki.DtDateBoxGodzina();
            this.numCzestotliwosc3 = new Kontrolki.NumNumeric();
            this.dtGodzina4 = new Kontrolki.DtDateBoxGodzina();
            this.numCzestotliwosc4 = new Kontrolki.NumNumeric();
            this.dtGodzina5 = new Kontrolki.DtDateBoxGodzina();
            this.numCzestotliwosc5 = new Kontrolki.NumNumeric();
            this.dtGodzina6 = new Kontrolki.DtDateBoxGodzina();
            this.numCzestotliwosc6 = new Kontrolki.NumNumeric();
            this.dtGodzina12 = new Kontrolki.DtDateBoxGodzina();
            this.numCzestotliwosc12 = new Kontrolki.NumNumeric();
            this.dtGodzina11 = new Kontrolki.DtDateBoxGodzina();
            this.numCzestotliwosc11 = new Kontrolki.NumNumeric();
            this.dtGodzina10 = new Kontrolki.DtDateBoxGodzina();
            this.numCzestotliwosc10 = new Kontrolki.NumNumeric();
            this.dtGodzina9 = new Kontrolki.DtDateBoxGodzina();
            this.numCzestotliwosc9 = new Kontrolki.NumNumeric();
            this.dtGodzina7 = new Kontrolki.DtDateBoxGodzina();
            this.numCzestotliwosc7 = new Kontrolki.NumNumeric();
            this.dtGodzina8 = new Kontrolki.DtDateBoxGodzina();
            this.numCzestotliwosc8 = new Kontrolki.NumNumeric();
            this.dtGodzina = new Kontrolki.DtDateBoxGodzina();
            this.lCzestotliwosc = new Kontrolki.LLabel();
            this.lGodzina = new Kontrolki.LLabel();
            this.lInterfejsSQLUzytkownik = new Kontrolki.LLabel();
            this.lInterfejsSQLHaslo = new Kontrolki.LLabel();
            this.lInterfejsSQLBazaDanych = new Kontrolki.LLabel();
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
            this.gbSerwerLokalny = new Kontrolki.GbGroupBox();
            this.cbLogPoziomSzczegolow = new Kontrolki.CbComboBox();
            this.lLogPoziomSzczegolow = new Kontrolki.LLabel();
            this.numIDStanowiska = new Kontrolki.NumNumeric();
            this.cbRodzajStanowiska = new Kontrolki.CbComboBox();
            this.lIDStanowiska = new Kontrolki.LLabel();
            this.lRodzajStanowiska = new Kontrolki.LLabel();
            this.cbeBazaDanych = new Kontrolki.CbeComboBoxEdit();
            this.cbeSerwer = new Kontrolki.CbeComboBoxEdit();
            this.lBazaDanych = new Kontrolki.LLabel();
            this.lHaslo = new Kontrolki.LLabel();
            this.lUzytkownik = new Kontrolki.LLabel();
            this.lSerwer = new Kontrolki.LLabel();
            this.tbHaslo = new System.Windows.Forms.TextBox();
            this.tbUzytkownik = new Kontrolki.TbTextBox();
            this.panPanel2 = new Kontrolki.PanPanel();
            this.btnUruchomSerwis = new Kontrolki.BtnButton();
            this.btnZatrzymajSerwis = new Kontrolki.BtnButton();
            this.btnEN = new Kontrolki.BtnButton();
            this.btnPL = new Kontrolki.BtnButton();
            this.btnAnuluj = new Kontrolki.BtnButton();
            this.btnOK = new Kontrolki.BtnButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.panPanel1)).BeginInit();
            this.panPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbWysylajDaneSlownikowe)).BeginInit();
            this.gbWysylajDaneSlownikowe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddWysylajDane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWysylajDane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chWysylajDaneSlownikowe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbWysylajDaneTransakcyjne)).BeginInit();
            this.gbWysylajDaneTransakcyjne.SuspendLayout();
            this.tlpTransfer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeInterfejsSQLBazaDanych.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chSprawdzajZgodnoscBaz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeInterfejsSQLSerwer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chWysylajDaneTransakcyjne.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina2.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbInterfejsSQLUzytkownik.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina3.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina4.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina5.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina6.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina12.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina11.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina10.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina9.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina7.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina8.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panInterfejsRemoting)).BeginInit();
            this.panInterfejsRemoting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterfejsRemotingPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbInterfejsRemotingAdres.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panInterfejsPlikowy)).BeginInit();
            this.panInterfejsPlikowy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbInterfejsPlikowyKatalog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSerwerLokalny)).BeginInit();
            this.gbSerwerLokalny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLogPoziomSzczegolow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDStanowiska.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRodzajStanowiska.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeBazaDanych.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSerwer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUzytkownik.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPanel2)).BeginInit();
            this.panPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panPanel1
            // 
            this.panPanel1.Controls.Add(this.gbWysylajDaneSlownikowe);
            this.panPanel1.Controls.Add(this.gbWysylajDaneTransakcyjne);
            this.panPanel1.Controls.Add(this.gbSerwerLokalny);
            this.panPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPanel1.Location = new System.Drawing.Point(0, 0);
            this.panPanel1.Name = "panPanel1";
            this.panPanel1.Size = new System.Drawing.Size(986, 535);
            this.panPanel1.TabIndex = 0;
            // 
            // gbWysylajDaneSlownikowe
            // 
            this.gbWysylajDaneSlownikowe.Controls.Add(this.btnWysylajDaneUsun);
            this.gbWysylajDaneSlownikowe.Controls.Add(this.btnWysylajDaneEdytuj);
            this.gbWysylajDaneSlownikowe.Controls.Add(this.btnWysylajDaneDodaj);
            this.gbWysylajDaneSlownikowe.Controls.Add(this.ddWysylajDane);
            this.gbWysylajDaneSlownikowe.Controls.Add(this.chWysylajDaneSlownikowe);
            this.gbWysylajDaneSlownikowe.Location = new System.Drawing.Point(498, 12);
            this.gbWysylajDaneSlownikowe.Name = "gbWysylajDaneSlownikowe";
            this.gbWysylajDaneSlownikowe.Size = new System.Drawing.Size(480, 515);
            this.gbWysylajDaneSlownikowe.TabIndex = 2;
            this.gbWysylajDaneSlownikowe.Text = "Transfer dictionary data";
            // 
            // btnWysylajDaneUsun
            // 
            this.btnWysylajDaneUsun.Location = new System.Drawing.Point(386, 108);
            this.btnWysylajDaneUsun.Name = "btnWysylajDaneUsun";
            this.btnWysylajDaneUsun.Size = new System.Drawing.Size(75, 23);
            this.btnWysylajDaneUsun.TabIndex = 4;
            this.btnWysylajDaneUsun.Text = "Delete";
            this.btnWysylajDaneUsun.Click += new System.EventHandler(this.btnWysylajDaneUsun_Click);
            // 
            // btnWysylajDaneEdytuj
            // 
            this.btnWysylajDaneEdytuj.Location = new System.Drawing.Point(386, 79);
            this.btnWysylajDaneEdytuj.Name = "btnWysylajDaneEdytuj";
            this.btnWysylajDaneEdytuj.Size = new System.Drawing.Size(75, 23);
            this.btnWysylajDaneEdytuj.TabIndex = 3;
            this.btnWysylajDaneEdytuj.Text = "Edit";
            this.btnWysylajDaneEdytuj.Click += new System.EventHandler(this.btnWysylajDaneEdytuj_Click);
            // 
            // btnWysylajDaneDodaj
            // 
            this.btnWysylajDaneDodaj.Location = new System.Drawing.Point(386, 50);
            this.btnWysylajDaneDodaj.Name = "btnWysylajDaneDodaj";
            this.btnWysylajDaneDodaj.Size = new System.Drawing.Size(75, 23);
            this.btnWysylajDaneDodaj.TabIndex = 2;
            this.btnWysylajDaneDodaj.Text = "Add";
            this.btnWysylajDaneDodaj.Click += new System.EventHandler(this.btnWysylajDaneDodaj_Click);
            // 
            // ddWysylajDane
            // 
            this.ddWysylajDane.Location = new System.Drawing.Point(11, 50);
            this.ddWysylajDane.MainView = this.gvWysylajDane;
            this.ddWysylajDane.Name = "ddWysylajDane";
            this.ddWysylajDane.Size = new System.Drawing.Size(369, 454);
            this.ddWysylajDane.TabIndex = 1;
            this.ddWysylajDane.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvWysylajDane});
            // 
            // gvWysylajDane
            // 
            this.gvWysylajDane.ColumnPanelRowHeight = 25;
            this.gvWysylajDane.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcolNazwa,
            this.gcolOpis});
            this.gvWysylajDane.GridControl = this.ddWysylajDane;
            this.gvWysylajDane.Name = "gvWysylajDane";
            this.gvWysylajDane.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvWysylajDane.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvWysylajDane.OptionsBehavior.AutoPopulateColumns = false;
            this.gvWysylajDane.OptionsBehavior.Editable = false;
            this.gvWysylajDane.OptionsCustomization.AllowSort = false;
            this.gvWysylajDane.OptionsView.ShowGroupPanel = false;
            this.gvWysylajDane.OptionsView.ShowViewCaption = true;
            this.gvWysylajDane.ViewCaption = "Send the data to the following servers";
            // 
            // gcolNazwa
            // 
            this.gcolNazwa.Caption = "Nazwa";
            this.gcolNazwa.FieldName = "Nazwa";
            this.gcolNazwa.MaxWidth = 160;
            this.gcolNazwa.MinWidth = 120;
            this.gcolNazwa.Name = "gcolNazwa";
            this.gcolNazwa.Visible = true;
            this.gcolNazwa.VisibleIndex = 0;
            this.gcolNazwa.Width = 120;
            // 
            // gcolOpis
            // 
            this.gcolOpis.Caption = "Opis";
            this.gcolOpis.FieldName = "Opis";
            this.gcolOpis.Name = "gcolOpis";
            this.gcolOpis.Visible = true;
            this.gcolOpis.VisibleIndex = 1;
            // 
            // chWysylajDaneSlownikowe
            // 
            this.chWysylajDaneSlownikowe.CzyAkceptujeWartoscNull = true;
            this.chWysylajDaneSlownikowe.EnterMoveNextControl = true;
            this.chWysylajDaneSlownikowe.KontrolkaEtykiety = null;
            this.chWysylajDaneSlownikowe.Location = new System.Drawing.Point(5, 25);
            this.chWysylajDaneSlownikowe.Name = "chWysylajDaneSlownikowe";
            this.chWysylajDaneSlownikowe.Properties.Caption = "Send dictionary data/receive transactional data";
            this.chWysylajDaneSlownikowe.Size = new System.Drawing.Size(470, 19);
            this.chWysylajDaneSlownikowe.TabIndex = 0;
            this.chWysylajDaneSlownikowe.CheckedChanged += new System.EventHandler(this.chWysylajDaneSlownikowe_CheckedChanged);
            // 
            // gbWysylajDaneTransakcyjne
            // 
            this.gbWysylajDaneTransakcyjne.Controls.Add(this.tlpTransfer);
            this.gbWysylajDaneTransakcyjne.Controls.Add(this.panInterfejsRemoting);
            this.gbWysylajDaneTransakcyjne.Controls.Add(this.panInterfejsPlikowy);
            this.gbWysylajDaneTransakcyjne.Location = new System.Drawing.Point(12, 226);
            this.gbWysylajDaneTransakcyjne.Name = "gbWysylajDaneTransakcyjne";
            this.gbWysylajDaneTransakcyjne.Size = new System.Drawing.Size(480, 301);
            this.gbWysylajDaneTransakcyjne.TabIndex = 1;
            this.gbWysylajDaneTransakcyjne.Text = "Transfer transactional data";
            // 
            // tlpTransfer
            // 
            this.tlpTransfer.ColumnCount = 7;
            this.tlpTransfer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tlpTransfer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpTransfer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpTransfer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpTransfer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpTransfer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpTransfer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpTransfer.Controls.Add(this.cbeInterfejsSQLBazaDanych, 1, 11);
            this.tlpTransfer.Controls.Add(this.chSprawdzajZgodnoscBaz, 0, 1);
            this.tlpTransfer.Controls.Add(this.cbeInterfejsSQLSerwer, 1, 8);
            this.tlpTransfer.Controls.Add(this.chWysylajDaneTransakcyjne, 0, 0);
            this.tlpTransfer.Controls.Add(this.numCzestotliwosc, 1, 4);
            this.tlpTransfer.Controls.Add(this.tbInterfejsSQLHaslo, 1, 10);
            this.tlpTransfer.Controls.Add(this.dtGodzina2, 2, 3);
            this.tlpTransfer.Controls.Add(this.tbInterfejsSQLUzytkownik, 1, 9);
            this.tlpTransfer.Controls.Add(this.numCzestotliwosc2, 2, 4);
            this.tlpTransfer.Controls.Add(this.lInterfejsSQLSerwer, 0, 8);
            this.tlpTransfer.Controls.Add(this.dtGodzina3, 3, 3);
            this.tlpTransfer.Controls.Add(this.numCzestotliwosc3, 3, 4);
            this.tlpTransfer.Controls.Add(this.dtGodzina4, 4, 3);
            this.tlpTransfer.Controls.Add(this.numCzestotliwosc4, 4, 4);
            this.tlpTransfer.Controls.Add(this.dtGodzina5, 5, 3);
            this.tlpTransfer.Controls.Add(this.numCzestotliwosc5, 5, 4);
            this.tlpTransfer.Controls.Add(this.dtGodzina6, 6, 3);
            this.tlpTransfer.Controls.Add(this.numCzestotliwosc6, 6, 4);
            this.tlpTransfer.Controls.Add(this.dtGodzina12, 6, 5);
            this.tlpTransfer.Controls.Add(this.numCzestotliwosc12, 6, 6);
            this.tlpTransfer.Controls.Add(this.dtGodzina11, 5, 5);
            this.tlpTransfer.Controls.Add(this.numCzestotliwosc11, 5, 6);
            this.tlpTransfer.Controls.Add(this.dtGodzina10, 4, 5);
            this.tlpTransfer.Controls.Add(this.numCzestotliwosc10, 4, 6);
            this.tlpTransfer.Controls.Add(this.dtGodzina9, 3, 5);
            this.tlpTransfer.Controls.Add(this.numCzestotliwosc9, 3, 6);
            this.tlpTransfer.Controls.Add(this.dtGodzina7, 1, 5);
            this.tlpTransfer.Controls.Add(this.numCzestotliwosc7, 1, 6);
            this.tlpTransfer.Controls.Add(this.dtGodzina8, 2, 5);
            this.tlpTransfer.Controls.Add(this.numCzestotliwosc8, 2, 6);
            this.tlpTransfer.Controls.Add(this.dtGodzina, 1, 3);
            this.tlpTransfer.Controls.Add(this.lCzestotliwosc, 0, 4);
            this.tlpTransfer.Controls.Add(this.lGodzina, 0, 3);
            this.tlpTransfer.Controls.Add(this.lInterfejsSQLUzytkownik, 0, 9);
            this.tlpTransfer.Controls.Add(this.lInterfejsSQLHaslo, 0, 10);
            this.tlpTransfer.Controls.Add(this.lInterfejsSQLBazaDanych, 0, 11);
            this.tlpTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTransfer.Location = new System.Drawing.Point(2, 22);
            this.tlpTransfer.Name = "tlpTransfer";
            this.tlpTransfer.RowCount = 13;
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTransfer.Size = new System.Drawing.Size(476, 277);
            this.tlpTransfer.TabIndex = 0;
            // 
            // cbeInterfejsSQLBazaDanych
            // 
            this.cbeInterfejsSQLBazaDanych.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tlpTransfer.SetColumnSpan(this.cbeInterfejsSQLBazaDanych, 6);
            this.cbeInterfejsSQLBazaDanych.EnterPrzenosiFocus = true;
            this.cbeInterfejsSQLBazaDanych.Location = new System.Drawing.Point(163, 221);
            this.cbeInterfejsSQLBazaDanych.Name = "cbeInterfejsSQLBazaDanych";
            this.cbeInterfejsSQLBazaDanych.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.cbeInterfejsSQLBazaDanych.Size = new System.Drawing.Size(310, 20);
            this.cbeInterfejsSQLBazaDanych.TabIndex = 35;
            this.cbeInterfejsSQLBazaDanych.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeInterfejsSQLBazaDanych_ButtonPressed);
            // 
            // chSprawdzajZgodnoscBaz
            // 
            this.tlpTransfer.SetColumnSpan(this.chSprawdzajZgodnoscBaz, 7);
            this.chSprawdzajZgodnoscBaz.CzyAkceptujeWartoscNull = true;
            this.chSprawdzajZgodnoscBaz.EnterMoveNextControl = true;
            this.chSprawdzajZgodnoscBaz.KontrolkaEtykiety = null;
            this.chSprawdzajZgodnoscBaz.Location = new System.Drawing.Point(3, 23);
            this.chSprawdzajZgodnoscBaz.Name = "chSprawdzajZgodnoscBaz";
            this.chSprawdzajZgodnoscBaz.Properties.Caption = "Check database schemata match";
            this.chSprawdzajZgodnoscBaz.Size = new System.Drawing.Size(460, 19);
            this.chSprawdzajZgodnoscBaz.TabIndex = 1;
            // 
            // cbeInterfejsSQLSerwer
            // 
            this.cbeInterfejsSQLSerwer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tlpTransfer.SetColumnSpan(this.cbeInterfejsSQLSerwer, 6);
            this.cbeInterfejsSQLSerwer.EnterPrzenosiFocus = true;
            this.cbeInterfejsSQLSerwer.Location = new System.Drawing.Point(163, 149);
            this.cbeInterfejsSQLSerwer.Name = "cbeInterfejsSQLSerwer";
            this.cbeInterfejsSQLSerwer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.cbeInterfejsSQLSerwer.Size = new System.Drawing.Size(310, 20);
            this.cbeInterfejsSQLSerwer.TabIndex = 29;
            this.cbeInterfejsSQLSerwer.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeInterfejsSQLSerwer_ButtonPressed);
            // 
            // chWysylajDaneTransakcyjne
            // 
            this.tlpTransfer.SetColumnSpan(this.chWysylajDaneTransakcyjne, 7);
            this.chWysylajDaneTransakcyjne.CzyAkceptujeWartoscNull = true;
            this.chWysylajDaneTransakcyjne.EnterMoveNextControl = true;
            this.chWysylajDaneTransakcyjne.KontrolkaEtykiety = null;
            this.chWysylajDaneTransakcyjne.Location = new System.Drawing.Point(3, 3);
            this.chWysylajDaneTransakcyjne.Name = "chWysylajDaneTransakcyjne";
            this.chWysylajDaneTransakcyjne.Properties.Caption = "Send transactional data/receive dictionary data";
            this.chWysylajDaneTransakcyjne.Size = new System.Drawing.Size(460, 19);
            this.chWysylajDaneTransakcyjne.TabIndex = 0;
            this.chWysylajDaneTransakcyjne.CheckedChanged += new System.EventHandler(this.chWysylajDaneTransakcyjne_CheckedChanged);
            // 
            // numCzestotliwosc
            // 
            this.numCzestotliwosc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numCzestotliwosc.CzyAkceptujeWartoscNull = true;
            this.numCzestotliwosc.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCzestotliwosc.EnterMoveNextControl = true;
            this.numCzestotliwosc.KontrolkaEtykiety = null;
            this.numCzestotliwosc.Location = new System.Drawing.Point(163, 72);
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
            this.numCzestotliwosc.TabIndex = 5;
            // 
            // tbInterfejsSQLHaslo
            // 
            this.tbInterfejsSQLHaslo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tlpTransfer.SetColumnSpan(this.tbInterfejsSQLHaslo, 6);
            this.tbInterfejsSQLHaslo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbInterfejsSQLHaslo.Location = new System.Drawing.Point(163, 197);
            this.tbInterfejsSQLHaslo.Name = "tbInterfejsSQLHaslo";
            this.tbInterfejsSQLHaslo.PasswordChar = '*';
            this.tbInterfejsSQLHaslo.Size = new System.Drawing.Size(310, 20);
            this.tbInterfejsSQLHaslo.TabIndex = 33;
            this.tbInterfejsSQLHaslo.UseSystemPasswordChar = true;
            this.tbInterfejsSQLHaslo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbInterfejsSQLHaslo_KeyPress);
            // 
            // dtGodzina2
            // 
            this.dtGodzina2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dtGodzina2.CzyAkceptujeWartoscNull = true;
            this.dtGodzina2.EditValue = null;
            this.dtGodzina2.EnterMoveNextControl = true;
            this.dtGodzina2.KontrolkaEtykiety = null;
            this.dtGodzina2.Location = new System.Drawing.Point(215, 48);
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
            this.dtGodzina2.TabIndex = 6;
            // 
            // tbInterfejsSQLUzytkownik
            // 
            this.tbInterfejsSQLUzytkownik.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tlpTransfer.SetColumnSpan(this.tbInterfejsSQLUzytkownik, 6);
            this.tbInterfejsSQLUzytkownik.CzyAkceptujeWartoscNull = true;
            this.tbInterfejsSQLUzytkownik.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbInterfejsSQLUzytkownik.EditValue = "";
            this.tbInterfejsSQLUzytkownik.EnterMoveNextControl = true;
            this.tbInterfejsSQLUzytkownik.KontrolkaEtykiety = null;
            this.tbInterfejsSQLUzytkownik.Location = new System.Drawing.Point(163, 173);
            this.tbInterfejsSQLUzytkownik.Name = "tbInterfejsSQLUzytkownik";
            this.tbInterfejsSQLUzytkownik.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbInterfejsSQLUzytkownik.Properties.Appearance.Options.UseFont = true;
            this.tbInterfejsSQLUzytkownik.Size = new System.Drawing.Size(310, 19);
            this.tbInterfejsSQLUzytkownik.TabIndex = 31;
            this.tbInterfejsSQLUzytkownik.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbInterfejsSQLUzytkownik_KeyPress);
            // 
            // numCzestotliwosc2
            // 
            this.numCzestotliwosc2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numCzestotliwosc2.CzyAkceptujeWartoscNull = true;
            this.numCzestotliwosc2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCzestotliwosc2.EnterMoveNextControl = true;
            this.numCzestotliwosc2.KontrolkaEtykiety = null;
            this.numCzestotliwosc2.Location = new System.Drawing.Point(215, 72);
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
            this.numCzestotliwosc2.TabIndex = 7;
            // 
            // lInterfejsSQLSerwer
            // 
            this.lInterfejsSQLSerwer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lInterfejsSQLSerwer.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lInterfejsSQLSerwer.Appearance.Options.UseFont = true;
            this.lInterfejsSQLSerwer.Appearance.Options.UseTextOptions = true;
            this.lInterfejsSQLSerwer.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lInterfejsSQLSerwer.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lInterfejsSQLSerwer.Location = new System.Drawing.Point(3, 149);
            this.lInterfejsSQLSerwer.Name = "lInterfejsSQLSerwer";
            this.lInterfejsSQLSerwer.Size = new System.Drawing.Size(154, 18);
            this.lInterfejsSQLSerwer.TabIndex = 28;
            this.lInterfejsSQLSerwer.Text = "Server";
            // 
            // dtGodzina3
            // 
            this.dtGodzina3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dtGodzina3.CzyAkceptujeWartoscNull = true;
            this.dtGodzina3.EditValue = null;
            this.dtGodzina3.EnterMoveNextControl = true;
            this.dtGodzina3.KontrolkaEtykiety = null;
            this.dtGodzina3.Location = new System.Drawing.Point(267, 48);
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
            this.dtGodzina3.TabIndex = 8;
            // 
            // numCzestotliwosc3
            // 
            this.numCzestotliwosc3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numCzestotliwosc3.CzyAkceptujeWartoscNull = true;
            this.numCzestotliwosc3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCzestotliwosc3.EnterMoveNextControl = true;
            this.numCzestotliwosc3.KontrolkaEtykiety = null;
            this.numCzestotliwosc3.Location = new System.Drawing.Point(267, 72);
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
            this.numCzestotliwosc3.TabIndex = 9;
            // 
            // dtGodzina4
            // 
            this.dtGodzina4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dtGodzina4.CzyAkceptujeWartoscNull = true;
            this.dtGodzina4.EditValue = null;
            this.dtGodzina4.EnterMoveNextControl = true;
            this.dtGodzina4.KontrolkaEtykiety = null;
            this.dtGodzina4.Location = new System.Drawing.Point(319, 48);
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
            this.dtGodzina4.TabIndex = 10;
            // 
            // numCzestotliwosc4
            // 
            this.numCzestotliwosc4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numCzestotliwosc4.CzyAkceptujeWartoscNull = true;
            this.numCzestotliwosc4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCzestotliwosc4.EnterMoveNextControl = true;
            this.numCzestotliwosc4.KontrolkaEtykiety = null;
            this.numCzestotliwosc4.Location = new System.Drawing.Point(319, 72);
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
            this.numCzestotliwosc4.TabIndex = 11;
            // 
            // dtGodzina5
            // 
            this.dtGodzina5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dtGodzina5.CzyAkceptujeWartoscNull = true;
            this.dtGodzina5.EditValue = null;
            this.dtGodzina5.EnterMoveNextControl = true;
            this.dtGodzina5.KontrolkaEtykiety = null;
            this.dtGodzina5.Location = new System.Drawing.Point(371, 48);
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
            this.dtGodzina5.TabIndex = 12;
            // 
            // numCzestotliwosc5
            // 
            this.numCzestotliwosc5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numCzestotliwosc5.CzyAkceptujeWartoscNull = true;
            this.numCzestotliwosc5.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCzestotliwosc5.EnterMoveNextControl = true;
            this.numCzestotliwosc5.KontrolkaEtykiety = null;
            this.numCzestotliwosc5.Location = new System.Drawing.Point(371, 72);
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
            this.numCzestotliwosc5.TabIndex = 13;
            // 
            // dtGodzina6
            // 
            this.dtGodzina6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dtGodzina6.CzyAkceptujeWartoscNull = true;
            this.dtGodzina6.EditValue = null;
            this.dtGodzina6.EnterMoveNextControl = true;
            this.dtGodzina6.KontrolkaEtykiety = null;
            this.dtGodzina6.Location = new System.Drawing.Point(423, 48);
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
            this.dtGodzina6.TabIndex = 14;
            // 
            // numCzestotliwosc6
            // 
            this.numCzestotliwosc6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numCzestotliwosc6.CzyAkceptujeWartoscNull = true;
            this.numCzestotliwosc6.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCzestotliwosc6.EnterMoveNextControl = true;
            this.numCzestotliwosc6.KontrolkaEtykiety = null;
            this.numCzestotliwosc6.Location = new System.Drawing.Point(423, 72);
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
            this.numCzestotliwosc6.TabIndex = 15;
            // 
            // dtGodzina12
            // 
            this.dtGodzina12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dtGodzina12.CzyAkceptujeWartoscNull = true;
            this.dtGodzina12.EditValue = null;
            this.dtGodzina12.EnterMoveNextControl = true;
            this.dtGodzina12.KontrolkaEtykiety = null;
            this.dtGodzina12.Location = new System.Drawing.Point(423, 96);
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
            this.dtGodzina12.TabIndex = 26;
            // 
            // numCzestotliwosc12
            // 
            this.numCzestotliwosc12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numCzestotliwosc12.CzyAkceptujeWartoscNull = true;
            this.numCzestotliwosc12.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCzestotliwosc12.EnterMoveNextControl = true;
            this.numCzestotliwosc12.KontrolkaEtykiety = null;
            this.numCzestotliwosc12.Location = new System.Drawing.Point(423, 120);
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
            this.numCzestotliwosc12.TabIndex = 27;
            // 
            // dtGodzina11
            // 
            this.dtGodzina11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dtGodzina11.CzyAkceptujeWartoscNull = true;
            this.dtGodzina11.EditValue = null;
            this.dtGodzina11.EnterMoveNextControl = true;
            this.dtGodzina11.KontrolkaEtykiety = null;
            this.dtGodzina11.Location = new System.Drawing.Point(371, 96);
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
            this.dtGodzina11.TabIndex = 24;
            // 
            // numCzestotliwosc11
            // 
            this.numCzestotliwosc11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numCzestotliwosc11.CzyAkceptujeWartoscNull = true;
            this.numCzestotliwosc11.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCzestotliwosc11.EnterMoveNextControl = true;
            this.numCzestotliwosc11.KontrolkaEtykiety = null;
            this.numCzestotliwosc11.Location = new System.Drawing.Point(371, 120);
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
            this.numCzestotliwosc11.TabIndex = 25;
            // 
            // dtGodzina10
            // 
            this.dtGodzina10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dtGodzina10.CzyAkceptujeWartoscNull = true;
            this.dtGodzina10.EditValue = null;
            this.dtGodzina10.EnterMoveNextControl = true;
            this.dtGodzina10.KontrolkaEtykiety = null;
            this.dtGodzina10.Location = new System.Drawing.Point(319, 96);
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
            this.dtGodzina10.TabIndex = 22;
            // 
            // numCzestotliwosc10
            // 
            this.numCzestotliwosc10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numCzestotliwosc10.CzyAkceptujeWartoscNull = true;
            this.numCzestotliwosc10.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCzestotliwosc10.EnterMoveNextControl = true;
            this.numCzestotliwosc10.KontrolkaEtykiety = null;
            this.numCzestotliwosc10.Location = new System.Drawing.Point(319, 120);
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
            this.numCzestotliwosc10.TabIndex = 23;
            // 
            // dtGodzina9
            // 
            this.dtGodzina9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dtGodzina9.CzyAkceptujeWartoscNull = true;
            this.dtGodzina9.EditValue = null;
            this.dtGodzina9.EnterMoveNextControl = true;
            this.dtGodzina9.KontrolkaEtykiety = null;
            this.dtGodzina9.Location = new System.Drawing.Point(267, 96);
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
            this.dtGodzina9.TabIndex = 20;
            // 
            // numCzestotliwosc9
            // 
            this.numCzestotliwosc9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numCzestotliwosc9.CzyAkceptujeWartoscNull = true;
            this.numCzestotliwosc9.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCzestotliwosc9.EnterMoveNextControl = true;
            this.numCzestotliwosc9.KontrolkaEtykiety = null;
            this.numCzestotliwosc9.Location = new System.Drawing.Point(267, 120);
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
            this.numCzestotliwosc9.TabIndex = 21;
            // 
            // dtGodzina7
            // 
            this.dtGodzina7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dtGodzina7.CzyAkceptujeWartoscNull = true;
            this.dtGodzina7.EditValue = null;
            this.dtGodzina7.EnterMoveNextControl = true;
            this.dtGodzina7.KontrolkaEtykiety = null;
            this.dtGodzina7.Location = new System.Drawing.Point(163, 96);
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
            this.dtGodzina7.TabIndex = 16;
            // 
            // numCzestotliwosc7
            // 
            this.numCzestotliwosc7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numCzestotliwosc7.CzyAkceptujeWartoscNull = true;
            this.numCzestotliwosc7.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCzestotliwosc7.EnterMoveNextControl = true;
            this.numCzestotliwosc7.KontrolkaEtykiety = null;
            this.numCzestotliwosc7.Location = new System.Drawing.Point(163, 120);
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
            this.numCzestotliwosc7.TabIndex = 17;
            // 
            // dtGodzina8
            // 
            this.dtGodzina8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dtGodzina8.CzyAkceptujeWartoscNull = true;
            this.dtGodzina8.EditValue = null;
            this.dtGodzina8.EnterMoveNextControl = true;
            this.dtGodzina8.KontrolkaEtykiety = null;
            this.dtGodzina8.Location = new System.Drawing.Point(215, 96);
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
            this.dtGodzina8.TabIndex = 18;
            // 
            // numCzestotliwosc8
            // 
            this.numCzestotliwosc8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numCzestotliwosc8.CzyAkceptujeWartoscNull = true;
            this.numCzestotliwosc8.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCzestotliwosc8.EnterMoveNextControl = true;
            this.numCzestotliwosc8.KontrolkaEtykiety = null;
            this.numCzestotliwosc8.Location = new System.Drawing.Point(215, 120);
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
            this.numCzestotliwosc8.TabIndex = 19;
            // 
            // dtGodzina
            // 
            this.dtGodzina.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dtGodzina.CzyAkceptujeWartoscNull = true;
            this.dtGodzina.EditValue = null;
            this.dtGodzina.EnterMoveNextControl = true;
            this.dtGodzina.KontrolkaEtykiety = null;
            this.dtGodzina.Location = new System.Drawing.Point(163, 48);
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
            this.dtGodzina.TabIndex = 4;
            // 
            // lCzestotliwosc
            // 
            this.lCzestotliwosc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lCzestotliwosc.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lCzestotliwosc.Appearance.Options.UseFont = true;
            this.lCzestotliwosc.Appearance.Options.UseTextOptions = true;
            this.lCzestotliwosc.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lCzestotliwosc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lCzestotliwosc.Location = new System.Drawing.Point(3, 72);
            this.lCzestotliwosc.Name = "lCzestotliwosc";
            this.lCzestotliwosc.Size = new System.Drawing.Size(154, 14);
            this.lCzestotliwosc.TabIndex = 3;
            this.lCzestotliwosc.Text = "Frequency [min]";
            // 
            // lGodzina
            // 
            this.lGodzina.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lGodzina.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lGodzina.Appearance.Options.UseFont = true;
            this.lGodzina.Appearance.Options.UseTextOptions = true;
            this.lGodzina.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lGodzina.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lGodzina.Location = new System.Drawing.Point(3, 48);
            this.lGodzina.Name = "lGodzina";
            this.lGodzina.Size = new System.Drawing.Size(154, 14);
            this.lGodzina.TabIndex = 2;
            this.lGodzina.Text = "Hour [hh:mm]";
            // 
            // lInterfejsSQLUzytkownik
            // 
            this.lInterfejsSQLUzytkownik.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lInterfejsSQLUzytkownik.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lInterfejsSQLUzytkownik.Appearance.Options.UseFont = true;
            this.lInterfejsSQLUzytkownik.Appearance.Options.UseTextOptions = true;
            this.lInterfejsSQLUzytkownik.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lInterfejsSQLUzytkownik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lInterfejsSQLUzytkownik.Location = new System.Drawing.Point(3, 173);
            this.lInterfejsSQLUzytkownik.Name = "lInterfejsSQLUzytkownik";
            this.lInterfejsSQLUzytkownik.Size = new System.Drawing.Size(154, 18);
            this.lInterfejsSQLUzytkownik.TabIndex = 30;
            this.lInterfejsSQLUzytkownik.Text = "User";
            // 
            // lInterfejsSQLHaslo
            // 
            this.lInterfejsSQLHaslo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lInterfejsSQLHaslo.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lInterfejsSQLHaslo.Appearance.Options.UseFont = true;
            this.lInterfejsSQLHaslo.Appearance.Options.UseTextOptions = true;
            this.lInterfejsSQLHaslo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lInterfejsSQLHaslo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lInterfejsSQLHaslo.Location = new System.Drawing.Point(3, 197);
            this.lInterfejsSQLHaslo.Name = "lInterfejsSQLHaslo";
            this.lInterfejsSQLHaslo.Size = new System.Drawing.Size(154, 18);
            this.lInterfejsSQLHaslo.TabIndex = 32;
            this.lInterfejsSQLHaslo.Text = "Pass";
            // 
            // lInterfejsSQLBazaDanych
            // 
            this.lInterfejsSQLBazaDanych.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lInterfejsSQLBazaDanych.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lInterfejsSQLBazaDanych.Appearance.Options.UseFont = true;
            this.lInterfejsSQLBazaDanych.Appearance.Options.UseTextOptions = true;
            this.lInterfejsSQLBazaDanych.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lInterfejsSQLBazaDanych.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lInterfejsSQLBazaDanych.Location = new System.Drawing.Point(3, 221);
            this.lInterfejsSQLBazaDanych.Name = "lInterfejsSQLBazaDanych";
            this.lInterfejsSQLBazaDanych.Size = new System.Drawing.Size(154, 16);
            this.lInterfejsSQLBazaDanych.TabIndex = 34;
            this.lInterfejsSQLBazaDanych.Text = "Database";
            // 
            // panInterfejsRemoting
            // 
            this.panInterfejsRemoting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panInterfejsRemoting.Controls.Add(this.numInterfejsRemotingPort);
            this.panInterfejsRemoting.Controls.Add(this.tbInterfejsRemotingAdres);
            this.panInterfejsRemoting.Controls.Add(this.lInterfejsRemotingKlucz);
            this.panInterfejsRemoting.Controls.Add(this.lInterfejsRemotingPort);
            this.panInterfejsRemoting.Controls.Add(this.lInterfejsRemotingAdres);
            this.panInterfejsRemoting.Controls.Add(this.tbInterfejsRemotingKlucz);
            this.panInterfejsRemoting.Location = new System.Drawing.Point(7, 180);
            this.panInterfejsRemoting.Name = "panInterfejsRemoting";
            this.panInterfejsRemoting.Size = new System.Drawing.Size(468, 88);
            this.panInterfejsRemoting.TabIndex = 8;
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
            this.lInterfejsRemotingKlucz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lInterfejsRemotingKlucz.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lInterfejsRemotingKlucz.Appearance.Options.UseFont = true;
            this.lInterfejsRemotingKlucz.Appearance.Options.UseTextOptions = true;
            this.lInterfejsRemotingKlucz.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lInterfejsRemotingKlucz.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lInterfejsRemotingKlucz.Location = new System.Drawing.Point(9, 57);
            this.lInterfejsRemotingKlucz.Name = "lInterfejsRemotingKlucz";
            this.lInterfejsRemotingKlucz.Size = new System.Drawing.Size(163, 16);
            this.lInterfejsRemotingKlucz.TabIndex = 4;
            this.lInterfejsRemotingKlucz.Text = "Security key";
            // 
            // lInterfejsRemotingPort
            // 
            this.lInterfejsRemotingPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lInterfejsRemotingPort.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lInterfejsRemotingPort.Appearance.Options.UseFont = true;
            this.lInterfejsRemotingPort.Appearance.Options.UseTextOptions = true;
            this.lInterfejsRemotingPort.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lInterfejsRemotingPort.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lInterfejsRemotingPort.Location = new System.Drawing.Point(9, 33);
            this.lInterfejsRemotingPort.Name = "lInterfejsRemotingPort";
            this.lInterfejsRemotingPort.Size = new System.Drawing.Size(163, 16);
            this.lInterfejsRemotingPort.TabIndex = 2;
            this.lInterfejsRemotingPort.Text = "Port";
            // 
            // lInterfejsRemotingAdres
            // 
            this.lInterfejsRemotingAdres.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lInterfejsRemotingAdres.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lInterfejsRemotingAdres.Appearance.Options.UseFont = true;
            this.lInterfejsRemotingAdres.Appearance.Options.UseTextOptions = true;
            this.lInterfejsRemotingAdres.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lInterfejsRemotingAdres.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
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
            this.panInterfejsPlikowy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panInterfejsPlikowy.Controls.Add(this.btnInterfejsPlikowyKatalog);
            this.panInterfejsPlikowy.Controls.Add(this.tbInterfejsPlikowyKatalog);
            this.panInterfejsPlikowy.Controls.Add(this.lInterfejsPlikowyKatalog);
            this.panInterfejsPlikowy.Location = new System.Drawing.Point(7, 180);
            this.panInterfejsPlikowy.Name = "panInterfejsPlikowy";
            this.panInterfejsPlikowy.Size = new System.Drawing.Size(468, 40);
            this.panInterfejsPlikowy.TabIndex = 9;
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
            this.lInterfejsPlikowyKatalog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lInterfejsPlikowyKatalog.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lInterfejsPlikowyKatalog.Appearance.Options.UseFont = true;
            this.lInterfejsPlikowyKatalog.Appearance.Options.UseTextOptions = true;
            this.lInterfejsPlikowyKatalog.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lInterfejsPlikowyKatalog.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lInterfejsPlikowyKatalog.Location = new System.Drawing.Point(9, 7);
            this.lInterfejsPlikowyKatalog.Name = "lInterfejsPlikowyKatalog";
            this.lInterfejsPlikowyKatalog.Size = new System.Drawing.Size(165, 20);
            this.lInterfejsPlikowyKatalog.TabIndex = 0;
            this.lInterfejsPlikowyKatalog.Text = "Directory";
            // 
            // gbSerwerLokalny
            // 
            this.gbSerwerLokalny.Controls.Add(this.cbLogPoziomSzczegolow);
            this.gbSerwerLokalny.Controls.Add(this.lLogPoziomSzczegolow);
            this.gbSerwerLokalny.Controls.Add(this.numIDStanowiska);
            this.gbSerwerLokalny.Controls.Add(this.cbRodzajStanowiska);
            this.gbSerwerLokalny.Controls.Add(this.lIDStanowiska);
            this.gbSerwerLokalny.Controls.Add(this.lRodzajStanowiska);
            this.gbSerwerLokalny.Controls.Add(this.cbeBazaDanych);
            this.gbSerwerLokalny.Controls.Add(this.cbeSerwer);
            this.gbSerwerLokalny.Controls.Add(this.lBazaDanych);
            this.gbSerwerLokalny.Controls.Add(this.lHaslo);
            this.gbSerwerLokalny.Controls.Add(this.lUzytkownik);
            this.gbSerwerLokalny.Controls.Add(this.lSerwer);
            this.gbSerwerLokalny.Controls.Add(this.tbHaslo);
            this.gbSerwerLokalny.Controls.Add(this.tbUzytkownik);
            this.gbSerwerLokalny.Location = new System.Drawing.Point(12, 12);
            this.gbSerwerLokalny.Name = "gbSerwerLokalny";
            this.gbSerwerLokalny.Size = new System.Drawing.Size(480, 208);
            this.gbSerwerLokalny.TabIndex = 0;
            this.gbSerwerLokalny.Text = "Local server";
            // 
            // cbLogPoziomSzczegolow
            // 
            this.cbLogPoziomSzczegolow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLogPoziomSzczegolow.CzyAkceptujeWartoscNull = true;
            this.cbLogPoziomSzczegolow.EditValue = 0;
            this.cbLogPoziomSzczegolow.EnterMoveNextControl = true;
            this.cbLogPoziomSzczegolow.KontrolkaEtykiety = null;
            this.cbLogPoziomSzczegolow.Location = new System.Drawing.Point(187, 177);
            this.cbLogPoziomSzczegolow.Name = "cbLogPoziomSzczegolow";
            this.cbLogPoziomSzczegolow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbLogPoziomSzczegolow.Properties.NullText = "";
            this.cbLogPoziomSzczegolow.Size = new System.Drawing.Size(272, 20);
            this.cbLogPoziomSzczegolow.SzerokoscPola = 0;
            this.cbLogPoziomSzczegolow.TabIndex = 13;
            this.cbLogPoziomSzczegolow.Wartosc = ((object)(0));
            // 
            // lLogPoziomSzczegolow
            // 
            this.lLogPoziomSzczegolow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lLogPoziomSzczegolow.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lLogPoziomSzczegolow.Appearance.Options.UseFont = true;
            this.lLogPoziomSzczegolow.Appearance.Options.UseTextOptions = true;
            this.lLogPoziomSzczegolow.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lLogPoziomSzczegolow.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lLogPoziomSzczegolow.Location = new System.Drawing.Point(5, 179);
            this.lLogPoziomSzczegolow.Name = "lLogPoziomSzczegolow";
            this.lLogPoziomSzczegolow.Size = new System.Drawing.Size(174, 20);
            this.lLogPoziomSzczegolow.TabIndex = 12;
            this.lLogPoziomSzczegolow.Text = "Log details";
            // 
            // numIDStanowiska
            // 
            this.numIDStanowiska.CzyAkceptujeWartoscNull = true;
            this.numIDStanowiska.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIDStanowiska.EnterMoveNextControl = true;
            this.numIDStanowiska.KontrolkaEtykiety = null;
            this.numIDStanowiska.Location = new System.Drawing.Point(187, 149);
            this.numIDStanowiska.Name = "numIDStanowiska";
            this.numIDStanowiska.Obiekt = null;
            this.numIDStanowiska.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numIDStanowiska.Properties.IsFloatValue = false;
            this.numIDStanowiska.Properties.Mask.EditMask = "N00";
            this.numIDStanowiska.Size = new System.Drawing.Size(80, 20);
            this.numIDStanowiska.TabIndex = 11;
            // 
            // cbRodzajStanowiska
            // 
            this.cbRodzajStanowiska.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRodzajStanowiska.CzyAkceptujeWartoscNull = true;
            this.cbRodzajStanowiska.EditValue = 0;
            this.cbRodzajStanowiska.EnterMoveNextControl = true;
            this.cbRodzajStanowiska.KontrolkaEtykiety = null;
            this.cbRodzajStanowiska.Location = new System.Drawing.Point(187, 125);
            this.cbRodzajStanowiska.Name = "cbRodzajStanowiska";
            this.cbRodzajStanowiska.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRodzajStanowiska.Properties.NullText = "";
            this.cbRodzajStanowiska.Size = new System.Drawing.Size(272, 20);
            this.cbRodzajStanowiska.SzerokoscPola = 0;
            this.cbRodzajStanowiska.TabIndex = 9;
            this.cbRodzajStanowiska.Wartosc = ((object)(0));
            this.cbRodzajStanowiska.EditValueChanged += new System.EventHandler(this.cbRodzajStanowiska_EditValueChanged);
            // 
            // lIDStanowiska
            // 
            this.lIDStanowiska.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lIDStanowiska.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lIDStanowiska.Appearance.Options.UseFont = true;
            this.lIDStanowiska.Appearance.Options.UseTextOptions = true;
            this.lIDStanowiska.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lIDStanowiska.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lIDStanowiska.Location = new System.Drawing.Point(5, 151);
            this.lIDStanowiska.Name = "lIDStanowiska";
            this.lIDStanowiska.Size = new System.Drawing.Size(174, 16);
            this.lIDStanowiska.TabIndex = 10;
            this.lIDStanowiska.Text = "ID";
            // 
            // lRodzajStanowiska
            // 
            this.lRodzajStanowiska.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lRodzajStanowiska.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lRodzajStanowiska.Appearance.Options.UseFont = true;
            this.lRodzajStanowiska.Appearance.Options.UseTextOptions = true;
            this.lRodzajStanowiska.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lRodzajStanowiska.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lRodzajStanowiska.Location = new System.Drawing.Point(5, 127);
            this.lRodzajStanowiska.Name = "lRodzajStanowiska";
            this.lRodzajStanowiska.Size = new System.Drawing.Size(174, 20);
            this.lRodzajStanowiska.TabIndex = 8;
            this.lRodzajStanowiska.Text = "Type";
            // 
            // cbeBazaDanych
            // 
            this.cbeBazaDanych.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbeBazaDanych.EnterPrzenosiFocus = true;
            this.cbeBazaDanych.Location = new System.Drawing.Point(187, 97);
            this.cbeBazaDanych.Name = "cbeBazaDanych";
            this.cbeBazaDanych.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.cbeBazaDanych.Size = new System.Drawing.Size(272, 20);
            this.cbeBazaDanych.TabIndex = 7;
            this.cbeBazaDanych.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeBazaDanych_ButtonPressed);
            // 
            // cbeSerwer
            // 
            this.cbeSerwer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbeSerwer.EnterPrzenosiFocus = true;
            this.cbeSerwer.Location = new System.Drawing.Point(187, 25);
            this.cbeSerwer.Name = "cbeSerwer";
            this.cbeSerwer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.cbeSerwer.Size = new System.Drawing.Size(272, 20);
            this.cbeSerwer.TabIndex = 1;
            this.cbeSerwer.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeSerwer_ButtonPressed);
            // 
            // lBazaDanych
            // 
            this.lBazaDanych.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lBazaDanych.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lBazaDanych.Appearance.Options.UseFont = true;
            this.lBazaDanych.Appearance.Options.UseTextOptions = true;
            this.lBazaDanych.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lBazaDanych.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lBazaDanych.Location = new System.Drawing.Point(7, 99);
            this.lBazaDanych.Name = "lBazaDanych";
            this.lBazaDanych.Size = new System.Drawing.Size(172, 16);
            this.lBazaDanych.TabIndex = 6;
            this.lBazaDanych.Text = "Database";
            // 
            // lHaslo
            // 
            this.lHaslo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lHaslo.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lHaslo.Appearance.Options.UseFont = true;
            this.lHaslo.Appearance.Options.UseTextOptions = true;
            this.lHaslo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lHaslo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lHaslo.Location = new System.Drawing.Point(5, 75);
            this.lHaslo.Name = "lHaslo";
            this.lHaslo.Size = new System.Drawing.Size(174, 16);
            this.lHaslo.TabIndex = 4;
            this.lHaslo.Text = "Pass";
            // 
            // lUzytkownik
            // 
            this.lUzytkownik.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lUzytkownik.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lUzytkownik.Appearance.Options.UseFont = true;
            this.lUzytkownik.Appearance.Options.UseTextOptions = true;
            this.lUzytkownik.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lUzytkownik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lUzytkownik.Location = new System.Drawing.Point(5, 51);
            this.lUzytkownik.Name = "lUzytkownik";
            this.lUzytkownik.Size = new System.Drawing.Size(174, 16);
            this.lUzytkownik.TabIndex = 2;
            this.lUzytkownik.Text = "User";
            // 
            // lSerwer
            // 
            this.lSerwer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lSerwer.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lSerwer.Appearance.Options.UseFont = true;
            this.lSerwer.Appearance.Options.UseTextOptions = true;
            this.lSerwer.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lSerwer.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lSerwer.Location = new System.Drawing.Point(5, 25);
            this.lSerwer.Name = "lSerwer";
            this.lSerwer.Size = new System.Drawing.Size(174, 20);
            this.lSerwer.TabIndex = 0;
            this.lSerwer.Text = "Server";
            // 
            // tbHaslo
            // 
            this.tbHaslo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbHaslo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbHaslo.Location = new System.Drawing.Point(187, 73);
            this.tbHaslo.Name = "tbHaslo";
            this.tbHaslo.PasswordChar = '*';
            this.tbHaslo.Size = new System.Drawing.Size(272, 20);
            this.tbHaslo.TabIndex = 5;
            this.tbHaslo.UseSystemPasswordChar = true;
            this.tbHaslo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbHaslo_KeyPress);
            // 
            // tbUzytkownik
            // 
            this.tbUzytkownik.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbUzytkownik.CzyAkceptujeWartoscNull = true;
            this.tbUzytkownik.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbUzytkownik.EditValue = "";
            this.tbUzytkownik.EnterMoveNextControl = true;
            this.tbUzytkownik.KontrolkaEtykiety = null;
            this.tbUzytkownik.Location = new System.Drawing.Point(187, 49);
            this.tbUzytkownik.Name = "tbUzytkownik";
            this.tbUzytkownik.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbUzytkownik.Properties.Appearance.Options.UseFont = true;
            this.tbUzytkownik.Size = new System.Drawing.Size(272, 19);
            this.tbUzytkownik.TabIndex = 3;
            this.tbUzytkownik.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbUzytkownik_KeyPress);
            // 
            // panPanel2
            // 
            this.panPanel2.Controls.Add(this.btnUruchomSerwis);
            this.panPanel2.Controls.Add(this.btnZatrzymajSerwis);
            this.panPanel2.Controls.Add(this.btnEN);
            this.panPanel2.Controls.Add(this.btnPL);
            this.panPanel2.Controls.Add(this.btnAnuluj);
            this.panPanel2.Controls.Add(this.btnOK);
            this.panPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panPanel2.Location = new System.Drawing.Point(0, 535);
            this.panPanel2.Name = "panPanel2";
            this.panPanel2.Size = new System.Drawing.Size(986, 41);
            this.panPanel2.TabIndex = 1;
            // 
            // btnUruchomSerwis
            // 
            this.btnUruchomSerwis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUruchomSerwis.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnUruchomSerwis.Location = new System.Drawing.Point(685, 7);
            this.btnUruchomSerwis.Name = "btnUruchomSerwis";
            this.btnUruchomSerwis.Size = new System.Drawing.Size(127, 24);
            this.btnUruchomSerwis.TabIndex = 1;
            this.btnUruchomSerwis.Text = "Start service";
            this.btnUruchomSerwis.Click += new System.EventHandler(this.btnUruchomSerwis_Click);
            // 
            // btnZatrzymajSerwis
            // 
            this.btnZatrzymajSerwis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZatrzymajSerwis.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnZatrzymajSerwis.Location = new System.Drawing.Point(552, 7);
            this.btnZatrzymajSerwis.Name = "btnZatrzymajSerwis";
            this.btnZatrzymajSerwis.Size = new System.Drawing.Size(127, 24);
            this.btnZatrzymajSerwis.TabIndex = 0;
            this.btnZatrzymajSerwis.Text = "Stop service";
            this.btnZatrzymajSerwis.Click += new System.EventHandler(this.btnZatrzymajSerwis_Click);
            // 
            // btnEN
            // 
            this.btnEN.Image = global::TorroVex.Properties.Resources.en;
            this.btnEN.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnEN.Location = new System.Drawing.Point(93, 7);
            this.btnEN.Name = "btnEN";
            this.btnEN.Size = new System.Drawing.Size(75, 23);
            this.btnEN.TabIndex = 5;
            this.btnEN.Click += new System.EventHandler(this.btnEN_Click);
            // 
            // btnPL
            // 
            this.btnPL.Image = global::TorroVex.Properties.Resources.pl;
            this.btnPL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnPL.Location = new System.Drawing.Point(12, 7);
            this.btnPL.Name = "btnPL";
            this.btnPL.Size = new System.Drawing.Size(75, 23);
            this.btnPL.TabIndex = 4;
            this.btnPL.Click += new System.EventHandler(this.btnPL_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(899, 6);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 24);
            this.btnAnuluj.TabIndex = 3;
            this.btnAnuluj.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(818, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Save";
            // 
            // FrmKonfiguracja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(986, 576);
            this.Controls.Add(this.panPanel1);
            this.Controls.Add(this.panPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmKonfiguracja";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmKonfiguracja";
            ((System.ComponentModel.ISupportInitialize)(this.panPanel1)).EndInit();
            this.panPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbWysylajDaneSlownikowe)).EndInit();
            this.gbWysylajDaneSlownikowe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ddWysylajDane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWysylajDane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chWysylajDaneSlownikowe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbWysylajDaneTransakcyjne)).EndInit();
            this.gbWysylajDaneTransakcyjne.ResumeLayout(false);
            this.tlpTransfer.ResumeLayout(false);
            this.tlpTransfer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeInterfejsSQLBazaDanych.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chSprawdzajZgodnoscBaz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeInterfejsSQLSerwer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chWysylajDaneTransakcyjne.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina2.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbInterfejsSQLUzytkownik.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina3.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina4.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina5.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina6.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina12.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina11.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina10.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina9.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina7.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina8.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzestotliwosc8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGodzina.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panInterfejsRemoting)).EndInit();
            this.panInterfejsRemoting.ResumeLayout(false);
            this.panInterfejsRemoting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterfejsRemotingPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbInterfejsRemotingAdres.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panInterfejsPlikowy)).EndInit();
            this.panInterfejsPlikowy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbInterfejsPlikowyKatalog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSerwerLokalny)).EndInit();
            this.gbSerwerLokalny.ResumeLayout(false);
            this.gbSerwerLokalny.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLogPoziomSzczegolow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIDStanowiska.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRodzajStanowiska.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeBazaDanych.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSerwer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUzytkownik.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPanel2)).EndInit();
            this.panPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
