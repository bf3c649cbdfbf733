namespace Bramki
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Kontrolki;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;


    partial class FrmBramki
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBramki));
            this.spSplitContainer1 = new Kontrolki.SpSplitContainer();
            this.layoutPanel = new Kontrolki.TlpTableLayoutPanel();
            this.layoutGates = new Kontrolki.TlpTableLayoutPanel();
            this.bramkaObrazek15 = new Bramki.BramkaObrazek();
            this.bramkaObrazek14 = new Bramki.BramkaObrazek();
            this.bramkaObrazek13 = new Bramki.BramkaObrazek();
            this.bramkaObrazek12 = new Bramki.BramkaObrazek();
            this.bramkaObrazek11 = new Bramki.BramkaObrazek();
            this.bramkaObrazek10 = new Bramki.BramkaObrazek();
            this.bramkaObrazek9 = new Bramki.BramkaObrazek();
            this.bramkaObrazek8 = new Bramki.BramkaObrazek();
            this.bramkaObrazek7 = new Bramki.BramkaObrazek();
            this.bramkaObrazek6 = new Bramki.BramkaObrazek();
            this.bramkaObrazek5 = new Bramki.BramkaObrazek();
            this.bramkaObrazek4 = new Bramki.BramkaObrazek();
            this.bramkaObrazek3 = new Bramki.BramkaObrazek();
            this.bramkaObrazek2 = new Bramki.BramkaObrazek();
            this.bramkaObrazek1 = new Bramki.BramkaObrazek();
            this.btnTestTicket = new Kontrolki.BtnButton();
            this.btnLogin = new Kontrolki.BtnButton();
            this.btnDeleteTickets = new Kontrolki.BtnButton();
            this.btnSetNormalGateMode = new Kontrolki.BtnButton();
            this.btnSetServiceGateMode = new Kontrolki.BtnButton();
            this.btnChangeConfiguration = new Kontrolki.BtnButton();
            this.btnExit = new Kontrolki.BtnButton();
            this.dgIloscLudziWstrefach = new Kontrolki.DgDataGrid();
            this.WidokIloscLudziWStrefach = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStrefa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIloscBiletow = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ZegarIlosciLudzi = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.spSplitContainer1)).BeginInit();
            this.spSplitContainer1.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.layoutGates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgIloscLudziWstrefach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WidokIloscLudziWStrefach)).BeginInit();
            this.SuspendLayout();
            // 
            // spSplitContainer1
            // 
            this.spSplitContainer1.AutoSize = true;
            this.spSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spSplitContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spSplitContainer1.Horizontal = false;
            this.spSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.spSplitContainer1.Name = "spSplitContainer1";
            this.spSplitContainer1.Panel1.Controls.Add(this.layoutPanel);
            this.spSplitContainer1.Panel1.Text = "Panel1";
            // 
            // spSplitContainer1.Panel2
            // 
            this.spSplitContainer1.Panel2.AutoScroll = true;
            this.spSplitContainer1.Panel2.Controls.Add(this.btnTestTicket);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnLogin);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnDeleteTickets);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnSetNormalGateMode);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnSetServiceGateMode);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnChangeConfiguration);
            this.spSplitContainer1.Panel2.Controls.Add(this.btnExit);
            this.spSplitContainer1.Panel2.Text = "Operacje";
            this.spSplitContainer1.Size = new System.Drawing.Size(908, 716);
            this.spSplitContainer1.SplitterPosition = 68;
            this.spSplitContainer1.TabIndex = 0;
            this.spSplitContainer1.Text = "spSplitContainer1";
            this.spSplitContainer1.SplitterPositionChanged += new System.EventHandler(this.HandlerSplitterPositionChanged);
            // 
            // layout
            // 
            this.layoutPanel.ColumnCount = 1;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.Controls.Add(this.layoutGates, 0, 1);
            this.layoutPanel.Controls.Add(this.dgIloscLudziWstrefach, 0, 0);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutPanel.Name = "layout";
            this.layoutPanel.RowCount = 2;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 230F));
            this.layoutPanel.Size = new System.Drawing.Size(908, 642);
            this.layoutPanel.TabIndex = 0;
            // 
            // layoutGates
            // 
            this.layoutGates.ColumnCount = 15;
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.layoutGates.Controls.Add(this.bramkaObrazek15, 14, 0);
            this.layoutGates.Controls.Add(this.bramkaObrazek14, 13, 0);
            this.layoutGates.Controls.Add(this.bramkaObrazek13, 12, 0);
            this.layoutGates.Controls.Add(this.bramkaObrazek12, 11, 0);
            this.layoutGates.Controls.Add(this.bramkaObrazek11, 10, 0);
            this.layoutGates.Controls.Add(this.bramkaObrazek10, 9, 0);
            this.layoutGates.Controls.Add(this.bramkaObrazek9, 8, 0);
            this.layoutGates.Controls.Add(this.bramkaObrazek8, 7, 0);
            this.layoutGates.Controls.Add(this.bramkaObrazek7, 6, 0);
            this.layoutGates.Controls.Add(this.bramkaObrazek6, 5, 0);
            this.layoutGates.Controls.Add(this.bramkaObrazek5, 4, 0);
            this.layoutGates.Controls.Add(this.bramkaObrazek4, 3, 0);
            this.layoutGates.Controls.Add(this.bramkaObrazek3, 2, 0);
            this.layoutGates.Controls.Add(this.bramkaObrazek2, 1, 0);
            this.layoutGates.Controls.Add(this.bramkaObrazek1, 0, 0);
            this.layoutGates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutGates.Location = new System.Drawing.Point(3, 415);
            this.layoutGates.Name = "layoutGates";
            this.layoutGates.RowCount = 1;
            this.layoutGates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.layoutGates.Size = new System.Drawing.Size(902, 224);
            this.layoutGates.TabIndex = 0;
            // 
            // bramkaObrazek15
            // 
            this.bramkaObrazek15.AllowSelection = false;
            this.bramkaObrazek15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek15.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek15.Location = new System.Drawing.Point(843, 3);
            this.bramkaObrazek15.Name = "bramkaObrazek15";
            this.bramkaObrazek15.Size = new System.Drawing.Size(56, 218);
            this.bramkaObrazek15.TabIndex = 14;
            this.bramkaObrazek15.TicketGate = null;
            this.bramkaObrazek15.Visible = false;
            // 
            // bramkaObrazek14
            // 
            this.bramkaObrazek14.AllowSelection = false;
            this.bramkaObrazek14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek14.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek14.Location = new System.Drawing.Point(783, 3);
            this.bramkaObrazek14.Name = "bramkaObrazek14";
            this.bramkaObrazek14.Size = new System.Drawing.Size(54, 218);
            this.bramkaObrazek14.TabIndex = 13;
            this.bramkaObrazek14.TicketGate = null;
            this.bramkaObrazek14.Visible = false;
            // 
            // bramkaObrazek13
            // 
            this.bramkaObrazek13.AllowSelection = false;
            this.bramkaObrazek13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek13.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek13.Location = new System.Drawing.Point(723, 3);
            this.bramkaObrazek13.Name = "bramkaObrazek13";
            this.bramkaObrazek13.Size = new System.Drawing.Size(54, 218);
            this.bramkaObrazek13.TabIndex = 12;
            this.bramkaObrazek13.TicketGate = null;
            this.bramkaObrazek13.Visible = false;
            // 
            // bramkaObrazek12
            // 
            this.bramkaObrazek12.AllowSelection = false;
            this.bramkaObrazek12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek12.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek12.Location = new System.Drawing.Point(663, 3);
            this.bramkaObrazek12.Name = "bramkaObrazek12";
            this.bramkaObrazek12.Size = new System.Drawing.Size(54, 218);
            this.bramkaObrazek12.TabIndex = 11;
            this.bramkaObrazek12.TicketGate = null;
            this.bramkaObrazek12.Visible = false;
            // 
            // bramkaObrazek11
            // 
            this.bramkaObrazek11.AllowSelection = false;
            this.bramkaObrazek11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek11.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek11.Location = new System.Drawing.Point(603, 3);
            this.bramkaObrazek11.Name = "bramkaObrazek11";
            this.bramkaObrazek11.Size = new System.Drawing.Size(54, 218);
            this.bramkaObrazek11.TabIndex = 10;
            this.bramkaObrazek11.TicketGate = null;
            this.bramkaObrazek11.Visible = false;
            // 
            // bramkaObrazek10
            // 
            this.bramkaObrazek10.AllowSelection = false;
            this.bramkaObrazek10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek10.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek10.Location = new System.Drawing.Point(543, 3);
            this.bramkaObrazek10.Name = "bramkaObrazek10";
            this.bramkaObrazek10.Size = new System.Drawing.Size(54, 218);
            this.bramkaObrazek10.TabIndex = 9;
            this.bramkaObrazek10.TicketGate = null;
            this.bramkaObrazek10.Visible = false;
            // 
            // bramkaObrazek9
            // 
            this.bramkaObrazek9.AllowSelection = false;
            this.bramkaObrazek9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek9.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek9.Location = new System.Drawing.Point(483, 3);
            this.bramkaObrazek9.Name = "bramkaObrazek9";
            this.bramkaObrazek9.Size = new System.Drawing.Size(54, 218);
            this.bramkaObrazek9.TabIndex = 8;
            this.bramkaObrazek9.TicketGate = null;
            this.bramkaObrazek9.Visible = false;
            // 
            // bramkaObrazek8
            // 
            this.bramkaObrazek8.AllowSelection = false;
            this.bramkaObrazek8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek8.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek8.Location = new System.Drawing.Point(423, 3);
            this.bramkaObrazek8.Name = "bramkaObrazek8";
            this.bramkaObrazek8.Size = new System.Drawing.Size(54, 218);
            this.bramkaObrazek8.TabIndex = 7;
            this.bramkaObrazek8.TicketGate = null;
            this.bramkaObrazek8.Visible = false;
            // 
            // bramkaObrazek7
            // 
            this.bramkaObrazek7.AllowSelection = false;
            this.bramkaObrazek7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek7.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek7.Location = new System.Drawing.Point(363, 3);
            this.bramkaObrazek7.Name = "bramkaObrazek7";
            this.bramkaObrazek7.Size = new System.Drawing.Size(54, 218);
            this.bramkaObrazek7.TabIndex = 6;
            this.bramkaObrazek7.TicketGate = null;
            this.bramkaObrazek7.Visible = false;
            // 
            // bramkaObrazek6
            // 
            this.bramkaObrazek6.AllowSelection = false;
            this.bramkaObrazek6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek6.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek6.Location = new System.Drawing.Point(303, 3);
            this.bramkaObrazek6.Name = "bramkaObrazek6";
            this.bramkaObrazek6.Size = new System.Drawing.Size(54, 218);
            this.bramkaObrazek6.TabIndex = 5;
            this.bramkaObrazek6.TicketGate = null;
            this.bramkaObrazek6.Visible = false;
            // 
            // bramkaObrazek5
            // 
            this.bramkaObrazek5.AllowSelection = false;
            this.bramkaObrazek5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek5.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek5.Location = new System.Drawing.Point(243, 3);
            this.bramkaObrazek5.Name = "bramkaObrazek5";
            this.bramkaObrazek5.Size = new System.Drawing.Size(54, 218);
            this.bramkaObrazek5.TabIndex = 4;
            this.bramkaObrazek5.TicketGate = null;
            this.bramkaObrazek5.Visible = false;
            // 
            // bramkaObrazek4
            // 
            this.bramkaObrazek4.AllowSelection = false;
            this.bramkaObrazek4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek4.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek4.Location = new System.Drawing.Point(183, 3);
            this.bramkaObrazek4.Name = "bramkaObrazek4";
            this.bramkaObrazek4.Size = new System.Drawing.Size(54, 218);
            this.bramkaObrazek4.TabIndex = 3;
            this.bramkaObrazek4.TicketGate = null;
            this.bramkaObrazek4.Visible = false;
            // 
            // bramkaObrazek3
            // 
            this.bramkaObrazek3.AllowSelection = false;
            this.bramkaObrazek3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek3.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek3.Location = new System.Drawing.Point(123, 3);
            this.bramkaObrazek3.Name = "bramkaObrazek3";
            this.bramkaObrazek3.Size = new System.Drawing.Size(54, 218);
            this.bramkaObrazek3.TabIndex = 2;
            this.bramkaObrazek3.TicketGate = null;
            this.bramkaObrazek3.Visible = false;
            // 
            // bramkaObrazek2
            // 
            this.bramkaObrazek2.AllowSelection = false;
            this.bramkaObrazek2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek2.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek2.Location = new System.Drawing.Point(63, 3);
            this.bramkaObrazek2.Name = "bramkaObrazek2";
            this.bramkaObrazek2.Size = new System.Drawing.Size(54, 218);
            this.bramkaObrazek2.TabIndex = 1;
            this.bramkaObrazek2.TicketGate = null;
            this.bramkaObrazek2.Visible = false;
            // 
            // bramkaObrazek1
            // 
            this.bramkaObrazek1.AllowSelection = false;
            this.bramkaObrazek1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bramkaObrazek1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bramkaObrazek1.GateStatus = Bramki.GateConfigurationStatusType.NormalMode;
            this.bramkaObrazek1.Location = new System.Drawing.Point(3, 3);
            this.bramkaObrazek1.Name = "bramkaObrazek1";
            this.bramkaObrazek1.Size = new System.Drawing.Size(54, 218);
            this.bramkaObrazek1.TabIndex = 0;
            this.bramkaObrazek1.TicketGate = null;
            this.bramkaObrazek1.Visible = false;
            // 
            // btnTestTicket
            // 
            this.btnTestTicket.Appearance.Options.UseTextOptions = true;
            this.btnTestTicket.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.btnTestTicket.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnTestTicket.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnTestTicket.Image = global::Bramki.Properties.Resources.cancel_32;
            this.btnTestTicket.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnTestTicket.Location = new System.Drawing.Point(381, 0);
            this.btnTestTicket.Name = "btnTestTicket";
            this.btnTestTicket.Size = new System.Drawing.Size(81, 68);
            this.btnTestTicket.TabIndex = 32;
            this.btnTestTicket.Text = "Testuj bilet";
            this.btnTestTicket.Click += new System.EventHandler(this.HandlerTestTicket);
            // 
            // btnLogin
            // 
            this.btnLogin.Appearance.Options.UseTextOptions = true;
            this.btnLogin.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.btnLogin.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnLogin.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnLogin.Image = ((System.Drawing.Image)(resources.GetObject("btnLogin.Image")));
            this.btnLogin.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnLogin.Location = new System.Drawing.Point(310, 0);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(71, 68);
            this.btnLogin.TabIndex = 30;
            this.btnLogin.Text = "Zaloguj";
            this.btnLogin.Click += new System.EventHandler(this.HandlerLoginClick);
            // 
            // btnDeleteTickets
            // 
            this.btnDeleteTickets.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDeleteTickets.Image = global::Bramki.Properties.Resources.delete_ticket;
            this.btnDeleteTickets.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnDeleteTickets.Location = new System.Drawing.Point(239, 0);
            this.btnDeleteTickets.Name = "btnDeleteTickets";
            this.btnDeleteTickets.Size = new System.Drawing.Size(71, 68);
            this.btnDeleteTickets.TabIndex = 31;
            this.btnDeleteTickets.Text = "Usuń bilety";
            this.btnDeleteTickets.Click += new System.EventHandler(this.HandlerDeleteTickets);
            // 
            // btnSetNormalGateMode
            // 
            this.btnSetNormalGateMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSetNormalGateMode.Image = global::Bramki.Properties.Resources.gate_normal_mode;
            this.btnSetNormalGateMode.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnSetNormalGateMode.Location = new System.Drawing.Point(155, 0);
            this.btnSetNormalGateMode.Name = "btnSetNormalGateMode";
            this.btnSetNormalGateMode.Size = new System.Drawing.Size(84, 68);
            this.btnSetNormalGateMode.TabIndex = 31;
            this.btnSetNormalGateMode.Text = "Tryb normalny";
            this.btnSetNormalGateMode.Click += new System.EventHandler(this.HandlerSetGatesMode);
            // 
            // btnSetServiceGateMode
            // 
            this.btnSetServiceGateMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSetServiceGateMode.Image = global::Bramki.Properties.Resources.gate_service_mode;
            this.btnSetServiceGateMode.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnSetServiceGateMode.Location = new System.Drawing.Point(71, 0);
            this.btnSetServiceGateMode.Name = "btnSetServiceGateMode";
            this.btnSetServiceGateMode.Size = new System.Drawing.Size(84, 68);
            this.btnSetServiceGateMode.TabIndex = 31;
            this.btnSetServiceGateMode.Text = "Tryb serwisowy";
            this.btnSetServiceGateMode.Click += new System.EventHandler(this.HandlerSetGatesMode);
            // 
            // btnChangeConfiguration
            // 
            this.btnChangeConfiguration.Appearance.Options.UseTextOptions = true;
            this.btnChangeConfiguration.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.btnChangeConfiguration.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnChangeConfiguration.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnChangeConfiguration.Enabled = false;
            this.btnChangeConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("btnChangeConfiguration.Image")));
            this.btnChangeConfiguration.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnChangeConfiguration.Location = new System.Drawing.Point(0, 0);
            this.btnChangeConfiguration.Name = "btnChangeConfiguration";
            this.btnChangeConfiguration.Size = new System.Drawing.Size(71, 68);
            this.btnChangeConfiguration.TabIndex = 28;
            this.btnChangeConfiguration.Text = "Programuj";
            this.btnChangeConfiguration.Click += new System.EventHandler(this.HandlerSaveControllerClick);
            // 
            // btnExit
            // 
            this.btnExit.Appearance.Options.UseTextOptions = true;
            this.btnExit.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.btnExit.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnExit.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnExit.Location = new System.Drawing.Point(837, 0);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(71, 68);
            this.btnExit.TabIndex = 29;
            this.btnExit.Text = "Wyjdź";
            this.btnExit.Click += new System.EventHandler(this.HandlerExitClick);
            // 
            // dgIloscLudziWstrefach
            // 
            this.dgIloscLudziWstrefach.Location = new System.Drawing.Point(3, 3);
            this.dgIloscLudziWstrefach.MainView = this.WidokIloscLudziWStrefach;
            this.dgIloscLudziWstrefach.Name = "dgIloscLudziWstrefach";
            this.dgIloscLudziWstrefach.Size = new System.Drawing.Size(512, 406);
            this.dgIloscLudziWstrefach.TabIndex = 1;
            this.dgIloscLudziWstrefach.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.WidokIloscLudziWStrefach});
            // 
            // WidokIloscLudziWStrefach
            // 
            this.WidokIloscLudziWStrefach.ColumnPanelRowHeight = 25;
            this.WidokIloscLudziWStrefach.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStrefa,
            this.colIloscBiletow});
            this.WidokIloscLudziWStrefach.GridControl = this.dgIloscLudziWstrefach;
            this.WidokIloscLudziWStrefach.Name = "WidokIloscLudziWStrefach";
            this.WidokIloscLudziWStrefach.OptionsView.ShowFooter = true;
            this.WidokIloscLudziWStrefach.OptionsView.ShowGroupPanel = false;
            this.WidokIloscLudziWStrefach.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colStrefa, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colStrefa
            // 
            this.colStrefa.AppearanceHeader.Options.UseTextOptions = true;
            this.colStrefa.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colStrefa.Caption = "Strefa";
            this.colStrefa.FieldName = "NazwaStrefy";
            this.colStrefa.Name = "colStrefa";
            this.colStrefa.OptionsColumn.AllowEdit = false;
            this.colStrefa.OptionsColumn.ReadOnly = true;
            this.colStrefa.Visible = true;
            this.colStrefa.VisibleIndex = 0;
            this.colStrefa.Width = 290;
            // 
            // colIloscBiletow
            // 
            this.colIloscBiletow.AppearanceHeader.Options.UseTextOptions = true;
            this.colIloscBiletow.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colIloscBiletow.Caption = "Ilość biletów";
            this.colIloscBiletow.FieldName = "IloscBiletow";
            this.colIloscBiletow.Name = "colIloscBiletow";
            this.colIloscBiletow.OptionsColumn.AllowEdit = false;
            this.colIloscBiletow.OptionsColumn.ReadOnly = true;
            this.colIloscBiletow.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.colIloscBiletow.SummaryItem.Tag = "1";
            this.colIloscBiletow.Visible = true;
            this.colIloscBiletow.VisibleIndex = 1;
            this.colIloscBiletow.Width = 201;
            // 
            // ZegarIlosciLudzi
            // 
            this.ZegarIlosciLudzi.Enabled = true;
            this.ZegarIlosciLudzi.Interval = 10000;
            this.ZegarIlosciLudzi.Tick += new System.EventHandler(this.ZegarIlosciLudzi_Tick);
            // 
            // FrmBramki
            // 
            this.ClientSize = new System.Drawing.Size(908, 716);
            this.Controls.Add(this.spSplitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmBramki";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandlerGateFormClosing);
            this.ResizeEnd += new System.EventHandler(this.HandlerGateFormResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.spSplitContainer1)).EndInit();
            this.spSplitContainer1.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutGates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgIloscLudziWstrefach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WidokIloscLudziWStrefach)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Deklarowanie

        protected BtnButton btnChangeConfiguration;
        protected BtnButton btnExit;
        protected BtnButton btnLogin;
        private TlpTableLayoutPanel layoutPanel;
        private TlpTableLayoutPanel layoutGates;
        private BramkaObrazek bramkaObrazek15;
        private BramkaObrazek bramkaObrazek14;
        private BramkaObrazek bramkaObrazek13;
        private BramkaObrazek bramkaObrazek12;
        private BramkaObrazek bramkaObrazek11;
        private BramkaObrazek bramkaObrazek10;
        private BramkaObrazek bramkaObrazek9;
        private BramkaObrazek bramkaObrazek8;
        private BramkaObrazek bramkaObrazek7;
        private BramkaObrazek bramkaObrazek6;
        private BramkaObrazek bramkaObrazek5;
        private BramkaObrazek bramkaObrazek4;
        private BramkaObrazek bramkaObrazek3;
        private BramkaObrazek bramkaObrazek2;
        private BramkaObrazek bramkaObrazek1;
        private BtnButton btnSetServiceGateMode;
        private BtnButton btnSetNormalGateMode;
        private BtnButton btnDeleteTickets;
        protected BtnButton btnTestTicket;
        private DgDataGrid dgIloscLudziWstrefach;
        private GridView WidokIloscLudziWStrefach;
        private GridColumn colStrefa;
        private GridColumn colIloscBiletow;
        private Timer ZegarIlosciLudzi;

        #endregion
    }
}
