// Stand-in for a POSNET Bingo MIX register on a serial line (ECRBingo of KasyECR): frames ESC 'R' command checksum
// ESC '\' (checksum: XOR of the command's bytes from 0xFF, two hex digits; a frame with a wrong one is not answered),
// text in Mazovia, fields separated by LF, TAB and 0xFE. Commands: $z status, $b PLU read (chained by the next PLU
// number, "#Z20" past the end), $d zeroing of the sales, #p5 programming and #d5 deletion of a PLU, #p1 a key.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace KasaECR
{
    public class ProtokolBingo
    {
        private const byte ESC = 0x1B, LF = 0x0A, TAB = 0x09, FE = 0xFE;
        private const int NajwiekszyPLU = 4000;
        private readonly Pty m_Linia;
        private readonly Pamiec m_Pamiec;

        public ProtokolBingo(Pty p_Linia, Pamiec p_Pamiec)
        {
            m_Linia = p_Linia;
            m_Pamiec = p_Pamiec;
        }

        public void Obsluguj()
        {
            while (true)
            {
                List<byte> ramka = new List<byte>();
                while (m_Linia.CzytajBajt() != ESC) { }
                byte poprzedni = ESC;
                while (true)
                {
                    byte b = m_Linia.CzytajBajt();
                    if (poprzedni == ESC && b == (byte)'\\') break;
                    if (b != ESC) ramka.Add(b);
                    poprzedni = b;
                }
                // ramka: 'R' komenda suma(2)
                if (ramka.Count < 3 || ramka[0] != (byte)'R') continue;
                byte[] komenda = ramka.Skip(1).Take(ramka.Count - 3).ToArray();
                string suma = Encoding.ASCII.GetString(ramka.Skip(ramka.Count - 2).ToArray());
                if (suma != Suma(komenda)) continue;
                List<byte> odpowiedz;
                lock (m_Pamiec)
                {
                    try { odpowiedz = Wykonaj(komenda); }
                    catch (Exception) { odpowiedz = Pola("#E00 2"); } // komenda o nieprawidłowych polach
                }
                Odpowiedz(odpowiedz);
            }
        }

        private static string Suma(byte[] p_Bajty)
        {
            byte s = 0xFF;
            foreach (byte b in p_Bajty) s ^= b;
            return s.ToString("X2");
        }

        private void Odpowiedz(List<byte> p_Tresc)
        {
            if (p_Tresc.Count == 0 || p_Tresc[p_Tresc.Count - 1] != TAB) p_Tresc.Add(TAB); // suma za separatorem, jako osobne pole
            List<byte> ramka = new List<byte> { ESC, (byte)'R' };
            ramka.AddRange(p_Tresc);
            ramka.AddRange(Encoding.ASCII.GetBytes(Suma(p_Tresc.ToArray())));
            ramka.Add(ESC);
            ramka.Add((byte)'\\');
            m_Linia.Wyslij(ramka.ToArray());
        }

        private static List<byte> Pola(string p_strPoczatek, params object[] p_Pola)
        {
            List<byte> tresc = new List<byte>(Encoding.ASCII.GetBytes(p_strPoczatek));
            foreach (object pole in p_Pola)
            {
                if (pole is byte) tresc.Add((byte)pole);
                else if (pole is byte[]) tresc.AddRange((byte[])pole);
                else tresc.AddRange(Encoding.ASCII.GetBytes(Convert.ToString(pole, CultureInfo.InvariantCulture)));
            }
            return tresc;
        }

        private static string[] Podziel(byte[] p_Komenda)
        {
            List<string> pola = new List<string>();
            List<byte> pole = new List<byte>();
            foreach (byte b in p_Komenda)
            {
                if (b == LF || b == TAB || b == FE) { pola.Add(Mazovia.Tekst(pole)); pole.Clear(); }
                else pole.Add(b);
            }
            pola.Add(Mazovia.Tekst(pole));
            return pola.ToArray();
        }

        private List<byte> Wykonaj(byte[] p_Komenda)
        {
            string tekst = Encoding.ASCII.GetString(p_Komenda);
            string[] pola = Podziel(p_Komenda);
            if (tekst.StartsWith("$z"))
                return Pola("$z12", TAB, "1", TAB, "1", TAB, "0", TAB, "0", TAB, "0", TAB, "0", TAB, "BIN00000012", TAB, "0", TAB, "BINGO MIX", TAB);
            if (tekst.StartsWith("$b"))
            {
                int od = int.Parse(pola[0].Substring(2));
                Towar t = m_Pamiec.Towary.Values.FirstOrDefault(x => x.Numer >= od);
                if (t == null)
                    return Pola("#Z20", TAB);
                Towar nastepny = m_Pamiec.Towary.Values.FirstOrDefault(x => x.Numer > t.Numer);
                return Pola("$b", Mazovia.Bajty(t.Nazwa), LF, t.Kod.Length > 0 ? t.Kod : "0", LF, (long)(t.Cena * 100), TAB, (long)(t.Ilosc * 1000), TAB,
                    (long)(t.Wartosc * 100), TAB, "1", FE, "0", FE, "1", FE, "0", FE, "0", FE, "0", FE, "0", FE, t.StawkaVAT, FE, t.Numer, TAB,
                    nastepny == null ? 0 : nastepny.Numer, TAB);
            }
            if (tekst.StartsWith("$d"))
            {
                m_Pamiec.Wyzeruj();
                return Pola("$d" + pola[0].Substring(2), TAB);
            }
            if (tekst.StartsWith("#p5"))
            {
                // #d5 FE plu TAB; #p5 FE 1 FE plu TAB nazwa LF kod LF cena TAB 0 TAB 0 TAB sztywna FE czesci FE 1 FE 1 FE 1 FE 1 FE 0 FE vat FE
                int plu = int.Parse(pola[2]);
                if (plu > NajwiekszyPLU)
                    return Pola("#p5 111");
                m_Pamiec.Towary[plu] = new Towar
                {
                    Numer = plu, Nazwa = pola[3], Kod = pola[4] == "0" ? string.Empty : pola[4], Cena = decimal.Parse(pola[5]) / 100, StawkaVAT = int.Parse(pola[15]),
                    Ilosc = m_Pamiec.Towary.ContainsKey(plu) ? m_Pamiec.Towary[plu].Ilosc : 0, Wartosc = m_Pamiec.Towary.ContainsKey(plu) ? m_Pamiec.Towary[plu].Wartosc : 0
                };
                m_Pamiec.Zapisz();
                return Pola("#p5 0");
            }
            if (tekst.StartsWith("#d5"))
            {
                m_Pamiec.Towary.Remove(int.Parse(pola[1]));
                m_Pamiec.Zapisz();
                return Pola("#d5 0");
            }
            if (tekst.StartsWith("#p1"))
                return Pola("#p1 0");
            return Pola("#E00 1");
        }
    }
}
