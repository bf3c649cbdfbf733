// Stand-in for Microsoft SQL Server's TDS endpoint: packets (8-byte headers; a message spans packets both ways)
// and the little-endian primitives that tokens are made of.
using System;
using System.IO;
using System.Text;

namespace SqlServerZastepczy.Tds
{
    /// <summary>Packet types of TDS 7.x.</summary>
    internal static class TypPakietu
    {
        public const byte Wsad = 0x01;
        public const byte Rpc = 0x03;
        public const byte Odpowiedz = 0x04;
        public const byte Przerwanie = 0x06;
        public const byte Transakcja = 0x0E;
        public const byte Logowanie = 0x10;
        public const byte PreLogin = 0x12;
    }

    /// <summary>A whole client message: its type, the status of its first packet and its payload.</summary>
    internal sealed class Wiadomosc
    {
        public byte Typ;
        public byte Status;
        public byte[] Dane;
    }

    /// <summary>Reads client messages, joining their packets.</summary>
    internal sealed class CzytnikPakietow
    {
        private readonly Stream m_strumien;
        private readonly byte[] m_naglowek = new byte[8];

        public CzytnikPakietow(Stream p_strumien)
        {
            m_strumien = p_strumien;
        }

        /// <summary>The next message, or null when the client closed the connection.</summary>
        public Wiadomosc Czytaj()
        {
            while (true)
            {
                MemoryStream dane = new MemoryStream();
                Wiadomosc wiadomosc = null;
                while (true)
                {
                    if (!CzytajDokladnie(m_naglowek, 8)) return null;
                    int dlugosc = (m_naglowek[2] << 8) | m_naglowek[3];
                    if (dlugosc < 8) throw new IOException("TDS packet shorter than its header.");
                    byte[] tresc = new byte[dlugosc - 8];
                    if (!CzytajDokladnie(tresc, tresc.Length)) return null;
                    if (wiadomosc == null) wiadomosc = new Wiadomosc { Typ = m_naglowek[0], Status = m_naglowek[1] };
                    dane.Write(tresc, 0, tresc.Length);
                    if ((m_naglowek[1] & 0x01) != 0) break;
                }
                // Status 0x02 (IGNORE): the client gave the message up part way; it is dropped.
                if ((m_naglowek[1] & 0x02) != 0) continue;
                wiadomosc.Dane = dane.ToArray();
                return wiadomosc;
            }
        }

        private bool CzytajDokladnie(byte[] p_bufor, int p_ile)
        {
            int przeczytano = 0;
            while (przeczytano < p_ile)
            {
                int n = m_strumien.Read(p_bufor, przeczytano, p_ile - przeczytano);
                if (n <= 0) return false;
                przeczytano += n;
            }
            return true;
        }
    }

    /// <summary>Little-endian writing of TDS primitives.</summary>
    internal abstract class ZapisTds
    {
        public abstract void Bajt(byte p_wartosc);
        public abstract void Bajty(byte[] p_dane, int p_od, int p_ile);

        public void Bajty(byte[] p_dane) { Bajty(p_dane, 0, p_dane.Length); }
        public void UShort(int p_wartosc) { Bajt((byte)p_wartosc); Bajt((byte)(p_wartosc >> 8)); }
        public void Int(int p_wartosc) { UShort(p_wartosc); UShort(p_wartosc >> 16); }
        public void Long(long p_wartosc) { Int((int)p_wartosc); Int((int)(p_wartosc >> 32)); }
        public void Unicode(string p_tekst) { Bajty(Encoding.Unicode.GetBytes(p_tekst)); }

        /// <summary>B_VARCHAR: length in characters (a byte), then UCS-2.</summary>
        public void BVarChar(string p_tekst)
        {
            p_tekst = p_tekst ?? "";
            if (p_tekst.Length > 255) p_tekst = p_tekst.Substring(0, 255);
            Bajt((byte)p_tekst.Length);
            Unicode(p_tekst);
        }

        /// <summary>US_VARCHAR: length in characters (two bytes), then UCS-2.</summary>
        public void UsVarChar(string p_tekst)
        {
            p_tekst = p_tekst ?? "";
            if (p_tekst.Length > 65535) p_tekst = p_tekst.Substring(0, 65535);
            UShort(p_tekst.Length);
            Unicode(p_tekst);
        }
    }

    /// <summary>A token built in memory first (tokens that begin with their own length, one ROW).</summary>
    internal sealed class BuforZapisu : ZapisTds
    {
        private readonly MemoryStream m_dane = new MemoryStream();

        public override void Bajt(byte p_wartosc) { m_dane.WriteByte(p_wartosc); }
        public override void Bajty(byte[] p_dane, int p_od, int p_ile) { m_dane.Write(p_dane, p_od, p_ile); }
        public int Dlugosc { get { return (int)m_dane.Length; } }
        public void Wyczysc() { m_dane.SetLength(0); }

        public void Przepisz(ZapisTds p_cel)
        {
            p_cel.Bajty(m_dane.GetBuffer(), 0, (int)m_dane.Length);
        }
    }

    /// <summary>Writes one server message at a time, cut into packets of the negotiated size.</summary>
    internal sealed class PisarzPakietow : ZapisTds
    {
        private readonly Stream m_strumien;
        private readonly int m_spid;
        private byte[] m_bufor = new byte[4096];
        private int m_pozycja = 8;
        private byte m_typ = TypPakietu.Odpowiedz;
        private byte m_numer;

        /// <summary>Set once a write to the client failed: the connection is gone.</summary>
        public bool Zerwane { get; private set; }

        public PisarzPakietow(Stream p_strumien, int p_spid)
        {
            m_strumien = p_strumien;
            m_spid = p_spid;
        }

        /// <summary>Packet size; changed only between messages (after LOGIN7).</summary>
        public int RozmiarPakietu
        {
            get { return m_bufor.Length; }
            set { m_bufor = new byte[value]; m_pozycja = 8; }
        }

        public void Zacznij(byte p_typ)
        {
            m_typ = p_typ;
            m_pozycja = 8;
        }

        /// <summary>Sends the last packet of the message (status EOM).</summary>
        public void Zakoncz()
        {
            Wyslij(true);
        }

        public override void Bajt(byte p_wartosc)
        {
            if (m_pozycja == m_bufor.Length) Wyslij(false);
            m_bufor[m_pozycja++] = p_wartosc;
        }

        public override void Bajty(byte[] p_dane, int p_od, int p_ile)
        {
            while (p_ile > 0)
            {
                if (m_pozycja == m_bufor.Length) Wyslij(false);
                int n = Math.Min(p_ile, m_bufor.Length - m_pozycja);
                Buffer.BlockCopy(p_dane, p_od, m_bufor, m_pozycja, n);
                m_pozycja += n;
                p_od += n;
                p_ile -= n;
            }
        }

        private void Wyslij(bool p_ostatni)
        {
            m_bufor[0] = m_typ;
            m_bufor[1] = (byte)(p_ostatni ? 0x01 : 0x00);
            m_bufor[2] = (byte)(m_pozycja >> 8);
            m_bufor[3] = (byte)m_pozycja;
            m_bufor[4] = (byte)(m_spid >> 8);
            m_bufor[5] = (byte)m_spid;
            m_bufor[6] = ++m_numer;
            m_bufor[7] = 0;
            try
            {
                m_strumien.Write(m_bufor, 0, m_pozycja);
                if (p_ostatni) m_strumien.Flush();
            }
            catch
            {
                Zerwane = true;
                throw;
            }
            m_pozycja = 8;
        }
    }

    /// <summary>Little-endian reading of a client message's payload.</summary>
    internal sealed class Bufor
    {
        private readonly byte[] m_dane;
        private int m_pozycja;

        public Bufor(byte[] p_dane)
        {
            m_dane = p_dane;
        }

        public bool Koniec { get { return m_pozycja >= m_dane.Length; } }
        public int Pozostalo { get { return m_dane.Length - m_pozycja; } }
        public byte Podglad() { return m_dane[m_pozycja]; }

        public byte Bajt()
        {
            if (m_pozycja >= m_dane.Length) throw new BladSql(8009, "The incoming tabular data stream (TDS) protocol stream is incorrect: it ends too soon.");
            return m_dane[m_pozycja++];
        }

        public byte[] Bajty(int p_ile)
        {
            if (p_ile < 0 || m_pozycja + p_ile > m_dane.Length) throw new BladSql(8009, "The incoming tabular data stream (TDS) protocol stream is incorrect: it ends too soon.");
            byte[] wynik = new byte[p_ile];
            Buffer.BlockCopy(m_dane, m_pozycja, wynik, 0, p_ile);
            m_pozycja += p_ile;
            return wynik;
        }

        public int UShort() { int a = Bajt(); return a | (Bajt() << 8); }
        public int Int() { int a = UShort(); return a | (UShort() << 16); }
        public long Long() { long a = (uint)Int(); return a | ((long)Int() << 32); }
        public string Unicode(int p_znakow) { return Encoding.Unicode.GetString(Bajty(p_znakow * 2)); }
        public string BVarChar() { return Unicode(Bajt()); }
        public string UsVarChar() { return Unicode(UShort()); }
        public string ResztaUnicode() { return Unicode(Pozostalo / 2); }

        /// <summary>ALL_HEADERS (TDS 7.2+) before a batch, RPC or transaction request: skipped.</summary>
        public void PominNaglowki()
        {
            int dlugosc = Int();
            if (dlugosc < 4 || dlugosc > m_dane.Length) throw new BladSql(8009, "The incoming tabular data stream (TDS) protocol stream is incorrect: bad ALL_HEADERS.");
            m_pozycja = dlugosc;
        }
    }
}
