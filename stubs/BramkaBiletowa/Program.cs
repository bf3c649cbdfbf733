// Stand-in for a ticket-gate controller (SterownikBramki) as a program. Start:
//   mono BramkaBiletowa.exe <obvolio|base|wiznet> <port, 0 = any free>
// It prints "127.0.0.1:<port>" first, then each command the controller takes, one a line ("< otworz_bramke").
// Lines on its standard input: "kod <ticket>" (Wiznet exit reader: "kod <ticket> wyjscie"), "karta <card>",
// "przejscie", "niedokonczone <ticket>" (Base), "serwis" / "normalny" (mode). It stops when its input closes.
using System;

namespace BramkaBiletowa
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("BramkaBiletowa <obvolio|base|wiznet> <port>");
                return 2;
            }
            var protokol = (Protokol)Enum.Parse(typeof(Protokol), args[0], true);
            using (var sterownik = new SterownikBramki(protokol, int.Parse(args[1])))
            {
                sterownik.PoRozkazie = r => { lock (Console.Out) { Console.WriteLine("< " + r); Console.Out.Flush(); } };
                Console.WriteLine("127.0.0.1:" + sterownik.Port);
                Console.Out.Flush();
                string linia;
                while ((linia = Console.In.ReadLine()) != null)
                {
                    string[] czesci = linia.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (czesci.Length == 0) continue;
                    switch (czesci[0])
                    {
                        case "kod": sterownik.PokazKod(czesci[1], czesci.Length > 2 && czesci[2] == "wyjscie"); break;
                        case "karta": sterownik.PokazKarte(czesci[1]); break;
                        case "przejscie": sterownik.Przejscie(); break;
                        case "niedokonczone": sterownik.PokazNiedokonczonePrzejscie(czesci[1]); break;
                        case "serwis": sterownik.TrybSerwisowy = true; break;
                        case "normalny": sterownik.TrybSerwisowy = false; break;
                        default: Console.Error.WriteLine("? " + linia); break;
                    }
                }
            }
            return 0;
        }
    }
}
