// Stand-in for HotelReaderPack.exe, the service program of the Orbita RF lock encoder that Zamki's
// ZamekOrbitaRf runs from the application folder. A plain encoder simulator: the card lying on the encoder is
// the text file OrbitaRf.card in $TMPDIR (or /tmp); no file means no card, an empty file a blank card.
// Arguments: <lock type> <authorisation code> <mode> [...]:
//   1 write a guest card: <building> <floor> <room> <from date> <from time> <to date> <to time> [<card code>]
//     (dates yyyy-MM-dd HH:mm:ss; without a card code a new one is made, a duplicate is given the first card's)
//   2 erase the card;  3 read the card.
// The answer goes to OrbitaLck.out in the working folder, "OK|<data>" or "ERR|<reason>": the card code after a
// write, "<building> <floor> <room> <from> <to>" after a read. A card written under another authorisation code
// is refused.
using System;
using System.IO;

namespace HotelReaderPack
{
    public static class Program
    {
        const string PlikWyniku = "OrbitaLck.out";

        static string PlikKarty
        {
            get
            {
                string t = Environment.GetEnvironmentVariable("TMPDIR");
                return Path.Combine(string.IsNullOrEmpty(t) ? "/tmp" : t, "OrbitaRf.card");
            }
        }

        public static int Main(string[] args)
        {
            string wynik;
            try
            {
                wynik = Wykonaj(args);
            }
            catch (Exception ex)
            {
                wynik = "ERR|" + ex.Message;
            }
            File.WriteAllText(PlikWyniku, wynik);
            return wynik.StartsWith("OK") ? 0 : 1;
        }

        static string Wykonaj(string[] args)
        {
            if (args.Length < 3) return "ERR|Too few arguments";
            string kod = args[1];
            if (!File.Exists(PlikKarty)) return "ERR|No card on the encoder";
            // Card file: type|authorisation code|building|floor|room|from|to|card code
            string[] karta = File.ReadAllText(PlikKarty).Trim().Split('|');
            bool pusta = karta.Length < 8;

            switch (args[2])
            {
                case "1":
                    if (args.Length < 10) return "ERR|Too few arguments";
                    if (!pusta && karta[1] != kod) return "ERR|Card of another system";
                    string od = args[6] + " " + args[7], @do = args[8] + " " + args[9];
                    DateTime.Parse(od); DateTime.Parse(@do);
                    string kodKarty = args.Length > 10 ? args[10] : Guid.NewGuid().ToString("N").Substring(0, 12).ToUpperInvariant();
                    File.WriteAllText(PlikKarty, string.Join("|", args[0], kod, byte.Parse(args[3]).ToString(), byte.Parse(args[4]).ToString(), long.Parse(args[5]).ToString(), od, @do, kodKarty));
                    return "OK|" + kodKarty;
                case "2":
                    if (!pusta && karta[1] != kod) return "ERR|Card of another system";
                    File.WriteAllText(PlikKarty, "");
                    return "OK|";
                case "3":
                    if (pusta) return "ERR|Blank card";
                    if (karta[1] != kod) return "ERR|Card of another system";
                    return "OK|" + string.Join(" ", karta[2], karta[3], karta[4], karta[5], karta[6]);
                default:
                    return "ERR|Unknown mode " + args[2];
            }
        }
    }
}
