/*
 * Keeps the display awake through user32 calls: it can switch the monitor on, read and set the
 * screen-saver timeout and state, and close a running screen saver. Every public method checks
 * CzyWindows first, so on other platforms nothing is sent and the reads return 0 or false. The
 * three getters all go through CzytajParametr. KillScreenSaver first tries the dedicated
 * "Screen-saver" desktop and falls back to the foreground window only when that desktop cannot be
 * opened.
 */
using System;
using System.Runtime.InteropServices;

namespace Aplikacja
{
    /// <summary>
    /// Budzenie monitora i zamykanie wygaszacza ekranu (user32), żeby ekran KDS nie gasł.
    /// Poza Windows nie ma tych funkcji: metody nic nie robią.
    /// </summary>
    public static class SleepKiller
    {
        private const int WM_SYSCOMMAND = 0x0112;
        private const int WM_CLOSE = 0x0010;
        private const int SC_MONITORPOWER = 0xF170;
        private const int SPI_GETSCREENSAVETIMEOUT = 0x000E;
        private const int SPI_SETSCREENSAVETIMEOUT = 0x000F;
        private const int SPI_GETSCREENSAVEACTIVE = 0x0010;
        private const int SPI_GETSCREENSAVERRUNNING = 0x0072;
        private const int SPIF_SENDWININICHANGE = 0x0002;
        private const uint DESKTOP_READOBJECTS = 0x0001;
        private const uint DESKTOP_WRITEOBJECTS = 0x0080;

        /// <summary>
        /// Signature of the callback EnumDesktopWindows calls once per top-level window; returning
        /// true asks it to continue to the next window.
        /// </summary>
        private delegate bool EnumDesktopWindowsProc(IntPtr p_hWnd, IntPtr p_lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr p_hWnd, int p_iMsg, IntPtr p_wParam, IntPtr p_lParam);
        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr p_hWnd, int p_iMsg, IntPtr p_wParam, IntPtr p_lParam);
        [DllImport("user32.dll")]
        private static extern bool SystemParametersInfo(int p_iAction, int p_iParam, ref int p_iWartosc, int p_iFlagi);
        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        private static extern IntPtr OknoNaWierzchu();
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr OpenDesktop(string p_strNazwa, int p_iFlagi, bool p_bDziedziczenie, uint p_uDostep);
        [DllImport("user32.dll")]
        private static extern bool CloseDesktop(IntPtr p_hDesktop);
        [DllImport("user32.dll")]
        private static extern bool EnumDesktopWindows(IntPtr p_hDesktop, EnumDesktopWindowsProc p_Procedura, IntPtr p_lParam);
        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr p_hWnd);

        /// <summary>
        /// Win32NT covers every NT-based Windows; any other platform value turns the whole class
        /// into a no-op.
        /// </summary>
        private static bool CzyWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// Włącza monitor (SC_MONITORPOWER -1) przez okno p_hWnd.
        /// </summary>
        public static void WakeUpMonitor(IntPtr p_hWnd)
        {
            if (CzyWindows)
                SendMessage(p_hWnd, WM_SYSCOMMAND, (IntPtr)SC_MONITORPOWER, (IntPtr)(-1));
        }

        /// <summary>
        /// Off Windows this returns IntPtr.Zero, so callers must treat a zero handle as "no
        /// window".
        /// </summary>
        public static IntPtr GetForegroundWindow()
        {
            return CzyWindows ? OknoNaWierzchu() : IntPtr.Zero;
        }

        public static bool GetScreenSaverActive()
        {
            return CzytajParametr(SPI_GETSCREENSAVEACTIVE) != 0;
        }

        public static bool GetScreenSaverRunning()
        {
            return CzytajParametr(SPI_GETSCREENSAVERRUNNING) != 0;
        }

        public static int GetScreenSaverTimeout()
        {
            return CzytajParametr(SPI_GETSCREENSAVETIMEOUT);
        }

        /// <summary>
        /// Ustawia czas wygaszacza [s]; zapis liczy czas bezczynności od nowa.
        /// </summary>
        public static void SetScreenSaverTimeout(int p_iSekundy)
        {
            // SPI_SETSCREENSAVETIMEOUT takes the new value in the uiParam argument, so iNic is a
            // dummy that only satisfies the shared by-ref signature; SPIF_SENDWININICHANGE
            // broadcasts the change to other windows.
            int iNic = 0;
            if (CzyWindows)
                SystemParametersInfo(SPI_SETSCREENSAVETIMEOUT, p_iSekundy, ref iNic, SPIF_SENDWININICHANGE);
        }

        /// <summary>
        /// Zamyka wygaszacz: okna pulpitu "Screen-saver", a gdy go nie ma - okno na wierzchu.
        /// </summary>
        public static void KillScreenSaver()
        {
            if (!CzyWindows)
                return;

            // Read and write object rights are both requested because the windows on that desktop
            // are enumerated and then sent messages; a zero handle means the desktop could not be
            // opened.
            IntPtr hDesktop = OpenDesktop("Screen-saver", 0, false, DESKTOP_READOBJECTS | DESKTOP_WRITEOBJECTS);
            if (hDesktop != IntPtr.Zero)
            {
                // The anonymous callback posts WM_CLOSE to every visible window and skips hidden
                // ones; it always returns true, so all windows are visited. EnumDesktopWindows
                // runs synchronously, so the delegate stays referenced for the whole enumeration.
                EnumDesktopWindows(hDesktop, delegate(IntPtr p_hWnd, IntPtr p_lParam)
                {
                    if (IsWindowVisible(p_hWnd))
                        PostMessage(p_hWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                    return true;
                }, IntPtr.Zero);
                // Closed only on the branch that opened it; the handle is released after the
                // enumeration has finished with it.
                CloseDesktop(hDesktop);
            }
            else
            {
                // The foreground window is not checked here, so WM_CLOSE goes to whatever window
                // is on top at this moment.
                PostMessage(OknoNaWierzchu(), WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// The getters pass uiParam 0 and no flags, and the result is written into iWartosc; off
        /// Windows the call is skipped and the initial 0 is returned.
        /// </summary>
        private static int CzytajParametr(int p_iAkcja)
        {
            int iWartosc = 0;
            if (CzyWindows)
                SystemParametersInfo(p_iAkcja, 0, ref iWartosc, 0);
            return iWartosc;
        }
    }
}
