using System;
using System.Drawing;
using System.Windows.Forms;
using Narzedzia;

namespace StartZALTARENGastronomia
{
    /// <summary>
    /// Program startowy: okno startowe i procedura startowa (Podstawa.ProceduraStartowa), której wynik jest kodem
    /// wyjścia programu.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Form frmSplashScreen = new Form();
            frmSplashScreen.FormBorderStyle = FormBorderStyle.None;
            frmSplashScreen.StartPosition = FormStartPosition.CenterScreen;
            frmSplashScreen.ShowInTaskbar = false;
            frmSplashScreen.BackColor = Color.White;
            frmSplashScreen.Size = new Size(400, 150);
            frmSplashScreen.Text = DaneStale.NazwaProgramu;
            Label lTytul = new Label();
            lTytul.Dock = DockStyle.Fill;
            lTytul.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            lTytul.TextAlign = ContentAlignment.MiddleCenter;
            lTytul.Text = DaneStale.NazwaProgramu;
            frmSplashScreen.Controls.Add(lTytul);
            frmSplashScreen.Show();
            Application.DoEvents();

            return Podstawa.ProceduraStartowa.Start(args, frmSplashScreen);
        }
    }
}
