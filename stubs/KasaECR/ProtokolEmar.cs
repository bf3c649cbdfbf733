// Stand-in for an EMAR solo register on a serial line (ECREmar of KasyECR): frames STX 0x01, length (2 bytes, the
// whole frame), packet number (2 bytes, the register sets bit 15 on the last frame of an answer), command, XOR of the
// bytes from the 0x01 to the command's end, ETX. A base read (command, 0, 0) is answered frame by frame, each frame
// acknowledged by the computer (ACK frame) before the next: 0x49 identity, 0x59 sales of goods, 0x54 goods,
// 0x4B cashiers, 0x46 payment forms, 0x47 groups (an empty base: one frame 'A'). 0x51 status, 0xCB zeroing of the
// sales, 0x54 programming and 0x30 deletion of a good; cashiers, forms and groups are taken and not held.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace KasaECR
{
    public class ProtokolEmar
    {
        private const byte STX = 0x02, ETX = 0x03;
        private readonly Pty m_Linia;
        private readonly Pamiec m_Pamiec;
        private int m_iPakiet = 1;

        public ProtokolEmar(Pty p_Linia, Pamiec p_Pamiec)
        {
            m_Linia = p_Linia;
            m_Pamiec = p_Pamiec;
        }

        private static Encoding Windows1250 { get { return Encoding.GetEncoding(1250); } }

        /// <summary>A frame from the line (null when no whole frame comes within p_iMs; 0: wait as long as it takes).</summary>
        private byte[] CzytajRamke(int p_iMs)
        {
            int b;
            do { b = p_iMs > 0 ? m_Linia.CzytajBajt(p_iMs) : m_Linia.CzytajBajt(); if (b < 0) return null; } while (b != STX);
            List<byte> ramka = new List<byte> { STX };
            while (ramka.Count < 4)
            {
                b = m_Linia.CzytajBajt(500);
                if (b < 0) return null;
                ramka.Add((byte)b);
            }
            int dlugosc = ramka[2] + ramka[3] * 256;
            while (ramka.Count < dlugosc)
            {
                b = m_Linia.CzytajBajt(500);
                if (b < 0) return null;
                ramka.Add((byte)b);
            }
            byte suma = 0;
            for (int i = 1; i < dlugosc - 2; i++) suma ^= ramka[i];
            return suma == ramka[dlugosc - 2] && ramka[dlugosc - 1] == ETX ? ramka.ToArray() : null;
        }

        private void Wyslij(byte[] p_Dane, bool p_bCzyOstatnia)
        {
            byte[] ramka = new byte[p_Dane.Length + 8];
            ramka[0] = STX;
            ramka[1] = 0x01;
            ramka[2] = (byte)(ramka.Length & 0xFF);
            ramka[3] = (byte)(ramka.Length >> 8);
            int pakiet = (m_iPakiet++ % 32767) | (p_bCzyOstatnia ? 0x8000 : 0);
            ramka[4] = (byte)(pakiet & 0xFF);
            ramka[5] = (byte)(pakiet >> 8);
            p_Dane.CopyTo(ramka, 6);
            byte suma = 0;
            for (int i = 1; i < ramka.Length - 2; i++) suma ^= ramka[i];
            ramka[ramka.Length - 2] = suma;
            ramka[ramka.Length - 1] = ETX;
            m_Linia.Wyslij(ramka);
        }

        /// <summary>The records of a base read, each in its own frame, each acknowledged before the next.</summary>
        private void WyslijRekordy(List<byte[]> p_Rekordy)
        {
            if (p_Rekordy.Count == 0) p_Rekordy.Add(new byte[] { (byte)'A' });
            for (int i = 0; i < p_Rekordy.Count; i++)
            {
                Wyslij(p_Rekordy[i], i == p_Rekordy.Count - 1);
                if (CzytajRamke(2000) == null) return; // ACK
            }
        }

        public void Obsluguj()
        {
            while (true)
            {
                byte[] ramka = CzytajRamke(0);
                if (ramka == null || ramka.Length < 9) continue;
                byte[] komenda = ramka.Skip(6).Take(ramka.Length - 8).ToArray();
                lock (m_Pamiec)
                {
                    try { Wykonaj(komenda); }
                    catch (Exception) { Wyslij(new byte[] { komenda[0], 0xFF }, true); } // komenda o nieprawidłowych polach
                }
            }
        }

        private static void Int32(byte[] p_Dane, int p_iOd, long p_lWartosc)
        {
            BitConverter.GetBytes((int)p_lWartosc).CopyTo(p_Dane, p_iOd);
        }

        private void Wykonaj(byte[] p_Komenda)
        {
            bool odczytBazy = p_Komenda.Length == 3 && p_Komenda[1] == 0 && p_Komenda[2] == 0;
            switch (p_Komenda[0])
            {
                case 0x06: // potwierdzenie spoza odczytu
                    return;
                case 0x49:
                    {
                        byte[] dane = new byte[120];
                        dane[0] = 0x49;
                        Encoding.ASCII.GetBytes("EMA0000000044").CopyTo(dane, 13); // ramka 19..31: numer unikatowy
                        WyslijRekordy(new List<byte[]> { dane });
                        return;
                    }
                case 0x59:
                    WyslijRekordy(m_Pamiec.Towary.Values.Select(t =>
                    {
                        byte[] dane = new byte[54];
                        dane[0] = 0x59;
                        BitConverter.GetBytes((short)t.Numer).CopyTo(dane, 1);
                        Int32(dane, 46, (long)(t.Ilosc * 10000));
                        Int32(dane, 50, (long)(t.Wartosc * 100));
                        return dane;
                    }).ToList());
                    return;
                case 0x51:
                    Wyslij(new byte[] { 0x51, 0x01 }, true);
                    return;
                case 0xCB:
                    m_Pamiec.Wyzeruj();
                    Wyslij(new byte[] { 0xCB, 0x00 }, true);
                    return;
                case 0x54:
                    if (odczytBazy)
                    {
                        WyslijRekordy(m_Pamiec.Towary.Values.Select(t =>
                        {
                            byte[] dane = new byte[82];
                            dane[0] = 0x54;
                            BitConverter.GetBytes((short)t.Numer).CopyTo(dane, 1);
                            byte[] nazwa = Windows1250.GetBytes(t.Nazwa);
                            Array.Copy(nazwa, 0, dane, 3, Math.Min(42, nazwa.Length));
                            dane[45] = (byte)('A' + t.StawkaVAT);
                            Int32(dane, 46, (long)(t.Cena * 100));
                            byte[] kod = Encoding.ASCII.GetBytes(t.Kod.Length > 0 ? t.Kod : "0");
                            Array.Copy(kod, 0, dane, 58, Math.Min(13, kod.Length));
                            dane[71] = (byte)t.Grupa;
                            return dane;
                        }).ToList());
                        return;
                    }
                    {
                        int plu = BitConverter.ToInt16(p_Komenda, 1);
                        Towar t = m_Pamiec.Towary.ContainsKey(plu) ? m_Pamiec.Towary[plu] : new Towar { Numer = plu };
                        t.Nazwa = Windows1250.GetString(p_Komenda, 3, 42).TrimEnd('\0');
                        t.StawkaVAT = p_Komenda[45] - 'A';
                        t.Cena = BitConverter.ToInt32(p_Komenda, 46) / 100m;
                        t.Kod = Encoding.ASCII.GetString(p_Komenda, 50, 13).TrimEnd('\0');
                        t.Grupa = p_Komenda[63];
                        m_Pamiec.Towary[plu] = t;
                        m_Pamiec.Zapisz();
                        Wyslij(new byte[] { 0x54, 0x00 }, true);
                        return;
                    }
                case 0x30:
                    m_Pamiec.Towary.Remove(BitConverter.ToInt16(p_Komenda, 1));
                    m_Pamiec.Zapisz();
                    Wyslij(new byte[] { 0x30, 0x00 }, true);
                    return;
                case 0x4B:
                case 0x46:
                case 0x47:
                    if (odczytBazy)
                        WyslijRekordy(new List<byte[]>());
                    else
                        Wyslij(new byte[] { p_Komenda[0], 0x00 }, true);
                    return;
                default:
                    Wyslij(new byte[] { p_Komenda[0], 0x00 }, true);
                    return;
            }
        }
    }
}
