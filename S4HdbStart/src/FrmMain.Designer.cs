namespace S4HdbStart
{
    partial class FrmMain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lServer = new System.Windows.Forms.Label();
            this.lUser = new System.Windows.Forms.Label();
            this.lPass = new System.Windows.Forms.Label();
            this.lDatabase = new System.Windows.Forms.Label();
            this.cbServer = new System.Windows.Forms.ComboBox();
            this.tbUser = new System.Windows.Forms.TextBox();
            this.tbPass = new System.Windows.Forms.TextBox();
            this.cbDatabase = new System.Windows.Forms.ComboBox();
            this.btnReloadServer = new System.Windows.Forms.Button();
            this.btnReloadDB = new System.Windows.Forms.Button();
            this.pbxUS = new System.Windows.Forms.PictureBox();
            this.lFolder = new System.Windows.Forms.Label();
            this.tbFolder = new System.Windows.Forms.TextBox();
            this.btnGetFolder = new System.Windows.Forms.Button();
            this.pbxPL = new System.Windows.Forms.PictureBox();
            this.pbxAR = new System.Windows.Forms.PictureBox();
            this.pbxSV = new System.Windows.Forms.PictureBox();
            this.btnDev = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnShowLog = new System.Windows.Forms.Button();
            this.btnBackup = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            this.btnQuery = new System.Windows.Forms.Button();
            this.btnProfiler = new System.Windows.Forms.Button();
            this.btnReadTable = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxUS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxAR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSV)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 16;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.266095F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.266095F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.266095F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.266095F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.266095F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.266095F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.266095F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.266095F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.266095F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.266095F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.266095F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.266095F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.523604F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.180256F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5.836909F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.266095F));
            this.tlpMain.Controls.Add(this.lServer, 1, 2);
            this.tlpMain.Controls.Add(this.lUser, 1, 3);
            this.tlpMain.Controls.Add(this.lPass, 1, 4);
            this.tlpMain.Controls.Add(this.lDatabase, 1, 5);
            this.tlpMain.Controls.Add(this.cbServer, 3, 2);
            this.tlpMain.Controls.Add(this.tbUser, 3, 3);
            this.tlpMain.Controls.Add(this.tbPass, 3, 4);
            this.tlpMain.Controls.Add(this.cbDatabase, 3, 5);
            this.tlpMain.Controls.Add(this.btnReloadServer, 13, 2);
            this.tlpMain.Controls.Add(this.btnReloadDB, 13, 5);
            this.tlpMain.Controls.Add(this.pbxUS, 1, 0);
            this.tlpMain.Controls.Add(this.lFolder, 1, 6);
            this.tlpMain.Controls.Add(this.tbFolder, 3, 6);
            this.tlpMain.Controls.Add(this.btnGetFolder, 13, 6);
            this.tlpMain.Controls.Add(this.pbxPL, 3, 0);
            this.tlpMain.Controls.Add(this.pbxAR, 5, 0);
            this.tlpMain.Controls.Add(this.pbxSV, 7, 0);
            this.tlpMain.Controls.Add(this.btnDev, 0, 2);
            this.tlpMain.Controls.Add(this.btnCreate, 14, 9);
            this.tlpMain.Controls.Add(this.btnUpdate, 12, 9);
            this.tlpMain.Controls.Add(this.btnShowLog, 0, 9);
            this.tlpMain.Controls.Add(this.btnBackup, 8, 9);
            this.tlpMain.Controls.Add(this.btnRestore, 10, 9);
            this.tlpMain.Controls.Add(this.btnQuery, 6, 9);
            this.tlpMain.Controls.Add(this.btnProfiler, 2, 9);
            this.tlpMain.Controls.Add(this.btnReadTable, 4, 9);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 10;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tlpMain.Size = new System.Drawing.Size(632, 453);
            this.tlpMain.TabIndex = 0;
            // 
            // lServer
            // 
            this.lServer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lServer.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lServer, 2);
            this.lServer.Location = new System.Drawing.Point(42, 120);
            this.lServer.Name = "lServer";
            this.lServer.Size = new System.Drawing.Size(72, 28);
            this.lServer.TabIndex = 2;
            this.lServer.Text = "Server";
            this.lServer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lUser
            // 
            this.lUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lUser.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lUser, 2);
            this.lUser.Location = new System.Drawing.Point(42, 148);
            this.lUser.Name = "lUser";
            this.lUser.Size = new System.Drawing.Size(72, 28);
            this.lUser.TabIndex = 3;
            this.lUser.Text = "User";
            this.lUser.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lPass
            // 
            this.lPass.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lPass.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lPass, 2);
            this.lPass.Location = new System.Drawing.Point(42, 176);
            this.lPass.Name = "lPass";
            this.lPass.Size = new System.Drawing.Size(72, 28);
            this.lPass.TabIndex = 4;
            this.lPass.Text = "Password";
            this.lPass.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lDatabase
            // 
            this.lDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lDatabase.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lDatabase, 2);
            this.lDatabase.Location = new System.Drawing.Point(42, 204);
            this.lDatabase.Name = "lDatabase";
            this.lDatabase.Size = new System.Drawing.Size(72, 28);
            this.lDatabase.TabIndex = 5;
            this.lDatabase.Text = "Database";
            this.lDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbServer
            // 
            this.cbServer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.cbServer, 10);
            this.cbServer.FormattingEnabled = true;
            this.cbServer.Location = new System.Drawing.Point(120, 123);
            this.cbServer.Name = "cbServer";
            this.cbServer.Size = new System.Drawing.Size(386, 21);
            this.cbServer.TabIndex = 6;
            this.cbServer.TextUpdate += new System.EventHandler(this.cbServer_TextUpdate);
            this.cbServer.TextChanged += new System.EventHandler(this.cbServer_TextChanged);
            this.cbServer.Leave += new System.EventHandler(this.cbServer_Leave);
            // 
            // tbUser
            // 
            this.tbUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.tbUser, 10);
            this.tbUser.Location = new System.Drawing.Point(120, 151);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(386, 20);
            this.tbUser.TabIndex = 7;
            this.tbUser.TextChanged += new System.EventHandler(this.tbUser_TextChanged);
            this.tbUser.Leave += new System.EventHandler(this.tbUser_Leave);
            // 
            // tbPass
            // 
            this.tbPass.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.tbPass, 10);
            this.tbPass.Location = new System.Drawing.Point(120, 179);
            this.tbPass.Name = "tbPass";
            this.tbPass.PasswordChar = '*';
            this.tbPass.Size = new System.Drawing.Size(386, 20);
            this.tbPass.TabIndex = 8;
            this.tbPass.TextChanged += new System.EventHandler(this.tbPass_TextChanged);
            this.tbPass.Leave += new System.EventHandler(this.tbPass_Leave);
            // 
            // cbDatabase
            // 
            this.cbDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.cbDatabase, 10);
            this.cbDatabase.FormattingEnabled = true;
            this.cbDatabase.Location = new System.Drawing.Point(120, 207);
            this.cbDatabase.Name = "cbDatabase";
            this.cbDatabase.Size = new System.Drawing.Size(386, 21);
            this.cbDatabase.TabIndex = 9;
            this.cbDatabase.TextChanged += new System.EventHandler(this.cbDatabase_TextChanged);
            this.cbDatabase.Leave += new System.EventHandler(this.cbDatabase_Leave);
            // 
            // btnReloadServer
            // 
            this.btnReloadServer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReloadServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnReloadServer.Location = new System.Drawing.Point(512, 123);
            this.btnReloadServer.Name = "btnReloadServer";
            this.btnReloadServer.Size = new System.Drawing.Size(33, 22);
            this.btnReloadServer.TabIndex = 10;
            this.btnReloadServer.Text = "~";
            this.btnReloadServer.UseVisualStyleBackColor = true;
            this.btnReloadServer.Click += new System.EventHandler(this.btnReloadServer_Click);
            // 
            // btnReloadDB
            // 
            this.btnReloadDB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReloadDB.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnReloadDB.Location = new System.Drawing.Point(512, 207);
            this.btnReloadDB.Name = "btnReloadDB";
            this.btnReloadDB.Size = new System.Drawing.Size(33, 22);
            this.btnReloadDB.TabIndex = 11;
            this.btnReloadDB.Text = "~";
            this.btnReloadDB.UseVisualStyleBackColor = true;
            this.btnReloadDB.Click += new System.EventHandler(this.btnReloadDB_Click);
            // 
            // pbxUS
            // 
            this.pbxUS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxUS.BackgroundImage = global::S4HdbStart.Properties.Resources.US;
            this.pbxUS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tlpMain.SetColumnSpan(this.pbxUS, 2);
            this.pbxUS.Location = new System.Drawing.Point(42, 3);
            this.pbxUS.Name = "pbxUS";
            this.pbxUS.Size = new System.Drawing.Size(72, 42);
            this.pbxUS.TabIndex = 12;
            this.pbxUS.TabStop = false;
            this.pbxUS.Click += new System.EventHandler(this.pbxUS_Click);
            // 
            // lFolder
            // 
            this.lFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lFolder.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lFolder, 2);
            this.lFolder.Location = new System.Drawing.Point(42, 232);
            this.lFolder.Name = "lFolder";
            this.lFolder.Size = new System.Drawing.Size(72, 28);
            this.lFolder.TabIndex = 16;
            this.lFolder.Text = "Folder";
            this.lFolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbFolder
            // 
            this.tbFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.tbFolder, 10);
            this.tbFolder.Location = new System.Drawing.Point(120, 235);
            this.tbFolder.Name = "tbFolder";
            this.tbFolder.Size = new System.Drawing.Size(386, 20);
            this.tbFolder.TabIndex = 17;
            // 
            // btnGetFolder
            // 
            this.btnGetFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnGetFolder.Location = new System.Drawing.Point(512, 235);
            this.btnGetFolder.Name = "btnGetFolder";
            this.btnGetFolder.Size = new System.Drawing.Size(33, 22);
            this.btnGetFolder.TabIndex = 18;
            this.btnGetFolder.Text = "...";
            this.btnGetFolder.UseVisualStyleBackColor = true;
            this.btnGetFolder.Click += new System.EventHandler(this.btnGetFolder_Click);
            // 
            // pbxPL
            // 
            this.pbxPL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxPL.BackgroundImage = global::S4HdbStart.Properties.Resources.PL;
            this.pbxPL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tlpMain.SetColumnSpan(this.pbxPL, 2);
            this.pbxPL.Location = new System.Drawing.Point(120, 3);
            this.pbxPL.Name = "pbxPL";
            this.pbxPL.Size = new System.Drawing.Size(72, 42);
            this.pbxPL.TabIndex = 13;
            this.pbxPL.TabStop = false;
            this.pbxPL.Click += new System.EventHandler(this.pbxPL_Click);
            // 
            // pbxAR
            // 
            this.pbxAR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxAR.BackgroundImage = global::S4HdbStart.Properties.Resources.AS;
            this.pbxAR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tlpMain.SetColumnSpan(this.pbxAR, 2);
            this.pbxAR.Location = new System.Drawing.Point(198, 3);
            this.pbxAR.Name = "pbxAR";
            this.pbxAR.Size = new System.Drawing.Size(72, 42);
            this.pbxAR.TabIndex = 14;
            this.pbxAR.TabStop = false;
            this.pbxAR.Visible = false;
            this.pbxAR.Click += new System.EventHandler(this.pbxAR_Click);
            // 
            // pbxSV
            // 
            this.pbxSV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxSV.BackgroundImage = global::S4HdbStart.Properties.Resources.SV;
            this.pbxSV.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tlpMain.SetColumnSpan(this.pbxSV, 2);
            this.pbxSV.Location = new System.Drawing.Point(276, 3);
            this.pbxSV.Name = "pbxSV";
            this.pbxSV.Size = new System.Drawing.Size(72, 42);
            this.pbxSV.TabIndex = 15;
            this.pbxSV.TabStop = false;
            this.pbxSV.Visible = false;
            this.pbxSV.Click += new System.EventHandler(this.pbxSV_Click);
            // 
            // btnDev
            // 
            this.btnDev.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnDev.Location = new System.Drawing.Point(3, 123);
            this.btnDev.Name = "btnDev";
            this.tlpMain.SetRowSpan(this.btnDev, 4);
            this.btnDev.Size = new System.Drawing.Size(33, 106);
            this.btnDev.TabIndex = 20;
            this.btnDev.Text = "DEV";
            this.btnDev.UseVisualStyleBackColor = true;
            this.btnDev.Visible = false;
            this.btnDev.Click += new System.EventHandler(this.btnDev_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnCreate, 2);
            this.btnCreate.Location = new System.Drawing.Point(551, 407);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(78, 43);
            this.btnCreate.TabIndex = 1;
            this.btnCreate.Text = "DB Create";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Visible = false;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnUpdate, 2);
            this.btnUpdate.Location = new System.Drawing.Point(471, 407);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(74, 43);
            this.btnUpdate.TabIndex = 21;
            this.btnUpdate.Text = "DB Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Visible = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnShowLog
            // 
            this.btnShowLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnShowLog, 2);
            this.btnShowLog.Location = new System.Drawing.Point(3, 407);
            this.btnShowLog.Name = "btnShowLog";
            this.btnShowLog.Size = new System.Drawing.Size(72, 43);
            this.btnShowLog.TabIndex = 22;
            this.btnShowLog.Text = "Show Log";
            this.btnShowLog.UseVisualStyleBackColor = true;
            this.btnShowLog.Click += new System.EventHandler(this.btnShowLog_Click);
            // 
            // btnBackup
            // 
            this.btnBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnBackup, 2);
            this.btnBackup.Location = new System.Drawing.Point(315, 407);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(72, 43);
            this.btnBackup.TabIndex = 23;
            this.btnBackup.Text = "Backup DB";
            this.btnBackup.UseVisualStyleBackColor = true;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnRestore, 2);
            this.btnRestore.Location = new System.Drawing.Point(393, 407);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(72, 43);
            this.btnRestore.TabIndex = 24;
            this.btnRestore.Text = "Restore DB";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnQuery, 2);
            this.btnQuery.Location = new System.Drawing.Point(237, 407);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(72, 43);
            this.btnQuery.TabIndex = 25;
            this.btnQuery.Text = "Query";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnProfiler
            // 
            this.btnProfiler.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnProfiler, 2);
            this.btnProfiler.Location = new System.Drawing.Point(81, 407);
            this.btnProfiler.Name = "btnProfiler";
            this.btnProfiler.Size = new System.Drawing.Size(72, 43);
            this.btnProfiler.TabIndex = 26;
            this.btnProfiler.Text = "Profiler";
            this.btnProfiler.UseVisualStyleBackColor = true;
            this.btnProfiler.Visible = false;
            this.btnProfiler.Click += new System.EventHandler(this.btnProfiler_Click);
            // 
            // btnReadTable
            // 
            this.btnReadTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnReadTable, 2);
            this.btnReadTable.Location = new System.Drawing.Point(159, 407);
            this.btnReadTable.Name = "btnReadTable";
            this.btnReadTable.Size = new System.Drawing.Size(72, 43);
            this.btnReadTable.TabIndex = 19;
            this.btnReadTable.Text = "Read DB";
            this.btnReadTable.UseVisualStyleBackColor = true;
            this.btnReadTable.Visible = false;
            this.btnReadTable.Click += new System.EventHandler(this.btnReadTable_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Controls.Add(this.tlpMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.Text = "S4H Database";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxUS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxAR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSV)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Label lServer;
        private System.Windows.Forms.Label lUser;
        private System.Windows.Forms.Label lPass;
        private System.Windows.Forms.Label lDatabase;
        private System.Windows.Forms.ComboBox cbServer;
        private System.Windows.Forms.TextBox tbUser;
        private System.Windows.Forms.TextBox tbPass;
        private System.Windows.Forms.ComboBox cbDatabase;
        private System.Windows.Forms.Button btnReloadServer;
        private System.Windows.Forms.Button btnReloadDB;
        private System.Windows.Forms.PictureBox pbxSV;
        private System.Windows.Forms.PictureBox pbxAR;
        private System.Windows.Forms.PictureBox pbxPL;
        private System.Windows.Forms.PictureBox pbxUS;
        private System.Windows.Forms.Label lFolder;
        private System.Windows.Forms.TextBox tbFolder;
        private System.Windows.Forms.Button btnGetFolder;
        private System.Windows.Forms.Button btnReadTable;
        private System.Windows.Forms.Button btnDev;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnShowLog;
        private System.Windows.Forms.Button btnBackup;
        private System.Windows.Forms.Button btnRestore;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.Button btnProfiler;
        private System.Windows.Forms.Timer timer1;
    }
}
