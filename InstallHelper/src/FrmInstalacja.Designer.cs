namespace InstallHelper
{
    partial class FrmInstalacja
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

        #region Kod generowany przez Projektanta formularzy

        private void InitializeComponent()
        {
            this.gbSerwerSQL = new System.Windows.Forms.GroupBox();
            this.chkInstalujSQL = new System.Windows.Forms.CheckBox();
            this.lWersjaSQL = new System.Windows.Forms.Label();
            this.cbWersjaSQL = new System.Windows.Forms.ComboBox();
            this.lInstancja = new System.Windows.Forms.Label();
            this.tbInstancja = new System.Windows.Forms.TextBox();
            this.lHasloSa = new System.Windows.Forms.Label();
            this.tbHasloSa = new System.Windows.Forms.TextBox();
            this.lCollation = new System.Windows.Forms.Label();
            this.tbCollation = new System.Windows.Forms.TextBox();
            this.gbBazaDanych = new System.Windows.Forms.GroupBox();
            this.lSerwer = new System.Windows.Forms.Label();
            this.cbSerwer = new System.Windows.Forms.ComboBox();
            this.lUzytkownik = new System.Windows.Forms.Label();
            this.tbUzytkownik = new System.Windows.Forms.TextBox();
            this.lHaslo = new System.Windows.Forms.Label();
            this.tbHaslo = new System.Windows.Forms.TextBox();
            this.lRodzajBazy = new System.Windows.Forms.Label();
            this.cbRodzajBazy = new System.Windows.Forms.ComboBox();
            this.lBazaDanych = new System.Windows.Forms.Label();
            this.tbBazaDanych = new System.Windows.Forms.TextBox();
            this.lKatalogBazy = new System.Windows.Forms.Label();
            this.tbKatalogBazy = new System.Windows.Forms.TextBox();
            this.btnTestuj = new System.Windows.Forms.Button();
            this.chkUmiescPliki = new System.Windows.Forms.CheckBox();
            this.rtbLog = new System.Windows.Forms.RichTextBox();
            this.btnInstaluj = new System.Windows.Forms.Button();
            this.btnZamknij = new System.Windows.Forms.Button();
            this.gbSerwerSQL.SuspendLayout();
            this.gbBazaDanych.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSerwerSQL
            // 
            this.gbSerwerSQL.Location = new System.Drawing.Point(12, 12);
            this.gbSerwerSQL.Size = new System.Drawing.Size(460, 150);
            this.gbSerwerSQL.Name = "gbSerwerSQL";
            this.gbSerwerSQL.TabIndex = 0;
            this.gbSerwerSQL.Controls.Add(this.chkInstalujSQL);
            this.gbSerwerSQL.Controls.Add(this.lWersjaSQL);
            this.gbSerwerSQL.Controls.Add(this.cbWersjaSQL);
            this.gbSerwerSQL.Controls.Add(this.lInstancja);
            this.gbSerwerSQL.Controls.Add(this.tbInstancja);
            this.gbSerwerSQL.Controls.Add(this.lHasloSa);
            this.gbSerwerSQL.Controls.Add(this.tbHasloSa);
            this.gbSerwerSQL.Controls.Add(this.lCollation);
            this.gbSerwerSQL.Controls.Add(this.tbCollation);
            // 
            // chkInstalujSQL
            // 
            this.chkInstalujSQL.Location = new System.Drawing.Point(10, 20);
            this.chkInstalujSQL.Size = new System.Drawing.Size(300, 20);
            this.chkInstalujSQL.CheckedChanged += new System.EventHandler(this.chkInstalujSQL_CheckedChanged);
            this.chkInstalujSQL.Name = "chkInstalujSQL";
            this.chkInstalujSQL.TabIndex = 1;
            // 
            // lWersjaSQL
            // 
            this.lWersjaSQL.Location = new System.Drawing.Point(10, 48);
            this.lWersjaSQL.Size = new System.Drawing.Size(130, 20);
            this.lWersjaSQL.Name = "lWersjaSQL";
            this.lWersjaSQL.TabIndex = 2;
            // 
            // cbWersjaSQL
            // 
            this.cbWersjaSQL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWersjaSQL.Location = new System.Drawing.Point(150, 45);
            this.cbWersjaSQL.Size = new System.Drawing.Size(250, 21);
            this.cbWersjaSQL.Name = "cbWersjaSQL";
            this.cbWersjaSQL.TabIndex = 3;
            // 
            // lInstancja
            // 
            this.lInstancja.Location = new System.Drawing.Point(10, 73);
            this.lInstancja.Size = new System.Drawing.Size(130, 20);
            this.lInstancja.Name = "lInstancja";
            this.lInstancja.TabIndex = 4;
            // 
            // tbInstancja
            // 
            this.tbInstancja.Location = new System.Drawing.Point(150, 70);
            this.tbInstancja.Size = new System.Drawing.Size(250, 20);
            this.tbInstancja.Name = "tbInstancja";
            this.tbInstancja.TabIndex = 5;
            // 
            // lHasloSa
            // 
            this.lHasloSa.Location = new System.Drawing.Point(10, 98);
            this.lHasloSa.Size = new System.Drawing.Size(130, 20);
            this.lHasloSa.Name = "lHasloSa";
            this.lHasloSa.TabIndex = 6;
            // 
            // tbHasloSa
            // 
            this.tbHasloSa.Location = new System.Drawing.Point(150, 95);
            this.tbHasloSa.Size = new System.Drawing.Size(250, 20);
            this.tbHasloSa.PasswordChar = '*';
            this.tbHasloSa.Name = "tbHasloSa";
            this.tbHasloSa.TabIndex = 7;
            // 
            // lCollation
            // 
            this.lCollation.Location = new System.Drawing.Point(10, 123);
            this.lCollation.Size = new System.Drawing.Size(130, 20);
            this.lCollation.Name = "lCollation";
            this.lCollation.TabIndex = 8;
            // 
            // tbCollation
            // 
            this.tbCollation.Location = new System.Drawing.Point(150, 120);
            this.tbCollation.Size = new System.Drawing.Size(250, 20);
            this.tbCollation.Name = "tbCollation";
            this.tbCollation.TabIndex = 9;
            // 
            // gbBazaDanych
            // 
            this.gbBazaDanych.Location = new System.Drawing.Point(12, 168);
            this.gbBazaDanych.Size = new System.Drawing.Size(460, 200);
            this.gbBazaDanych.Name = "gbBazaDanych";
            this.gbBazaDanych.TabIndex = 10;
            this.gbBazaDanych.Controls.Add(this.lSerwer);
            this.gbBazaDanych.Controls.Add(this.cbSerwer);
            this.gbBazaDanych.Controls.Add(this.lUzytkownik);
            this.gbBazaDanych.Controls.Add(this.tbUzytkownik);
            this.gbBazaDanych.Controls.Add(this.lHaslo);
            this.gbBazaDanych.Controls.Add(this.tbHaslo);
            this.gbBazaDanych.Controls.Add(this.lRodzajBazy);
            this.gbBazaDanych.Controls.Add(this.cbRodzajBazy);
            this.gbBazaDanych.Controls.Add(this.lBazaDanych);
            this.gbBazaDanych.Controls.Add(this.tbBazaDanych);
            this.gbBazaDanych.Controls.Add(this.lKatalogBazy);
            this.gbBazaDanych.Controls.Add(this.tbKatalogBazy);
            this.gbBazaDanych.Controls.Add(this.btnTestuj);
            // 
            // lSerwer
            // 
            this.lSerwer.Location = new System.Drawing.Point(10, 23);
            this.lSerwer.Size = new System.Drawing.Size(130, 20);
            this.lSerwer.Name = "lSerwer";
            this.lSerwer.TabIndex = 11;
            // 
            // cbSerwer
            // 
            this.cbSerwer.Location = new System.Drawing.Point(150, 20);
            this.cbSerwer.Size = new System.Drawing.Size(250, 21);
            this.cbSerwer.Name = "cbSerwer";
            this.cbSerwer.TabIndex = 12;
            // 
            // lUzytkownik
            // 
            this.lUzytkownik.Location = new System.Drawing.Point(10, 48);
            this.lUzytkownik.Size = new System.Drawing.Size(130, 20);
            this.lUzytkownik.Name = "lUzytkownik";
            this.lUzytkownik.TabIndex = 13;
            // 
            // tbUzytkownik
            // 
            this.tbUzytkownik.Location = new System.Drawing.Point(150, 45);
            this.tbUzytkownik.Size = new System.Drawing.Size(250, 20);
            this.tbUzytkownik.Name = "tbUzytkownik";
            this.tbUzytkownik.TabIndex = 14;
            // 
            // lHaslo
            // 
            this.lHaslo.Location = new System.Drawing.Point(10, 73);
            this.lHaslo.Size = new System.Drawing.Size(130, 20);
            this.lHaslo.Name = "lHaslo";
            this.lHaslo.TabIndex = 15;
            // 
            // tbHaslo
            // 
            this.tbHaslo.Location = new System.Drawing.Point(150, 70);
            this.tbHaslo.Size = new System.Drawing.Size(250, 20);
            this.tbHaslo.PasswordChar = '*';
            this.tbHaslo.Name = "tbHaslo";
            this.tbHaslo.TabIndex = 16;
            // 
            // lRodzajBazy
            // 
            this.lRodzajBazy.Location = new System.Drawing.Point(10, 98);
            this.lRodzajBazy.Size = new System.Drawing.Size(130, 20);
            this.lRodzajBazy.Name = "lRodzajBazy";
            this.lRodzajBazy.TabIndex = 17;
            // 
            // cbRodzajBazy
            // 
            this.cbRodzajBazy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRodzajBazy.Location = new System.Drawing.Point(150, 95);
            this.cbRodzajBazy.Size = new System.Drawing.Size(250, 21);
            this.cbRodzajBazy.SelectedIndexChanged += new System.EventHandler(this.cbRodzajBazy_SelectedIndexChanged);
            this.cbRodzajBazy.Name = "cbRodzajBazy";
            this.cbRodzajBazy.TabIndex = 18;
            // 
            // lBazaDanych
            // 
            this.lBazaDanych.Location = new System.Drawing.Point(10, 123);
            this.lBazaDanych.Size = new System.Drawing.Size(130, 20);
            this.lBazaDanych.Name = "lBazaDanych";
            this.lBazaDanych.TabIndex = 19;
            // 
            // tbBazaDanych
            // 
            this.tbBazaDanych.Location = new System.Drawing.Point(150, 120);
            this.tbBazaDanych.Size = new System.Drawing.Size(250, 20);
            this.tbBazaDanych.Name = "tbBazaDanych";
            this.tbBazaDanych.TabIndex = 20;
            // 
            // lKatalogBazy
            // 
            this.lKatalogBazy.Location = new System.Drawing.Point(10, 148);
            this.lKatalogBazy.Size = new System.Drawing.Size(130, 20);
            this.lKatalogBazy.Name = "lKatalogBazy";
            this.lKatalogBazy.TabIndex = 21;
            // 
            // tbKatalogBazy
            // 
            this.tbKatalogBazy.Location = new System.Drawing.Point(150, 145);
            this.tbKatalogBazy.Size = new System.Drawing.Size(250, 20);
            this.tbKatalogBazy.Name = "tbKatalogBazy";
            this.tbKatalogBazy.TabIndex = 22;
            // 
            // btnTestuj
            // 
            this.btnTestuj.Location = new System.Drawing.Point(150, 170);
            this.btnTestuj.Size = new System.Drawing.Size(150, 23);
            this.btnTestuj.Click += new System.EventHandler(this.btnTestuj_Click);
            this.btnTestuj.Name = "btnTestuj";
            this.btnTestuj.TabIndex = 23;
            // 
            // chkUmiescPliki
            // 
            this.chkUmiescPliki.Location = new System.Drawing.Point(22, 374);
            this.chkUmiescPliki.Size = new System.Drawing.Size(440, 20);
            this.chkUmiescPliki.Name = "chkUmiescPliki";
            this.chkUmiescPliki.TabIndex = 24;
            // 
            // rtbLog
            // 
            this.rtbLog.Location = new System.Drawing.Point(12, 400);
            this.rtbLog.Size = new System.Drawing.Size(460, 120);
            this.rtbLog.ReadOnly = true;
            this.rtbLog.Name = "rtbLog";
            this.rtbLog.TabIndex = 25;
            // 
            // btnInstaluj
            // 
            this.btnInstaluj.Location = new System.Drawing.Point(236, 530);
            this.btnInstaluj.Size = new System.Drawing.Size(115, 27);
            this.btnInstaluj.Click += new System.EventHandler(this.btnInstaluj_Click);
            this.btnInstaluj.Name = "btnInstaluj";
            this.btnInstaluj.TabIndex = 26;
            // 
            // btnZamknij
            // 
            this.btnZamknij.Location = new System.Drawing.Point(357, 530);
            this.btnZamknij.Size = new System.Drawing.Size(115, 27);
            this.btnZamknij.Click += new System.EventHandler(this.btnZamknij_Click);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.TabIndex = 27;
            // 
            // FrmInstalacja
            // 
            this.AcceptButton = this.btnInstaluj;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnZamknij;
            this.ClientSize = new System.Drawing.Size(484, 569);
            this.Controls.Add(this.gbSerwerSQL);
            this.Controls.Add(this.gbBazaDanych);
            this.Controls.Add(this.chkUmiescPliki);
            this.Controls.Add(this.rtbLog);
            this.Controls.Add(this.btnInstaluj);
            this.Controls.Add(this.btnZamknij);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmInstalacja";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.gbSerwerSQL.ResumeLayout(false);
            this.gbSerwerSQL.PerformLayout();
            this.gbBazaDanych.ResumeLayout(false);
            this.gbBazaDanych.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbSerwerSQL;
        private System.Windows.Forms.CheckBox chkInstalujSQL;
        private System.Windows.Forms.Label lWersjaSQL;
        private System.Windows.Forms.ComboBox cbWersjaSQL;
        private System.Windows.Forms.Label lInstancja;
        private System.Windows.Forms.TextBox tbInstancja;
        private System.Windows.Forms.Label lHasloSa;
        private System.Windows.Forms.TextBox tbHasloSa;
        private System.Windows.Forms.Label lCollation;
        private System.Windows.Forms.TextBox tbCollation;
        private System.Windows.Forms.GroupBox gbBazaDanych;
        private System.Windows.Forms.Label lSerwer;
        private System.Windows.Forms.ComboBox cbSerwer;
        private System.Windows.Forms.Label lUzytkownik;
        private System.Windows.Forms.TextBox tbUzytkownik;
        private System.Windows.Forms.Label lHaslo;
        private System.Windows.Forms.TextBox tbHaslo;
        private System.Windows.Forms.Label lRodzajBazy;
        private System.Windows.Forms.ComboBox cbRodzajBazy;
        private System.Windows.Forms.Label lBazaDanych;
        private System.Windows.Forms.TextBox tbBazaDanych;
        private System.Windows.Forms.Label lKatalogBazy;
        private System.Windows.Forms.TextBox tbKatalogBazy;
        private System.Windows.Forms.Button btnTestuj;
        private System.Windows.Forms.CheckBox chkUmiescPliki;
        private System.Windows.Forms.RichTextBox rtbLog;
        private System.Windows.Forms.Button btnInstaluj;
        private System.Windows.Forms.Button btnZamknij;
    }
}
