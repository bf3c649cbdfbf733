namespace Bramki.Controls
{
	partial class ChangeConfigurationControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblControllerPort = new Kontrolki.LLabel();
			this.lblFactoryPort = new Kontrolki.LLabel();
			this.lblAddressIP = new Kontrolki.LLabel();
			this.txtIpAddress = new Kontrolki.TbTextBox();
			this.chkFactoryIPAddress = new Kontrolki.ChCheckBox();
			this.lblControllerName = new Kontrolki.LLabel();
			this.lblWarningInfo = new Kontrolki.LLabel();
			this.lblControllerIpAddress = new Kontrolki.LLabel();
			this.txtPort = new Kontrolki.TbTextBox();
			this.lblControllerPortInfo = new Kontrolki.LLabel();
			this.gbxSelectedController = new Kontrolki.GbGroupBox();
			this.lblControllerIpAddressInfo = new Kontrolki.LLabel();
			this.lblControllerNameInfo = new Kontrolki.LLabel();
			this.btnSave = new Kontrolki.BtnButton();
			this.btnClose = new Kontrolki.BtnButton();
			this.chkConfirmChangeConfiguration = new Kontrolki.ChCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.txtIpAddress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkFactoryIPAddress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPort.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbxSelectedController)).BeginInit();
			this.gbxSelectedController.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkConfirmChangeConfiguration.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblControllerPort
			// 
			this.lblControllerPort.Location = new System.Drawing.Point(79, 82);
			this.lblControllerPort.Name = "lblControllerPort";
			this.lblControllerPort.Size = new System.Drawing.Size(8, 13);
			this.lblControllerPort.TabIndex = 5;
			this.lblControllerPort.Text = "\"\"";
			// 
			// lblFactoryPort
			// 
			this.lblFactoryPort.Location = new System.Drawing.Point(166, 217);
			this.lblFactoryPort.Name = "lblFactoryPort";
			this.lblFactoryPort.Size = new System.Drawing.Size(24, 13);
			this.lblFactoryPort.TabIndex = 16;
			this.lblFactoryPort.Text = "Port:";
			// 
			// lblAddressIP
			// 
			this.lblAddressIP.Location = new System.Drawing.Point(3, 217);
			this.lblAddressIP.Name = "lblAddressIP";
			this.lblAddressIP.Size = new System.Drawing.Size(45, 13);
			this.lblAddressIP.TabIndex = 14;
			this.lblAddressIP.Text = "Adres IP:";
			// 
			// txtIpAddress
			// 
			this.txtIpAddress.CzyAkceptujeWartoscNull = true;
			this.txtIpAddress.CzyDomyslniePrzechodzicNaEnter = true;
			this.txtIpAddress.EditValue = "192.168.0.52";
			this.txtIpAddress.Enabled = false;
			this.txtIpAddress.EnterMoveNextControl = true;
			this.txtIpAddress.KontrolkaEtykiety = null;
			this.txtIpAddress.Location = new System.Drawing.Point(54, 214);
			this.txtIpAddress.Name = "txtIpAddress";
			this.txtIpAddress.Size = new System.Drawing.Size(96, 20);
			this.txtIpAddress.TabIndex = 15;
			// 
			// chkFactoryIPAddress
			// 
			this.chkFactoryIPAddress.CzyAkceptujeWartoscNull = true;
			this.chkFactoryIPAddress.EditValue = true;
			this.chkFactoryIPAddress.Enabled = false;
			this.chkFactoryIPAddress.EnterMoveNextControl = true;
			this.chkFactoryIPAddress.KontrolkaEtykiety = null;
			this.chkFactoryIPAddress.Location = new System.Drawing.Point(1, 189);
			this.chkFactoryIPAddress.Name = "chkFactoryIPAddress";
			this.chkFactoryIPAddress.Properties.Caption = "Użyj fabrycznego adresu IP dla wybranego kontrolera";
			this.chkFactoryIPAddress.Size = new System.Drawing.Size(298, 19);
			this.chkFactoryIPAddress.TabIndex = 13;
			this.chkFactoryIPAddress.CheckedChanged += new System.EventHandler(this.HandlerChangeFactoryIpAddressClick);
			// 
			// lblControllerName
			// 
			this.lblControllerName.Location = new System.Drawing.Point(79, 34);
			this.lblControllerName.Name = "lblControllerName";
			this.lblControllerName.Size = new System.Drawing.Size(8, 13);
			this.lblControllerName.TabIndex = 1;
			this.lblControllerName.Text = "\"\"";
			// 
			// lblWarningInfo
			// 
			this.lblWarningInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblWarningInfo.Appearance.Options.UseFont = true;
			this.lblWarningInfo.Location = new System.Drawing.Point(3, 3);
			this.lblWarningInfo.Name = "lblWarningInfo";
			this.lblWarningInfo.Size = new System.Drawing.Size(525, 26);
			this.lblWarningInfo.TabIndex = 10;
			this.lblWarningInfo.Text = "Uwaga !!! Próbujesz zmienić adres IP kontrolera bramki. Jeżeli Twoi klienci aktualnie\r\nkorzystają z obsługi bramek ta zmiana może doprowadzić do poważnych błedów w systemie.";
			// 
			// lblControllerIpAddress
			// 
			this.lblControllerIpAddress.Location = new System.Drawing.Point(79, 58);
			this.lblControllerIpAddress.Name = "lblControllerIpAddress";
			this.lblControllerIpAddress.Size = new System.Drawing.Size(8, 13);
			this.lblControllerIpAddress.TabIndex = 3;
			this.lblControllerIpAddress.Text = "\"\"";
			// 
			// txtPort
			// 
			this.txtPort.CzyAkceptujeWartoscNull = true;
			this.txtPort.CzyDomyslniePrzechodzicNaEnter = true;
			this.txtPort.EditValue = "3417";
			this.txtPort.Enabled = false;
			this.txtPort.EnterMoveNextControl = true;
			this.txtPort.KontrolkaEtykiety = null;
			this.txtPort.Location = new System.Drawing.Point(196, 214);
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(47, 20);
			this.txtPort.TabIndex = 17;
			// 
			// lblControllerPortInfo
			// 
			this.lblControllerPortInfo.Location = new System.Drawing.Point(17, 82);
			this.lblControllerPortInfo.Name = "lblControllerPortInfo";
			this.lblControllerPortInfo.Size = new System.Drawing.Size(24, 13);
			this.lblControllerPortInfo.TabIndex = 4;
			this.lblControllerPortInfo.Text = "Port:";
			// 
			// gbxSelectedController
			// 
			this.gbxSelectedController.Controls.Add(this.lblControllerPort);
			this.gbxSelectedController.Controls.Add(this.lblControllerName);
			this.gbxSelectedController.Controls.Add(this.lblControllerIpAddress);
			this.gbxSelectedController.Controls.Add(this.lblControllerPortInfo);
			this.gbxSelectedController.Controls.Add(this.lblControllerIpAddressInfo);
			this.gbxSelectedController.Controls.Add(this.lblControllerNameInfo);
			this.gbxSelectedController.Location = new System.Drawing.Point(3, 78);
			this.gbxSelectedController.Name = "gbxSelectedController";
			this.gbxSelectedController.Size = new System.Drawing.Size(540, 105);
			this.gbxSelectedController.TabIndex = 12;
			this.gbxSelectedController.Text = "Dane wybranego kontrolera";
			// 
			// lblControllerIpAddressInfo
			// 
			this.lblControllerIpAddressInfo.Location = new System.Drawing.Point(17, 58);
			this.lblControllerIpAddressInfo.Name = "lblControllerIpAddressInfo";
			this.lblControllerIpAddressInfo.Size = new System.Drawing.Size(45, 13);
			this.lblControllerIpAddressInfo.TabIndex = 2;
			this.lblControllerIpAddressInfo.Text = "Adres IP:";
			// 
			// lblControllerNameInfo
			// 
			this.lblControllerNameInfo.Location = new System.Drawing.Point(17, 34);
			this.lblControllerNameInfo.Name = "lblControllerNameInfo";
			this.lblControllerNameInfo.Size = new System.Drawing.Size(36, 13);
			this.lblControllerNameInfo.TabIndex = 0;
			this.lblControllerNameInfo.Text = "Nazwa:";
			// 
			// btnSave
			// 
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(389, 239);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 18;
			this.btnSave.Text = "Zapisz";
			this.btnSave.Click += new System.EventHandler(this.HandlerSaveConfigurationClick);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(470, 239);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 19;
			this.btnClose.Text = "Anuluj";
			this.btnClose.Click += new System.EventHandler(this.HandlerCancelButtonClick);
			// 
			// chkConfirmChangeConfiguration
			// 
			this.chkConfirmChangeConfiguration.CzyAkceptujeWartoscNull = true;
			this.chkConfirmChangeConfiguration.EnterMoveNextControl = true;
			this.chkConfirmChangeConfiguration.KontrolkaEtykiety = null;
			this.chkConfirmChangeConfiguration.Location = new System.Drawing.Point(1, 53);
			this.chkConfirmChangeConfiguration.Name = "chkConfirmChangeConfiguration";
			this.chkConfirmChangeConfiguration.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.chkConfirmChangeConfiguration.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
			this.chkConfirmChangeConfiguration.Properties.Appearance.Options.UseFont = true;
			this.chkConfirmChangeConfiguration.Properties.Appearance.Options.UseForeColor = true;
			this.chkConfirmChangeConfiguration.Properties.Caption = "Czy na pewno chcesz zmienić adres IP wybranego kontrolera bramki ?";
			this.chkConfirmChangeConfiguration.Size = new System.Drawing.Size(437, 19);
			this.chkConfirmChangeConfiguration.TabIndex = 11;
			this.chkConfirmChangeConfiguration.CheckedChanged += new System.EventHandler(this.HandlerChangeConfigurationSelected);
			// 
			// ChangeConfigurationControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblFactoryPort);
			this.Controls.Add(this.lblAddressIP);
			this.Controls.Add(this.txtIpAddress);
			this.Controls.Add(this.chkFactoryIPAddress);
			this.Controls.Add(this.lblWarningInfo);
			this.Controls.Add(this.txtPort);
			this.Controls.Add(this.gbxSelectedController);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.chkConfirmChangeConfiguration);
			this.Name = "ChangeConfigurationControl";
			this.Size = new System.Drawing.Size(556, 270);
			((System.ComponentModel.ISupportInitialize)(this.txtIpAddress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkFactoryIPAddress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPort.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbxSelectedController)).EndInit();
			this.gbxSelectedController.ResumeLayout(false);
			this.gbxSelectedController.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkConfirmChangeConfiguration.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Kontrolki.LLabel lblControllerPort;
		private Kontrolki.LLabel lblFactoryPort;
		private Kontrolki.LLabel lblAddressIP;
		private Kontrolki.TbTextBox txtIpAddress;
		private Kontrolki.ChCheckBox chkFactoryIPAddress;
		private Kontrolki.LLabel lblControllerName;
		private Kontrolki.LLabel lblWarningInfo;
		private Kontrolki.LLabel lblControllerIpAddress;
		private Kontrolki.TbTextBox txtPort;
		private Kontrolki.LLabel lblControllerPortInfo;
		private Kontrolki.GbGroupBox gbxSelectedController;
		private Kontrolki.LLabel lblControllerIpAddressInfo;
		private Kontrolki.LLabel lblControllerNameInfo;
		private Kontrolki.BtnButton btnSave;
		private Kontrolki.BtnButton btnClose;
		private Kontrolki.ChCheckBox chkConfirmChangeConfiguration;
	}
}
