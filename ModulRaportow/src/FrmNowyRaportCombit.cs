/*
 * A dialog that asks for the name of a new report and two flags, default and built-in, and hands
 * them back to the caller through public fields. The constructor sets the title and decides
 * whether the built-in controls appear. Lokalizuj swaps the captions for translated texts. The OK
 * button normalises the name and checks that no report with that name exists in the database
 * before it fills the fields and hides the form. Cancel clears the name, which the caller reads as
 * a cancelled dialog.
 */
using System;
using System.Windows.Forms;
using SQLDostep;
using Narzedzia;
using Kontrolki;
using Bazowe;

namespace ModulRaportow {
    public class FrmNowyRaportCombit : FrmForm
    {
        private System.ComponentModel.IContainer components;
        private LLabel lTytul;
        private LLabel lNazwa;
        private TbTextBox tbNazwa;
        private LLabel lCzyDomyslny;
        private ChCheckBox chCzyDomyslny;
        private BtnButton btnAnuluj;
        private BtnButton btnOK;
        private PanPanel panPanel;
        private LLabel lCzyWbudowany;
        private ChCheckBox chCzyWbudowany;

        /// <summary>Nazwa nowego raportu</summary>
        public string NazwaRaportu = string.Empty;

        /// <summary>Czy raport ma być domyślny danego podsystemu</summary>
        public bool CzyDomyslny;

        /// <summary>Czy raport ma być wbudowany</summary>
        public bool CzyWbudowany;

        /// <summary>
        /// The built-in flag is shown only when a debugger is attached; otherwise CzyWbudowany
        /// stays false.
        /// </summary>
        public FrmNowyRaportCombit(string pTytul)
        {
            InitializeComponent();

            // This replaces the designer's default title, so Lokalizuj later leaves it
            // untranslated unless the caller passed exactly that default text.
            lTytul.Text = pTytul;

            if (System.Diagnostics.Debugger.IsAttached)
            {
                lCzyWbudowany.Visible = true;
                chCzyWbudowany.Visible = true;
            }
            else
            {
                lCzyWbudowany.Visible = false;
                chCzyWbudowany.Visible = false;                
            }
        }

        /// <summary>
        /// When disposing managed resources, the component container is released before the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BeginInit and SuspendLayout calls at the start pair with the EndInit and
        /// ResumeLayout calls at the end, so property and layout changes are applied together once
        /// every control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.lTytul = new Kontrolki.LLabel();
            this.lNazwa = new Kontrolki.LLabel();
            this.tbNazwa = new Kontrolki.TbTextBox();
            this.lCzyDomyslny = new Kontrolki.LLabel();
            this.chCzyDomyslny = new Kontrolki.ChCheckBox();
            this.btnAnuluj = new Kontrolki.BtnButton();
            this.btnOK = new Kontrolki.BtnButton();
            this.panPanel = new Kontrolki.PanPanel();
            this.lCzyWbudowany = new Kontrolki.LLabel();
            this.chCzyWbudowany = new Kontrolki.ChCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.tbNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyDomyslny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPanel)).BeginInit();
            this.panPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyWbudowany.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lTytul
            // 
            this.lTytul.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lTytul.Appearance.Options.UseFont = true;
            this.lTytul.Appearance.Options.UseTextOptions = true;
            this.lTytul.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lTytul.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lTytul.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lTytul.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lTytul.Dock = System.Windows.Forms.DockStyle.Top;
            this.lTytul.Enabled = false;
            this.lTytul.Location = new System.Drawing.Point(0, 0);
            this.lTytul.Name = "lTytul";
            this.lTytul.Size = new System.Drawing.Size(448, 25);
            this.lTytul.TabIndex = 0;
            this.lTytul.Text = "Podaj dane nowego pliku raportu";
            // 
            // lNazwa
            // 
            this.lNazwa.Appearance.Options.UseTextOptions = true;
            this.lNazwa.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lNazwa.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lNazwa.Location = new System.Drawing.Point(5, 37);
            this.lNazwa.Name = "lNazwa";
            this.lNazwa.Size = new System.Drawing.Size(117, 19);
            this.lNazwa.TabIndex = 1;
            this.lNazwa.Text = "Nazwa raportu";
            // 
            // tbNazwa
            // 
            this.tbNazwa.CzyAkceptujeWartoscNull = true;
            this.tbNazwa.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbNazwa.EnterMoveNextControl = true;
            this.tbNazwa.KontrolkaEtykiety = null;
            this.tbNazwa.Location = new System.Drawing.Point(128, 34);
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Size = new System.Drawing.Size(207, 20);
            this.tbNazwa.TabIndex = 2;
            // 
            // lCzyDomyslny
            // 
            this.lCzyDomyslny.Appearance.Options.UseTextOptions = true;
            this.lCzyDomyslny.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lCzyDomyslny.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lCzyDomyslny.Location = new System.Drawing.Point(5, 72);
            this.lCzyDomyslny.Name = "lCzyDomyslny";
            this.lCzyDomyslny.Size = new System.Drawing.Size(117, 19);
            this.lCzyDomyslny.TabIndex = 3;
            this.lCzyDomyslny.Text = "Czy domyślny ?";
            // 
            // chCzyDomyslny
            // 
            this.chCzyDomyslny.CzyAkceptujeWartoscNull = true;
            this.chCzyDomyslny.EnterMoveNextControl = true;
            this.chCzyDomyslny.KontrolkaEtykiety = null;
            this.chCzyDomyslny.Location = new System.Drawing.Point(128, 72);
            this.chCzyDomyslny.Name = "chCzyDomyslny";
            this.chCzyDomyslny.Properties.Caption = "";
            this.chCzyDomyslny.Size = new System.Drawing.Size(75, 19);
            this.chCzyDomyslny.TabIndex = 4;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnAnuluj.Location = new System.Drawing.Point(230, 176);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(92, 43);
            this.btnAnuluj.TabIndex = 6;
            this.btnAnuluj.TabStop = false;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnOK
            // 
            this.btnOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnOK.Location = new System.Drawing.Point(112, 176);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 43);
            this.btnOK.TabIndex = 5;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panPanel
            // 
            this.panPanel.Controls.Add(this.lCzyWbudowany);
            this.panPanel.Controls.Add(this.chCzyWbudowany);
            this.panPanel.Controls.Add(this.lCzyDomyslny);
            this.panPanel.Controls.Add(this.chCzyDomyslny);
            this.panPanel.Controls.Add(this.lNazwa);
            this.panPanel.Controls.Add(this.tbNazwa);
            this.panPanel.Location = new System.Drawing.Point(31, 31);
            this.panPanel.Name = "panPanel";
            this.panPanel.Size = new System.Drawing.Size(376, 139);
            this.panPanel.TabIndex = 7;
            // 
            // lCzyWbudowany
            // 
            this.lCzyWbudowany.Appearance.Options.UseTextOptions = true;
            this.lCzyWbudowany.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lCzyWbudowany.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lCzyWbudowany.Location = new System.Drawing.Point(5, 108);
            this.lCzyWbudowany.Name = "lCzyWbudowany";
            this.lCzyWbudowany.Size = new System.Drawing.Size(117, 19);
            this.lCzyWbudowany.TabIndex = 6;
            this.lCzyWbudowany.Text = "Czy wbudowany ?";
            // 
            // chCzyWbudowany
            // 
            this.chCzyWbudowany.CzyAkceptujeWartoscNull = true;
            this.chCzyWbudowany.EnterMoveNextControl = true;
            this.chCzyWbudowany.KontrolkaEtykiety = null;
            this.chCzyWbudowany.Location = new System.Drawing.Point(128, 108);
            this.chCzyWbudowany.Name = "chCzyWbudowany";
            this.chCzyWbudowany.Properties.Caption = "";
            this.chCzyWbudowany.Size = new System.Drawing.Size(75, 19);
            this.chCzyWbudowany.TabIndex = 5;
            // 
            // FrmNowyRaportCombit
            // 
            this.ClientSize = new System.Drawing.Size(448, 256);
            this.ControlBox = false;
            this.Controls.Add(this.panPanel);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lTytul);
            this.Name = "FrmNowyRaportCombit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.tbNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyDomyslny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPanel)).EndInit();
            this.panPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chCzyWbudowany.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs after the designer texts, so the translated captions replace the Polish defaults.
        /// </summary>
        protected override void Lokalizuj()
        {
            base.Lokalizuj();

            // Only the designer's default title is translated, because a title supplied through
            // the constructor is compared unequal and kept as given.
            if (lTytul.Text == "Podaj dane nowego pliku raportu")
                lTytul.Text = Napisy.Napis("Podaj dane nowego pliku raportu");
            lNazwa.Text = Napisy.Napis("Nazwa raportu");
            lCzyDomyslny.Text = Napisy.Napis("Czy domyślny ?");
            btnAnuluj.Text = Napisy.Napis("Anuluj");
            btnOK.Text = Napisy.Napis("OK");
            lCzyWbudowany.Text = Napisy.Napis("Czy wbudowany ?");
        }

        /// <summary>Zatwierdzenie zmian</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //Zatwierdzanie zmian
            this.tbNazwa.Text = this.tbNazwa.Text.Trim().Replace('/', '_').Replace('\\', '_');
            // Slashes were turned into underscores above, so the name checked here is the same one
            // stored in NazwaRaportu.
            if (SqlKomendy.CzyIstniejeRaport(new SqlPolaczenie(), this.tbNazwa.Text.Trim()))
            {
                // The dialog stays open with the name in place, so the user can edit it and try
                // again.
                MboxTlumaczony.Show("Raport o podanej nazwie istnieje już w bazie danych.",
                "Dodanie raportu jest niemożliwe ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The public fields are filled only after the duplicate check passes, so the caller
            // never sees a name that already exists.
            this.CzyWbudowany = chCzyWbudowany.Checked;
            this.CzyDomyslny = chCzyDomyslny.Checked;
            // For example, a typed name of " a/b\c " is stored as "a_b_c".
            this.NazwaRaportu = this.tbNazwa.Text.Trim();
            // The form is hidden, not closed, so the caller can still read the fields afterwards.
            this.Hide();
        }

        /// <summary>Anulowanie</summary>
        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            //Zamykanie okna edycji danych
            NazwaRaportu = string.Empty;
            // An empty NazwaRaportu is how the caller can tell that the dialog was cancelled.
            this.Hide();
        }

        /// <summary>
        /// The base form is given the Cancel button as its closing button, so closing by that route
        /// goes through the cancel path that empties NazwaRaportu.
        /// </summary>
        protected override IButtonControl PrzyciskZamykajacyFormatke
        {
            get
            {
                return this.btnAnuluj;
            }
        }

    }
}
