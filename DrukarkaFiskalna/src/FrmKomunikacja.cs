/*
 * Shows a borderless cash-box icon that animates one frame per call. The constructor pre-scales
 * three resource images into 256x256 bitmaps. Each call to Zmien shows the base frame, then one of
 * two alternates chosen at random, then the base again, and repaints at once. The caller drives
 * the timing by calling Zmien repeatedly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrukarkaFiskalna
{
    // -----------------------------------------------------------------------
    public partial class FrmKomunikacja : Form
    {
        // -------------------------------------------------------------------
        private Bitmap m_bmp1 = new Bitmap(256, 256);
        /// <summary>
        /// All three bitmaps are 256x256, matching the picture box and client size set in
        /// InitializeComponent.
        /// </summary>
        private Bitmap m_bmp2 = new Bitmap(256, 256);
        private Bitmap m_bmp3 = new Bitmap(256, 256);
        /// <summary>
        /// Frame to show on the next Zmien call: 1 is the base frame, 2 or 3 an alternate.
        /// </summary>
        private int m_iZmiana = 1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // -------------------------------------------------------------------
        public FrmKomunikacja()
        {
            InitializeComponent();

            // StartPosition
            StartPosition = FormStartPosition.CenterScreen;

            // Do szybszego działania malowania ikonki
            {
                // Scaling is done once here, so Zmien only swaps image references.
                Graphics bitmapGraphics = Graphics.FromImage(
                    (Image)m_bmp1);
                bitmapGraphics.DrawImage(
                    (Image)DrukarkaFiskalna.Properties
                            .Resources.cash_box_128,
                    0,
                    0,
                    256,
                    256);
            }

            {
                Graphics bitmapGraphics = Graphics.FromImage(
                    (Image)m_bmp2);
                bitmapGraphics.DrawImage(
                    (Image)DrukarkaFiskalna.Properties
                            .Resources.cash_box_next_128,
                    0,
                    0,
                    256,
                    256);
            }

            {
                Graphics bitmapGraphics = Graphics.FromImage(
                    (Image)m_bmp3);
                bitmapGraphics.DrawImage(
                    (Image)DrukarkaFiskalna.Properties.Resources
                            .cash_box_back_128,
                    0,
                    0,
                    256,
                    256);
            }
        }

        // -------------------------------------------------------------------
        public void Zmien()
        {
            switch (m_iZmiana)
            {
                case 1:
                    {
                        Random r = new System.Random();
                        // Next(1000) yields 0 to 999, and % 2 then + 2 gives 2 or 3. For example,
                        // 457 gives 1 + 2 = 3, so the next call shows m_bmp3.
                        m_iZmiana = (r.Next(1000) % 2) + 2;

                        pbx.Image = (Image)m_bmp1;
                    }
                    break;

                case 2:
                    {
                        // Both alternates reset to 1, so an alternate frame is always followed by
                        // the base frame.
                        m_iZmiana = 1;
                        pbx.Image = (Image)m_bmp2;
                    }
                    break;

                case 3:
                    {
                        m_iZmiana = 1;
                        pbx.Image = (Image)m_bmp3;
                    }
                    break;
            }

            // Repaints synchronously instead of waiting for the message loop, so each frame shows
            // even when calls come in quick succession.
            Refresh();
        }
    }
}
