/*
 * Runs startup. It loads data through DanePobraneKlasa, closes and disposes the splash screen, and
 * applies the skin named in Parametry. Then it opens FrmBramki as a modal dialog, so Start returns
 * only when that form is closed.
 */
using System.Diagnostics;
using System.Windows.Forms;
using DanePobrane;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using Narzedzia;

namespace Bramki
{
    public class ObslugaBackground
    {
        private bool _useGateLogger;

        public bool UseGateLogger
        {
            get { return _useGateLogger; }
            set { _useGateLogger = value; }
        }

        public void Start(Form splashScreen, bool czyTrybKonfiguracji, bool isAutostart)
        {
            DanePobraneKlasa.Pobierz();
            DanePobraneKlasa.PobierzPlikiRachunkow();

            // splashScreen must not be null, and it stays open until both data loads finish.
            splashScreen.Close();
            splashScreen.Dispose();
            // An empty skin name falls back to the Windows XP theme; otherwise the bonus and
            // Office skin sets are registered before SkinName is set.
            if (Parametry.NazwaSkorkiProgramu.Length > 0)
            {
                BonusSkins.Register();
                OfficeSkins.Register();
                UserLookAndFeel.Default.SkinName = Parametry.NazwaSkorkiProgramu;
                // Four names choose a built-in LookAndFeelStyle: for example, "Flat" gives
                // LookAndFeelStyle.Flat. Any other name keeps Style as Skin so that SkinName is
                // used.
                if (Parametry.NazwaSkorkiProgramu == "UltraFlat")
                {
                    UserLookAndFeel.Default.Style = LookAndFeelStyle.UltraFlat;
                }
                else if (Parametry.NazwaSkorkiProgramu == "Style3D")
                {
                    UserLookAndFeel.Default.Style = LookAndFeelStyle.Style3D;
                }
                else if (Parametry.NazwaSkorkiProgramu == "Office2003")
                {
                    UserLookAndFeel.Default.Style = LookAndFeelStyle.Office2003;
                }
                else if (Parametry.NazwaSkorkiProgramu == "Flat")
                {
                    UserLookAndFeel.Default.Style = LookAndFeelStyle.Flat;
                }
                else
                {
                    UserLookAndFeel.Default.Style = LookAndFeelStyle.Skin;
                }
            }
            else
            {
                UserLookAndFeel.Default.UseWindowsXPTheme = true;
            }

            // Listening is off in configuration mode, and logging is on when it was requested or
            // whenever a debugger is attached.
            var mainForm = new FrmBramki { AllowListening = !czyTrybKonfiguracji, IsAutostart = isAutostart, UseLoggger =  UseGateLogger || Debugger.IsAttached};
            mainForm.ShowDialog();
        }
    }
}
