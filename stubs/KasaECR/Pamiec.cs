// Stand-in for the memory of a cash register (16_KasyECR's registers, see Program.cs): the goods (PLU) it holds with
// their sales, and the payments it took, kept in a text file that the register reads at its start and writes after
// every change: "TOWAR<TAB>numer<TAB>nazwa<TAB>kod<TAB>cena<TAB>stawka VAT (0 = A)<TAB>ilość<TAB>wartość<TAB>grupa"
// and "PLATNOSC<TAB>numer formy<TAB>kwota" (amounts with a dot).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace KasaECR
{
    public class Towar
    {
        public int Numer;
        public string Nazwa = string.Empty;
        public string Kod = string.Empty;
        public decimal Cena;
        public int StawkaVAT;
        public decimal Ilosc;
        public decimal Wartosc;
        public int Grupa = 1;
    }

    public class Pamiec
    {
        private readonly string m_strPlik;
        public readonly SortedDictionary<int, Towar> Towary = new SortedDictionary<int, Towar>();
        public readonly SortedDictionary<int, decimal> Platnosci = new SortedDictionary<int, decimal>();

        public Pamiec(string p_strPlik)
        {
            m_strPlik = p_strPlik;
            if (!File.Exists(p_strPlik)) return;
            foreach (string linia in File.ReadAllLines(p_strPlik, Encoding.UTF8))
            {
                string[] p = linia.Split('\t');
                if (p[0] == "TOWAR" && p.Length >= 8)
                    Towary[int.Parse(p[1])] = new Towar
                    {
                        Numer = int.Parse(p[1]), Nazwa = p[2], Kod = p[3], Cena = Liczba(p[4]), StawkaVAT = int.Parse(p[5]),
                        Ilosc = Liczba(p[6]), Wartosc = Liczba(p[7]), Grupa = p.Length > 8 ? int.Parse(p[8]) : 1
                    };
                else if (p[0] == "PLATNOSC" && p.Length >= 3)
                    Platnosci[int.Parse(p[1])] = Liczba(p[2]);
            }
        }

        private static decimal Liczba(string p_strTekst)
        {
            return decimal.Parse(p_strTekst, CultureInfo.InvariantCulture);
        }

        private static string Tekst(decimal p_decLiczba)
        {
            return p_decLiczba.ToString("0.00##", CultureInfo.InvariantCulture);
        }

        public void Zapisz()
        {
            lock (this)
            {
                List<string> linie = Towary.Values.Select(t => string.Join("\t", "TOWAR", t.Numer, t.Nazwa, t.Kod, Tekst(t.Cena), t.StawkaVAT, Tekst(t.Ilosc), Tekst(t.Wartosc), t.Grupa)).ToList();
                linie.AddRange(Platnosci.Select(p => string.Join("\t", "PLATNOSC", p.Key, Tekst(p.Value))));
                File.WriteAllLines(m_strPlik, linie, new UTF8Encoding(false));
            }
        }

        /// <summary>Sales of goods and payments set to zero (the day's report).</summary>
        public void Wyzeruj()
        {
            foreach (Towar t in Towary.Values) { t.Ilosc = 0; t.Wartosc = 0; }
            Platnosci.Clear();
            Zapisz();
        }
    }

    /// <summary>The DOS Mazovia code page the POSNET registers use for Polish letters.</summary>
    public static class Mazovia
    {
        private const string Litery = "ąćęłńóśźżĄĆĘŁŃÓŚŹŻ";
        private static readonly byte[] Kody = { 0x86, 0x8D, 0x91, 0x92, 0xA4, 0xA2, 0x9E, 0xA6, 0xA7, 0x8F, 0x95, 0x90, 0x9C, 0xA5, 0xA3, 0x98, 0xA0, 0xA1 };

        public static byte[] Bajty(string p_strTekst)
        {
            return p_strTekst.Select(c => c < 0x80 ? (byte)c : Litery.IndexOf(c) >= 0 ? Kody[Litery.IndexOf(c)] : (byte)'?').ToArray();
        }

        public static string Tekst(IEnumerable<byte> p_Bajty)
        {
            return new string(p_Bajty.Select(b => b < 0x80 ? (char)b : Array.IndexOf(Kody, b) >= 0 ? Litery[Array.IndexOf(Kody, b)] : '?').ToArray());
        }
    }
}
