/*
 * Shows a borderless, white, centred 400×200 startup window with a bold title and a status line,
 * and lets callers replace either text through SetTitle and SetText while it is on screen.
 */
using System.Drawing;
using System.Windows.Forms;
using Narzedzia;

namespace Aplikacja
{
    /// <summary>
    /// Okno startowe KDS: tytuł i tekst. Przywoływacz pokazuje w nim też brak połączenia z bazą.
    /// </summary>
    public class FrmSplashScreen : Form
    {
        private Label lTytul;
        private Label lTekst;

        public FrmSplashScreen()
        {
            lTytul = new Label();
            lTytul.Dock = DockStyle.Top;
            lTytul.Height = 60;
            lTytul.Font = new Font("Tahoma", 20F, FontStyle.Bold);
            lTytul.TextAlign = ContentAlignment.MiddleCenter;
            lTytul.Text = DaneStale.NazwaProgramu + " KDS";

            lTekst = new Label();
            lTekst.Dock = DockStyle.Fill;
            lTekst.Font = new Font("Tahoma", 12F);
            lTekst.TextAlign = ContentAlignment.MiddleCenter;
            // The status text is built from a looked-up message with an ellipsis appended, and
            // SetText can replace it later.
            lTekst.Text = Napisy.Napis("Uruchamianie") + "...";

            // The Fill label is added first and the Top label second, so docking gives the title
            // its 60-pixel strip before the text fills the rest; adding them the other way round
            // would let the text label cover the title.
            Controls.Add(lTekst);
            Controls.Add(lTytul);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
            Size = new Size(400, 200);
            Name = "FrmSplashScreen";
        }

        public void SetTitle(string p_strTytul)
        {
            lTytul.Text = p_strTytul;
        }

        public void SetText(string p_strTekst)
        {
            lTekst.Text = p_strTekst;
        }
    }
}
