/*
 * A full-screen-style point-of-sale form whose window cannot be moved. The designer part makes it
 * borderless, hides the control box and taskbar entry, and places it manually. WndProc swallows
 * the system Move command so neither caption dragging nor the keyboard system menu can relocate
 * it. On load the form passes itself to CzcionkiKlawiszyPOS.UstawCzcionke.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Kontrolki;
using Narzedzia;


namespace Bazowe
{
    public partial class FrmEkranPosowy : FrmForm
    {
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MOVE = 0xF010;

        public FrmEkranPosowy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Zablokowanie możliwości przemieszczania okna myszą i skrótami klawiszowymi
        /// </summary>
        /// <param name="message"></param>
        protected override void WndProc(ref Message message)
        {
            int iNAStanie;
            switch (message.Msg)
            {
                case WM_SYSCOMMAND:
                    // The low four bits of WParam are used by Windows itself, so they are masked
                    // off before the comparison; e.g. 0xF012 & 0xFFF0 = 0xF010, which is SC_MOVE.
                    iNAStanie = message.WParam.ToInt32() & 0xFFF0;
                    // Returning here without calling base.WndProc drops the move request entirely.
                    if (
                        iNAStanie == SC_MOVE
                        )
                        return;
                    break;
            }

            // Every other message, including other system commands, gets default handling.
            base.WndProc(ref message);
        }

        private void FrmEkranPosowy_Load(object sender, EventArgs e)
        {
            CzcionkiKlawiszyPOS.UstawCzcionke(this);
        }
    }
}
