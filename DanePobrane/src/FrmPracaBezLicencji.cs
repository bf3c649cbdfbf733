/*
 * Shows a top-most, fixed-border window with two caller-supplied lines of text, producer
 * information and a bitmap painted in the bottom-right corner. The constructor blanks both texts,
 * so the caller fills them through UstawNapisy. OK only hides the window, so the same instance can
 * be shown again with new texts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Kontrolki;

namespace DanePobrane
{
    public class FrmPracaBezLicencji : FrmForm
    {
        private System.ComponentModel.IContainer components = null;
        private Kontrolki.LLabel lBezlicOpis;
        private Kontrolki.LLabel lIleDni;
        private Kontrolki.BtnButton btnOK;
        private Kontrolki.LLabel lInfo;

        public FrmPracaBezLicencji()
        {
            InitializeComponent();
            // Clears the designer texts, so nothing shows until UstawNapisy is called.
            lBezlicOpis.Text = "";
            lIleDni.Text = "";
            btnOK.Text = Narzedzia.Napisy.Napis("Zatwierdź");
            // Replaces the designer producer text with DaneStale.OpisProducenta.
            lInfo.Text = Narzedzia.DaneStale.OpisProducenta;
        }
        public void UstawNapisy(string p_strOpis, string p_strDni)
        {
            lBezlicOpis.Text = p_strOpis;
            lIleDni.Text = p_strDni;
        }

        /// <summary>
        /// Adds nothing beyond the base localization.
        /// </summary>
        protected override void Lokalizuj()
        {
            base.Lokalizuj();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Hide keeps the instance and its texts alive, unlike Close.
            this.Hide();
        }

        /// <summary>
        /// Each paint reloads the resource bitmap and makes the colour at pixel (1,1) transparent.
        /// It then draws the bitmap 10 pixels in from the right and bottom of the outer window
        /// size. For example, a 100-pixel-wide image on a form 700 wide is drawn at x = 700 - 100 -
        /// 10 = 590.
        /// </summary>
        private void FrmPracaBezLicencji_Paint(object sender, PaintEventArgs e)
        {
            Bitmap img1 = DanePobrane.Properties.Resources.encrypt_128;
            img1.MakeTransparent(img1.GetPixel(1, 1));
            e.Graphics.DrawImage(img1,
               this.Width - img1.Width - 10,
               this.Height - img1.Height - 10);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPracaBezLicencji));
            this.lBezlicOpis = new Kontrolki.LLabel();
            this.lIleDni = new Kontrolki.LLabel();
            this.lInfo = new Kontrolki.LLabel();
            this.btnOK = new Kontrolki.BtnButton();
            this.SuspendLayout();
            // 
            // lBezlicOpis
            // 
            this.lBezlicOpis.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lBezlicOpis.Appearance.Options.UseFont = true;
            this.lBezlicOpis.Appearance.Options.UseTextOptions = true;
            this.lBezlicOpis.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lBezlicOpis.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lBezlicOpis.Location = new System.Drawing.Point(34, 40);
            this.lBezlicOpis.Name = "lBezlicOpis";
            this.lBezlicOpis.Size = new System.Drawing.Size(598, 29);
            this.lBezlicOpis.TabIndex = 0;
            this.lBezlicOpis.Text = "Uwaga !  Program pracuje bez licencji";
            // 
            // lIleDni
            // 
            this.lIleDni.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lIleDni.Appearance.Options.UseFont = true;
            this.lIleDni.Appearance.Options.UseTextOptions = true;
            this.lIleDni.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lIleDni.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lIleDni.Location = new System.Drawing.Point(34, 84);
            this.lIleDni.Name = "lIleDni";
            this.lIleDni.Size = new System.Drawing.Size(598, 29);
            this.lIleDni.TabIndex = 1;
            this.lIleDni.Text = "Będzie pracował jeszcze 30 dni";
            // 
            // lInfo
            // 
            this.lInfo.Appearance.Options.UseTextOptions = true;
            this.lInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lInfo.Location = new System.Drawing.Point(20, 386);
            this.lInfo.Name = "lInfo";
            this.lInfo.Size = new System.Drawing.Size(614, 62);
            this.lInfo.TabIndex = 3;
            this.lInfo.Text = "Producent Przykładowa Firma sp. z o.o. Miasto ul. Przykładowa 1 tel. 00 000 00 000";
            // 
            // btnOK
            // 
            this.btnOK.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.Location = new System.Drawing.Point(240, 296);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(184, 64);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmPracaBezLicencji
            // 
            this.ClientSize = new System.Drawing.Size(665, 458);
            this.ControlBox = false;
            this.Controls.Add(this.lInfo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lIleDni);
            this.Controls.Add(this.lBezlicOpis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmPracaBezLicencji";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmPracaBezLicencji_Paint);
            this.ResumeLayout(false);
        }

    }
}
