// Stand-in's end of a serial line (see Program.cs): the master side of a pseudo-terminal whose slave (/dev/pts/N) the
// register driver opens as its port. Reading waits while no one has the port open (POLLHUP).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace KasaECR
{
    public class Pty
    {
        private const short POLLIN = 0x1, POLLHUP = 0x10;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd { public int fd; public short events; public short revents; }

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int optional_actions, byte[] termios);
        [DllImport("libc")] private static extern int open(string pathname, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern int poll([In, Out] PollFd[] fds, UIntPtr nfds, int timeout);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);

        private readonly int m_Fd;
        public readonly string Nazwa;

        public Pty()
        {
            m_Fd = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
            if (m_Fd < 0 || grantpt(m_Fd) != 0 || unlockpt(m_Fd) != 0) throw new InvalidOperationException("No pseudo-terminal");
            byte[] termios = new byte[256];
            tcgetattr(m_Fd, termios);
            cfmakeraw(termios);
            tcsetattr(m_Fd, 0, termios);
            Nazwa = Marshal.PtrToStringAnsi(ptsname(m_Fd));
            close(open(Nazwa, 2 | 0x100)); // after a first close the pty reports a closed port (POLLHUP) until it is opened
        }

        /// <summary>The next byte from the line, waiting as long as it takes.</summary>
        public byte CzytajBajt()
        {
            byte[] b = new byte[1];
            while (true)
            {
                PollFd[] stan = { new PollFd { fd = m_Fd, events = POLLIN } };
                poll(stan, (UIntPtr)1, 50);
                if ((stan[0].revents & POLLIN) != 0 && (long)read(m_Fd, b, (IntPtr)1) == 1) return b[0];
                if ((stan[0].revents & POLLHUP) != 0) Thread.Sleep(20);
            }
        }

        /// <summary>The next byte, or -1 when none comes within p_iMs milliseconds.</summary>
        public int CzytajBajt(int p_iMs)
        {
            byte[] b = new byte[1];
            DateTime koniec = DateTime.Now.AddMilliseconds(p_iMs);
            while (DateTime.Now < koniec)
            {
                PollFd[] stan = { new PollFd { fd = m_Fd, events = POLLIN } };
                poll(stan, (UIntPtr)1, 20);
                if ((stan[0].revents & POLLIN) != 0 && (long)read(m_Fd, b, (IntPtr)1) == 1) return b[0];
                if ((stan[0].revents & POLLHUP) != 0) Thread.Sleep(20);
            }
            return -1;
        }

        public void Wyslij(byte[] p_Bajty)
        {
            write(m_Fd, p_Bajty, (IntPtr)p_Bajty.Length);
        }
    }
}
