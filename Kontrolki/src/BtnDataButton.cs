/*
 * Base button that carries per-button data in Dane and never takes focus. In ultra-flat mode it
 * uses the default look and feel and paints with BackColor2 as its only fill colour.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Kontrolki
{
    /// <summary>
    /// Przycisk niosący własne dane (np. wynik i numer wiersza w FrmListaPrzyciskow).
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(Button))]
    public class BtnDataButton : BtnButton
    {
        public Dictionary<string, Object> Dane;

        public BtnDataButton()
        {
            Dane = new Dictionary<string, object>();

            this.AllowFocus = false;

            if (m_bCzyUltraFlat)
            {
                this.LookAndFeel.UseDefaultLookAndFeel = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Copying BackColor2 into BackColor makes both gradient ends equal, so the fill is
            // flat.
            if (m_bCzyUltraFlat && this.Appearance.BackColor != this.Appearance.BackColor2)
            {
                this.Appearance.BackColor = this.Appearance.BackColor2;
            }

            base.OnPaint(e);
        }
    }
}
