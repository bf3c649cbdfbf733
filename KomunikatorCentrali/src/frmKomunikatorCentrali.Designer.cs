namespace KomunikatorCentrali
{
	partial class frmKomunikatorCentrali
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKomunikatorCentrali));
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.btnUstawBudzik = new System.Windows.Forms.Button();
			this.numTelefon = new System.Windows.Forms.NumericUpDown();
			this.btnZablokuj = new System.Windows.Forms.Button();
			this.btnOdblokuj = new System.Windows.Forms.Button();
			this.btnWylaczBudzik = new System.Windows.Forms.Button();
			this.dtBudzenie = new System.Windows.Forms.DateTimePicker();
			this.btnStatus = new System.Windows.Forms.Button();
			this.rtbMain = new System.Windows.Forms.RichTextBox();
			this.btnCzyscLog = new System.Windows.Forms.Button();
			this.btnOdczytRozmow = new System.Windows.Forms.Button();
			this.tbKod = new System.Windows.Forms.TextBox();
			this.btnZamknij = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.tlpMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numTelefon)).BeginInit();
			this.SuspendLayout();
			// 
			// tlpMain
			// 
			this.tlpMain.ColumnCount = 4;
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.Controls.Add(this.btnUstawBudzik, 1, 2);
			this.tlpMain.Controls.Add(this.numTelefon, 0, 1);
			this.tlpMain.Controls.Add(this.btnZablokuj, 0, 2);
			this.tlpMain.Controls.Add(this.btnOdblokuj, 0, 3);
			this.tlpMain.Controls.Add(this.btnWylaczBudzik, 1, 3);
			this.tlpMain.Controls.Add(this.dtBudzenie, 1, 1);
			this.tlpMain.Controls.Add(this.btnStatus, 2, 2);
			this.tlpMain.Controls.Add(this.rtbMain, 0, 0);
			this.tlpMain.Controls.Add(this.btnCzyscLog, 3, 1);
			this.tlpMain.Controls.Add(this.btnOdczytRozmow, 2, 3);
			this.tlpMain.Controls.Add(this.tbKod, 3, 2);
			this.tlpMain.Controls.Add(this.btnZamknij, 3, 3);
			this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpMain.Location = new System.Drawing.Point(0, 0);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.RowCount = 4;
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpMain.Size = new System.Drawing.Size(435, 273);
			this.tlpMain.TabIndex = 0;
			// 
			// btnUstawBudzik
			// 
			this.btnUstawBudzik.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUstawBudzik.Location = new System.Drawing.Point(123, 216);
			this.btnUstawBudzik.Name = "btnUstawBudzik";
			this.btnUstawBudzik.Size = new System.Drawing.Size(114, 24);
			this.btnUstawBudzik.TabIndex = 2;
			this.btnUstawBudzik.Text = "Ustaw budzik";
			this.btnUstawBudzik.UseVisualStyleBackColor = true;
			this.btnUstawBudzik.Click += new System.EventHandler(this.btnUstawBudzik_Click);
			// 
			// numTelefon
			// 
			this.numTelefon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.numTelefon.Location = new System.Drawing.Point(3, 186);
			this.numTelefon.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numTelefon.Name = "numTelefon";
			this.numTelefon.Size = new System.Drawing.Size(114, 20);
			this.numTelefon.TabIndex = 7;
			// 
			// btnZablokuj
			// 
			this.btnZablokuj.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.btnZablokuj.Location = new System.Drawing.Point(3, 216);
			this.btnZablokuj.Name = "btnZablokuj";
			this.btnZablokuj.Size = new System.Drawing.Size(114, 24);
			this.btnZablokuj.TabIndex = 0;
			this.btnZablokuj.Text = "Zablokuj telefon";
			this.btnZablokuj.UseVisualStyleBackColor = true;
			this.btnZablokuj.Click += new System.EventHandler(this.btnZablokuj_Click);
			// 
			// btnOdblokuj
			// 
			this.btnOdblokuj.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOdblokuj.Location = new System.Drawing.Point(3, 246);
			this.btnOdblokuj.Name = "btnOdblokuj";
			this.btnOdblokuj.Size = new System.Drawing.Size(114, 24);
			this.btnOdblokuj.TabIndex = 1;
			this.btnOdblokuj.Text = "Odblokuj telefon";
			this.btnOdblokuj.UseVisualStyleBackColor = true;
			this.btnOdblokuj.Click += new System.EventHandler(this.btnOdblokuj_Click);
			// 
			// btnWylaczBudzik
			// 
			this.btnWylaczBudzik.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.btnWylaczBudzik.Location = new System.Drawing.Point(123, 246);
			this.btnWylaczBudzik.Name = "btnWylaczBudzik";
			this.btnWylaczBudzik.Size = new System.Drawing.Size(114, 24);
			this.btnWylaczBudzik.TabIndex = 3;
			this.btnWylaczBudzik.Text = "Wyłącz budzik";
			this.btnWylaczBudzik.UseVisualStyleBackColor = true;
			this.btnWylaczBudzik.Click += new System.EventHandler(this.btnWylaczBudzik_Click);
			// 
			// dtBudzenie
			// 
			this.dtBudzenie.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dtBudzenie.CustomFormat = "yyyy-MM-dd HH-mm";
			this.dtBudzenie.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtBudzenie.Location = new System.Drawing.Point(123, 186);
			this.dtBudzenie.Name = "dtBudzenie";
			this.dtBudzenie.Size = new System.Drawing.Size(114, 20);
			this.dtBudzenie.TabIndex = 9;
			// 
			// btnStatus
			// 
			this.btnStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.btnStatus.Location = new System.Drawing.Point(243, 216);
			this.btnStatus.Name = "btnStatus";
			this.btnStatus.Size = new System.Drawing.Size(114, 24);
			this.btnStatus.TabIndex = 10;
			this.btnStatus.Text = "Status pokoju";
			this.btnStatus.UseVisualStyleBackColor = true;
			this.btnStatus.Click += new System.EventHandler(this.btnStatus_Click);
			// 
			// rtbMain
			// 
			this.rtbMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tlpMain.SetColumnSpan(this.rtbMain, 4);
			this.rtbMain.Location = new System.Drawing.Point(3, 3);
			this.rtbMain.Name = "rtbMain";
			this.rtbMain.Size = new System.Drawing.Size(429, 177);
			this.rtbMain.TabIndex = 11;
			this.rtbMain.Text = "";
			// 
			// btnCzyscLog
			// 
			this.btnCzyscLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCzyscLog.Location = new System.Drawing.Point(363, 186);
			this.btnCzyscLog.Name = "btnCzyscLog";
			this.btnCzyscLog.Size = new System.Drawing.Size(69, 24);
			this.btnCzyscLog.TabIndex = 12;
			this.btnCzyscLog.Text = "Czyść log";
			this.btnCzyscLog.UseVisualStyleBackColor = true;
			this.btnCzyscLog.Click += new System.EventHandler(this.btnCzyscLog_Click);
			// 
			// btnOdczytRozmow
			// 
			this.btnOdczytRozmow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOdczytRozmow.Location = new System.Drawing.Point(243, 246);
			this.btnOdczytRozmow.Name = "btnOdczytRozmow";
			this.btnOdczytRozmow.Size = new System.Drawing.Size(114, 24);
			this.btnOdczytRozmow.TabIndex = 13;
			this.btnOdczytRozmow.Text = "Odczyt rozmów";
			this.btnOdczytRozmow.UseVisualStyleBackColor = true;
			this.btnOdczytRozmow.Click += new System.EventHandler(this.btnOdczytRozmow_Click);
			// 
			// tbKod
			// 
			this.tbKod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tbKod.Location = new System.Drawing.Point(363, 216);
			this.tbKod.Name = "tbKod";
			this.tbKod.Size = new System.Drawing.Size(69, 20);
			this.tbKod.TabIndex = 14;
			// 
			// btnZamknij
			// 
			this.btnZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.btnZamknij.Location = new System.Drawing.Point(363, 246);
			this.btnZamknij.Name = "btnZamknij";
			this.btnZamknij.Size = new System.Drawing.Size(69, 24);
			this.btnZamknij.TabIndex = 15;
			this.btnZamknij.Text = "Zamknij";
			this.btnZamknij.UseVisualStyleBackColor = true;
			this.btnZamknij.Click += new System.EventHandler(this.btnZamknij_Click);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// frmKomunikatorCentrali
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(435, 273);
			this.Controls.Add(this.tlpMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmKomunikatorCentrali";
			this.ShowInTaskbar = false;
			this.Text = "Komunikator central";
			this.Load += new System.EventHandler(this.frmKomunikatorCentrali_Load);
			this.Leave += new System.EventHandler(this.frmKomunikatorCentrali_Leave);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmKomunikatorCentrali_FormClosing);
			this.tlpMain.ResumeLayout(false);
			this.tlpMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numTelefon)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tlpMain;
		private System.Windows.Forms.Button btnOdblokuj;
		private System.Windows.Forms.Button btnUstawBudzik;
		private System.Windows.Forms.Button btnZablokuj;
		private System.Windows.Forms.Button btnWylaczBudzik;
		private System.Windows.Forms.NumericUpDown numTelefon;
		private System.Windows.Forms.DateTimePicker dtBudzenie;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Button btnStatus;
		private System.Windows.Forms.RichTextBox rtbMain;
		private System.Windows.Forms.Button btnCzyscLog;
		private System.Windows.Forms.Button btnOdczytRozmow;
		private System.Windows.Forms.TextBox tbKod;
		private System.Windows.Forms.Button btnZamknij;
	}
}
