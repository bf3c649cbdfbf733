using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrukarkaFiskalna.Properties;

namespace DrukarkaFiskalna
{
    // -----------------------------------------------------------------------
    public partial class FrmKomunikacja
    {
        #region Zmienne związane z komponentami

        private IContainer components = null;

        #endregion //Zmienne związane z komponentami
        // -------------------------------------------------------------------

        #region Deklaracje zmiennych

        private PictureBox pbx;

        #endregion //Deklaracje zmiennych

        // -------------------------------------------------------------------
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(FrmKomunikacja));
            pbx = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pbx)).BeginInit();
            SuspendLayout();
            // 
            // pbx
            // 
            pbx.BackColor = Color.Transparent;
            pbx.BackgroundImageLayout = ImageLayout.Zoom;
            pbx.Dock = DockStyle.Fill;
            pbx.Location = new Point(0, 0);
            pbx.Name = "pbx";
            pbx.Size = new Size(256, 256);
            pbx.TabIndex = 0;
            pbx.TabStop = false;
            // 
            // FrmKomunikacja
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(256, 256);
            ControlBox = false;
            Controls.Add(pbx);
            FormBorderStyle = FormBorderStyle.None;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "FrmKomunikacja";
            StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(pbx)).EndInit();
            ResumeLayout(false);
        }
    }

    // -----------------------------------------------------------------------
}
