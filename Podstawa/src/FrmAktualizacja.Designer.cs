namespace Podstawa
{
    partial class FrmAktualizacja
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
            this.lblIloscOsob = new Kontrolki.LLabel();
            this.SuspendLayout();
            // 
            // lblIloscOsob
            // 
            this.lblIloscOsob.Location = new System.Drawing.Point(117, 28);
            this.lblIloscOsob.Name = "lblIloscOsob";
            this.lblIloscOsob.Size = new System.Drawing.Size(123, 13);
            this.lblIloscOsob.TabIndex = 29;
            this.lblIloscOsob.Text = "Trwa aktualizacja aplikacji";
            // 
            // FrmAktualizacja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 92);
            this.Controls.Add(this.lblIloscOsob);
            this.Name = "FrmAktualizacja";
            this.Text = "FrmAktualizacja";
            this.Controls.SetChildIndex(this.lblIloscOsob, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected Kontrolki.LLabel lblIloscOsob;
    }
}
