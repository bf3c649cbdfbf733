namespace DanePobrane
{
    partial class FrmPOSLicencjaLite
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
            this.tlpTableLayoutPanel1 = new Kontrolki.TlpTableLayoutPanel();
            this.lOpis1 = new Kontrolki.LLabel();
            this.lNrUnikatowy = new Kontrolki.LLabel();
            this.lOpis2 = new Kontrolki.LLabel();
            this.tbNrUnikatowy = new Kontrolki.TbTextBox();
            this.lKluczLicencji = new Kontrolki.LLabel();
            this.tbKluczLicencji = new Kontrolki.TbTextBoxPOS();
            this.btnZatwierdz = new Kontrolki.BtnButton();
            this.btnAnuluj = new Kontrolki.BtnButton();
            this.tlpTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbNrUnikatowy.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpTableLayoutPanel1
            // 
            this.tlpTableLayoutPanel1.ColumnCount = 5;
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tlpTableLayoutPanel1.Controls.Add(this.lOpis1, 1, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.lNrUnikatowy, 1, 2);
            this.tlpTableLayoutPanel1.Controls.Add(this.lOpis2, 1, 4);
            this.tlpTableLayoutPanel1.Controls.Add(this.tbNrUnikatowy, 1, 3);
            this.tlpTableLayoutPanel1.Controls.Add(this.lKluczLicencji, 1, 5);
            this.tlpTableLayoutPanel1.Controls.Add(this.tbKluczLicencji, 1, 6);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnZatwierdz, 1, 8);
            this.tlpTableLayoutPanel1.Controls.Add(this.btnAnuluj, 2, 8);
            this.tlpTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tlpTableLayoutPanel1.Name = "tlpTableLayoutPanel1";
            this.tlpTableLayoutPanel1.RowCount = 9;
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpTableLayoutPanel1.Size = new System.Drawing.Size(1014, 730);
            this.tlpTableLayoutPanel1.TabIndex = 0;
            // 
            // lOpis1
            // 
            this.lOpis1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lOpis1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lOpis1.Appearance.Options.UseFont = true;
            this.lOpis1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.lOpis1, 3);
            this.lOpis1.Location = new System.Drawing.Point(53, 76);
            this.lOpis1.Name = "lOpis1";
            this.lOpis1.Size = new System.Drawing.Size(906, 67);
            this.lOpis1.TabIndex = 2;
            this.lOpis1.Text = "Numer unikatowy drukarki należy podać telefonicznie lub wysłać mailem do sprzedawc" +
                "y programu.";
            // 
            // lNrUnikatowy
            // 
            this.lNrUnikatowy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lNrUnikatowy.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lNrUnikatowy.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.lNrUnikatowy, 3);
            this.lNrUnikatowy.Location = new System.Drawing.Point(53, 163);
            this.lNrUnikatowy.Name = "lNrUnikatowy";
            this.lNrUnikatowy.Size = new System.Drawing.Size(199, 16);
            this.lNrUnikatowy.TabIndex = 0;
            this.lNrUnikatowy.Text = "Nr unikatowy drukarki fiskalnej";
            // 
            // lOpis2
            // 
            this.lOpis2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lOpis2.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.lOpis2, 3);
            this.lOpis2.Location = new System.Drawing.Point(53, 258);
            this.lOpis2.Name = "lOpis2";
            this.lOpis2.Size = new System.Drawing.Size(360, 13);
            this.lOpis2.TabIndex = 3;
            this.lOpis2.Text = "Otrzymany w odpowiedzi kod należy wprowadzić w pole poniżej.";
            // 
            // tbNrUnikatowy
            // 
            this.tbNrUnikatowy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpTableLayoutPanel1.SetColumnSpan(this.tbNrUnikatowy, 2);
            this.tbNrUnikatowy.CzyAkceptujeWartoscNull = true;
            this.tbNrUnikatowy.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbNrUnikatowy.Enabled = false;
            this.tbNrUnikatowy.EnterMoveNextControl = true;
            this.tbNrUnikatowy.KontrolkaEtykiety = null;
            this.tbNrUnikatowy.Location = new System.Drawing.Point(53, 185);
            this.tbNrUnikatowy.Name = "tbNrUnikatowy";
            this.tbNrUnikatowy.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tbNrUnikatowy.Properties.Appearance.Options.UseFont = true;
            this.tbNrUnikatowy.Size = new System.Drawing.Size(450, 23);
            this.tbNrUnikatowy.TabIndex = 1;
            // 
            // lKluczLicencji
            // 
            this.lKluczLicencji.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lKluczLicencji.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lKluczLicencji.Appearance.Options.UseFont = true;
            this.tlpTableLayoutPanel1.SetColumnSpan(this.lKluczLicencji, 3);
            this.lKluczLicencji.Location = new System.Drawing.Point(53, 308);
            this.lKluczLicencji.Name = "lKluczLicencji";
            this.lKluczLicencji.Size = new System.Drawing.Size(80, 16);
            this.lKluczLicencji.TabIndex = 19;
            this.lKluczLicencji.Text = "Klucz licencji";
            // 
            // tbKluczLicencji
            // 
            this.tbKluczLicencji._BtnWidth = 0;
            this.tbKluczLicencji.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpTableLayoutPanel1.SetColumnSpan(this.tbKluczLicencji, 2);
            this.tbKluczLicencji.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tbKluczLicencji.HAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.tbKluczLicencji.Location = new System.Drawing.Point(53, 330);
            this.tbKluczLicencji.Name = "tbKluczLicencji";
            this.tbKluczLicencji.Size = new System.Drawing.Size(450, 52);
            this.tbKluczLicencji.TabIndex = 4;
            this.tbKluczLicencji.Text_Control = "";
            // 
            // btnZatwierdz
            // 
            this.btnZatwierdz.AllowFocus = false;
            this.btnZatwierdz.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnZatwierdz.Appearance.Options.UseFont = true;
            this.btnZatwierdz.Appearance.Options.UseTextOptions = true;
            this.btnZatwierdz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnZatwierdz.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnZatwierdz.Location = new System.Drawing.Point(51, 583);
            this.btnZatwierdz.Margin = new System.Windows.Forms.Padding(1);
            this.btnZatwierdz.MinimumSize = new System.Drawing.Size(30, 30);
            this.btnZatwierdz.Name = "btnZatwierdz";
            this.btnZatwierdz.Size = new System.Drawing.Size(120, 100);
            this.btnZatwierdz.TabIndex = 18;
            this.btnZatwierdz.Text = "Zatwierdź";
            this.btnZatwierdz.Click += new System.EventHandler(this.btnZatwierdz_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.AllowFocus = false;
            this.btnAnuluj.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnAnuluj.Appearance.Options.UseFont = true;
            this.btnAnuluj.Appearance.Options.UseTextOptions = true;
            this.btnAnuluj.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAnuluj.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAnuluj.Location = new System.Drawing.Point(284, 583);
            this.btnAnuluj.Margin = new System.Windows.Forms.Padding(1);
            this.btnAnuluj.MinimumSize = new System.Drawing.Size(30, 30);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(120, 100);
            this.btnAnuluj.TabIndex = 20;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // FrmPOSLicencjaLite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 730);
            this.Controls.Add(this.tlpTableLayoutPanel1);
            this.Name = "FrmPOSLicencjaLite";
            this.Text = "FrmPOSLicencjaLite";
            this.TopMost = true;
            this.tlpTableLayoutPanel1.ResumeLayout(false);
            this.tlpTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbNrUnikatowy.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Kontrolki.TlpTableLayoutPanel tlpTableLayoutPanel1;
        private Kontrolki.LLabel lNrUnikatowy;
        private Kontrolki.TbTextBox tbNrUnikatowy;
        private Kontrolki.LLabel lOpis1;
        private Kontrolki.LLabel lOpis2;
        private Kontrolki.TbTextBoxPOS tbKluczLicencji;
        private Kontrolki.BtnButton btnZatwierdz;
        private Kontrolki.LLabel lKluczLicencji;
        private Kontrolki.BtnButton btnAnuluj;
    }
}
