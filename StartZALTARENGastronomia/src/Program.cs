/*
 * Moves pending update files into the program folder, then shows a startup window and runs the
 * startup procedure. Main copies every file under the shared upgrade folder into the same relative
 * path under Application.StartupPath, deleting each source, and only then calls Uruchom.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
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
            // Pliki aktualizacji, które procedura startowa pobrała do <DaneAplikacji>/upgrade, trafiają do katalogu programu,
            // zanim zostaną wczytane części, które mogą być wśród nich (Narzedzia, Podstawa): tylko typy System.
            string strUpgrade = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZALTAREN", "upgrade");
            if (Directory.Exists(strUpgrade))
            {
                foreach (string strPlik in Directory.GetFiles(strUpgrade, "*", SearchOption.AllDirectories))
                {
                    // The cut keeps the leading separator, so <upgrade>\sub\a.dll becomes
                    // <StartupPath>\sub\a.dll.
                    string strCel = Application.StartupPath + strPlik.Substring(strUpgrade.Length);
                    // Subfolders from the upgrade tree may not exist in the program folder yet,
                    // and File.Copy does not create them.
                    Directory.CreateDirectory(Path.GetDirectoryName(strCel));
                    File.Copy(strPlik, strCel, true);
                    File.Delete(strPlik);
                }
            }
            return Uruchom(args);
        }

        /// <summary>
        /// NoInlining keeps Uruchom's uses of DaneStale and Podstawa out of Main, so the JIT loads
        /// their assemblies only when Uruchom is compiled, after the copy loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Uruchom(string[] args)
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
            // Show is not modal, so DoEvents lets the window paint before the blocking startup
            // call.
            Application.DoEvents();

            return Podstawa.ProceduraStartowa.Start(args, frmSplashScreen);
        }
    }
}
