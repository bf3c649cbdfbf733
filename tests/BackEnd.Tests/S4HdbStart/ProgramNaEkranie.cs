using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace BackEnd.Tests
{
    /// <summary>
    /// Test helper: runs S4HdbStart.exe (or another part's program) on a private Xvfb display (so its windows are its own and
    /// parallel tests don't meet), and lets the test see the window names (captions and control
    /// texts), close the top-level windows as a user would (WM_DELETE_WINDOW) and click a control.
    /// </summary>
    internal sealed class ProgramNaEkranie : IDisposable
    {
        private readonly Process m_xvfb;
        private readonly Process m_program;
        private readonly string m_strEkran;
        private readonly List<string> m_lsWidziane = new List<string>();

        public ProgramNaEkranie(string p_strArgumenty) : this(Path.Combine(ProgramTestowy.Bin("S4HdbStart"), "S4HdbStart.exe"), p_strArgumenty)
        {
        }

        /// <summary>Runs another part's program the same way (p_strExe: its full path).</summary>
        public ProgramNaEkranie(string p_strExe, string p_strArgumenty)
        {
            // Xvfb picks a free display itself and writes its number to standard output (-displayfd).
            m_xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -ac -noreset -nolisten tcp -screen 0 1024x768x24") { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            m_xvfb.ErrorDataReceived += (s, e) => { };
            m_xvfb.BeginErrorReadLine();
            string numer = m_xvfb.StandardOutput.ReadLine();
            if (string.IsNullOrEmpty(numer)) throw new InvalidOperationException("Xvfb did not start");
            m_strEkran = ":" + numer.Trim();

            // No X input method: Mono's WinForms calls it from each UI thread without a common lock,
            // and the log view's own thread then crashes the process now and then (SIGSEGV in XFilterEvent).
            m_program = ProgramTestowy.Start(p_strExe, p_strArgumenty, null,
                "DISPLAY=" + m_strEkran, "MONO_WINFORMS_XIM_STYLE=disabled");
        }

        /// <summary>Every window name (caption or control text) seen on the display so far.</summary>
        public List<string> Widziane { get { lock (m_lsWidziane) return new List<string>(m_lsWidziane); } }

        /// <summary>Names of the shown windows and controls now; top-level ones are marked with "^".</summary>
        public List<string> Okna()
        {
            List<string> lista = new List<string>();
            Przegladaj((d, w, nazwa, gorne) => lista.Add(gorne ? "^" + nazwa : nazwa));
            lock (m_lsWidziane) m_lsWidziane.AddRange(lista);
            return lista;
        }

        public bool CzekajNaOkno(string p_strNazwa, int p_nSekund)
        {
            DateTime koniec = DateTime.Now.AddSeconds(p_nSekund);
            while (DateTime.Now < koniec)
            {
                if (Okna().Contains(p_strNazwa)) return true;
                if (m_program.HasExited) return false;
                Thread.Sleep(250);
            }
            return false;
        }

        /// <summary>Asks every shown top-level window (or the one named p_strNazwa) to close; returns how many there were.</summary>
        public int ZamknijOkna(string p_strNazwa = null)
        {
            int n = 0;
            Przegladaj((d, w, nazwa, gorne) =>
            {
                if (!gorne || (p_strNazwa != null && nazwa != p_strNazwa)) return;
                byte[] ev = new byte[24 * IntPtr.Size];
                BitConverter.GetBytes(33).CopyTo(ev, 0); // ClientMessage
                Pole(ev, 4, w);
                Pole(ev, 5, XInternAtom(d, "WM_PROTOCOLS", false));
                BitConverter.GetBytes(32).CopyTo(ev, 6 * IntPtr.Size);
                Pole(ev, 7, XInternAtom(d, "WM_DELETE_WINDOW", false));
                XSendEvent(d, w, false, IntPtr.Zero, ev);
                n++;
            });
            return n;
        }

        /// <summary>Left-clicks the shown control whose text is p_strNazwa.</summary>
        public void Kliknij(string p_strNazwa)
        {
            Przegladaj((d, okno, nazwa, gorne) =>
            {
                if (nazwa != p_strNazwa) return;
                // Mono takes a click on the control's inner (client) window; the named one is its frame.
                IntPtr w = okno;
                Dzieci(d, okno, false, (d2, w2, n2, g2) => { if (w == okno) w = w2; });
                Kliknij(d, w, 5, 5);
            });
        }

        /// <summary>Left-clicks at (p_x, p_y) in a control of the test's own windows (p_okno: its Handle).</summary>
        public static void Kliknij(IntPtr p_okno, int p_x, int p_y)
        {
            IntPtr d = XOpenDisplay(null);
            try { Kliknij(d, p_okno, p_x, p_y); }
            finally { XCloseDisplay(d); }
        }

        private static void Kliknij(IntPtr d, IntPtr w, int p_x, int p_y)
        {
            // XButtonEvent: type, serial, send_event, display, window, root, subwindow, time, x, y, x_root, y_root, state, button, same_screen
            foreach (int typ in new[] { 4, 5 })
            {
                byte[] ev = new byte[24 * IntPtr.Size];
                BitConverter.GetBytes(typ).CopyTo(ev, 0);
                Pole(ev, 4, w);
                Pole(ev, 5, XDefaultRootWindow(d));
                int x = 8 * IntPtr.Size;
                BitConverter.GetBytes(p_x).CopyTo(ev, x);
                BitConverter.GetBytes(p_y).CopyTo(ev, x + 4);
                BitConverter.GetBytes(typ == 5 ? 0x100 : 0).CopyTo(ev, x + 16);
                BitConverter.GetBytes(1).CopyTo(ev, x + 20);
                BitConverter.GetBytes(1).CopyTo(ev, x + 24);
                XSendEvent(d, w, false, IntPtr.Zero, ev);
                XFlush(d);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Waits for the program to end, answering its dialogs meanwhile as a user would: a yes/no
        /// question gets its No button, any other window is closed. Returns the exit code (0..255).
        /// </summary>
        public int CzekajNaKoniec(int p_nSekund)
        {
            DateTime koniec = DateTime.Now.AddSeconds(p_nSekund);
            while (!m_program.HasExited && DateTime.Now < koniec)
            {
                if (Okna().Contains("No")) Kliknij("No");
                else ZamknijOkna();
                m_program.WaitForExit(500);
            }
            Xunit.Assert.True(m_program.HasExited, "S4HdbStart did not end in " + p_nSekund + " s");
            m_program.WaitForExit();
            return m_program.ExitCode;
        }

        public void Dispose()
        {
            try { if (!m_program.HasExited) m_program.Kill(); } catch (InvalidOperationException) { }
            // SIGTERM lets Xvfb remove its lock file and socket.
            try { if (!m_xvfb.HasExited) { kill(m_xvfb.Id, 15); m_xvfb.WaitForExit(3000); } } catch (InvalidOperationException) { }
        }

        #region Xlib
        private delegate int ObslugaBleduX(IntPtr d, IntPtr e);
        // A window may go away between listing and asking about it; Xlib's default handler would end the test run.
        private static readonly ObslugaBleduX m_obslugaBledu = (d, e) => 0;
        private static readonly object m_blokadaX = new object();
        private static bool m_bObslugaUstawiona;
        [DllImport("libX11.so.6")] static extern IntPtr XSetErrorHandler(ObslugaBleduX handler);
        [DllImport("libc")] static extern int kill(int pid, int sig);
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr d);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr d);
        [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr d, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int n);
        [DllImport("libX11.so.6")] static extern int XFree(IntPtr p);
        [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr d, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr d, IntPtr w, out IntPtr name);
        [DllImport("libX11.so.6")] static extern int XGetWindowAttributes(IntPtr d, IntPtr w, byte[] attrs);
        [DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr d, IntPtr w, bool propagate, IntPtr mask, byte[] ev);
        [DllImport("libX11.so.6")] static extern int XFlush(IntPtr d);

        private static void Pole(byte[] p_buf, int p_nPole, IntPtr p_v)
        {
            byte[] b = IntPtr.Size == 8 ? BitConverter.GetBytes(p_v.ToInt64()) : BitConverter.GetBytes(p_v.ToInt32());
            b.CopyTo(p_buf, p_nPole * IntPtr.Size);
        }

        // Walks the shown windows: top-level ones are the root's mapped children.
        private void Przegladaj(Action<IntPtr, IntPtr, string, bool> p_akcja)
        {
            lock (m_blokadaX)
            {
                if (!m_bObslugaUstawiona) { XSetErrorHandler(m_obslugaBledu); m_bObslugaUstawiona = true; }
                IntPtr d = XOpenDisplay(m_strEkran);
                if (d == IntPtr.Zero) return;
                try
                {
                    Dzieci(d, XDefaultRootWindow(d), true, p_akcja);
                    XFlush(d);
                }
                finally { XCloseDisplay(d); }
            }
        }

        private static void Dzieci(IntPtr d, IntPtr p_okno, bool p_bGorne, Action<IntPtr, IntPtr, string, bool> p_akcja)
        {
            IntPtr root, parent, children; int n;
            if (XQueryTree(d, p_okno, out root, out parent, out children, out n) == 0) return;
            for (int i = 0; i < n; i++)
            {
                IntPtr w = Marshal.ReadIntPtr(children, i * IntPtr.Size);
                byte[] attrs = new byte[256];
                XGetWindowAttributes(d, w, attrs);
                // map_state of XWindowAttributes; 2 = IsViewable
                if (BitConverter.ToInt32(attrs, IntPtr.Size == 8 ? 92 : 68) != 2) continue;
                IntPtr pn;
                string nazwa = "";
                if (XFetchName(d, w, out pn) != 0 && pn != IntPtr.Zero) { nazwa = Marshal.PtrToStringAnsi(pn); XFree(pn); }
                p_akcja(d, w, nazwa, p_bGorne);
                Dzieci(d, w, false, p_akcja);
            }
            if (children != IntPtr.Zero) XFree(children);
        }
        #endregion
    }
}
