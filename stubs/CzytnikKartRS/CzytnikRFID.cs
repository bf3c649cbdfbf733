// Stand-in for an RFID R11C-232 card reader on a serial line (reader CzytnikRFIDR11C of DrukarkaFiskalna): opens a
// pseudo-terminal, prints the port name (/dev/pts/N) on its first output line, and takes from its standard input the
// cards put on it: a line with the card's number (decimal) puts that card on the reader, an empty line takes it off.
// While a card lies on the reader it sends the card's frame every 300 ms, as long as the port is open on the other
// side (a frame sent to a pty no one has open would wait there and run into the next one): STX, the number as 10 decimal
// digits, the XOR of the number's 4 bytes as 2 hex digits, ETX. It stops when its standard input closes.
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace CzytnikKartRS
{
    public static class CzytnikRFID
    {
        private const byte STX = 0x2, ETX = 0x3;
        private const short POLLHUP = 0x10;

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

        private static volatile byte[] m_Ramka = null;

        public static void Main(string[] args)
        {
            int fd = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
            if (fd < 0 || grantpt(fd) != 0 || unlockpt(fd) != 0) throw new InvalidOperationException("No pseudo-terminal");
            byte[] termios = new byte[256];
            tcgetattr(fd, termios);
            cfmakeraw(termios);
            tcsetattr(fd, 0, termios);
            string port = Marshal.PtrToStringAnsi(ptsname(fd));
            close(open(port, 2 | 0x100)); // after a first close the pty reports a closed port (POLLHUP) until it is opened
            Console.WriteLine(port);
            Console.Out.Flush();
            new Thread(() =>
            {
                string linia;
                while ((linia = Console.ReadLine()) != null)
                    m_Ramka = linia.Trim().Length == 0 ? null : Ramka(uint.Parse(linia.Trim()));
                Environment.Exit(0);
            }) { IsBackground = true }.Start();

            byte[] smieci = new byte[256];
            while (true)
            {
                Thread.Sleep(300);
                PollFd[] stan = { new PollFd { fd = fd, events = 0 } };
                poll(stan, (UIntPtr)1, 0);
                if ((stan[0].revents & POLLHUP) != 0) continue; // no one has the port open
                byte[] ramka = m_Ramka;
                if (ramka != null) write(fd, ramka, (IntPtr)ramka.Length);
                stan[0].events = 1; // POLLIN: the reader sends nothing, anything that comes is dropped
                if (poll(stan, (UIntPtr)1, 0) > 0 && (stan[0].revents & 1) != 0) read(fd, smieci, (IntPtr)smieci.Length);
            }
        }

        public static byte[] Ramka(uint p_Numer)
        {
            byte suma = (byte)((p_Numer >> 24) ^ (p_Numer >> 16) ^ (p_Numer >> 8) ^ p_Numer);
            byte[] ramka = new byte[14];
            ramka[0] = STX;
            Encoding.ASCII.GetBytes(p_Numer.ToString("D10") + suma.ToString("X2")).CopyTo(ramka, 1);
            ramka[13] = ETX;
            return ramka;
        }
    }
}
