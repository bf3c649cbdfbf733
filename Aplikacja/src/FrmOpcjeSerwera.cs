/*
 * Shows a dialog that edits the database connection settings and a station number, with its texts
 * in Polish or English. The caller fills the public properties, and Load keeps the starting
 * server, database and station as a baseline. Every server or database edit is compared with that
 * baseline, either unlocking the station group or restoring the original number. The server,
 * database and station combos are filled from one shared SQLServer object when first opened or
 * when their Plus button is pressed. OK sends the on-screen connection to that object and loads
 * the station list. It closes with DialogResult.OK only when a list arrives and, unless a bypass
 * applies, that list contains the chosen number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Kontrolki;
using Narzedzia;

namespace Aplikacja
{
    /// <summary>
    /// Opis formatki 'FrmOpcjeSerwera'
    /// </summary>
    public class FrmOpcjeSerwera : System.Windows.Forms.Form
    {

        #region *** Private  ***

        /// <summary>
        /// Baseline captured in FrmOpcjeSerwera_Load. SprawdzZmianeParametrow compares the combos
        /// with the two strings and restores the station number from the int.
        /// </summary>
        int m_iPierwotnyNrStanowiska                             = 0             ;
        string m_strPierwotnaBazaDanych                          = string.Empty  ;
        string m_strPierwotnySerwer                              = string.Empty  ;
        /// <summary>
        /// Only "EN" is tested anywhere; any other value means Polish.
        /// </summary>
        string m_strSymbolJezyka                                 = string.Empty  ;

        /// <summary>
        /// Starts as a DataSet with no tables, so station matching does nothing until
        /// PobierzListeStanowisk replaces it with whatever PodajListeStanowisk returns.
        /// </summary>
        DataSet m_dsListaStanowisk                               = new DataSet() ;

        /// <summary>
        /// One instance serves every lookup. The database and station loaders and btnOK_Click set
        /// its parameters from the current fields first, while the server list is fetched without
        /// them.
        /// </summary>
        SQLServer sqlSerwer                                      = new SQLServer(); 

        #endregion

        #region *** FrmOpcjeSerwera ***
        public FrmOpcjeSerwera()
        {

            InitializeComponent();

            // Polish is set first so every label has text. An EN.sem file in the startup folder
            // switches to English. m_strSymbolJezyka also selects the language of the messages in
            // btnOK_Click.
            UstawJezyk("PL");

            if (File.Exists(Path.Combine(Katalogi.Startup, "EN.sem")))
            {
                UstawJezyk("EN");
            }

        }

        /// <summary>
        /// Rewrites the title, the connection labels, the station label and the OK and Cancel
        /// captions. The flag buttons show only images, and gbOgolne is not touched.
        /// </summary>
        private void UstawJezyk(string p_strSymbolJezyka)
        {

            m_strSymbolJezyka = p_strSymbolJezyka;

            if (p_strSymbolJezyka == "EN")
            {
                Text     = "Connection configuration";

                lStanowisko.Text  = "Station number";

                gbOpcjeLokalne.Text  = "Data to connect to database server:";

                lSerwer.Text     = "Server's name:";
                lUzytkownik.Text = "User's name:";
                lHaslo.Text      = "User's password:";
                lBazaDanych.Text = "Database name:";
                
                btnOK.Text       = "OK";
                btnAnuluj.Text   = "Cancel";
            }
            else
            {
                Text     = "Konfiguracja połączenia";

                lStanowisko.Text  = "Nr stanowiska";

                gbOpcjeLokalne.Text  = "Dane do połączenia z serwerem bazy danych:";

                lSerwer.Text     = "Nazwa serwera:";
                lUzytkownik.Text = "Użytkownik:";
                lHaslo.Text      = "Hasło:";
                lBazaDanych.Text = "Baza danych:";
                
                btnOK.Text       = "Zatwierdź";
                btnAnuluj.Text   = "Anuluj";
            }

        } //UstawJezyk

        #endregion

        #region *** Dispose, InicjalizujKontrolki ***

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent and stays null, so this branch
            // does nothing here. The child controls are disposed by base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Kod wygenerowany przez Projektanta formatek Windows Forms

        /// <summary>
        /// Metoda wymagana do obsługi projektanta - nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOpcjeSerwera));
            this.gbOpcjeLokalne = new GbGroupBox();
            this.cbeBazaDanych = new CbeComboBoxEdit();
            this.cbeSerwer = new CbeComboBoxEdit();
            this.lBazaDanych = new LLabel();
            this.lHaslo = new LLabel();
            this.lUzytkownik = new LLabel();
            this.lSerwer = new LLabel();
            this.tbHaslo = new Kontrolki.TbTextBox();
            this.tbUzytkownik = new Kontrolki.TbTextBox();
            this.btnOK = new BtnButton();
            this.btnAnuluj = new BtnButton();
            this.gbOgolne = new GbGroupBox();
            this.cbeListaStanowisk = new CbeComboBoxEdit();
            this.numStanowisko = new Kontrolki.NumNumeric();
            this.lStanowisko = new LLabel();
            this.btnEN = new BtnButton();
            this.btnPL = new BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.gbOpcjeLokalne)).BeginInit();
            this.gbOpcjeLokalne.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeBazaDanych.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSerwer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbHaslo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUzytkownik.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOgolne)).BeginInit();
            this.gbOgolne.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeListaStanowisk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStanowisko.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gbOpcjeLokalne
            // 
            this.gbOpcjeLokalne.Controls.Add(this.cbeBazaDanych);
            this.gbOpcjeLokalne.Controls.Add(this.cbeSerwer);
            this.gbOpcjeLokalne.Controls.Add(this.lBazaDanych);
            this.gbOpcjeLokalne.Controls.Add(this.lHaslo);
            this.gbOpcjeLokalne.Controls.Add(this.lUzytkownik);
            this.gbOpcjeLokalne.Controls.Add(this.lSerwer);
            this.gbOpcjeLokalne.Controls.Add(this.tbHaslo);
            this.gbOpcjeLokalne.Controls.Add(this.tbUzytkownik);
            this.gbOpcjeLokalne.Location = new System.Drawing.Point(8, 11);
            this.gbOpcjeLokalne.Name = "gbOpcjeLokalne";
            this.gbOpcjeLokalne.Size = new System.Drawing.Size(420, 119);
            this.gbOpcjeLokalne.TabIndex = 0;
            // 
            // cbeBazaDanych
            // 
            this.cbeBazaDanych.EnterPrzenosiFocus = true;
            this.cbeBazaDanych.Location = new System.Drawing.Point(112, 88);
            this.cbeBazaDanych.Name = "cbeBazaDanych";
            this.cbeBazaDanych.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.cbeBazaDanych.Properties.Sorted = true;
            this.cbeBazaDanych.Size = new System.Drawing.Size(240, 20);
            this.cbeBazaDanych.TabIndex = 3;
            this.cbeBazaDanych.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeBazaDanych_ButtonPressed);
            this.cbeBazaDanych.EditValueChanged += new System.EventHandler(this.cbeBazaDanych_EditValueChanged);
            // 
            // cbeSerwer
            // 
            this.cbeSerwer.EnterPrzenosiFocus = true;
            this.cbeSerwer.Location = new System.Drawing.Point(112, 21);
            this.cbeSerwer.Name = "cbeSerwer";
            this.cbeSerwer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.cbeSerwer.Size = new System.Drawing.Size(240, 20);
            this.cbeSerwer.TabIndex = 0;
            this.cbeSerwer.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeSerwer_ButtonPressed);
            this.cbeSerwer.EditValueChanged += new System.EventHandler(this.cbeSerwer_EditValueChanged);
            // 
            // lBazaDanych
            // 
            this.lBazaDanych.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lBazaDanych.Appearance.Options.UseFont = true;
            this.lBazaDanych.Appearance.Options.UseTextOptions = true;
            this.lBazaDanych.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lBazaDanych.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lBazaDanych.Location = new System.Drawing.Point(7, 90);
            this.lBazaDanych.Name = "lBazaDanych";
            this.lBazaDanych.Size = new System.Drawing.Size(97, 15);
            this.lBazaDanych.TabIndex = 6;
            this.lBazaDanych.Text = "Database";
            // 
            // lHaslo
            // 
            this.lHaslo.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lHaslo.Appearance.Options.UseFont = true;
            this.lHaslo.Appearance.Options.UseTextOptions = true;
            this.lHaslo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lHaslo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lHaslo.Location = new System.Drawing.Point(5, 68);
            this.lHaslo.Name = "lHaslo";
            this.lHaslo.Size = new System.Drawing.Size(99, 15);
            this.lHaslo.TabIndex = 4;
            this.lHaslo.Text = "Pass";
            // 
            // lUzytkownik
            // 
            this.lUzytkownik.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lUzytkownik.Appearance.Options.UseFont = true;
            this.lUzytkownik.Appearance.Options.UseTextOptions = true;
            this.lUzytkownik.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lUzytkownik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lUzytkownik.Location = new System.Drawing.Point(5, 45);
            this.lUzytkownik.Name = "lUzytkownik";
            this.lUzytkownik.Size = new System.Drawing.Size(99, 15);
            this.lUzytkownik.TabIndex = 2;
            this.lUzytkownik.Text = "User";
            // 
            // lSerwer
            // 
            this.lSerwer.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lSerwer.Appearance.Options.UseFont = true;
            this.lSerwer.Appearance.Options.UseTextOptions = true;
            this.lSerwer.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lSerwer.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lSerwer.Location = new System.Drawing.Point(5, 21);
            this.lSerwer.Name = "lSerwer";
            this.lSerwer.Size = new System.Drawing.Size(99, 19);
            this.lSerwer.TabIndex = 0;
            this.lSerwer.Text = "Server";
            // 
            // tbHaslo
            // 
            this.tbHaslo.CzyAkceptujeWartoscNull = true;
            this.tbHaslo.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbHaslo.EditValue = "";
            this.tbHaslo.EnterMoveNextControl = true;
            this.tbHaslo.KontrolkaEtykiety = null;
            this.tbHaslo.Location = new System.Drawing.Point(112, 66);
            this.tbHaslo.Name = "tbHaslo";
            this.tbHaslo.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbHaslo.Properties.Appearance.Options.UseFont = true;
            this.tbHaslo.Properties.PasswordChar = '*';
            this.tbHaslo.Size = new System.Drawing.Size(240, 19);
            this.tbHaslo.TabIndex = 2;
            // 
            // tbUzytkownik
            // 
            this.tbUzytkownik.CzyAkceptujeWartoscNull = true;
            this.tbUzytkownik.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbUzytkownik.EditValue = "";
            this.tbUzytkownik.EnterMoveNextControl = true;
            this.tbUzytkownik.KontrolkaEtykiety = null;
            this.tbUzytkownik.Location = new System.Drawing.Point(112, 44);
            this.tbUzytkownik.Name = "tbUzytkownik";
            this.tbUzytkownik.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbUzytkownik.Properties.Appearance.Options.UseFont = true;
            this.tbUzytkownik.Size = new System.Drawing.Size(240, 19);
            this.tbUzytkownik.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(273, 193);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 22);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Zapisz";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(353, 193);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 22);
            this.btnAnuluj.TabIndex = 4;
            this.btnAnuluj.Text = "Anuluj";
            // 
            // gbOgolne
            // 
            this.gbOgolne.Controls.Add(this.cbeListaStanowisk);
            this.gbOgolne.Controls.Add(this.numStanowisko);
            this.gbOgolne.Controls.Add(this.lStanowisko);
            this.gbOgolne.Location = new System.Drawing.Point(8, 136);
            this.gbOgolne.Name = "gbOgolne";
            this.gbOgolne.Size = new System.Drawing.Size(420, 52);
            this.gbOgolne.TabIndex = 1;
            // 
            // cbeListaStanowisk
            // 
            this.cbeListaStanowisk.EnterPrzenosiFocus = true;
            this.cbeListaStanowisk.Location = new System.Drawing.Point(179, 22);
            this.cbeListaStanowisk.Name = "cbeListaStanowisk";
            this.cbeListaStanowisk.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.cbeListaStanowisk.Size = new System.Drawing.Size(236, 20);
            this.cbeListaStanowisk.TabIndex = 12;
            this.cbeListaStanowisk.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeListaStanowisk_ButtonClick);
            this.cbeListaStanowisk.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeListaStanowisk_ButtonPressed);
            this.cbeListaStanowisk.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cbeListaStanowisk_EditValueChanging);
            // 
            // numStanowisko
            // 
            this.numStanowisko.CzyAkceptujeWartoscNull = true;
            this.numStanowisko.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStanowisko.EnterMoveNextControl = true;
            this.numStanowisko.KontrolkaEtykiety = null;
            this.numStanowisko.Location = new System.Drawing.Point(112, 22);
            this.numStanowisko.Name = "numStanowisko";
            this.numStanowisko.Obiekt = null;
            this.numStanowisko.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numStanowisko.Properties.IsFloatValue = false;
            this.numStanowisko.Properties.Mask.EditMask = "N00";
            this.numStanowisko.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numStanowisko.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStanowisko.Size = new System.Drawing.Size(61, 20);
            this.numStanowisko.TabIndex = 10;
            // 
            // lStanowisko
            // 
            this.lStanowisko.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lStanowisko.Appearance.Options.UseFont = true;
            this.lStanowisko.Appearance.Options.UseTextOptions = true;
            this.lStanowisko.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lStanowisko.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lStanowisko.Location = new System.Drawing.Point(10, 23);
            this.lStanowisko.Name = "lStanowisko";
            this.lStanowisko.Size = new System.Drawing.Size(96, 14);
            this.lStanowisko.TabIndex = 9;
            this.lStanowisko.Text = "Nr stanowiska";
            // 
            // btnEN
            // 
            this.btnEN.Image = global::Aplikacja.Properties.Resources.en;
            this.btnEN.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnEN.Location = new System.Drawing.Point(89, 193);
            this.btnEN.Name = "btnEN";
            this.btnEN.Size = new System.Drawing.Size(75, 21);
            this.btnEN.TabIndex = 15;
            this.btnEN.Click += new System.EventHandler(this.btnEN_Click);
            // 
            // btnPL
            // 
            this.btnPL.Image = global::Aplikacja.Properties.Resources.pl;
            this.btnPL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnPL.Location = new System.Drawing.Point(8, 193);
            this.btnPL.Name = "btnPL";
            this.btnPL.Size = new System.Drawing.Size(75, 21);
            this.btnPL.TabIndex = 14;
            this.btnPL.Click += new System.EventHandler(this.btnPL_Click);
            // 
            // FrmOpcjeSerwera
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(440, 236);
            this.Controls.Add(this.btnEN);
            this.Controls.Add(this.btnPL);
            this.Controls.Add(this.gbOgolne);
            this.Controls.Add(this.gbOpcjeLokalne);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOpcjeSerwera";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmOpcjeSerwera_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gbOpcjeLokalne)).EndInit();
            this.gbOpcjeLokalne.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbeBazaDanych.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSerwer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbHaslo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUzytkownik.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOgolne)).EndInit();
            this.gbOgolne.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbeListaStanowisk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStanowisko.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GbGroupBox gbOpcjeLokalne;
        private GbGroupBox gbOgolne;
        private LLabel lBazaDanych;
        private CbeComboBoxEdit cbeBazaDanych;
        private CbeComboBoxEdit cbeSerwer;
		private TbTextBox tbUzytkownik;
		private TbTextBox tbHaslo;
		private BtnButton btnOK;
		private BtnButton btnAnuluj;
		private NumNumeric numStanowisko;
		private LLabel lStanowisko;
		private LLabel lHaslo;
		private LLabel lUzytkownik;
		private LLabel lSerwer;        
		private BtnButton btnPL;
        private BtnButton btnEN;
        /// <summary>
        /// Its items are "Name  [ number]" strings built from the station rows, and choosing one
        /// sets numStanowisko through cbeListaStanowisk_EditValueChanging.
        /// </summary>
        private CbeComboBoxEdit cbeListaStanowisk;
		private System.ComponentModel.Container components = null;

        #endregion

        #region *** Properties ***
        public int NrStanowiska {
            set
            {
                numStanowisko.Value = value;
                // The station group stays editable when the number is 1 (the minimum and designer
                // default), when serwis.sem exists in the startup folder, when the semaphore is
                // "1", or when a debugger is attached. Otherwise it is locked.
                if (numStanowisko.Value == 1 || File.Exists(Path.Combine(Katalogi.Startup, "serwis.sem")) || Semafory._WartoscSemafora("ZALTARENSerwis") == "1" || Debugger.IsAttached)
                {
                    gbOgolne.Enabled = true;
                }
                else
                {
                    gbOgolne.Enabled = false;
                }
            }
            get
            {
                // The designer limits the editor to whole numbers from 1 to 65535, so the cast to
                // int cannot overflow.
                return (int)numStanowisko.Value;
            }
        } //NrStanowiska

        /// <summary>
        /// Serwer and BazaDanych read the combos' EditValue, while Uzytkownik and Haslo read the
        /// text boxes' Text.
        /// </summary>
        public string Serwer {
            set
            {
                cbeSerwer.EditValue = value;
            }
            get
            {
                return cbeSerwer.EditValue.ToString();
            }
        } //Serwer

        public string Uzytkownik {
            set
            {
                tbUzytkownik.Text = value;
            }
            get
            {
                return tbUzytkownik.Text;
            }
        } //Uzytkownik

        public string Haslo {
            set
            {
                tbHaslo.Text = value;
            }
            get
            {
                return tbHaslo.Text;
            }
        } //Haslo

        public string BazaDanych {
            set{
                cbeBazaDanych.EditValue = value;
            }
            get{
                return cbeBazaDanych.EditValue.ToString();
            }
        } //BazaDanych

        #endregion

        #region *** Zdarzenia ***
        private void cbeBazaDanych_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {

            // The list loads the first time it is opened while empty. The Plus button forces a
            // reload.
            if (cbeBazaDanych.Properties.Items.Count == 0 || e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus ) {

                // Server and user are required, but an empty password is allowed.
                if (Serwer.Length == 0 || Uzytkownik.Length == 0)
                {
                    MessageBox.Show ( Napisy.Napis("Podaj nazwę serwera i użytkownika"));
                    return;
                }

                // Clearing before refilling keeps repeated reloads from adding duplicates.
                cbeBazaDanych.Properties.Items.Clear();

                // Parameters are taken from the fields at the moment of the press, so the list
                // reflects the server and credentials currently on screen.
                sqlSerwer.UstawParametrySerwera(Serwer, Uzytkownik, Haslo);
                sqlSerwer.ZaladujListeBaz();

                // Items are added in the order of _BazySQL. The designer set Sorted on this combo,
                // so it displays them sorted.
                for (int i = 0; i < sqlSerwer._BazySQL.Count; i++)
                {
                    cbeBazaDanych.Properties.Items.Add(sqlSerwer._BazySQL[i]);
                }

            }
        } //cbeBazaDanych_ButtonPressed

        /// <summary>
        /// Fills the server list the same lazy way as the database list, but needs no credentials.
        /// ZaladujListeSerwerow fills _PelneSerwerySQL, whose entries are copied in their own order
        /// because this combo is not sorted.
        /// </summary>
        private void cbeSerwer_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (cbeSerwer.Properties.Items.Count == 0 || e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus )
            {
                cbeSerwer.Properties.Items.Clear();
                sqlSerwer.ZaladujListeSerwerow();
                for (int i = 0; i < sqlSerwer._PelneSerwerySQL.Count; i++)
                {
                    cbeSerwer.Properties.Items.Add(sqlSerwer._PelneSerwerySQL[i]);
                }
            }
        } //cbeSerwer_ButtonPressed

        /// <summary>
        /// The language buttons only relabel the form and set m_strSymbolJezyka, which also
        /// switches the messages shown by btnOK_Click. Values already entered stay as they are.
        /// </summary>
        private void btnPL_Click(object sender, EventArgs e)
        {
            UstawJezyk("PL");
        }

        private void btnEN_Click(object sender, EventArgs e)
        {
            UstawJezyk("EN");
        }

        private void cbeListaStanowisk_ButtonClick(object sender, ButtonPressedEventArgs e)
        {

        }

        /// <summary>
        /// Runs while the station combo's value changes and never cancels the change. The number is
        /// written straight to numStanowisko rather than through NrStanowiska, so the lock on
        /// gbOgolne is not recomputed. Text that matches no row leaves the number unchanged.
        /// </summary>
        private void cbeListaStanowisk_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (m_dsListaStanowisk != null && m_dsListaStanowisk.Tables.Count > 0)
            {
                foreach (DataRow r in m_dsListaStanowisk.Tables[0].Rows)
                {
                    // The text searched for must match the item format built in
                    // cbeListaStanowisk_ButtonPressed exactly. For example, a row with Nazwa
                    // "Kasa" and Numer 3 gives "Kasa  [ 3]", with two spaces before the bracket.
                    // The first row whose text is contained wins.
                    if (Convert.ToString(e.NewValue).Contains(Convert.ToString(r["Nazwa"]) + "  [ " + Convert.ToString(Convert.ToInt32(r["Numer"])) + "]"))
                    {
                        numStanowisko.Value = Convert.ToInt32(r["Numer"]);
                        return;
                    }
                }

            }

        }

        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The connection is rebuilt from what is on screen now, not from the baseline taken in
            // Load.
            sqlSerwer.UstawParametrySerwera(Serwer, Uzytkownik, Haslo);

            // This also replaces the list used by the station combo, so its later matching works
            // against the rows fetched here.
            PobierzListeStanowisk();

            // A null result, or one with no tables, counts as a failed connection and the dialog
            // stays open.
            if (m_dsListaStanowisk == null || m_dsListaStanowisk.Tables.Count == 0)
            {
                // These messages take their language from m_strSymbolJezyka, unlike the
                // database-list prompt, which goes through Napisy.Napis.
                if (m_strSymbolJezyka == "EN")
                {
                    MessageBox.Show("Incorrect connection to database.");
                }
                else
                {
                    MessageBox.Show("Nieprawidłowe połączenie z bazą danych.");
                }
                return;
            }
            else
            {
                // The station number is checked only when the database lists at least one station,
                // the "KDS.ZALTARENSerwis" semaphore is not "1" and no debugger is attached. An
                // empty station table accepts any number.
                if (m_dsListaStanowisk.Tables[0].Rows.Count > 0 && Semafory._WartoscSemafora("KDS.ZALTARENSerwis") != "1" && !Debugger.IsAttached )
                {
                    // NrStanowiska is an int, so the filter needs no quoting. For example, it
                    // becomes "Numer = 5".
                    if (m_dsListaStanowisk.Tables[0].Select("Numer = " + NrStanowiska.ToString()).Length == 0)
                    {
                        if (m_strSymbolJezyka == "EN")
                        {
                            MessageBox.Show("Incorrect station number.");
                        }
                        else
                        {
                            MessageBox.Show("Nieprawidłowy numer stanowiska.");
                        }
                        return;
                    }
                }

            }

            // btnOK has no DialogResult of its own, so the dialog closes with OK only after the
            // checks above pass.
            DialogResult = DialogResult.OK;
            this.Close();

        } //btnOK_Click


        private void PobierzListeStanowisk()
        {

            // The name comes from the combo's trimmed Text rather than from BazaDanych, so
            // surrounding spaces never reach the query. Every call overwrites the field shared
            // with btnOK_Click and both station-combo handlers.
            m_dsListaStanowisk = sqlSerwer.PodajListeStanowisk(cbeBazaDanych.Text.Trim(), false);

            // If the first query returns a table with no rows, ask again with the flag set to
            // true. A null result, or one with no tables, is kept as it is and is treated as a
            // failed connection by the callers.
            if (m_dsListaStanowisk != null && m_dsListaStanowisk.Tables.Count != 0 && m_dsListaStanowisk.Tables[0].Rows.Count == 0)
            {
                m_dsListaStanowisk = sqlSerwer.PodajListeStanowisk(cbeBazaDanych.Text.Trim(), true);
            }

        } //PobierzListeStanowisk

        /// <summary>
        /// Called on every server or database edit. For example, with a baseline server "SRV1" and
        /// database "Baza", typing "srv1" still matches because both sides are upper-cased, while
        /// choosing "Inna" unlocks the station group and empties its list.
        /// </summary>
        private void SprawdzZmianeParametrow()
        {

            // The original values are empty until Load runs. Edits made by the property setters
            // before the form is shown therefore return here without changing anything.
            if (m_strPierwotnaBazaDanych.Length == 0 || m_strPierwotnySerwer.Length == 0)
            {
                return;
            }

            // The comparison ignores case. Moving to another server or database drops the old
            // station list and unlocks the station group, because the stored number may not exist
            // there.
            if (m_strPierwotnaBazaDanych.ToUpper() != BazaDanych.ToUpper() || m_strPierwotnySerwer.ToUpper() != Serwer.ToUpper()) {

                // Only the combo items are dropped. m_dsListaStanowisk and the number in
                // numStanowisko keep their values until the next load or edit.
                cbeListaStanowisk.Properties.Items.Clear();
                gbOgolne.Enabled = true;
            }
            else
            {
                // Going back to the original server and database restores the original station
                // number and the lock rule that goes with it.
                NrStanowiska = m_iPierwotnyNrStanowiska;
                if (numStanowisko.Value == 1 || File.Exists(Path.Combine(Katalogi.Startup, "serwis.sem")) || Semafory._WartoscSemafora("KDS.ZALTARENSerwis") == "1" || Debugger.IsAttached)
                {
                    gbOgolne.Enabled = true;
                }
                else
                {
                    gbOgolne.Enabled = false;
                }
            }

        } //SprawdzZmianeParametrow

        private void FrmOpcjeSerwera_Load(object sender, EventArgs e)
        {
            // The values are captured at Load, after the caller has filled in the properties. They
            // serve as the baseline for SprawdzZmianeParametrow.
            m_strPierwotnaBazaDanych = BazaDanych;
            m_strPierwotnySerwer = Serwer;
            m_iPierwotnyNrStanowiska = NrStanowiska;
        }

        /// <summary>
        /// Both combos route here, so a change to either one is checked against the same baseline.
        /// </summary>
        private void cbeBazaDanych_EditValueChanged(object sender, EventArgs e)
        {
            SprawdzZmianeParametrow();
        }

        private void cbeSerwer_EditValueChanged(object sender, EventArgs e)
        {
            SprawdzZmianeParametrow();
        }

        /// <summary>
        /// Fetches stations with the current connection fields when the combo is opened empty or
        /// Plus is pressed. The old items are cleared only after a load that returns tables, so a
        /// failed refresh keeps the previous list and shows no message.
        /// </summary>
        private void cbeListaStanowisk_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (cbeListaStanowisk.Properties.Items.Count == 0 || e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                sqlSerwer.UstawParametrySerwera(Serwer, Uzytkownik, Haslo);
                
                PobierzListeStanowisk();
                
                if (m_dsListaStanowisk != null && m_dsListaStanowisk.Tables.Count > 0)
                {
                    cbeListaStanowisk.Properties.Items.Clear();
                    foreach (DataRow r in m_dsListaStanowisk.Tables[0].Rows)
                    {
                        // Keep this format identical to the one matched in
                        // cbeListaStanowisk_EditValueChanging, or picking an item will no longer
                        // set the station number.
                        cbeListaStanowisk.Properties.Items.Add(Convert.ToString(r["Nazwa"]) + "  [ " + Convert.ToString(Convert.ToInt32(r["Numer"])) + "]");
                    }

                    cbeListaStanowisk.Visible = true;
                    // Clearing the text after refilling keeps an entry from the previous list from
                    // showing.
                    cbeListaStanowisk.Text = "";
                    cbeListaStanowisk.Focus();

                }
            }
        } //cbeListaStanowisk_ButtonPressed
    
    }
}
