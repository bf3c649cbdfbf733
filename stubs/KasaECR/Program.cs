// Stand-in for the cash registers that KasyECR talks to directly (ECRBingo, ECREmar, ECRBingoHS): a register that
// answers as the register does from the goods and sales it holds (Pamiec.cs, kept in a text file) and takes the goods
// programmed onto it.
//   mono KasaECR.exe bingo <file>     POSNET Bingo (ESC R ... ESC \ frames, Mazovia) on a pseudo-terminal
//   mono KasaECR.exe emar <file>      EMAR (STX, length, packet number, command, XOR, ETX frames) on a pseudo-terminal
//   mono KasaECR.exe bingohs <file> [port]   POSNET Bingo HS (DLE STX ... CRC DLE ETX frames) on TCP (port 0: a free one)
//   mono KasaECR.exe milczaca         a serial line on which nothing answers
// The first output line is the address: the pseudo-terminal (/dev/pts/N) or the TCP port. It stops when its standard
// input closes.
using System;
using System.Threading;

namespace KasaECR
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string protokol = args.Length > 0 ? args[0] : "bingohs";
            Pamiec pamiec = new Pamiec(args.Length > 1 ? args[1] : "kasa.txt");
            new Thread(() => { while (Console.In.Read() >= 0) { } Environment.Exit(0); }) { IsBackground = true }.Start();
            switch (protokol)
            {
                case "bingo":
                    {
                        Pty linia = new Pty();
                        Adres(linia.Nazwa);
                        new ProtokolBingo(linia, pamiec).Obsluguj();
                        break;
                    }
                case "emar":
                    {
                        Pty linia = new Pty();
                        Adres(linia.Nazwa);
                        new ProtokolEmar(linia, pamiec).Obsluguj();
                        break;
                    }
                case "milczaca":
                    {
                        Pty linia = new Pty();
                        Adres(linia.Nazwa);
                        while (true) linia.CzytajBajt();
                    }
                default:
                    new ProtokolBingoHS(pamiec, args.Length > 2 ? int.Parse(args[2]) : 0).Obsluguj(Adres);
                    break;
            }
        }

        private static void Adres(string p_strAdres)
        {
            Console.WriteLine(p_strAdres);
            Console.Out.Flush();
        }
    }
}
