// Stand-in for a Base ticket reader (TicketGateBase of Bramki): binary frames 0xFE, payload, CRC, 0xFF, where a
// byte of 0xFD or more goes as 0xFD, byte-0xFD; the CRC is CRC16-CCITT (poly 0x1021, start 0xFFFF, result xor 0xFFFF)
// of the payload, high byte first. A frame whose CRC does not match is recorded ("bledna suma") and not answered.
// Payload: reader number (2 bytes, high first), 0x00, length, command:
//   0D yy mm dd hh mi   set the clock (year - 1937)          record "zegar yyyy-MM-dd HH:mm"
//   E0 21               poll: a ticket waiting for a decision (index 0xFFFF) or an unfinished pass (byte 9 = 128)
//   E0 22               clear the registration               record "kasuj_rejestracje"
//   E0 1C               clear the cards                      record "kasuj_karty"
//   E0 28 t8 t7 t4 t5 t6 00 80|C0   decision on the ticket   record "decyzja <ticket> otworz|odmowa"
// Answers: 0xDB, reader number, 0x00, command, status 0x00, 0x00 (an acknowledgement); to a poll with a ticket the
// 13-byte status 0xDB, reader number, 0x00, ticket bytes 4 5 6 7 8 (bits 16, 24, 32, 8, 0), flag, index (2), 0x00.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace BramkaBiletowa
{
    internal static class ProtokolBase
    {
        public static void Obsluz(SterownikBramki p_sterownik, NetworkStream p_strumien)
        {
            var ramka = new List<byte>();
            int b;
            bool bWRamce = false;
            while ((b = p_strumien.ReadByte()) >= 0)
            {
                if (b == 0xFE) { ramka.Clear(); bWRamce = true; continue; }
                if (!bWRamce) continue;
                if (b != 0xFF) { ramka.Add((byte)b); continue; }
                bWRamce = false;
                byte[] odpowiedz = Odpowiedz(p_sterownik, Odkoduj(ramka));
                if (odpowiedz == null) continue;
                byte[] bajty = Zakoduj(odpowiedz);
                p_strumien.Write(bajty, 0, bajty.Length);
            }
        }

        private static byte[] Odpowiedz(SterownikBramki p_sterownik, List<byte> p_dane)
        {
            if (p_dane.Count < 7)
            {
                p_sterownik.Zapisz("bledna ramka");
                return null;
            }
            byte[] tresc = p_dane.GetRange(0, p_dane.Count - 2).ToArray();
            ushort suma = Crc(tresc);
            if (p_dane[p_dane.Count - 2] != (byte)(suma >> 8) || p_dane[p_dane.Count - 1] != (byte)suma)
            {
                p_sterownik.Zapisz("bledna suma");
                return null;
            }
            byte rozkaz = tresc[4];
            if (rozkaz == 0x0D && tresc.Length >= 10)
            {
                p_sterownik.Zapisz(string.Format("zegar {0:0000}-{1:00}-{2:00} {3:00}:{4:00}", tresc[5] + 1937, tresc[6], tresc[7], tresc[8], tresc[9]));
                return Potwierdzenie(p_sterownik, rozkaz);
            }
            if (rozkaz != 0xE0 || tresc.Length < 6)
            {
                p_sterownik.Zapisz("nieznany rozkaz " + rozkaz.ToString("X2"));
                return null;
            }
            switch (tresc[5])
            {
                case 0x21:
                    string strKod = p_sterownik.WezKod();
                    if (strKod == null) return Potwierdzenie(p_sterownik, 0x21);
                    return Stan(p_sterownik, long.Parse(strKod.Substring(1)), strKod[0] == '!');
                case 0x22:
                    p_sterownik.Zapisz("kasuj_rejestracje");
                    return Potwierdzenie(p_sterownik, 0x22);
                case 0x1C:
                    p_sterownik.Zapisz("kasuj_karty");
                    return Potwierdzenie(p_sterownik, 0x1C);
                case 0x28:
                    if (tresc.Length < 13) break;
                    long lBilet = tresc[6] + tresc[7] * 256L + tresc[8] * 65536L + tresc[9] * 16777216L + tresc[10] * 4294967296L;
                    p_sterownik.Zapisz("decyzja " + lBilet + (tresc[12] == 0x80 ? " otworz" : " odmowa"));
                    return Potwierdzenie(p_sterownik, 0x28);
            }
            p_sterownik.Zapisz("nieznany rozkaz E0 " + tresc[5].ToString("X2"));
            return null;
        }

        private static byte[] Potwierdzenie(SterownikBramki p_sterownik, byte p_rozkaz)
        {
            return new byte[] { 0xDB, (byte)(p_sterownik.NumerCzytnika >> 8), (byte)p_sterownik.NumerCzytnika, 0x00, p_rozkaz, 0x00, 0x00 };
        }

        /// <summary>A ticket at the reader: waiting for a decision, or a pass not finished.</summary>
        private static byte[] Stan(SterownikBramki p_sterownik, long p_lBilet, bool p_bNiedokonczone)
        {
            return new byte[]
            {
                0xDB, (byte)(p_sterownik.NumerCzytnika >> 8), (byte)p_sterownik.NumerCzytnika, 0x00,
                (byte)(p_lBilet >> 16), (byte)(p_lBilet >> 24), (byte)(p_lBilet >> 32), (byte)(p_lBilet >> 8), (byte)p_lBilet,
                (byte)(p_bNiedokonczone ? 128 : 0), 0xFF, 0xFF, 0x00
            };
        }

        private static List<byte> Odkoduj(List<byte> p_ramka)
        {
            var dane = new List<byte>();
            for (int i = 0; i < p_ramka.Count; i++)
            {
                if (p_ramka[i] == 0xFD && i + 1 < p_ramka.Count) dane.Add((byte)(0xFD + p_ramka[++i]));
                else dane.Add(p_ramka[i]);
            }
            return dane;
        }

        private static byte[] Zakoduj(byte[] p_tresc)
        {
            ushort suma = Crc(p_tresc);
            var dane = new List<byte>(p_tresc) { (byte)(suma >> 8), (byte)suma };
            var ramka = new List<byte> { 0xFE };
            foreach (byte b in dane)
            {
                if (b < 0xFD) ramka.Add(b);
                else { ramka.Add(0xFD); ramka.Add((byte)(b - 0xFD)); }
            }
            ramka.Add(0xFF);
            return ramka.ToArray();
        }

        private static ushort Crc(byte[] p_tresc)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in p_tresc)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return (ushort)(crc ^ 0xFFFF);
        }
    }
}
