// Stand-in for a POSNET Bingo HS register on TCP (ECRBingoHS of KasyECR): one frame each way per connection.
// Frame DLE STX, header (flags 2, token 4, length 2, number of fields 2, command 2; little endian), fields (a tag and a
// value: 'B' byte, 'V' 2 bytes, 'L' 4 bytes, 'N' 6 BCD bytes, 'S' text ending in 0, Mazovia), CRC-16/CCITT (start 0) of
// header and fields, DLE ETX; each DLE inside doubled. An answer repeats the command; an error answer has command 0 and
// the fields (command, code, code). The register has no sales buffer (316: error 3008), so its sales are read as the
// day's reports of goods (2000, 2160), packagings (2003, 2760) and payments (2005, 2960), which end with error 975.
// Zeroing (2870, 2170, 2970, 2570, 2770), the day's report (1165, 8), and programming: goods (2100, 2140 deletion,
// 2181 price), groups, units, payment forms, cashiers, keys.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace KasaECR
{
    /// <summary>
    /// Obsluguj starts listening, reports the bound port through its callback, and then accepts
    /// connections one after another, forever. Each frame read by CzytajRamke is executed while
    /// holding a lock on the shared Pamiec, and any exception there is answered as error code 2.
    /// Wykonaj checks the length and CRC, decodes the fields with Pola and dispatches on the
    /// command number. Report commands 2000 and 2005 fill a queue, and 2160, 2760 and 2960 then
    /// take one row from it per call until they answer error 975. Commands that program goods
    /// change Pamiec and save it at once.
    /// </summary>
    public class ProtokolBingoHS
    {
        private const byte DLE = 0x10, STX = 0x02, ETX = 0x03;
        private readonly Pamiec m_Pamiec;
        private readonly TcpListener m_Nasluch;
        private Queue<object[]> m_Raport = new Queue<object[]>();

        public ProtokolBingoHS(Pamiec p_Pamiec, int p_iPort)
        {
            m_Pamiec = p_Pamiec;
            m_Nasluch = new TcpListener(IPAddress.Loopback, p_iPort);
        }

        public void Obsluguj(Action<string> p_Adres)
        {
            m_Nasluch.Start();
            p_Adres(((IPEndPoint)m_Nasluch.LocalEndpoint).Port.ToString());
            while (true)
            {
                using (TcpClient klient = m_Nasluch.AcceptTcpClient())
                {
                    try
                    {
                        NetworkStream strumien = klient.GetStream();
                        byte[] ramka;
                        while ((ramka = CzytajRamke(strumien)) != null)
                        {
                            byte[] odpowiedz;
                            lock (m_Pamiec)
                            {
                                try { odpowiedz = Wykonaj(ramka); }
                                catch (Exception) { odpowiedz = Blad(0, 2); } // komenda o nieprawidłowych polach
                            }
                            strumien.Write(odpowiedz, 0, odpowiedz.Length);
                        }
                    }
                    catch (IOException) { }
                }
            }
        }

        /// <summary>The header, fields and CRC of the next frame (DLE pairs undone); null at the end of the connection.</summary>
        private static byte[] CzytajRamke(Stream p_Strumien)
        {
            int b, poprzedni = -1;
            while (true)
            {
                b = p_Strumien.ReadByte();
                if (b < 0) return null;
                if (poprzedni == DLE && b == STX) break;
                poprzedni = b;
            }
            List<byte> tresc = new List<byte>();
            while (true)
            {
                b = p_Strumien.ReadByte();
                if (b < 0) return null;
                if (b != DLE) { tresc.Add((byte)b); continue; }
                b = p_Strumien.ReadByte();
                if (b == ETX) return tresc.ToArray();
                tresc.Add((byte)b);
            }
        }

        public static ushort Crc(IEnumerable<byte> p_Bajty)
        {
            ushort crc = 0;
            foreach (byte b in p_Bajty)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        /// <summary>The fields of a frame: numbers as long, texts as string.</summary>
        private static List<object> Pola(byte[] p_Tresc)
        {
            List<object> pola = new List<object>();
            int i = 12;
            while (i < p_Tresc.Length - 2)
            {
                byte znacznik = p_Tresc[i++];
                switch ((char)znacznik)
                {
                    case 'B': pola.Add((long)p_Tresc[i]); i += 1; break;
                    case 'V': pola.Add((long)BitConverter.ToUInt16(p_Tresc, i)); i += 2; break;
                    case 'L': pola.Add((long)BitConverter.ToInt32(p_Tresc, i)); i += 4; break;
                    case 'N':
                        long liczba = 0;
                        for (int j = 0; j < 6; j++) liczba = liczba * 100 + (p_Tresc[i + j] >> 4) * 10 + (p_Tresc[i + j] & 0x0F);
                        pola.Add(liczba);
                        i += 6;
                        break;
                    default:
                        List<byte> tekst = new List<byte>();
                        while (i < p_Tresc.Length - 2 && p_Tresc[i] != 0) tekst.Add(p_Tresc[i++]);
                        i++;
                        pola.Add(Mazovia.Tekst(tekst));
                        break;
                }
            }
            return pola;
        }

        private static byte[] Pole(object p_Pole)
        {
            if (p_Pole is string) return new[] { (byte)'S' }.Concat(Mazovia.Bajty((string)p_Pole)).Concat(new byte[] { 0 }).ToArray();
            if (p_Pole is byte) return new[] { (byte)'B', (byte)p_Pole };
            if (p_Pole is int) return new[] { (byte)'V' }.Concat(BitConverter.GetBytes((ushort)(int)p_Pole)).ToArray();
            return new[] { (byte)'L' }.Concat(BitConverter.GetBytes((int)(long)p_Pole)).ToArray();
        }

        /// <summary>An answer frame: command p_iKomenda (0: error) and fields (byte: 'B', int: 'V', long: 'L', string: 'S').</summary>
        private static byte[] Ramka(int p_iKomenda, params object[] p_Pola)
        {
            List<byte> dane = p_Pola.SelectMany(Pole).ToList();
            List<byte> tresc = new List<byte>();
            tresc.AddRange(new byte[] { 0, 0, 1, 0, 0, 0 });
            tresc.AddRange(BitConverter.GetBytes((ushort)(dane.Count + 16)));
            tresc.AddRange(BitConverter.GetBytes((ushort)p_Pola.Length));
            tresc.AddRange(BitConverter.GetBytes((ushort)p_iKomenda));
            tresc.AddRange(dane);
            tresc.AddRange(BitConverter.GetBytes(Crc(tresc)));
            List<byte> ramka = new List<byte> { DLE, STX };
            foreach (byte b in tresc) { ramka.Add(b); if (b == DLE) ramka.Add(DLE); }
            ramka.Add(DLE);
            ramka.Add(ETX);
            return ramka.ToArray();
        }

        private static byte[] Blad(int p_iKomenda, int p_iKod)
        {
            return Ramka(0, p_iKomenda, p_iKod, p_iKod);
        }

        private byte[] Wykonaj(byte[] p_Tresc)
        {
            if (p_Tresc.Length < 14 || Crc(p_Tresc.Take(p_Tresc.Length - 2)) != BitConverter.ToUInt16(p_Tresc, p_Tresc.Length - 2))
                return Blad(0, 1);
            int komenda = BitConverter.ToUInt16(p_Tresc, 10);
            List<object> pola = Pola(p_Tresc);
            switch (komenda)
            {
                case 406:
                    return Ramka(406, "HSB00000030", (byte)1, (byte)0, (byte)0, (byte)0);
                case 327:
                    return Ramka(327, (byte)0, (byte)0, (byte)0, (byte)2, (byte)0);
                case 501:
                    {
                        List<object> odp = new List<object> { (byte)5, (byte)0, (byte)0, (byte)1 };
                        while (odp.Count < 19) odp.Add((byte)0);
                        odp.Add("1234563218");
                        odp.Add("HSB00000030");
                        odp.Add("BINGO HS 3.2");
                        return Ramka(501, odp.ToArray());
                    }
                case 502:
                    {
                        object[] odp = Enumerable.Repeat((object)0, 21).ToArray();
                        odp[2] = 100; odp[4] = 0; odp[6] = 10; odp[8] = 10; odp[12] = 3000; odp[16] = 10;
                        return Ramka(502, odp);
                    }
                case 316:
                    return Blad(316, 3008);
                case 2000:
                    m_Raport = new Queue<object[]>(m_Pamiec.Towary.Values.Where(t => t.Ilosc != 0)
                        .Select(t => new object[] { t.Numer, (long)(t.Wartosc * 100), (long)(t.Ilosc * 1000) }));
                    return Ramka(2000);
                case 2003:
                    m_Raport = new Queue<object[]>();
                    return Ramka(2003);
                case 2005:
                    m_Raport = new Queue<object[]>(m_Pamiec.Platnosci.Select(p => new object[] { p.Key, (long)(p.Value * 100) }));
                    return Ramka(2005);
                case 2160:
                case 2760:
                case 2960:
                    return m_Raport.Count > 0 ? Ramka(komenda, m_Raport.Dequeue()) : Blad(komenda, 975);
                case 2170:
                case 2970:
                    m_Pamiec.Wyzeruj();
                    return Ramka(komenda);
                case 8:
                    return Ramka(8, (byte)0, (byte)0);
                case 2100:
                    {
                        int plu = (int)(long)pola[0];
                        Towar t = m_Pamiec.Towary.ContainsKey(plu) ? m_Pamiec.Towary[plu] : new Towar { Numer = plu };
                        t.Nazwa = (string)pola[1];
                        t.Kod = (string)pola[2];
                        t.Cena = (long)pola[3] / 100m;
                        t.Grupa = (int)(long)pola[8];
                        t.StawkaVAT = (int)(long)pola[9];
                        m_Pamiec.Towary[plu] = t;
                        m_Pamiec.Zapisz();
                        return Ramka(2100);
                    }
                case 2140:
                    m_Pamiec.Towary.Remove((int)(long)pola[0]);
                    m_Pamiec.Zapisz();
                    return Ramka(2140);
                case 2181:
                    {
                        int plu = (int)(long)pola[0];
                        if (!m_Pamiec.Towary.ContainsKey(plu)) return Blad(2181, 2);
                        m_Pamiec.Towary[plu].Cena = (long)pola[1] / 100m;
                        m_Pamiec.Zapisz();
                        return Ramka(2181);
                    }
                case 2150:
                    m_Pamiec.Towary.Clear();
                    m_Pamiec.Zapisz();
                    return Ramka(2150);
                case 2870:
                case 2570:
                case 2770:
                case 1165:
                case 2801:
                case 2802:
                case 2600:
                case 2700:
                case 2740:
                case 2900:
                case 2500:
                case 3050:
                case 2950:
                case 2750:
                case 2850:
                case 2550:
                    return Ramka(komenda);
                default:
                    return Blad(komenda, 3008);
            }
        }
    }
}
