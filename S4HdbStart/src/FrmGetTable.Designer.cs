namespace S4HdbStart
{
    partial class FrmGetTable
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGetTable));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.btnReadAll = new System.Windows.Forms.Button();
            this.btnListOfObjects = new System.Windows.Forms.Button();
            this.btnListOfTables = new System.Windows.Forms.Button();
            this.lbLista = new System.Windows.Forms.ListBox();
            this.rtbMain = new System.Windows.Forms.RichTextBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnSaveScript = new System.Windows.Forms.Button();
            this.btnScriptCreateTable = new System.Windows.Forms.Button();
            this.btnListOfViews = new System.Windows.Forms.Button();
            this.btnFKRestore = new System.Windows.Forms.Button();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 12;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.333332F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.333332F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.333332F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.333332F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.333332F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.333332F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.333332F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.333332F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.333332F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.333332F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.333332F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.333332F));
            this.tlpMain.Controls.Add(this.btnListOfObjects, 2, 0);
            this.tlpMain.Controls.Add(this.btnListOfTables, 0, 0);
            this.tlpMain.Controls.Add(this.lbLista, 0, 1);
            this.tlpMain.Controls.Add(this.rtbMain, 4, 1);
            this.tlpMain.Controls.Add(this.btnRead, 0, 3);
            this.tlpMain.Controls.Add(this.btnListOfViews, 4, 0);
            this.tlpMain.Controls.Add(this.btnFKRestore, 9, 3);
            this.tlpMain.Controls.Add(this.btnScriptCreateTable, 6, 3);
            this.tlpMain.Controls.Add(this.btnSaveScript, 4, 3);
            this.tlpMain.Controls.Add(this.btnReadAll, 2, 3);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpMain.Size = new System.Drawing.Size(632, 453);
            this.tlpMain.TabIndex = 0;
            // 
            // btnReadAll
            // 
            this.btnReadAll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnReadAll, 2);
            this.btnReadAll.Location = new System.Drawing.Point(107, 423);
            this.btnReadAll.Name = "btnReadAll";
            this.btnReadAll.Size = new System.Drawing.Size(98, 27);
            this.btnReadAll.TabIndex = 6;
            this.btnReadAll.Text = "Read All";
            this.btnReadAll.UseVisualStyleBackColor = true;
            this.btnReadAll.Click += new System.EventHandler(this.btnReadAll_Click);
            // 
            // btnListOfObjects
            // 
            this.btnListOfObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnListOfObjects, 2);
            this.btnListOfObjects.Location = new System.Drawing.Point(107, 3);
            this.btnListOfObjects.Name = "btnListOfObjects";
            this.btnListOfObjects.Size = new System.Drawing.Size(98, 26);
            this.btnListOfObjects.TabIndex = 5;
            this.btnListOfObjects.Text = "Objects";
            this.btnListOfObjects.UseVisualStyleBackColor = true;
            this.btnListOfObjects.Click += new System.EventHandler(this.btnListOfObjects_Click);
            // 
            // btnListOfTables
            // 
            this.btnListOfTables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnListOfTables, 2);
            this.btnListOfTables.Location = new System.Drawing.Point(3, 3);
            this.btnListOfTables.Name = "btnListOfTables";
            this.btnListOfTables.Size = new System.Drawing.Size(98, 26);
            this.btnListOfTables.TabIndex = 4;
            this.btnListOfTables.Text = "Tables";
            this.btnListOfTables.UseVisualStyleBackColor = true;
            this.btnListOfTables.Click += new System.EventHandler(this.btnListOfTables_Click);
            // 
            // lbLista
            // 
            this.lbLista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.lbLista, 4);
            this.lbLista.FormattingEnabled = true;
            this.lbLista.Location = new System.Drawing.Point(3, 35);
            this.lbLista.Name = "lbLista";
            this.tlpMain.SetRowSpan(this.lbLista, 2);
            this.lbLista.Size = new System.Drawing.Size(202, 381);
            this.lbLista.TabIndex = 0;
            this.lbLista.SelectedIndexChanged += new System.EventHandler(this.lbTabele_SelectedIndexChanged);
            // 
            // rtbMain
            // 
            this.rtbMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.rtbMain, 8);
            this.rtbMain.Location = new System.Drawing.Point(211, 35);
            this.rtbMain.Name = "rtbMain";
            this.tlpMain.SetRowSpan(this.rtbMain, 2);
            this.rtbMain.Size = new System.Drawing.Size(418, 382);
            this.rtbMain.TabIndex = 2;
            this.rtbMain.Text = "";
            // 
            // btnRead
            // 
            this.btnRead.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnRead, 2);
            this.btnRead.Location = new System.Drawing.Point(3, 423);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(98, 27);
            this.btnRead.TabIndex = 1;
            this.btnRead.Text = "Read ";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnSaveScript
            // 
            this.btnSaveScript.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnSaveScript, 2);
            this.btnSaveScript.Location = new System.Drawing.Point(211, 423);
            this.btnSaveScript.Name = "btnSaveScript";
            this.btnSaveScript.Size = new System.Drawing.Size(98, 27);
            this.btnSaveScript.TabIndex = 3;
            this.btnSaveScript.Text = "Save script";
            this.btnSaveScript.UseVisualStyleBackColor = true;
            this.btnSaveScript.Click += new System.EventHandler(this.btnSaveScript_Click);
            // 
            // btnScriptCreateTable
            // 
            this.btnScriptCreateTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnScriptCreateTable, 3);
            this.btnScriptCreateTable.Location = new System.Drawing.Point(315, 423);
            this.btnScriptCreateTable.Name = "btnScriptCreateTable";
            this.btnScriptCreateTable.Size = new System.Drawing.Size(150, 27);
            this.btnScriptCreateTable.TabIndex = 7;
            this.btnScriptCreateTable.Text = "Script Create Table ";
            this.btnScriptCreateTable.UseVisualStyleBackColor = true;
            this.btnScriptCreateTable.Click += new System.EventHandler(this.btnScriptCreateTable_Click);
            // 
            // btnListOfViews
            // 
            this.btnListOfViews.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnListOfViews, 2);
            this.btnListOfViews.Location = new System.Drawing.Point(211, 3);
            this.btnListOfViews.Name = "btnListOfViews";
            this.btnListOfViews.Size = new System.Drawing.Size(98, 26);
            this.btnListOfViews.TabIndex = 8;
            this.btnListOfViews.Text = "Views";
            this.btnListOfViews.UseVisualStyleBackColor = true;
            this.btnListOfViews.Click += new System.EventHandler(this.btnListOfViews_Click);
            // 
            // btnFKRestore
            // 
            this.btnFKRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnFKRestore, 2);
            this.btnFKRestore.Location = new System.Drawing.Point(471, 423);
            this.btnFKRestore.Name = "btnFKRestore";
            this.btnFKRestore.Size = new System.Drawing.Size(98, 27);
            this.btnFKRestore.TabIndex = 9;
            this.btnFKRestore.Text = "Restore FKs";
            this.btnFKRestore.UseVisualStyleBackColor = true;
            this.btnFKRestore.Click += new System.EventHandler(this.btnFKRestore_Click);
            // 
            // FrmGetTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Controls.Add(this.tlpMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmGetTable";
            this.Text = "Get table...";
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.ListBox lbLista;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.RichTextBox rtbMain;
        private System.Windows.Forms.Button btnSaveScript;
        private System.Windows.Forms.Button btnListOfObjects;
        private System.Windows.Forms.Button btnListOfTables;
        private System.Windows.Forms.Button btnReadAll;
        private System.Windows.Forms.Button btnScriptCreateTable;
        private System.Windows.Forms.Button btnListOfViews;
        private System.Windows.Forms.Button btnFKRestore;

    }
}
