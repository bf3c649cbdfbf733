namespace DanePobrane
{
    partial class FrmPrzegladarka
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy Windows

        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrzegladarka));
            this.rbDane = new Kontrolki.rbRichTextBox();
            this.spSplitContainer1 = new Kontrolki.SpSplitContainer();
            this.btnWyslij = new Kontrolki.BtnButton();
            this.btnZapisz = new Kontrolki.BtnButton();
            this.btnDrukuj = new Kontrolki.BtnButton();
            this.btnWyjdz = new Kontrolki.BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.rbDane.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSplitContainer1)).BeginInit();
            this.spSplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbDane
            // 
            this.rbDane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbDane.Location = new System.Drawing.Point(0, 0);
            this.rbDane.Name = "rbDane";
            this.rbDane.Size = new System.Drawing.Size(784, 488);
            this.rbDane.TabIndex = 0;
            // 
            // spSplitContainer1
            // 
            this.spSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spSplitContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spSplitContainer1.Horizontal = false;
            this.spSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.spSplitContainer1.Name = "spSplitContainer1";
            this.spSplitContainer1.Panel1.Controls.Add(this.rbDane);
            this.spSplitContainer1.Panel1.Text = "Panel1";
            this.spSplitContainer1.Panel2.Controls.Add(this.btnWyslij);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnZapisz);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnDrukuj);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnWyjdz);
            this.spSplitContainer1.Panel2.Text = "Panel2";
            this.spSplitContainer1.Size = new System.Drawing.Size(784, 564);
            this.spSplitContainer1.SplitterPosition = 70;
            this.spSplitContainer1.TabIndex = 1;
            this.spSplitContainer1.Text = "spSplitContainer1";
            // 
            // btnWyslij
            // 
            this.btnWyslij.Appearance.Options.UseTextOptions = true;
            this.btnWyslij.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.btnWyslij.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWyslij.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnWyslij.Image = global::DanePobrane.Properties.Resources.mail_inbox_32;
            this.btnWyslij.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnWyslij.Location = new System.Drawing.Point(76, 0);
            this.btnWyslij.Name = "btnWyslij";
            this.btnWyslij.Size = new System.Drawing.Size(76, 70);
            this.btnWyslij.TabIndex = 33;
            this.btnWyslij.Text = "Wyślij";
            this.btnWyslij.Click += new System.EventHandler(this.btnWyslij_Click);
            // 
            // btnZapisz
            // 
            this.btnZapisz.Appearance.Options.UseTextOptions = true;
            this.btnZapisz.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.btnZapisz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnZapisz.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnZapisz.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnZapisz.Image = global::DanePobrane.Properties.Resources.ok_32;
            this.btnZapisz.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnZapisz.Location = new System.Drawing.Point(628, 0);
            this.btnZapisz.Name = "btnZapisz";
            this.btnZapisz.Size = new System.Drawing.Size(76, 70);
            this.btnZapisz.TabIndex = 32;
            this.btnZapisz.Text = "Zapisz";
            this.btnZapisz.Visible = false;
            this.btnZapisz.Click += new System.EventHandler(this.btnZapisz_Click);
            // 
            // btnDrukuj
            // 
            this.btnDrukuj.Appearance.Options.UseTextOptions = true;
            this.btnDrukuj.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.btnDrukuj.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnDrukuj.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDrukuj.Image = global::DanePobrane.Properties.Resources.printer_32;
            this.btnDrukuj.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnDrukuj.Location = new System.Drawing.Point(0, 0);
            this.btnDrukuj.Name = "btnDrukuj";
            this.btnDrukuj.Size = new System.Drawing.Size(76, 70);
            this.btnDrukuj.TabIndex = 31;
            this.btnDrukuj.Text = "Drukuj";
            this.btnDrukuj.Click += new System.EventHandler(this.btnDrukuj_Click);
            // 
            // btnWyjdz
            // 
            this.btnWyjdz.Appearance.Options.UseTextOptions = true;
            this.btnWyjdz.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.btnWyjdz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWyjdz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnWyjdz.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnWyjdz.Image = global::DanePobrane.Properties.Resources.door_32;
            this.btnWyjdz.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnWyjdz.Location = new System.Drawing.Point(704, 0);
            this.btnWyjdz.Name = "btnWyjdz";
            this.btnWyjdz.Size = new System.Drawing.Size(80, 70);
            this.btnWyjdz.TabIndex = 29;
            this.btnWyjdz.Text = "Wyjdź";
            this.btnWyjdz.Click += new System.EventHandler(this.btnWyjdz_Click);
            // 
            // FrmPrzegladarka
            // 
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.spSplitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPrzegladarka";
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.rbDane.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSplitContainer1)).EndInit();
            this.spSplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Kontrolki.rbRichTextBox rbDane;
        private Kontrolki.SpSplitContainer spSplitContainer1;
        protected Kontrolki.BtnButton btnWyjdz;
        protected Kontrolki.BtnButton btnDrukuj;
        public Kontrolki.BtnButton btnZapisz;
        protected Kontrolki.BtnButton btnWyslij;
    }
}
