// Stand-in for Microsoft SQL Server's TDS endpoint: PRELOGIN (no encryption) and LOGIN7 (login, password,
// database, application, host; answered with LOGINACK and the session's ENVCHANGEs).
using System;
using System.Globalization;
using System.Text;

namespace SqlServerZastepczy.Tds
{
    /// <summary>
    /// Reads a client's LOGIN7 record into its fields and writes the server's replies: the PRELOGIN
    /// option table with each option's data after it, then, for an accepted login, ENVCHANGEs
    /// around a LOGINACK.
    /// </summary>
    internal static class Logowanie
    {
        /// <summary>What LOGIN7 carries that the server uses.</summary>
        public sealed class Dane
        {
            public string Login = "";
            public string Haslo = "";
            public string Baza = "";
            public string Aplikacja = "";
            public string Host = "";
            public int RozmiarPakietu = 4096;
        }

        /// <summary>PRELOGIN answer: version 11.0.2100, ENCRYPT_NOT_SUP, instance matched, no MARS.</summary>
        public static void PiszPreLogin(ZapisTds z)
        {
            byte[][] opcje =
            {
                new byte[] { 11, 0, 0x08, 0x34, 0, 0 },  // VERSION
                new byte[] { 2 },                         // ENCRYPTION: not supported
                new byte[] { 0 },                         // INSTOPT
                new byte[0],                              // THREADID
                new byte[] { 0 },                         // MARS
            };
            int pozycja = opcje.Length * 5 + 1;
            for (int i = 0; i < opcje.Length; i++)
            {
                z.Bajt((byte)i);
                z.Bajt((byte)(pozycja >> 8));
                z.Bajt((byte)pozycja);
                z.Bajt((byte)(opcje[i].Length >> 8));
                z.Bajt((byte)opcje[i].Length);
                pozycja += opcje[i].Length;
            }
            z.Bajt(0xFF);
            foreach (byte[] opcja in opcje) z.Bajty(opcja);
        }

        public static Dane Czytaj(byte[] d)
        {
            Dane dane = new Dane();
            if (d.Length < 94) throw new BladSql(18456, "Login failed: the LOGIN7 record is too short.", 14);
            int rozmiar = BitConverter.ToInt32(d, 8);
            dane.RozmiarPakietu = rozmiar == 0 ? 4096 : Math.Max(512, Math.Min(32767, rozmiar));
            dane.Host = Pole(d, 36);
            dane.Login = Pole(d, 40);
            dane.Aplikacja = Pole(d, 48);
            dane.Baza = Pole(d, 68);
            // The password: each byte XOR 0xA5 then its nibbles swapped back.
            int od = BitConverter.ToUInt16(d, 44), ile = BitConverter.ToUInt16(d, 46) * 2;
            byte[] haslo = new byte[ile];
            for (int i = 0; i < ile && od + i < d.Length; i++)
            {
                int b = d[od + i] ^ 0xA5;
                haslo[i] = (byte)(((b << 4) & 0xF0) | (b >> 4));
            }
            dane.Haslo = Encoding.Unicode.GetString(haslo);
            return dane;
        }

        private static string Pole(byte[] d, int p_pozycja)
        {
            int od = BitConverter.ToUInt16(d, p_pozycja), ile = BitConverter.ToUInt16(d, p_pozycja + 2) * 2;
            if (ile == 0 || od + ile > d.Length) return "";
            return Encoding.Unicode.GetString(d, od, ile);
        }

        /// <summary>A login accepted: database, collation, language, LOGINACK (TDS 7.4), packet size.</summary>
        public static void Potwierdz(Odbiorca p_odbiorca, ZapisTds z, string p_baza, int p_rozmiarPakietu)
        {
            p_odbiorca.Srodowisko(1, p_baza, "master");
            p_odbiorca.Srodowisko(7, Typy.Sortowanie, new byte[0]);
            // Fixed here; SQL Server sends the login's language.
            p_odbiorca.Srodowisko(2, "us_english", "");
            const string program = "Microsoft SQL Server";
            z.Bajt(0xAD);
            z.UShort(1 + 4 + 1 + program.Length * 2 + 4);
            z.Bajt(1);
            // Always TDS 7.4 here, whatever the client asked for; SQL Server answers with the
            // version agreed with the client.
            z.Bajty(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            z.BVarChar(program);
            z.Bajty(new byte[] { 11, 0, 0x08, 0x34 });
            p_odbiorca.Srodowisko(4, p_rozmiarPakietu.ToString(CultureInfo.InvariantCulture), "4096");
        }
    }
}
