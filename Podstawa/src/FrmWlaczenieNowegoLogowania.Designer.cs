namespace Podstawa
{
    partial class FrmWlaczenieNowegoLogowania
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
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
        /// Metoda wymagana dla obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWlaczenieNowegoLogowania));
            this.lLabel1 = new Kontrolki.LLabel();
            this.btnWybierz = new Kontrolki.BtnButton();
            this.btnWyjdz = new Kontrolki.BtnButton();
            this.SuspendLayout();
            // 
            // lLabel1
            // 
            this.lLabel1.Location = new System.Drawing.Point(47, 63);
            this.lLabel1.Name = "lLabel1";
            this.lLabel1.Size = new System.Drawing.Size(506, 13);
            this.lLabel1.TabIndex = 0;
            this.lLabel1.Text = "Ze względu na zaostrzenie przepisów system S4H musi zmienić sposób zapisu informa" +
                "cji o użytkownikach. ";
            // 
            // btnWybierz
            // 
            this.btnWybierz.Appearance.Options.UseTextOptions = true;
            this.btnWybierz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWybierz.Image = ((System.Drawing.Image)(resources.GetObject("btnWybierz.Image")));
            this.btnWybierz.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnWybierz.Location = new System.Drawing.Point(360, 148);
            this.btnWybierz.Name = "btnWybierz";
            this.btnWybierz.Size = new System.Drawing.Size(71, 87);
            this.btnWybierz.TabIndex = 3;
            this.btnWybierz.Text = "Wykonaj operację";
            this.btnWybierz.Click += new System.EventHandler(this.btnWybierz_Click);
            // 
            // btnWyjdz
            // 
            this.btnWyjdz.Appearance.Options.UseTextOptions = true;
            this.btnWyjdz.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.btnWyjdz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWyjdz.Image = ((System.Drawing.Image)(resources.GetObject("btnWyjdz.Image")));
            this.btnWyjdz.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnWyjdz.Location = new System.Drawing.Point(482, 148);
            this.btnWyjdz.Name = "btnWyjdz";
            this.btnWyjdz.Size = new System.Drawing.Size(71, 87);
            this.btnWyjdz.TabIndex = 4;
            this.btnWyjdz.Text = "Wyjdź";
            this.btnWyjdz.Click += new System.EventHandler(this.btnWyjdz_Click);
            // 
            // FrmWlaczenieNowegoLogowania
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(602, 259);
            this.Controls.Add(this.btnWybierz);
            this.Controls.Add(this.btnWyjdz);
            this.Controls.Add(this.lLabel1);
            this.Name = "FrmWlaczenieNowegoLogowania";
            this.Text = "Uwaga !! ";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Kontrolki.LLabel lLabel1;
        private Kontrolki.BtnButton btnWybierz;
        protected Kontrolki.BtnButton btnWyjdz;




    }
}
