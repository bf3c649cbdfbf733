namespace Kontrolki
{
    partial class FrmListaPrzyciskow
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
            this.blpPanel = new BlpButtonLayoutPanel();
            this.tlpMain = new TlpTableLayoutPanel();
            this.btnCzyscFiltr = new BtnButton();
            this.tbFiltr = new TbTextBox();
            this.btnFiltruj = new BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.blpPanel)).BeginInit();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbFiltr.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // blpPanel
            // 
            this.tlpMain.SetColumnSpan(this.blpPanel, 3);
            this.blpPanel.CzyTlp = false;
            this.blpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blpPanel.Location = new System.Drawing.Point(3, 53);
            this.blpPanel.Name = "blpPanel";
            this.blpPanel.Size = new System.Drawing.Size(286, 210);
            this.blpPanel.TabIndex = 0;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.Controls.Add(this.btnCzyscFiltr, 2, 0);
            this.tlpMain.Controls.Add(this.blpPanel, 0, 1);
            this.tlpMain.Controls.Add(this.tbFiltr, 0, 0);
            this.tlpMain.Controls.Add(this.btnFiltruj, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(292, 266);
            this.tlpMain.TabIndex = 1;
            // 
            // btnCzyscFiltr
            // 
            this.btnCzyscFiltr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCzyscFiltr.Location = new System.Drawing.Point(242, 0);
            this.btnCzyscFiltr.Margin = new System.Windows.Forms.Padding(0);
            this.btnCzyscFiltr.Name = "btnCzyscFiltr";
            this.btnCzyscFiltr.Size = new System.Drawing.Size(50, 50);
            this.btnCzyscFiltr.TabIndex = 3;
            this.btnCzyscFiltr.Text = "X";
            this.btnCzyscFiltr.Click += new System.EventHandler(this.btnCzyscFiltr_Click);
            // 
            // tbFiltr
            // 
            this.tbFiltr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFiltr.CzyAkceptujeWartoscNull = true;
            this.tbFiltr.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbFiltr.EnterMoveNextControl = true;
            this.tbFiltr.KontrolkaEtykiety = null;
            this.tbFiltr.Location = new System.Drawing.Point(3, 3);
            this.tbFiltr.Name = "tbFiltr";
            this.tbFiltr.Size = new System.Drawing.Size(186, 20);
            this.tbFiltr.TabIndex = 1;
            this.tbFiltr.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.tbFiltr_EditValueChanging);
            // 
            // btnFiltruj
            // 
            this.btnFiltruj.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFiltruj.Location = new System.Drawing.Point(192, 0);
            this.btnFiltruj.Margin = new System.Windows.Forms.Padding(0);
            this.btnFiltruj.Name = "btnFiltruj";
            this.btnFiltruj.Size = new System.Drawing.Size(50, 50);
            this.btnFiltruj.TabIndex = 2;
            this.btnFiltruj.Text = "F...";
            this.btnFiltruj.Click += new System.EventHandler(this.btnFiltruj_Click);
            // 
            // FrmListaPrzyciskow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.tlpMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmListaPrzyciskow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmListaPrzyciskow";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.blpPanel)).EndInit();
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbFiltr.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BlpButtonLayoutPanel blpPanel;
        private TlpTableLayoutPanel tlpMain;
        private TbTextBox tbFiltr;
        private BtnButton btnCzyscFiltr;
        private BtnButton btnFiltruj;
    }
}
