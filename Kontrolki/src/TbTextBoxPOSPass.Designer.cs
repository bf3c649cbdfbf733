namespace Kontrolki
{
    partial class TbTextBoxPOSPass
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Kontrolki.BtnButton btnKlawiatura;
        private System.Windows.Forms.TextBox tbTekst;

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
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbTekst = new System.Windows.Forms.TextBox();
            this.btnKlawiatura = new Kontrolki.BtnButton();
            this.SuspendLayout();
            // 
            // tbTekst
            // 
            this.tbTekst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbTekst.Font = new System.Drawing.Font("Tahoma", 15F);
            this.tbTekst.Location = new System.Drawing.Point(0, 0);
            this.tbTekst.Multiline = false;
            this.tbTekst.Name = "tbTekst";
            this.tbTekst.Size = new System.Drawing.Size(248, 52);
            this.tbTekst.TabIndex = 5;
            this.tbTekst.TextChanged += new System.EventHandler(this.tbTekst_EditValueChanged);
            this.tbTekst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbTekst_KeyDown);
            this.tbTekst.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbTekst_KeyPress);
            // 
            // btnKlawiatura
            // 
            this.btnKlawiatura.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnKlawiatura.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnKlawiatura.Location = new System.Drawing.Point(248, 0);
            this.btnKlawiatura.Name = "btnKlawiatura";
            this.btnKlawiatura.Size = new System.Drawing.Size(52, 52);
            this.btnKlawiatura.TabIndex = 6;
            this.btnKlawiatura.TabStop = false;
            this.btnKlawiatura.Click += new System.EventHandler(this.btnKlawiatura_Click);
            // 
            // TbTextBoxPOSPass
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tbTekst);
            this.Controls.Add(this.btnKlawiatura);
            this.Name = "TbTextBoxPOSPass";
            this.Size = new System.Drawing.Size(300, 52);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
}
