/*
 * A DevExpress SimpleButton that takes a flat, black-bordered look under the UltraFlat skin, hides
 * its image when pictures on buttons are turned off and it has text, scales images into a given
 * box, and can turn an Enter-key click into a Tab keystroke. The image rule sits in both the Image
 * and Text setters, so whichever is set last decides. The Enter rule relies on PreviewKeyDown,
 * KeyUp and OnClick running in that order.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(Button))]
	public class BtnButton : DevExpress.XtraEditors.SimpleButton
	{
		protected bool m_bCzyUltraFlat;
		public BtnButton ()
		{
            if (DevExpress.LookAndFeel.UserLookAndFeel.Default.Style == DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat)
			{
				m_bCzyUltraFlat = true;
			}

            // Replaces the field initializer's true, so the image rule follows the global setting
            // from here on.
            m_bCzyGrafikiNaPrzyciskach = ParametryKontrolek.CzyGrafikiNaPrzyciskach();

            if(m_bCzyUltraFlat)
			{
				this.Appearance.Options.UseBackColor = false;
				this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
				this.Appearance.BorderColor = Color.Black;
			}
		}

        /// <summary>
        /// Draws img into a new Width×Height bitmap at offset Left, Top, scaled to that same size,
        /// so a nonzero offset crops it: with Left 10 and Width 50, the first 10 columns stay empty
        /// and the image's last 10 scaled columns are cut off.
        /// </summary>
        private Image ResizeObrazek(Image img, int Left, int Top, int Width, int Height)
        {
            //czy pobrane 
            if (img == null)
            {
                return null;
            }

            //tworze Bitamp o wskazanych wymiarach:
            Bitmap b = new Bitmap(Width, Height);
            //tworze Graphics dla wskazanego Bitmap:
            Graphics g = Graphics.FromImage(b);
            // ustawiam tryb interpolacji:
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            //wstawiam odpowiednio przeskalowaną grafikę do Graphics :
            g.DrawImage(img, Left, Top, Width, Height);
            g.Dispose();

            //zwracam Image
            return b;
        }
        /// <summary>
        /// Method description: wstawia odpowiednio przekształconą grafikę do przycisku
        /// </summary>
        /// <param name="Obrazek">grafika do umieszczenia na przycisku</param>
        public void UmiescObrazek(Image Obrazek)
        {            
            // Uses the button's size at call time, so a later resize does not rescale the image.
            this.Image= ResizeObrazek( Obrazek, 0, 0, this.Width, this.Height);
        }
        public void UmiescObrazek(Image Obrazek, int Left, int Top, int Width, int Height)
        {
            //wstawiam obrazek
            this.Image=ResizeObrazek(Obrazek, Left, Top, Width, Height);
        }
        protected bool m_bCzyGrafikiNaPrzyciskach=true;

        [System.ComponentModel.DefaultValue(false)]
        public bool EnterMoveNextControl
        {
            get { return m_bEnterMoveNextControl; }
            set { m_bEnterMoveNextControl = value; }
        }
        private bool m_bEnterMoveNextControl;
        private bool m_bEnterHit;
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Remembers whether Return triggered the coming click; OnKeyUp resets it so that later
            // mouse clicks raise Click as usual.
            m_bEnterHit = (e.KeyCode == Keys.Return);

            base.OnPreviewKeyDown(e);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            m_bEnterHit = false;
            base.OnKeyUp(e);
        }
        protected override void OnClick(EventArgs e)
        {
            if (m_bEnterMoveNextControl && m_bEnterHit)
            {
                // When Enter moves focus on, Click is not raised, and a failure of SendKeys is
                // swallowed.
                try
                {
                    SendKeys.Send("{TAB}");
                }
                catch (Exception)
                {
                    // ignored
                }
            }
            else
            {
                base.OnClick(e);
            }
        }
        public override Image Image
        {
            get { return base.Image; }
            set
            {
                if (m_bCzyGrafikiNaPrzyciskach || Text.Length == 0)
                {
                    base.Image = value;
                }
            }
        }
        
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // Clears an image that was set earlier, because the Image setter only blocks
                // images set after the text.
                if (!m_bCzyGrafikiNaPrzyciskach && Text.Length > 0)
                {
                    base.Image = null;
                }
            }
        }
	}
}
