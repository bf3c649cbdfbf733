/*
 * Edits the SQL Server connection settings (server, user, password, database) and the workstation
 * number in a dialog labelled in Polish or English. The caller fills the public properties before
 * showing the form, and Load records the starting server, database and number. Changes to the
 * server or database are compared with those values to lock or unlock the workstation group. The
 * server, database and station lists are loaded on demand through one shared SQLServer object,
 * which receives the form's connection parameters before each database query. OK reloads the
 * station list, checks the connection and, where required, the number, and only then closes with
 * DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Kontrolki;

namespace Narzedzia
{
	public class FrmOpcjeSerwera : FrmForm
	{
        #region private
        /// <summary>
        /// Server, database and number as read on Load; SprawdzZmianeParametrow compares the
        /// current values with them, and empty strings mean Load has not run yet.
        /// </summary>
        private string m_strPierwotnaBazaDanych = string.Empty;
        private string m_strPierwotnySerwer = string.Empty;
        private int m_iPierwotnyNrStanowiska;
        /// <summary>
        /// Language symbol last passed to UstawJezyk; btnOK_Click reads it to choose the language
        /// of its messages.
        /// </summary>
        private string m_strSymbolJezyka = string.Empty;
        private System.Windows.Forms.TextBox tbHaslo;
        private Kontrolki.TbTextBox tbUzytkownik;
        private Kontrolki.BtnButton btnOK;
        private Kontrolki.BtnButton btnAnuluj;
        private Kontrolki.LLabel lHaslo;
        private Kontrolki.LLabel lUzytkownik;
        private Kontrolki.LLabel lSerwer;
        /// <summary>
        /// Station list from the last PobierzListeStanowisk call, shared by the OK check, the
        /// station picker and its selection handler; every reader allows it to be null or to have
        /// no tables.
        /// </summary>
        private DataSet m_dsListaStanowisk = new DataSet();
        /// <summary>
        /// One SQLServer object holds the connection parameters and the loaded lists for every
        /// lookup on this form, so each database lookup sets the parameters just before it queries.
        /// </summary>
        private SQLServer sqlSerwer = new SQLServer();
        private Kontrolki.GbGroupBox gbOpcjeLokalne;
        private Kontrolki.LLabel lBazaDanych;
        private Kontrolki.CbeComboBoxEdit cbeBazaDanych;
        /// <summary>
        /// Stored password that Haslo returns until new text is taken from tbHaslo.
        /// </summary>
        private string m_Haslo = string.Empty;
        #endregion
        private Kontrolki.CbeComboBoxEdit cbeSerwer;
        private Kontrolki.GbGroupBox gbOgolne;
        private Kontrolki.NumNumeric numStanowisko;
        private Kontrolki.LLabel lStanowisko;
        private Kontrolki.BtnButton btnPL;
        private Kontrolki.BtnButton btnEN;
        private Kontrolki.CbeComboBoxEdit cbeListaStanowisk;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Set by any key press in tbHaslo or tbUzytkownik and cleared when Haslo is read; while
        /// false, Haslo returns m_Haslo unchanged.
        /// </summary>
        private bool CzyWpisywalemHaslo;

        /// <summary>
        /// Controls are built first, so the language texts applied afterwards overwrite the texts
        /// set in InitializeComponent.
        /// </summary>
        public FrmOpcjeSerwera()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            UstawJezyk("PL");
            WskaznikHelpa = "Konfiguracja_polaczenia";
            // EN.sem beside the program switches the starting language to English; PL is set first
            // so every label has text either way.
            if (File.Exists(Path.Combine(Application.StartupPath, "EN.sem")))
            {
                UstawJezyk("EN");
            }
        }

        /// <summary>
        /// Sets the title, labels and button texts; only "EN" is recognised, any other symbol gives
        /// Polish, and the symbol is stored exactly as given.
        /// </summary>
        private void UstawJezyk(string p_strSymbolJezyka)
        {
            m_strSymbolJezyka = p_strSymbolJezyka;
            switch (p_strSymbolJezyka)
            {
                case "EN":
                    Text = "Connection configuration";
                    lStanowisko.Text = "Station number";
                    gbOpcjeLokalne.Text = "Data to connect to database server:";
                    lSerwer.Text = "Server's name:";
                    lUzytkownik.Text = "User's name:";
                    lHaslo.Text = "User's password:";
                    lBazaDanych.Text = "Database name:";
                    btnOK.Text = "OK";
                    btnAnuluj.Text = "Cancel";
                    break;
                default:
                    Text = "Konfiguracja połączenia";
                    lStanowisko.Text = "Nr stanowiska";
                    gbOpcjeLokalne.Text = "Dane do połączenia z serwerem bazy danych:";
                    lSerwer.Text = "Nazwa serwera:";
                    lUzytkownik.Text = "Użytkownik:";
                    lHaslo.Text = "Hasło:";
                    lBazaDanych.Text = "Baza danych:";
                    btnOK.Text = "Zatwierdź";
                    btnAnuluj.Text = "Anuluj";
                    break;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Components are disposed only when disposing is true, not from a finalizer; the base
			// form then releases its own resources.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.

		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOpcjeSerwera));
            this.gbOpcjeLokalne = new Kontrolki.GbGroupBox();
            this.cbeBazaDanych = new Kontrolki.CbeComboBoxEdit();
            this.cbeSerwer = new Kontrolki.CbeComboBoxEdit();
            this.lBazaDanych = new Kontrolki.LLabel();
            this.lHaslo = new Kontrolki.LLabel();
            this.lUzytkownik = new Kontrolki.LLabel();
            this.lSerwer = new Kontrolki.LLabel();
            this.tbHaslo = new System.Windows.Forms.TextBox();
            this.tbUzytkownik = new Kontrolki.TbTextBox();
            this.btnOK = new Kontrolki.BtnButton();
            this.btnAnuluj = new Kontrolki.BtnButton();
            this.gbOgolne = new Kontrolki.GbGroupBox();
            this.cbeListaStanowisk = new Kontrolki.CbeComboBoxEdit();
            this.numStanowisko = new Kontrolki.NumNumeric();
            this.lStanowisko = new Kontrolki.LLabel();
            this.btnPL = new Kontrolki.BtnButton();
            this.btnEN = new Kontrolki.BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.gbOpcjeLokalne)).BeginInit();
            this.gbOpcjeLokalne.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeBazaDanych.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSerwer.Properties)).BeginInit();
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
            this.gbOpcjeLokalne.Location = new System.Drawing.Point(8, 12);
            this.gbOpcjeLokalne.Name = "gbOpcjeLokalne";
            this.gbOpcjeLokalne.Size = new System.Drawing.Size(420, 128);
            this.gbOpcjeLokalne.TabIndex = 0;
            // 
            // cbeBazaDanych
            // 
            this.cbeBazaDanych.EnterPrzenosiFocus = true;
            this.cbeBazaDanych.Location = new System.Drawing.Point(112, 95);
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
            this.cbeSerwer.Location = new System.Drawing.Point(112, 23);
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
            this.lBazaDanych.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lBazaDanych.Location = new System.Drawing.Point(7, 97);
            this.lBazaDanych.Name = "lBazaDanych";
            this.lBazaDanych.Size = new System.Drawing.Size(97, 16);
            this.lBazaDanych.TabIndex = 6;
            this.lBazaDanych.Text = "Database";
            // 
            // lHaslo
            // 
            this.lHaslo.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lHaslo.Appearance.Options.UseFont = true;
            this.lHaslo.Appearance.Options.UseTextOptions = true;
            this.lHaslo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lHaslo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lHaslo.Location = new System.Drawing.Point(5, 73);
            this.lHaslo.Name = "lHaslo";
            this.lHaslo.Size = new System.Drawing.Size(99, 16);
            this.lHaslo.TabIndex = 4;
            this.lHaslo.Text = "Pass";
            // 
            // lUzytkownik
            // 
            this.lUzytkownik.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lUzytkownik.Appearance.Options.UseFont = true;
            this.lUzytkownik.Appearance.Options.UseTextOptions = true;
            this.lUzytkownik.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lUzytkownik.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lUzytkownik.Location = new System.Drawing.Point(5, 49);
            this.lUzytkownik.Name = "lUzytkownik";
            this.lUzytkownik.Size = new System.Drawing.Size(99, 16);
            this.lUzytkownik.TabIndex = 2;
            this.lUzytkownik.Text = "User";
            // 
            // lSerwer
            // 
            this.lSerwer.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lSerwer.Appearance.Options.UseFont = true;
            this.lSerwer.Appearance.Options.UseTextOptions = true;
            this.lSerwer.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lSerwer.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lSerwer.Location = new System.Drawing.Point(5, 23);
            this.lSerwer.Name = "lSerwer";
            this.lSerwer.Size = new System.Drawing.Size(99, 20);
            this.lSerwer.TabIndex = 0;
            this.lSerwer.Text = "Server";
            // 
            // tbHaslo
            // 
            this.tbHaslo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbHaslo.Location = new System.Drawing.Point(112, 71);
            this.tbHaslo.Name = "tbHaslo";
            this.tbHaslo.PasswordChar = '*';
            this.tbHaslo.Size = new System.Drawing.Size(240, 20);
            this.tbHaslo.TabIndex = 2;
            this.tbHaslo.UseSystemPasswordChar = true;
            this.tbHaslo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbHaslo_KeyPress);
            // 
            // tbUzytkownik
            // 
            this.tbUzytkownik.CzyAkceptujeWartoscNull = true;
            this.tbUzytkownik.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbUzytkownik.EditValue = "";
            this.tbUzytkownik.EnterMoveNextControl = true;
            this.tbUzytkownik.KontrolkaEtykiety = null;
            this.tbUzytkownik.Location = new System.Drawing.Point(112, 47);
            this.tbUzytkownik.Name = "tbUzytkownik";
            this.tbUzytkownik.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbUzytkownik.Properties.Appearance.Options.UseFont = true;
            this.tbUzytkownik.Size = new System.Drawing.Size(240, 19);
            this.tbUzytkownik.TabIndex = 1;
            this.tbUzytkownik.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbUzytkownik_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(273, 208);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Zapisz";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(353, 208);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 24);
            this.btnAnuluj.TabIndex = 4;
            this.btnAnuluj.Text = "Anuluj";
            // 
            // gbOgolne
            // 
            this.gbOgolne.Controls.Add(this.cbeListaStanowisk);
            this.gbOgolne.Controls.Add(this.numStanowisko);
            this.gbOgolne.Controls.Add(this.lStanowisko);
            this.gbOgolne.Location = new System.Drawing.Point(8, 146);
            this.gbOgolne.Name = "gbOgolne";
            this.gbOgolne.Size = new System.Drawing.Size(420, 56);
            this.gbOgolne.TabIndex = 1;
            // 
            // cbeListaStanowisk
            // 
            this.cbeListaStanowisk.EnterPrzenosiFocus = true;
            this.cbeListaStanowisk.Location = new System.Drawing.Point(179, 24);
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
            this.numStanowisko.Location = new System.Drawing.Point(112, 24);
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
            this.lStanowisko.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lStanowisko.Location = new System.Drawing.Point(10, 25);
            this.lStanowisko.Name = "lStanowisko";
            this.lStanowisko.Size = new System.Drawing.Size(96, 15);
            this.lStanowisko.TabIndex = 9;
            this.lStanowisko.Text = "Nr stanowiska";
            // 
            // btnPL
            // 
            this.btnPL.Image = global::Narzedzia.Properties.Resources.pl;
            this.btnPL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnPL.Location = new System.Drawing.Point(8, 208);
            this.btnPL.Name = "btnPL";
            this.btnPL.Size = new System.Drawing.Size(75, 23);
            this.btnPL.TabIndex = 14;
            this.btnPL.Click += new System.EventHandler(this.btnPL_Click);
            // 
            // btnEN
            // 
            this.btnEN.Image = global::Narzedzia.Properties.Resources.en;
            this.btnEN.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnEN.Location = new System.Drawing.Point(89, 208);
            this.btnEN.Name = "btnEN";
            this.btnEN.Size = new System.Drawing.Size(75, 23);
            this.btnEN.TabIndex = 15;
            this.btnEN.Click += new System.EventHandler(this.btnEN_Click);
            // 
            // FrmOpcjeSerwera
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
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
            this.gbOpcjeLokalne.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeBazaDanych.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSerwer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUzytkownik.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOgolne)).EndInit();
            this.gbOgolne.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbeListaStanowisk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStanowisko.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Metody publiczne
        /// <summary>
        /// Workstation number stored in numStanowisko; writing it also decides whether the
        /// workstation group can be edited.
        /// </summary>
        public int NrStanowiska
        {
            get
            {
                // The editor allows 1 to 65535 with no fraction, so the cast to int does not
                // overflow.
                return (int)numStanowisko.Value;
            }
            set
            {
                numStanowisko.Value = value;
                // The station group stays editable only for workstation 1, a serwis.sem file
                // beside the program, either service semaphore, or an attached debugger; otherwise
                // the number is locked.
                if (numStanowisko.Value == 1 || 
                    File.Exists(Path.Combine(Application.StartupPath, "serwis.sem")) || 
                    Semafory._WartoscSemafora("S4HSerwis").Length > 0 ||
                    Semafory._WartoscSemafora("CSE") == "1" ||
                    System.Diagnostics.Debugger.IsAttached)
                {
                    gbOgolne.Enabled = true;
                }
                else
                {
                    gbOgolne.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Server name held as cbeSerwer's edit value; reading it returns that value's text form.
        /// </summary>
        public string Serwer
        { 
            get
            {
                // EditValue must not be null here, or ToString throws; the same holds for
                // BazaDanych.
                return cbeSerwer.EditValue.ToString();
            }
            set
            {
                cbeSerwer.EditValue = value;
            }
        }

        /// <summary>
        /// User name read from and written to the text box directly, with no stored copy.
        /// </summary>
        public string Uzytkownik
        { 
            get
            {
                return tbUzytkownik.Text;
            }
            set
            {
                tbUzytkownik.Text = value;
            }
        }

        /// <summary>
        /// Connection password; callers get the stored value unless new text was typed since the
        /// last read.
        /// </summary>
        public string Haslo
        {
            get
            {
                // Typed text replaces the stored password only once a key was pressed in the
                // password or user box; the flag is then cleared, so later reads return the stored
                // value until another key press.
                if (CzyWpisywalemHaslo == true)
                {
                    m_Haslo = tbHaslo.Text;
                    CzyWpisywalemHaslo = false;
                }
                return m_Haslo;
            }
            set
            {
                // The box is emptied so the stored password is never shown; it stays in m_Haslo
                // until the user types a new one.
                m_Haslo = value;
                tbHaslo.Text = string.Empty;
            }
        }

        /// <summary>
        /// Database name held as cbeBazaDanych's edit value; setting it raises EditValueChanged and
        /// so runs SprawdzZmianeParametrow.
        /// </summary>
        public string BazaDanych
        {
            get
            {
                return cbeBazaDanych.EditValue.ToString();
            }
            set
            {
                cbeBazaDanych.EditValue = value;
            }
        }
        #endregion

        #region Metody prywatne

        /// <summary>
        /// Fills the database list from the server named in the form, using the user and password
        /// entered there.
        /// </summary>
        private void cbeBazaDanych_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The list is loaded on first opening while empty, or again whenever Plus is pressed.
            if (cbeBazaDanych.Properties.Items.Count == 0 ||
                e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                // The database list needs a server and a user; the password may be empty.
                if (Serwer.Length == 0 || Uzytkownik.Length == 0)
                {
                    Kontrolki.MBox.Show(Narzedzia.Napisy.Napis("Podaj nazwę serwera i użytkownika"));
                    return;
                }

                // The list is cleared before loading so items are not added twice when Plus is
                // pressed again.
                cbeBazaDanych.Properties.Items.Clear();
                // Haslo is read here, so text typed since the last read is taken and the flag is
                // cleared before the query.
                sqlSerwer.UstawParametrySerwera(Serwer, Uzytkownik, Haslo);
                sqlSerwer.ZaladujListeBaz(); // wynikowy zbior przekazany jest zmienna w obiekcie klasy SQLServer
                for (int i = 0; i < sqlSerwer._BazySQL.Count; i++)
                {
                    cbeBazaDanych.Properties.Items.Add(sqlSerwer._BazySQL[i]);
                }
            }
        }

        /// <summary>
        /// Fills the server list; no connection parameters are passed to sqlSerwer for this lookup.
        /// </summary>
        private void cbeSerwer_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Loading the server list can be slow, so it runs only while empty or when Plus is
            // pressed.
            if (cbeSerwer.Properties.Items.Count == 0 ||
                e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                cbeSerwer.Properties.Items.Clear();
                sqlSerwer.ZaladujListeSerwerow();
                for (int i = 0; i < sqlSerwer._PelneSerwerySQL.Count; i++)
                {
                    cbeSerwer.Properties.Items.Add(sqlSerwer._PelneSerwerySQL[i]);
                }
            }
        }


        /// <summary>
        /// The flag buttons only relabel the form; the entered values stay as they are.
        /// </summary>
        private void btnPL_Click(object sender, EventArgs e)
        {
            UstawJezyk("PL");
        }

        private void btnEN_Click(object sender, EventArgs e)
        {
            UstawJezyk("EN");
        }

        /// <summary>
        /// Gives the base form btnAnuluj as its closing button.
        /// </summary>
        protected override System.Windows.Forms.IButtonControl PrzyciskZamykajacyFormatke
        {
            get
            {
                return btnAnuluj;
            }
        }

        #endregion

        private void cbeListaStanowisk_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }

        /// <summary>
        /// When a station is picked, copies its number into numStanowisko; if no row matches the
        /// new text, the number stays unchanged.
        /// </summary>
        private void cbeListaStanowisk_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (m_dsListaStanowisk != null && m_dsListaStanowisk.Tables.Count > 0)
            {
                foreach (DataRow dr in m_dsListaStanowisk.Tables[0].Rows)
                {
                    // The row is matched by rebuilding the exact item text added to the list,
                    // name, two spaces, "[ ", number, "]", so both formats must change together.
                    // Example: name "Kasa" and number 3 give "Kasa  [ 3]".
                    if (Convert.ToString(e.NewValue).Contains(Convert.ToString(dr["Nazwa"]) + "  [ " + Convert.ToString(Convert.ToInt32(dr["Numer"])) + "]"))
                    {
                        // The editor is set directly rather than through NrStanowiska, so the lock
                        // rule is not evaluated for this change.
                        numStanowisko.Value = Convert.ToInt32(dr["Numer"]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts the dialog only after the entered settings return a station list and, when
        /// checking applies, the number is found in that list.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Parameters are set again before the query so edits made after the last list load are
            // used.
            sqlSerwer.UstawParametrySerwera(Serwer, Uzytkownik, Haslo);
            PobierzListeStanowisk();

            // A null result or a DataSet without tables is taken as a failed connection, and the
            // dialog stays open.
            if (m_dsListaStanowisk == null || m_dsListaStanowisk.Tables.Count == 0)
            {
                // Any symbol other than "EN" gives the Polish text, matching UstawJezyk.
                switch (m_strSymbolJezyka)
                {
                    case "EN":
                        MessageBox.Show("Incorrect connection to database.");
                        break;
                    default:
                        MessageBox.Show("Nieprawidłowe połączenie z bazą danych.");
                        break;
                }
                return;
            }

            // The workstation number is checked only when the list has rows and no service
            // semaphore or debugger is active; an empty list accepts any number.
            if (m_dsListaStanowisk.Tables[0].Rows.Count > 0 && 
                Semafory._WartoscSemafora("S4HSerwis").Length == 0 &&
                Semafory._WartoscSemafora("CSE") != "1" &&
                !System.Diagnostics.Debugger.IsAttached)
            {
                DataRow[] foundRows;
                // Numer is compared as a number in a DataTable filter, so NrStanowiska 5 gives
                // "Numer = 5".
                foundRows = m_dsListaStanowisk.Tables[0].Select("Numer = " + NrStanowiska.ToString());
                if (foundRows.Length == 0)
                {
                    switch (m_strSymbolJezyka)
                    {
                        case "EN":
                            MessageBox.Show("Incorrect station number.");
                            break;
                        default:
                            MessageBox.Show("Nieprawidłowy numer stanowiska.");
                            break;
                    }
                    return;
                }
            }
            // DialogResult is set before Close so the caller sees OK; Cancel comes from
            // btnAnuluj's own DialogResult.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Loads into m_dsListaStanowisk the station list of the database named by the trimmed text
        /// of cbeBazaDanych, rather than by BazaDanych.
        /// </summary>
        private void PobierzListeStanowisk()
        {
            if (Semafory._WartoscSemafora("S4HSerwis").Length > 0)
            {
                // With the service semaphore set, the query always runs with the second argument
                // true.
                m_dsListaStanowisk = sqlSerwer.PodajListeStanowisk(cbeBazaDanych.Text.Trim(), true);
            }
            else
            {
                m_dsListaStanowisk = sqlSerwer.PodajListeStanowisk(cbeBazaDanych.Text.Trim(), false);
                // When the query with false returns a table with no rows, it is repeated with
                // true; a null result or no tables is left as is for the caller to report.
                if (m_dsListaStanowisk != null && m_dsListaStanowisk.Tables.Count > 0 && m_dsListaStanowisk.Tables[0].Rows.Count == 0)
                {
                    m_dsListaStanowisk = sqlSerwer.PodajListeStanowisk(cbeBazaDanych.Text.Trim(), true);
                }
            }
        }

        /// <summary>
        /// Keeps the workstation lock in step with the chosen server and database: leaving the
        /// original pair unlocks the group and clears the picker, while returning to it restores
        /// the original number.
        /// </summary>
        private void SprawdzZmianeParametrow()
        {
            // Nothing is compared until Load has recorded a non-empty original server and
            // database.
            if (m_strPierwotnaBazaDanych.Length == 0 || m_strPierwotnySerwer.Length == 0) return;

            // Names are compared without regard to case, so "SRV" and "srv" count as the same
            // server.
            if (m_strPierwotnaBazaDanych.ToUpper() != BazaDanych.ToUpper() || m_strPierwotnySerwer.ToUpper() != Serwer.ToUpper())
            {
                // Gdy zmienilismy serwer lub baze danych trzeba bedzie pobrac liste stanowisk.
                cbeListaStanowisk.Properties.Items.Clear();
                // A different server or database always unlocks the number, since the old one may
                // not exist there.
                gbOgolne.Enabled = true;
            }
            else
            {
                // Going back to the original server and database restores the original number, and
                // the setter reapplies the lock rule.
                NrStanowiska = m_iPierwotnyNrStanowiska;
                // The same five conditions as the NrStanowiska setter decide the lock here.
                if (numStanowisko.Value == 1 ||
                    File.Exists(Path.Combine(Application.StartupPath, "serwis.sem")) ||
                    Semafory._WartoscSemafora("S4HSerwis").Length > 0 ||
                    Semafory._WartoscSemafora("CSE") == "1" ||
                        System.Diagnostics.Debugger.IsAttached)
                {
                    gbOgolne.Enabled = true;
                }
                else
                {
                    gbOgolne.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Load runs before the form is first shown, after the caller's property setters have run.
        /// </summary>
        private void FrmOpcjeSerwera_Load(object sender, EventArgs e)
        {
            // The starting values are recorded on Load, after the caller has filled the
            // properties, so later edits can be compared with them.
            m_strPierwotnaBazaDanych = BazaDanych;
            m_strPierwotnySerwer = Serwer;
            m_iPierwotnyNrStanowiska = NrStanowiska;
        }

        /// <summary>
        /// Before Load the check returns at once because the originals are still empty, so the
        /// caller's setters do not change the lock.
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
        /// Fills the station picker with one item per row, built from the row's name and number.
        /// </summary>
        private void cbeListaStanowisk_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The station list is read from the database selected now, so it is reloaded after a
            // server or database change.
            if (cbeListaStanowisk.Properties.Items.Count == 0 ||
                e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                sqlSerwer.UstawParametrySerwera(Serwer, Uzytkownik, Haslo);

                PobierzListeStanowisk();
                if (m_dsListaStanowisk != null && m_dsListaStanowisk.Tables.Count > 0)
                {
                    // The list is cleared only after a usable result, so a failed query keeps the
                    // earlier items.
                    cbeListaStanowisk.Properties.Items.Clear();
                    foreach (DataRow dr in m_dsListaStanowisk.Tables[0].Rows)
                    {
                        // This format is parsed back in cbeListaStanowisk_EditValueChanging; keep
                        // the two strings identical.
                        cbeListaStanowisk.Properties.Items.Add(Convert.ToString(dr["Nazwa"]) + "  [ " + Convert.ToString(Convert.ToInt32(dr["Numer"])) + "]");
                    }
                    cbeListaStanowisk.Visible = true;
                    // The text is cleared so no station is picked until the user chooses one.
                    cbeListaStanowisk.Text = "";
                    // Focus moves to the list so the user can choose a station straight away.
                    cbeListaStanowisk.Focus();
                }
            }
        }

        /// <summary>
        /// Marks that the password box was typed in, so the next Haslo read takes its text.
        /// </summary>
        private void tbHaslo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            CzyWpisywalemHaslo = true;
        }

        /// <summary>
        /// Typing in the user box sets the same flag, so the next Haslo read also takes the
        /// password box text.
        /// </summary>
        private void tbUzytkownik_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            CzyWpisywalemHaslo = true;
        }

    }
}
