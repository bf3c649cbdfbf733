namespace Kontrolki
    {
    partial class FrmKlawiatura
        {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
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
            this.tbTekst = new System.Windows.Forms.TextBox();
            this.lNaglowek = new LLabel();
            this.kbKlawiatura1 = new KbKlawiatura();
            this.tlpTableLayoutPanel1 = new TlpTableLayoutPanel();
            this.tlpTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbTekst
            // 
            this.tbTekst.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right));
            this.tbTekst.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tbTekst.Location = new System.Drawing.Point(3, 34);
            this.tbTekst.Name = "tbTekst";
            this.tbTekst.Size = new System.Drawing.Size(797, 27);
            this.tbTekst.TabIndex = 0;
            this.tbTekst.TextChanged += new System.EventHandler(this.tbTekst_Properties_EditValueChanged);
            // 
            // lNaglowek
            // 
            this.lNaglowek.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                   | System.Windows.Forms.AnchorStyles.Left)
                                   | System.Windows.Forms.AnchorStyles.Right));
            this.lNaglowek.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lNaglowek.Appearance.Options.UseFont = true;
            this.lNaglowek.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lNaglowek.Location = new System.Drawing.Point(3, 3);
            this.lNaglowek.Name = "lNaglowek";
            this.lNaglowek.Size = new System.Drawing.Size(797, 25);
            this.lNaglowek.TabIndex = 0;
            // 
            // kbKlawiatura1
            // 
            this.kbKlawiatura1._strZmienRozmiar = "Zmniejsz";
            this.kbKlawiatura1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right));
            this.kbKlawiatura1.BackColor = System.Drawing.Color.Transparent;
            this.kbKlawiatura1.CzyTylkoLiczby = false;
            this.kbKlawiatura1.CzyWidocznyEnter = true;
            this.kbKlawiatura1.CzyWidocznyEsc = true;
            this.kbKlawiatura1.CzyWidocznyTab = false;
            this.kbKlawiatura1.CzyWidocznyZmianaRozmiaru = true;
            this.kbKlawiatura1.KontrolkaAktywna = this.tbTekst;
            this.kbKlawiatura1.Location = new System.Drawing.Point(3, 70);
            this.kbKlawiatura1.Name = "kbKlawiatura1";
            this.kbKlawiatura1.Size = new System.Drawing.Size(797, 382);
            this.kbKlawiatura1.TabIndex = 1;
            this.kbKlawiatura1.TrybKlawiatury = EnumTrybKlawiatury.Normalny;
            this.kbKlawiatura1.Zatwierdz += new System.EventHandler(this.kbKlawiaturaAlfanumeryczna_Zatwierdz);
            this.kbKlawiatura1.WykonajFunkcje += new System.EventHandler(this.kbKlawiatura1_WykonajFunkcje);
            this.kbKlawiatura1.ZmienRozmiar += new System.EventHandler(this.kbKlawiatura1_ZmienRozmiar);
            this.kbKlawiatura1.Anuluj += new System.EventHandler(this.kbKlawiaturaAlfanumeryczna_Anuluj);
            // 
            // tlpTableLayoutPanel1
            // 
            this.tlpTableLayoutPanel1.ColumnCount = 1;
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTableLayoutPanel1.Controls.Add(this.kbKlawiatura1, 0, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.lNaglowek, 0, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.tbTekst, 0, 1);
            this.tlpTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tlpTableLayoutPanel1.Name = "tlpTableLayoutPanel1";
            this.tlpTableLayoutPanel1.RowCount = 3;
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 85F));
            this.tlpTableLayoutPanel1.Size = new System.Drawing.Size(803, 455);
            this.tlpTableLayoutPanel1.TabIndex = 3;
            // 
            // FrmKlawiatura
            // 
            this.ClientSize = new System.Drawing.Size(803, 455);
            this.Controls.Add(this.tlpTableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmKlawiatura";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.FrmKlawiatura_Deactivate);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.FrmKlawiatura_PreviewKeyDown);
            this.tlpTableLayoutPanel1.ResumeLayout(false);
            this.tlpTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TextBox tbTekst;
        private LLabel lNaglowek;
        private KbKlawiatura kbKlawiatura1;
        private TlpTableLayoutPanel tlpTableLayoutPanel1;
        }
}
