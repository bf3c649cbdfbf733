// Stand-in for a PAX payment terminal on a serial line (ePOS protocol): opens a pseudo-terminal, prints the
// port name (/dev/pts/N) on its first output line, and answers there as the terminal does:
// frame STX, length (2 bytes), TLVs (0x6F, tag, length, value), ETX, LRC (XOR of the TLVs); ACK or NAK for
// each frame received, then the answer frame. Both sides sign their frames (tag 40: ddHHmmss + the first 4 bytes
// of its DES MAC). Initialisation (21) and sale (01) are served; other commands are answered as not supported.
// While it waits for no receipt it sends a NUL every 50 ms, which the POS skips: Mono's SerialPort.ReadExisting
// (the POS's flush before each frame) waits for a byte where Windows returns at once.
// Start: mono PaxTerminal.exe [TID] [MID]; it stops when its standard input closes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace PaxTerminal
{
    public static class TerminalPax
    {
        private const byte STX = 0x2, ETX = 0x3, ACK = 0x6, NAK = 0x15;
        private static readonly byte[] KluczMac = { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int optional_actions, byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);

        private static int m_Fd;
        private static int m_Licznik;
        private static readonly object m_Zamek = new object();
        private static DateTime m_CzekaNaPotwierdzenieDo = DateTime.MinValue;

        public static void Main(string[] args)
        {
            string tid = args.Length > 0 ? args[0] : "PAX00001";
            string mid = args.Length > 1 ? args[1] : "000000000000001";
            m_Fd = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
            if (m_Fd < 0 || grantpt(m_Fd) != 0 || unlockpt(m_Fd) != 0) throw new InvalidOperationException("No pseudo-terminal");
            byte[] termios = new byte[256];
            tcgetattr(m_Fd, termios);
            cfmakeraw(termios);
            tcsetattr(m_Fd, 0, termios);
            Console.WriteLine(Marshal.PtrToStringAnsi(ptsname(m_Fd)));
            Console.Out.Flush();
            new Thread(() => { while (Console.In.Read() >= 0) { } Environment.Exit(0); }) { IsBackground = true }.Start();
            new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(50);
                    lock (m_Zamek)
                        if (DateTime.Now > m_CzekaNaPotwierdzenieDo) Wyslij(new byte[] { 0 });
                }
            }) { IsBackground = true }.Start();

            List<byte> bufor = new List<byte>();
            byte[] porcja = new byte[1024];
            while (true)
            {
                int n = (int)read(m_Fd, porcja, (IntPtr)porcja.Length);
                if (n <= 0) { Thread.Sleep(20); continue; } // no one has the port open
                bufor.AddRange(porcja.Take(n));
                int start;
                while ((start = bufor.IndexOf(STX)) >= 0 && bufor.Count - start >= 3)
                {
                    int dl = bufor[start + 1] * 256 + bufor[start + 2];
                    if (bufor.Count - start < dl + 5) break;
                    byte[] dane = bufor.Skip(start + 3).Take(dl).ToArray();
                    bool ok = bufor[start + 3 + dl] == ETX && bufor[start + 4 + dl] == Lrc(dane);
                    bufor.RemoveRange(0, start + dl + 5);
                    lock (m_Zamek)
                    {
                        Wyslij(new[] { ok ? ACK : NAK });
                        if (!ok) continue;
                        Wyslij(Ramka(Odpowiedz(Rozbierz(dane), tid, mid)));
                        m_CzekaNaPotwierdzenieDo = DateTime.Now.AddSeconds(5);
                    }
                }
                int przed = start < 0 ? bufor.Count : start;
                if (bufor.Take(przed).Any(b => b == ACK || b == NAK)) // the POS's receipt of our answer
                    lock (m_Zamek) m_CzekaNaPotwierdzenieDo = DateTime.MinValue;
                bufor.RemoveRange(0, przed);
            }
        }

        private static Dictionary<int, byte[]> Rozbierz(byte[] p_Dane)
        {
            Dictionary<int, byte[]> pola = new Dictionary<int, byte[]>();
            for (int i = 0; i + 2 < p_Dane.Length && p_Dane[i] == 0x6F; i += 3 + p_Dane[i + 2])
                pola[p_Dane[i + 1]] = p_Dane.Skip(i + 3).Take(p_Dane[i + 2]).ToArray();
            return pola;
        }

        private static List<byte> Odpowiedz(Dictionary<int, byte[]> p_Pola, string p_Tid, string p_Mid)
        {
            List<byte> tlv = new List<byte>();
            string polecenie = p_Pola.ContainsKey(0) ? Hex(p_Pola[0]) : "";
            if (!p_Pola.ContainsKey(40) || !PodpisPoprawny(p_Pola[40]))
                return Wynik(tlv, 2, "INVALID SIGNATURE");
            switch (polecenie)
            {
                case "21": // initialisation
                    Pole(tlv, 24, Encoding.ASCII.GetBytes(p_Tid));
                    Pole(tlv, 26, Encoding.ASCII.GetBytes(p_Mid));
                    return Wynik(tlv, 1, "INITIALISED");
                // Here any sale with a nonzero amount in tag 2 is approved at once, with no card
                // read and no authorisation. A real payment terminal waits for the card and the
                // issuer's answer, and it can decline the sale.
                case "01": // sale
                    if (!p_Pola.ContainsKey(1) || !p_Pola.ContainsKey(2) || Hex(p_Pola[2]).Trim('0').Length == 0)
                        return Wynik(tlv, 2, "INVALID AMOUNT");
                    m_Licznik++;
                    Pole(tlv, 1, p_Pola[1]);
                    Pole(tlv, 2, p_Pola[2]);
                    Pole(tlv, 12, Encoding.ASCII.GetBytes(m_Licznik.ToString("D6")));
                    Pole(tlv, 13, Bcd(DateTime.Now.ToString("yyMMddHHmmss")));
                    Pole(tlv, 23, Encoding.ASCII.GetBytes(DateTime.Now.ToString("yyMMdd") + m_Licznik.ToString("D6")));
                    Pole(tlv, 24, Encoding.ASCII.GetBytes(p_Tid));
                    return Wynik(tlv, 1, "APPROVED");
                default:
                    return Wynik(tlv, 2, "NOT SUPPORTED");
            }
        }

        private static List<byte> Wynik(List<byte> p_Tlv, int p_Kod, string p_Komunikat)
        {
            Pole(p_Tlv, 10, Bcd(p_Kod.ToString("D2")));
            Pole(p_Tlv, 11, Encoding.ASCII.GetBytes(p_Komunikat));
            string czas = DateTime.Now.ToString("ddHHmmss");
            Pole(p_Tlv, 40, Bcd(czas + Podpis(czas).Substring(0, 8)));
            return p_Tlv;
        }

        private static void Pole(List<byte> p_Tlv, int p_Tag, byte[] p_Wartosc)
        {
            p_Tlv.Add(0x6F);
            p_Tlv.Add((byte)p_Tag);
            p_Tlv.Add((byte)p_Wartosc.Length);
            p_Tlv.AddRange(p_Wartosc);
        }

        private static byte[] Ramka(List<byte> p_Tlv)
        {
            List<byte> ramka = new List<byte> { STX, (byte)(p_Tlv.Count / 256), (byte)(p_Tlv.Count % 256) };
            ramka.AddRange(p_Tlv);
            ramka.Add(ETX);
            ramka.Add(Lrc(p_Tlv.ToArray()));
            return ramka.ToArray();
        }

        private static void Wyslij(byte[] p_Dane)
        {
            write(m_Fd, p_Dane, (IntPtr)p_Dane.Length);
        }

        private static byte Lrc(byte[] p_Dane)
        {
            byte lrc = 0;
            if (p_Dane.Length >= 3) foreach (byte b in p_Dane) lrc ^= b;
            return lrc;
        }

        /// <summary>
        /// Tag 40 holds 4 bytes of time (8 hex digits) and the first 4 bytes of the DES MAC of those 8 characters.
        /// </summary>
        private static bool PodpisPoprawny(byte[] p_Podpis)
        {
            string hex = Hex(p_Podpis);
            return hex.Length == 16 && Podpis(hex.Substring(0, 8)).Substring(0, 8) == hex.Substring(8);
        }

        private static string Podpis(string p_Tekst)
        {
            using (DES des = DES.Create())
            {
                des.Mode = CipherMode.CBC;
                des.Padding = PaddingMode.None;
                byte[] wynik = des.CreateEncryptor(KluczMac, new byte[8]).TransformFinalBlock(Encoding.ASCII.GetBytes(p_Tekst), 0, 8);
                return BitConverter.ToString(wynik).Replace("-", "");
            }
        }

        private static string Hex(byte[] p_Dane)
        {
            return BitConverter.ToString(p_Dane).Replace("-", "");
        }

        private static byte[] Bcd(string p_Hex)
        {
            return Enumerable.Range(0, p_Hex.Length / 2).Select(i => Convert.ToByte(p_Hex.Substring(i * 2, 2), 16)).ToArray();
        }
    }
}
