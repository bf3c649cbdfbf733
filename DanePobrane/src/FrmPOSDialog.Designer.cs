namespace DanePobrane
{
    partial class FrmPOSDialog
    {
        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">Prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda niezbędna do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lOpisKontrolki = new Kontrolki.LLabel();
            this.btnOdpowiedz1 = new Kontrolki.BtnButton();
            this.btnOdpowiedz2 = new Kontrolki.BtnButton();
            this.btnOdpowiedz4 = new Kontrolki.BtnButton();
            this.btnOdpowiedz3 = new Kontrolki.BtnButton();
            this.btnOdpowiedz6 = new Kontrolki.BtnButton();
            this.btnOdpowiedz5 = new Kontrolki.BtnButton();
            this.btnFocus = new Kontrolki.BtnButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnOdpowiedz7 = new Kontrolki.BtnButton();
            this.btnOdpowiedz8 = new Kontrolki.BtnButton();
            this.pbxGrafika = new System.Windows.Forms.PictureBox();
            this.lExit = new Kontrolki.LLabel();
            this.ZegarGaszeniaNaEnter = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbxGrafika)).BeginInit();
            this.SuspendLayout();
            // 
            // lOpisKontrolki
            // 
            this.lOpisKontrolki.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lOpisKontrolki.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lOpisKontrolki.Appearance.Options.UseBackColor = true;
            this.lOpisKontrolki.Appearance.Options.UseFont = true;
            this.lOpisKontrolki.Appearance.Options.UseTextOptions = true;
            this.lOpisKontrolki.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lOpisKontrolki.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lOpisKontrolki.Dock = System.Windows.Forms.DockStyle.None;
            this.lOpisKontrolki.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lOpisKontrolki.Location = new System.Drawing.Point(79, 10);
            this.lOpisKontrolki.Name = "lOpisKontrolki";
            this.lOpisKontrolki.Size = new System.Drawing.Size(387, 100);
            this.lOpisKontrolki.TabIndex = 0;
            this.lOpisKontrolki.Text = "lLabel1";
            // 
            // btnOdpowiedz1
            // 
            this.btnOdpowiedz1.AllowFocus = false;
            this.btnOdpowiedz1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOdpowiedz1.Appearance.Options.UseFont = true;
            this.btnOdpowiedz1.Appearance.Options.UseTextOptions = true;
            this.btnOdpowiedz1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdpowiedz1.Dock = System.Windows.Forms.DockStyle.None;
            this.btnOdpowiedz1.Location = new System.Drawing.Point(33, 130);
            this.btnOdpowiedz1.MinimumSize = new System.Drawing.Size(60, 60);
            this.btnOdpowiedz1.Name = "btnOdpowiedz1";
            this.btnOdpowiedz1.Size = new System.Drawing.Size(200, 100);
            this.btnOdpowiedz1.TabIndex = 1;
            this.btnOdpowiedz1.Text = "btnOdpowiedz1";
            this.btnOdpowiedz1.Visible = false;
            this.btnOdpowiedz1.Click += new System.EventHandler(this.btnOdpowiedz1_Click);
            // 
            // btnOdpowiedz2
            // 
            this.btnOdpowiedz2.AllowFocus = false;
            this.btnOdpowiedz2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOdpowiedz2.Appearance.Options.UseFont = true;
            this.btnOdpowiedz2.Appearance.Options.UseTextOptions = true;
            this.btnOdpowiedz2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdpowiedz2.Dock = System.Windows.Forms.DockStyle.None;
            this.btnOdpowiedz2.Location = new System.Drawing.Point(267, 130);
            this.btnOdpowiedz2.MinimumSize = new System.Drawing.Size(60, 60);
            this.btnOdpowiedz2.Name = "btnOdpowiedz2";
            this.btnOdpowiedz2.Size = new System.Drawing.Size(200, 100);
            this.btnOdpowiedz2.TabIndex = 2;
            this.btnOdpowiedz2.Text = "btnOdpowiedz2";
            this.btnOdpowiedz2.Visible = false;
            this.btnOdpowiedz2.Click += new System.EventHandler(this.btnOdpowiedz2_Click);
            // 
            // btnOdpowiedz4
            // 
            this.btnOdpowiedz4.AllowFocus = false;
            this.btnOdpowiedz4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOdpowiedz4.Appearance.Options.UseFont = true;
            this.btnOdpowiedz4.Appearance.Options.UseTextOptions = true;
            this.btnOdpowiedz4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdpowiedz4.Dock = System.Windows.Forms.DockStyle.None;
            this.btnOdpowiedz4.Location = new System.Drawing.Point(266, 250);
            this.btnOdpowiedz4.MinimumSize = new System.Drawing.Size(60, 60);
            this.btnOdpowiedz4.Name = "btnOdpowiedz4";
            this.btnOdpowiedz4.Size = new System.Drawing.Size(200, 100);
            this.btnOdpowiedz4.TabIndex = 4;
            this.btnOdpowiedz4.Text = "btnOdpowiedz4";
            this.btnOdpowiedz4.Visible = false;
            this.btnOdpowiedz4.Click += new System.EventHandler(this.btnOdpowiedz4_Click);
            // 
            // btnOdpowiedz3
            // 
            this.btnOdpowiedz3.AllowFocus = false;
            this.btnOdpowiedz3.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOdpowiedz3.Appearance.Options.UseFont = true;
            this.btnOdpowiedz3.Appearance.Options.UseTextOptions = true;
            this.btnOdpowiedz3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdpowiedz3.Dock = System.Windows.Forms.DockStyle.None;
            this.btnOdpowiedz3.Location = new System.Drawing.Point(33, 250);
            this.btnOdpowiedz3.MinimumSize = new System.Drawing.Size(60, 60);
            this.btnOdpowiedz3.Name = "btnOdpowiedz3";
            this.btnOdpowiedz3.Size = new System.Drawing.Size(200, 100);
            this.btnOdpowiedz3.TabIndex = 3;
            this.btnOdpowiedz3.Text = "btnOdpowiedz3";
            this.btnOdpowiedz3.Visible = false;
            this.btnOdpowiedz3.Click += new System.EventHandler(this.btnOdpowiedz3_Click);
            // 
            // btnOdpowiedz6
            // 
            this.btnOdpowiedz6.AllowFocus = false;
            this.btnOdpowiedz6.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOdpowiedz6.Appearance.Options.UseFont = true;
            this.btnOdpowiedz6.Appearance.Options.UseTextOptions = true;
            this.btnOdpowiedz6.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdpowiedz6.Dock = System.Windows.Forms.DockStyle.None;
            this.btnOdpowiedz6.Location = new System.Drawing.Point(266, 370);
            this.btnOdpowiedz6.MinimumSize = new System.Drawing.Size(60, 60);
            this.btnOdpowiedz6.Name = "btnOdpowiedz6";
            this.btnOdpowiedz6.Size = new System.Drawing.Size(200, 100);
            this.btnOdpowiedz6.TabIndex = 8;
            this.btnOdpowiedz6.Text = "btnOdpowiedz6";
            this.btnOdpowiedz6.Visible = false;
            this.btnOdpowiedz6.Click += new System.EventHandler(this.btnOdpowiedz6_Click);
            // 
            // btnOdpowiedz5
            // 
            this.btnOdpowiedz5.AllowFocus = false;
            this.btnOdpowiedz5.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOdpowiedz5.Appearance.Options.UseFont = true;
            this.btnOdpowiedz5.Appearance.Options.UseTextOptions = true;
            this.btnOdpowiedz5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdpowiedz5.Dock = System.Windows.Forms.DockStyle.None;
            this.btnOdpowiedz5.Location = new System.Drawing.Point(33, 370);
            this.btnOdpowiedz5.MinimumSize = new System.Drawing.Size(60, 60);
            this.btnOdpowiedz5.Name = "btnOdpowiedz5";
            this.btnOdpowiedz5.Size = new System.Drawing.Size(200, 100);
            this.btnOdpowiedz5.TabIndex = 7;
            this.btnOdpowiedz5.Text = "btnOdpowiedz5";
            this.btnOdpowiedz5.Visible = false;
            this.btnOdpowiedz5.Click += new System.EventHandler(this.btnOdpowiedz5_Click);
            // 
            // btnFocus
            // 
            this.btnFocus.Dock = System.Windows.Forms.DockStyle.None;
            this.btnFocus.Location = new System.Drawing.Point(472, 121);
            this.btnFocus.Name = "btnFocus";
            this.btnFocus.Size = new System.Drawing.Size(14, 16);
            this.btnFocus.TabIndex = 9;
            this.btnFocus.Text = "btnButton1";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnOdpowiedz7
            // 
            this.btnOdpowiedz7.AllowFocus = false;
            this.btnOdpowiedz7.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOdpowiedz7.Appearance.Options.UseFont = true;
            this.btnOdpowiedz7.Appearance.Options.UseTextOptions = true;
            this.btnOdpowiedz7.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdpowiedz7.Dock = System.Windows.Forms.DockStyle.None;
            this.btnOdpowiedz7.Location = new System.Drawing.Point(33, 490);
            this.btnOdpowiedz7.MinimumSize = new System.Drawing.Size(60, 60);
            this.btnOdpowiedz7.Name = "btnOdpowiedz7";
            this.btnOdpowiedz7.Size = new System.Drawing.Size(200, 100);
            this.btnOdpowiedz7.TabIndex = 10;
            this.btnOdpowiedz7.Text = "btnOdpowiedz7";
            this.btnOdpowiedz7.Visible = false;
            this.btnOdpowiedz7.Click += new System.EventHandler(this.btnOdpowiedz7_Click);
            // 
            // btnOdpowiedz8
            // 
            this.btnOdpowiedz8.AllowFocus = false;
            this.btnOdpowiedz8.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOdpowiedz8.Appearance.Options.UseFont = true;
            this.btnOdpowiedz8.Appearance.Options.UseTextOptions = true;
            this.btnOdpowiedz8.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdpowiedz8.Dock = System.Windows.Forms.DockStyle.None;
            this.btnOdpowiedz8.Location = new System.Drawing.Point(266, 490);
            this.btnOdpowiedz8.MinimumSize = new System.Drawing.Size(60, 60);
            this.btnOdpowiedz8.Name = "btnOdpowiedz8";
            this.btnOdpowiedz8.Size = new System.Drawing.Size(200, 100);
            this.btnOdpowiedz8.TabIndex = 11;
            this.btnOdpowiedz8.Text = "btnOdpowiedz8";
            this.btnOdpowiedz8.Visible = false;
            this.btnOdpowiedz8.Click += new System.EventHandler(this.btnOdpowiedz8_Click);
            // 
            // pbxGrafika
            // 
            this.pbxGrafika.BackColor = System.Drawing.Color.Transparent;
            this.pbxGrafika.Image = global::DanePobrane.Properties.Resources.stop;
            this.pbxGrafika.Location = new System.Drawing.Point(7, 28);
            this.pbxGrafika.Name = "pbxGrafika";
            this.pbxGrafika.Size = new System.Drawing.Size(60, 60);
            this.pbxGrafika.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxGrafika.TabIndex = 6;
            this.pbxGrafika.TabStop = false;
            // 
            // lExit
            // 
            this.lExit.Appearance.BackColor = System.Drawing.Color.Red;
            this.lExit.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lExit.Appearance.ForeColor = System.Drawing.Color.White;
            this.lExit.Appearance.Options.UseBackColor = true;
            this.lExit.Appearance.Options.UseFont = true;
            this.lExit.Appearance.Options.UseForeColor = true;
            this.lExit.Appearance.Options.UseTextOptions = true;
            this.lExit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lExit.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lExit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lExit.Location = new System.Drawing.Point(436, 1);
            this.lExit.Name = "lExit";
            this.lExit.Size = new System.Drawing.Size(60, 60);
            this.lExit.TabIndex = 12;
            this.lExit.Text = "X";
            this.lExit.Visible = false;
            this.lExit.Click += new System.EventHandler(this.LExit_Click);
            // 
            // ZegarGaszeniaNaEnter
            // 
            this.ZegarGaszeniaNaEnter.Enabled = true;
            this.ZegarGaszeniaNaEnter.Interval = 1000;
            this.ZegarGaszeniaNaEnter.Tick += new System.EventHandler(this.ZegarGaszeniaNaEnter_Tick);
            // 
            // FrmPOSDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(498, 598);
            this.ControlBox = false;
            this.Controls.Add(this.lExit);
            this.Controls.Add(this.btnOdpowiedz8);
            this.Controls.Add(this.btnOdpowiedz7);
            this.Controls.Add(this.btnFocus);
            this.Controls.Add(this.btnOdpowiedz6);
            this.Controls.Add(this.btnOdpowiedz5);
            this.Controls.Add(this.pbxGrafika);
            this.Controls.Add(this.btnOdpowiedz4);
            this.Controls.Add(this.btnOdpowiedz3);
            this.Controls.Add(this.btnOdpowiedz2);
            this.Controls.Add(this.btnOdpowiedz1);
            this.Controls.Add(this.lOpisKontrolki);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmPOSDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmPOSDialog_Load);
            this.Shown += new System.EventHandler(this.FrmPOSDialog_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPOSDialog_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pbxGrafika)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        
    }
}
