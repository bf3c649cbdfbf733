// Stand-in for Microsoft SQL Server's TDS endpoint: data types on the wire (TYPE_INFO and values), both ways,
// and the conversion of the values that the layers pass (see Kontrakt.cs) to a column's type.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerZastepczy.Tds
{
    /// <summary>TDS type codes.</summary>
    internal static class TypTds
    {
        public const byte Null = 0x1F, Int1 = 0x30, Bit = 0x32, Int2 = 0x34, Int4 = 0x38, DateTim4 = 0x3A, Flt4 = 0x3B,
            Money = 0x3C, DateTime = 0x3D, Flt8 = 0x3E, Money4 = 0x7A, Int8 = 0x7F;
        public const byte Guid = 0x24, IntN = 0x26, Decimal = 0x37, Numeric = 0x3F, BitN = 0x68, DecimalN = 0x6A,
            NumericN = 0x6C, FltN = 0x6D, MoneyN = 0x6E, DateTimN = 0x6F;
        public const byte DateN = 0x28, TimeN = 0x29, DateTime2N = 0x2A, DateTimeOffsetN = 0x2B;
        public const byte Char = 0x2F, VarChar = 0x27, Binary = 0x2D, VarBinary = 0x25;
        public const byte BigVarBin = 0xA5, BigVarChr = 0xA7, BigBinary = 0xAD, BigChar = 0xAF, NVarChar = 0xE7, NChar = 0xEF;
        public const byte Text = 0x23, NText = 0x63, Image = 0x22, Xml = 0xF1, Variant = 0x62;
    }

    /// <summary>TYPE_INFO of a column, a parameter or a sql_variant value.</summary>
    internal sealed class OpisTypu
    {
        public byte Tds;
        /// <summary>The length byte of a fixed or byte-length type, the maximum length in bytes of the others.</summary>
        public int Dlugosc;
        public byte Precyzja;
        public byte Skala;
        public byte[] Sortowanie;
        /// <summary>(max) types and xml: values go as PLP chunks.</summary>
        public bool Plp;
    }

    internal static class Typy
    {
        /// <summary>The server's collation, Polish_CI_AS (LCID 0x0415, code page 1250): (var)char values use it.</summary>
        public static readonly byte[] Sortowanie = { 0x15, 0x04, 0xD0, 0x00, 0x00 };

        private static readonly DateTime s_rok1900 = new DateTime(1900, 1, 1);
        private static readonly Dictionary<int, Encoding> s_kodowania = new Dictionary<int, Encoding>();

        static Typy()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        #region Describing a column or parameter

        /// <summary>The TDS type for a column (or output parameter) of this declared type, fitted to its values.</summary>
        public static OpisTypu Opis(SqlDbType p_typ, int p_rozmiar, byte p_precyzja, byte p_skala, IEnumerable<object> p_wartosci)
        {
            OpisTypu o = new OpisTypu();
            switch (p_typ)
            {
                case SqlDbType.BigInt: o.Tds = TypTds.IntN; o.Dlugosc = 8; break;
                case SqlDbType.Int: o.Tds = TypTds.IntN; o.Dlugosc = 4; break;
                case SqlDbType.SmallInt: o.Tds = TypTds.IntN; o.Dlugosc = 2; break;
                case SqlDbType.TinyInt: o.Tds = TypTds.IntN; o.Dlugosc = 1; break;
                case SqlDbType.Bit: o.Tds = TypTds.BitN; o.Dlugosc = 1; break;
                case SqlDbType.Float: o.Tds = TypTds.FltN; o.Dlugosc = 8; break;
                case SqlDbType.Real: o.Tds = TypTds.FltN; o.Dlugosc = 4; break;
                case SqlDbType.Money: o.Tds = TypTds.MoneyN; o.Dlugosc = 8; break;
                case SqlDbType.SmallMoney: o.Tds = TypTds.MoneyN; o.Dlugosc = 4; break;
                case SqlDbType.DateTime: o.Tds = TypTds.DateTimN; o.Dlugosc = 8; break;
                case SqlDbType.SmallDateTime: o.Tds = TypTds.DateTimN; o.Dlugosc = 4; break;
                case SqlDbType.Date: o.Tds = TypTds.DateN; o.Dlugosc = 3; break;
                // time, datetime2 and datetimeoffset always go out with scale 7 here, whatever
                // scale was declared; SQL Server sends the column's own scale.
                case SqlDbType.Time: o.Tds = TypTds.TimeN; o.Skala = 7; break;
                case SqlDbType.DateTime2: o.Tds = TypTds.DateTime2N; o.Skala = 7; break;
                case SqlDbType.DateTimeOffset: o.Tds = TypTds.DateTimeOffsetN; o.Skala = 7; break;
                case SqlDbType.UniqueIdentifier: o.Tds = TypTds.Guid; o.Dlugosc = 16; break;
                case SqlDbType.Variant: o.Tds = TypTds.Variant; o.Dlugosc = 8016; break;
                case SqlDbType.Decimal: OpiszDziesietna(o, p_precyzja, p_skala, p_wartosci); break;
                case SqlDbType.Char: OpiszZnaki(o, TypTds.BigChar, p_rozmiar, p_wartosci); break;
                case SqlDbType.VarChar: OpiszZnaki(o, TypTds.BigVarChr, p_rozmiar, p_wartosci); break;
                // text, ntext, xml and image go out as varchar(max), nvarchar(max) and
                // varbinary(max), where SQL Server sends its TEXT, NTEXT, XML and IMAGE wire
                // types.
                case SqlDbType.Text: OpiszZnaki(o, TypTds.BigVarChr, -1, p_wartosci); break;
                case SqlDbType.NChar: OpiszZnaki(o, TypTds.NChar, p_rozmiar, p_wartosci); break;
                case SqlDbType.NText:
                case SqlDbType.Xml: OpiszZnaki(o, TypTds.NVarChar, -1, p_wartosci); break;
                case SqlDbType.Binary:
                case SqlDbType.Timestamp: OpiszZnaki(o, TypTds.BigBinary, p_rozmiar, p_wartosci); break;
                case SqlDbType.VarBinary: OpiszZnaki(o, TypTds.BigVarBin, p_rozmiar, p_wartosci); break;
                case SqlDbType.Image: OpiszZnaki(o, TypTds.BigVarBin, -1, p_wartosci); break;
                default: OpiszZnaki(o, TypTds.NVarChar, p_rozmiar, p_wartosci); break;
            }
            return o;
        }

        private static void OpiszDziesietna(OpisTypu o, byte p_precyzja, byte p_skala, IEnumerable<object> p_wartosci)
        {
            int calkowite = 1, skala = p_skala;
            foreach (object w in p_wartosci)
            {
                if (w == null || w is DBNull) continue;
                decimal d = DoDziesietnej(w);
                if (p_precyzja == 0) skala = Math.Max(skala, (decimal.GetBits(d)[3] >> 16) & 0xFF);
                calkowite = Math.Max(calkowite, decimal.Truncate(Math.Abs(d)).ToString(CultureInfo.InvariantCulture).Length);
            }
            skala = Math.Min(skala, 38);
            // The precision never drops below the declared one but grows to fit the widest value,
            // and starts at 18 when none is declared; SQL Server sends the declared precision and
            // scale unchanged.
            int precyzja = Math.Min(38, Math.Max(p_precyzja == 0 ? 18 : p_precyzja, calkowite + skala));
            o.Tds = TypTds.DecimalN;
            o.Precyzja = (byte)precyzja;
            o.Skala = (byte)Math.Min(skala, precyzja);
            o.Dlugosc = precyzja <= 9 ? 5 : precyzja <= 19 ? 9 : precyzja <= 28 ? 13 : 17;
        }

        /// <summary>(var)char, n(var)char, (var)binary: max length at least the longest value; (max) past 8000 bytes.</summary>
        private static void OpiszZnaki(OpisTypu o, byte p_tds, int p_rozmiar, IEnumerable<object> p_wartosci)
        {
            o.Tds = p_tds;
            int naZnak = p_tds == TypTds.NVarChar || p_tds == TypTds.NChar ? 2 : 1;
            // Every character column gets the same fixed collation, whatever its database's; SQL
            // Server sends each column's own collation.
            if (naZnak == 2 || p_tds == TypTds.BigChar || p_tds == TypTds.BigVarChr) o.Sortowanie = Sortowanie;
            int bajty = p_rozmiar == -1 ? -1 : p_rozmiar <= 0 ? 8000 : (int)Math.Min(int.MaxValue / 2, (long)p_rozmiar * naZnak);
            if (bajty != -1)
            {
                foreach (object w in p_wartosci)
                    if (w != null && !(w is DBNull)) bajty = Math.Max(bajty, Dane(o, w).Length);
            }
            if (bajty == -1 || bajty > 8000)
            {
                o.Plp = true;
                o.Dlugosc = 0xFFFF;
                if (p_tds == TypTds.BigChar) o.Tds = TypTds.BigVarChr;
                else if (p_tds == TypTds.NChar) o.Tds = TypTds.NVarChar;
                else if (p_tds == TypTds.BigBinary) o.Tds = TypTds.BigVarBin;
            }
            else o.Dlugosc = Math.Max(bajty, naZnak);
        }

        #endregion

        #region Writing

        public static void PiszTypInfo(ZapisTds z, OpisTypu o)
        {
            z.Bajt(o.Tds);
            switch (o.Tds)
            {
                case TypTds.DateN: break;
                case TypTds.TimeN:
                case TypTds.DateTime2N:
                case TypTds.DateTimeOffsetN: z.Bajt(o.Skala); break;
                case TypTds.DecimalN:
                case TypTds.NumericN: z.Bajt((byte)o.Dlugosc); z.Bajt(o.Precyzja); z.Bajt(o.Skala); break;
                case TypTds.BigVarBin:
                case TypTds.BigBinary: z.UShort(o.Dlugosc); break;
                case TypTds.BigVarChr:
                case TypTds.BigChar:
                case TypTds.NVarChar:
                case TypTds.NChar: z.UShort(o.Dlugosc); z.Bajty(o.Sortowanie ?? Sortowanie); break;
                case TypTds.Variant: z.Int(o.Dlugosc); break;
                default: z.Bajt((byte)o.Dlugosc); break;
            }
        }

        /// <summary>A value in a ROW or RETURNVALUE: its length prefix (NULL included) and its bytes.</summary>
        public static void PiszWartosc(ZapisTds z, OpisTypu o, object p_wartosc)
        {
            bool dwaBajty = o.Tds == TypTds.BigVarBin || o.Tds == TypTds.BigBinary || o.Tds == TypTds.BigVarChr
                || o.Tds == TypTds.BigChar || o.Tds == TypTds.NVarChar || o.Tds == TypTds.NChar;
            if (p_wartosc == null || p_wartosc is DBNull)
            {
                if (o.Plp) z.Long(-1);
                else if (dwaBajty) z.UShort(0xFFFF);
                else if (o.Tds == TypTds.Variant) z.Int(0);
                else z.Bajt(0);
                return;
            }
            if (o.Tds == TypTds.Variant)
            {
                PiszWariant(z, p_wartosc);
                return;
            }
            byte[] d = Dane(o, p_wartosc);
            if (o.Plp)
            {
                z.Long(d.Length);
                if (d.Length > 0) { z.Int(d.Length); z.Bajty(d); }
                z.Int(0);
            }
            else
            {
                if (dwaBajty) z.UShort(d.Length);
                else z.Bajt((byte)d.Length);
                z.Bajty(d);
            }
        }

        /// <summary>sql_variant: its base type follows the value's own type.</summary>
        private static void PiszWariant(ZapisTds z, object p_wartosc)
        {
            OpisTypu o = new OpisTypu();
            byte[] wlasciwosci = new byte[0];
            if (p_wartosc is bool) { o.Tds = TypTds.Bit; o.Dlugosc = 1; }
            else if (p_wartosc is byte) { o.Tds = TypTds.Int1; o.Dlugosc = 1; }
            else if (p_wartosc is short) { o.Tds = TypTds.Int2; o.Dlugosc = 2; }
            else if (p_wartosc is int) { o.Tds = TypTds.Int4; o.Dlugosc = 4; }
            else if (p_wartosc is long) { o.Tds = TypTds.Int8; o.Dlugosc = 8; }
            else if (p_wartosc is float) { o.Tds = TypTds.Flt4; o.Dlugosc = 4; }
            else if (p_wartosc is double) { o.Tds = TypTds.Flt8; o.Dlugosc = 8; }
            else if (p_wartosc is DateTime) { o.Tds = TypTds.DateTime; o.Dlugosc = 8; }
            else if (p_wartosc is Guid) { o.Tds = TypTds.Guid; o.Dlugosc = 16; }
            else if (p_wartosc is decimal)
            {
                o.Tds = TypTds.NumericN;
                o.Dlugosc = 17;
                o.Precyzja = 38;
                o.Skala = (byte)((decimal.GetBits((decimal)p_wartosc)[3] >> 16) & 0xFF);
                wlasciwosci = new[] { o.Precyzja, o.Skala };
            }
            else if (p_wartosc is byte[])
            {
                o.Tds = TypTds.BigVarBin;
                wlasciwosci = new byte[] { 0x40, 0x1F };
            }
            else
            {
                o.Tds = TypTds.NVarChar;
                o.Sortowanie = Sortowanie;
                wlasciwosci = new byte[] { 0x40, 0x1F, Sortowanie[0], Sortowanie[1], Sortowanie[2], Sortowanie[3], Sortowanie[4] };
            }
            byte[] d = Dane(o, p_wartosc);
            if (d.Length > 8000) Array.Resize(ref d, 8000);
            z.Int(2 + wlasciwosci.Length + d.Length);
            z.Bajt(o.Tds);
            z.Bajt((byte)wlasciwosci.Length);
            z.Bajty(wlasciwosci);
            z.Bajty(d);
        }

        /// <summary>The bytes of a value (not NULL) of this type.</summary>
        private static byte[] Dane(OpisTypu o, object v)
        {
            switch (o.Tds)
            {
                case TypTds.Int1:
                case TypTds.Int2:
                case TypTds.Int4:
                case TypTds.Int8:
                case TypTds.IntN:
                    long l = DoCalkowitej(v);
                    switch (o.Dlugosc)
                    {
                        case 1: return new[] { (byte)l };
                        case 2: return BitConverter.GetBytes((short)l);
                        case 4: return BitConverter.GetBytes((int)l);
                        default: return BitConverter.GetBytes(l);
                    }
                case TypTds.Bit:
                case TypTds.BitN:
                    return new[] { (byte)(DoLogicznej(v) ? 1 : 0) };
                case TypTds.Flt4:
                case TypTds.Flt8:
                case TypTds.FltN:
                    double r = DoRzeczywistej(v);
                    return o.Dlugosc == 4 ? BitConverter.GetBytes((float)r) : BitConverter.GetBytes(r);
                case TypTds.MoneyN:
                    long t = decimal.ToInt64(Math.Round(DoDziesietnej(v) * 10000m, MidpointRounding.AwayFromZero));
                    if (o.Dlugosc == 4) return BitConverter.GetBytes((int)t);
                    byte[] m = new byte[8];
                    BitConverter.GetBytes((int)(t >> 32)).CopyTo(m, 0);
                    BitConverter.GetBytes((int)t).CopyTo(m, 4);
                    return m;
                case TypTds.DateTime:
                case TypTds.DateTimN:
                    return o.Dlugosc == 4 ? DaneSmallDateTime(DoDaty(v)) : DaneDateTime(DoDaty(v));
                case TypTds.DecimalN:
                case TypTds.NumericN:
                    return DaneDziesietne(DoDziesietnej(v), o.Skala, o.Dlugosc);
                case TypTds.Guid:
                    return DoGuid(v).ToByteArray();
                case TypTds.DateN:
                    return DaneDaty(DoDaty(v));
                case TypTds.TimeN:
                    return DaneCzasu(DoCzasu(v));
                case TypTds.DateTime2N:
                case TypTds.DateTimeOffsetN:
                    DateTime data = DoDaty(v);
                    byte[] wynik = new byte[o.Tds == TypTds.DateTime2N ? 8 : 10];
                    DaneCzasu(data.TimeOfDay).CopyTo(wynik, 0);
                    // For datetimeoffset the last two bytes, the offset in minutes, stay zero, so
                    // every value goes out as +00:00 with its time unchanged; SQL Server sends the
                    // UTC time together with the value's own offset.
                    DaneDaty(data).CopyTo(wynik, 5);
                    return wynik;
                case TypTds.BigVarChr:
                case TypTds.BigChar:
                    return Kodowanie(o.Sortowanie).GetBytes(DoTekstu(v));
                case TypTds.NVarChar:
                case TypTds.NChar:
                    return Encoding.Unicode.GetBytes(DoTekstu(v));
                default:
                    return DoBinarnej(v);
            }
        }

        private static byte[] DaneDateTime(DateTime p_data)
        {
            int dni = (int)Math.Floor((p_data.Date - s_rok1900).TotalDays);
            long czesci = (p_data.TimeOfDay.Ticks * 3 + 50000) / 100000;
            if (czesci >= 300L * 86400) { dni++; czesci = 0; }
            byte[] d = new byte[8];
            BitConverter.GetBytes(dni).CopyTo(d, 0);
            BitConverter.GetBytes((int)czesci).CopyTo(d, 4);
            return d;
        }

        private static byte[] DaneSmallDateTime(DateTime p_data)
        {
            int dni = (int)(p_data.Date - s_rok1900).TotalDays;
            int minuty = (int)Math.Round(p_data.TimeOfDay.TotalMinutes);
            if (minuty >= 1440) { dni++; minuty = 0; }
            byte[] d = new byte[4];
            BitConverter.GetBytes((ushort)dni).CopyTo(d, 0);
            BitConverter.GetBytes((ushort)minuty).CopyTo(d, 2);
            return d;
        }

        private static byte[] DaneDaty(DateTime p_data)
        {
            int dni = (int)(p_data.Date.Ticks / TimeSpan.TicksPerDay);
            return new[] { (byte)dni, (byte)(dni >> 8), (byte)(dni >> 16) };
        }

        /// <summary>time with scale 7: 100 ns units in five bytes.</summary>
        private static byte[] DaneCzasu(TimeSpan p_czas)
        {
            long t = p_czas.Ticks;
            return new[] { (byte)t, (byte)(t >> 8), (byte)(t >> 16), (byte)(t >> 24), (byte)(t >> 32) };
        }

        /// <summary>decimal/numeric: a sign byte (1 = positive) and the unscaled magnitude, little-endian.</summary>
        private static byte[] DaneDziesietne(decimal p_wartosc, int p_skala, int p_dlugosc)
        {
            p_wartosc = Math.Round(p_wartosc, Math.Min(p_skala, 28), MidpointRounding.AwayFromZero);
            int[] bity = decimal.GetBits(p_wartosc);
            int skala = (bity[3] >> 16) & 0xFF;
            BigInteger mantysa = new BigInteger((uint)bity[0]) | (new BigInteger((uint)bity[1]) << 32) | (new BigInteger((uint)bity[2]) << 64);
            mantysa *= BigInteger.Pow(10, p_skala - skala);
            byte[] d = new byte[p_dlugosc];
            d[0] = (byte)(bity[3] < 0 && !mantysa.IsZero ? 0 : 1);
            byte[] m = mantysa.ToByteArray();
            Buffer.BlockCopy(m, 0, d, 1, Math.Min(m.Length, p_dlugosc - 1));
            return d;
        }

        #endregion

        #region Reading (RPC parameters)

        public static OpisTypu CzytajTypInfo(Bufor b)
        {
            OpisTypu o = new OpisTypu { Tds = b.Bajt() };
            switch (o.Tds)
            {
                case TypTds.Null: o.Dlugosc = 0; break;
                case TypTds.Int1:
                case TypTds.Bit: o.Dlugosc = 1; break;
                case TypTds.Int2: o.Dlugosc = 2; break;
                case TypTds.Int4:
                case TypTds.DateTim4:
                case TypTds.Flt4:
                case TypTds.Money4: o.Dlugosc = 4; break;
                case TypTds.Money:
                case TypTds.DateTime:
                case TypTds.Flt8:
                case TypTds.Int8: o.Dlugosc = 8; break;
                case TypTds.Guid:
                case TypTds.IntN:
                case TypTds.BitN:
                case TypTds.FltN:
                case TypTds.MoneyN:
                case TypTds.DateTimN:
                case TypTds.Binary:
                case TypTds.VarBinary: o.Dlugosc = b.Bajt(); break;
                case TypTds.Char:
                case TypTds.VarChar: o.Dlugosc = b.Bajt(); o.Sortowanie = b.Bajty(5); break;
                case TypTds.Decimal:
                case TypTds.Numeric:
                case TypTds.DecimalN:
                case TypTds.NumericN: o.Dlugosc = b.Bajt(); o.Precyzja = b.Bajt(); o.Skala = b.Bajt(); break;
                case TypTds.DateN: o.Dlugosc = 3; break;
                case TypTds.TimeN:
                case TypTds.DateTime2N:
                case TypTds.DateTimeOffsetN: o.Skala = b.Bajt(); break;
                case TypTds.BigVarBin:
                case TypTds.BigBinary: o.Dlugosc = b.UShort(); o.Plp = o.Dlugosc == 0xFFFF; break;
                case TypTds.BigVarChr:
                case TypTds.BigChar:
                case TypTds.NVarChar:
                case TypTds.NChar: o.Dlugosc = b.UShort(); o.Plp = o.Dlugosc == 0xFFFF; o.Sortowanie = b.Bajty(5); break;
                case TypTds.Image: o.Dlugosc = b.Int(); break;
                case TypTds.Text:
                case TypTds.NText: o.Dlugosc = b.Int(); o.Sortowanie = b.Bajty(5); break;
                case TypTds.Xml:
                    if (b.Bajt() != 0) { b.BVarChar(); b.BVarChar(); b.UsVarChar(); }
                    o.Plp = true;
                    break;
                case TypTds.Variant: o.Dlugosc = b.Int(); break;
                default:
                    // Table-valued (0xF3) and CLR UDT (0xF0) parameters, which SQL Server accepts,
                    // fail here with error 8009.
                    throw new BladSql(8009, "The stand-in SQL Server does not take parameters of TDS type 0x" + o.Tds.ToString("X2") + ".");
            }
            return o;
        }

        public static object CzytajWartosc(Bufor b, OpisTypu o)
        {
            byte[] d;
            if (o.Plp)
            {
                long calosc = b.Long();
                if (calosc == -1) return null;
                List<byte> dane = new List<byte>();
                for (int n = b.Int(); n != 0; n = b.Int()) dane.AddRange(b.Bajty(n));
                d = dane.ToArray();
            }
            else
            {
                switch (o.Tds)
                {
                    case TypTds.Null: return null;
                    case TypTds.Int1:
                    case TypTds.Bit:
                    case TypTds.Int2:
                    case TypTds.Int4:
                    case TypTds.DateTim4:
                    case TypTds.Flt4:
                    case TypTds.Money4:
                    case TypTds.Money:
                    case TypTds.DateTime:
                    case TypTds.Flt8:
                    case TypTds.Int8:
                        d = b.Bajty(o.Dlugosc);
                        break;
                    case TypTds.BigVarBin:
                    case TypTds.BigBinary:
                    case TypTds.BigVarChr:
                    case TypTds.BigChar:
                    case TypTds.NVarChar:
                    case TypTds.NChar:
                        int n2 = b.UShort();
                        if (n2 == 0xFFFF) return null;
                        d = b.Bajty(n2);
                        break;
                    case TypTds.Image:
                    case TypTds.Text:
                    case TypTds.NText:
                        int n4 = b.Int();
                        if (n4 == -1) return null;
                        d = b.Bajty(n4);
                        break;
                    case TypTds.Variant:
                        int nv = b.Int();
                        if (nv == 0) return null;
                        OpisTypu podstawa = new OpisTypu { Tds = b.Bajt() };
                        int ileWlasciwosci = b.Bajt();
                        Bufor wlasciwosci = new Bufor(b.Bajty(ileWlasciwosci));
                        if (podstawa.Tds == TypTds.DecimalN || podstawa.Tds == TypTds.NumericN) { podstawa.Precyzja = wlasciwosci.Bajt(); podstawa.Skala = wlasciwosci.Bajt(); }
                        else if (podstawa.Tds == TypTds.TimeN || podstawa.Tds == TypTds.DateTime2N || podstawa.Tds == TypTds.DateTimeOffsetN) podstawa.Skala = wlasciwosci.Bajt();
                        else if (ileWlasciwosci >= 7) { wlasciwosci.UShort(); podstawa.Sortowanie = wlasciwosci.Bajty(5); }
                        d = b.Bajty(nv - 2 - ileWlasciwosci);
                        podstawa.Dlugosc = d.Length;
                        return ZDanych(podstawa, d);
                    default:
                        int n1 = b.Bajt();
                        if (n1 == 0) return null;
                        d = b.Bajty(n1);
                        break;
                }
            }
            return ZDanych(o, d);
        }

        private static object ZDanych(OpisTypu o, byte[] d)
        {
            switch (o.Tds)
            {
                case TypTds.Int1:
                case TypTds.Int2:
                case TypTds.Int4:
                case TypTds.Int8:
                case TypTds.IntN:
                    switch (d.Length)
                    {
                        case 1: return d[0];
                        case 2: return BitConverter.ToInt16(d, 0);
                        case 4: return BitConverter.ToInt32(d, 0);
                        default: return BitConverter.ToInt64(d, 0);
                    }
                case TypTds.Bit:
                case TypTds.BitN:
                    return d[0] != 0;
                case TypTds.Flt4:
                case TypTds.Flt8:
                case TypTds.FltN:
                    return d.Length == 4 ? (object)BitConverter.ToSingle(d, 0) : BitConverter.ToDouble(d, 0);
                case TypTds.Money:
                case TypTds.Money4:
                case TypTds.MoneyN:
                    long t = d.Length == 4 ? BitConverter.ToInt32(d, 0) : ((long)BitConverter.ToInt32(d, 0) << 32) | BitConverter.ToUInt32(d, 4);
                    return t / 10000m;
                case TypTds.DateTime:
                case TypTds.DateTim4:
                case TypTds.DateTimN:
                    if (d.Length == 4) return s_rok1900.AddDays(BitConverter.ToUInt16(d, 0)).AddMinutes(BitConverter.ToUInt16(d, 2));
                    return s_rok1900.AddDays(BitConverter.ToInt32(d, 0)).AddMilliseconds((int)(BitConverter.ToUInt32(d, 4) / 0.3 + 0.5));
                case TypTds.Decimal:
                case TypTds.Numeric:
                case TypTds.DecimalN:
                case TypTds.NumericN:
                    return ZDziesietnych(d, o.Skala);
                case TypTds.Guid:
                    return new Guid(d);
                case TypTds.DateN:
                    return ZDaty(d, 0);
                case TypTds.TimeN:
                    return s_rok1900 + ZCzasu(d, d.Length, o.Skala);
                case TypTds.DateTime2N:
                    return ZDaty(d, d.Length - 3) + ZCzasu(d, d.Length - 3, o.Skala);
                case TypTds.DateTimeOffsetN:
                    return ZDaty(d, d.Length - 5) + ZCzasu(d, d.Length - 5, o.Skala) + TimeSpan.FromMinutes(BitConverter.ToInt16(d, d.Length - 2));
                case TypTds.BigVarChr:
                case TypTds.BigChar:
                case TypTds.Char:
                case TypTds.VarChar:
                case TypTds.Text:
                    return Kodowanie(o.Sortowanie).GetString(d);
                case TypTds.NVarChar:
                case TypTds.NChar:
                case TypTds.NText:
                    return Encoding.Unicode.GetString(d);
                case TypTds.Xml:
                    return Encoding.Unicode.GetString(d).TrimStart('\uFEFF');
                default:
                    return d;
            }
        }

        private static DateTime ZDaty(byte[] d, int p_od)
        {
            return new DateTime((d[p_od] | (d[p_od + 1] << 8) | (d[p_od + 2] << 16)) * TimeSpan.TicksPerDay);
        }

        private static TimeSpan ZCzasu(byte[] d, int p_ile, int p_skala)
        {
            long t = 0;
            for (int i = p_ile - 1; i >= 0; i--) t = (t << 8) | d[i];
            for (int i = p_skala; i < 7; i++) t *= 10;
            return new TimeSpan(t);
        }

        private static decimal ZDziesietnych(byte[] d, int p_skala)
        {
            byte[] m = new byte[d.Length];
            Buffer.BlockCopy(d, 1, m, 0, d.Length - 1);
            BigInteger mantysa = new BigInteger(m);
            BigInteger granica = BigInteger.One << 96;
            while (mantysa >= granica && p_skala > 0) { mantysa /= 10; p_skala--; }
            if (mantysa >= granica) throw new BladSql(8115, "Arithmetic overflow error converting numeric to data type numeric.");
            while (p_skala > 28) { mantysa /= 10; p_skala--; }
            BigInteger maska = uint.MaxValue;
            return new decimal((int)(uint)(mantysa & maska), (int)(uint)((mantysa >> 32) & maska), (int)(uint)((mantysa >> 64) & maska), d[0] == 0, (byte)p_skala);
        }

        /// <summary>SqlDbType of a parameter as the client typed it.</summary>
        public static SqlDbType TypSql(OpisTypu o)
        {
            switch (o.Tds)
            {
                case TypTds.Int1: return SqlDbType.TinyInt;
                case TypTds.Int2: return SqlDbType.SmallInt;
                case TypTds.Int4: return SqlDbType.Int;
                case TypTds.Int8: return SqlDbType.BigInt;
                case TypTds.IntN: return o.Dlugosc == 1 ? SqlDbType.TinyInt : o.Dlugosc == 2 ? SqlDbType.SmallInt : o.Dlugosc == 4 ? SqlDbType.Int : SqlDbType.BigInt;
                case TypTds.Bit:
                case TypTds.BitN: return SqlDbType.Bit;
                case TypTds.Flt4: return SqlDbType.Real;
                case TypTds.Flt8: return SqlDbType.Float;
                case TypTds.FltN: return o.Dlugosc == 4 ? SqlDbType.Real : SqlDbType.Float;
                case TypTds.Money: return SqlDbType.Money;
                case TypTds.Money4: return SqlDbType.SmallMoney;
                case TypTds.MoneyN: return o.Dlugosc == 4 ? SqlDbType.SmallMoney : SqlDbType.Money;
                case TypTds.DateTime: return SqlDbType.DateTime;
                case TypTds.DateTim4: return SqlDbType.SmallDateTime;
                case TypTds.DateTimN: return o.Dlugosc == 4 ? SqlDbType.SmallDateTime : SqlDbType.DateTime;
                case TypTds.Decimal:
                case TypTds.Numeric:
                case TypTds.DecimalN:
                case TypTds.NumericN: return SqlDbType.Decimal;
                case TypTds.Guid: return SqlDbType.UniqueIdentifier;
                case TypTds.DateN: return SqlDbType.Date;
                case TypTds.TimeN: return SqlDbType.Time;
                case TypTds.DateTime2N: return SqlDbType.DateTime2;
                case TypTds.DateTimeOffsetN: return SqlDbType.DateTimeOffset;
                case TypTds.Char:
                case TypTds.BigChar: return SqlDbType.Char;
                case TypTds.VarChar:
                case TypTds.BigVarChr: return SqlDbType.VarChar;
                case TypTds.NChar: return SqlDbType.NChar;
                case TypTds.Text: return SqlDbType.Text;
                case TypTds.NText: return SqlDbType.NText;
                case TypTds.Xml: return SqlDbType.Xml;
                case TypTds.Binary:
                case TypTds.BigBinary: return SqlDbType.Binary;
                case TypTds.Image: return SqlDbType.Image;
                case TypTds.VarBinary:
                case TypTds.BigVarBin: return SqlDbType.VarBinary;
                case TypTds.Variant: return SqlDbType.Variant;
                default: return SqlDbType.NVarChar;
            }
        }

        /// <summary>Size of a parameter as KolumnaWyniku counts it: characters, bytes, -1 for (max).</summary>
        public static int Rozmiar(OpisTypu o)
        {
            if (o.Plp || o.Tds == TypTds.Text || o.Tds == TypTds.NText || o.Tds == TypTds.Image) return -1;
            if (o.Tds == TypTds.NVarChar || o.Tds == TypTds.NChar) return o.Dlugosc / 2;
            return o.Dlugosc;
        }

        #endregion

        #region Conversions of the layers' values

        private static long DoCalkowitej(object v)
        {
            if (v is bool) return (bool)v ? 1 : 0;
            if (v is string) return decimal.ToInt64(decimal.Truncate(decimal.Parse(((string)v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture)));
            if (v is double || v is float) return (long)Math.Truncate(Convert.ToDouble(v, CultureInfo.InvariantCulture));
            if (v is decimal) return decimal.ToInt64(decimal.Truncate((decimal)v));
            return Convert.ToInt64(v, CultureInfo.InvariantCulture);
        }

        private static bool DoLogicznej(object v)
        {
            if (v is bool) return (bool)v;
            string s = v as string;
            if (s != null)
            {
                s = s.Trim();
                if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
                if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return false;
            }
            return DoCalkowitej(v) != 0;
        }

        private static double DoRzeczywistej(object v)
        {
            if (v is string) return double.Parse(((string)v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? 1 : 0;
            return Convert.ToDouble(v, CultureInfo.InvariantCulture);
        }

        private static decimal DoDziesietnej(object v)
        {
            if (v is string) return decimal.Parse(((string)v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? 1 : 0;
            if (v is double) return (decimal)(double)v;
            if (v is float) return (decimal)(float)v;
            return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
        }

        private static DateTime DoDaty(object v)
        {
            if (v is DateTime) return (DateTime)v;
            if (v is string) return DateTime.Parse((string)v, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
            return s_rok1900.AddDays(DoRzeczywistej(v));
        }

        private static TimeSpan DoCzasu(object v)
        {
            string s = v as string;
            if (s != null && TimeSpan.TryParse(s, CultureInfo.InvariantCulture, out TimeSpan czas)) return czas;
            return DoDaty(v).TimeOfDay;
        }

        private static Guid DoGuid(object v)
        {
            if (v is Guid) return (Guid)v;
            if (v is byte[]) return new Guid((byte[])v);
            return Guid.Parse(v.ToString().Trim());
        }

        private static string DoTekstu(object v)
        {
            if (v is string) return (string)v;
            if (v is DateTime) return ((DateTime)v).ToString(Wartosci.FormatDaty, CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? "1" : "0";
            if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
            if (v is float) return ((float)v).ToString("R", CultureInfo.InvariantCulture);
            if (v is Guid) return v.ToString().ToUpperInvariant();
            if (v is byte[]) return "0x" + Convert.ToHexString((byte[])v);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        private static byte[] DoBinarnej(object v)
        {
            if (v is byte[]) return (byte[])v;
            if (v is string) return Kodowanie(null).GetBytes((string)v);
            if (v is Guid) return ((Guid)v).ToByteArray();
            byte[] d;
            if (v is bool) d = new[] { (byte)((bool)v ? 1 : 0) };
            else if (v is byte) d = new[] { (byte)v };
            else if (v is short) d = BitConverter.GetBytes((short)v);
            else if (v is int) d = BitConverter.GetBytes((int)v);
            else d = BitConverter.GetBytes(DoCalkowitej(v));
            Array.Reverse(d);
            return d;
        }

        /// <summary>Code page of a collation (its LCID's ANSI code page); the server's when none is given.</summary>
        public static Encoding Kodowanie(byte[] p_sortowanie)
        {
            byte[] s = p_sortowanie ?? Sortowanie;
            int lcid = (s[0] | (s[1] << 8) | (s[2] << 16)) & 0xFFFFF;
            lock (s_kodowania)
            {
                if (!s_kodowania.TryGetValue(lcid, out Encoding kodowanie))
                {
                    int strona = 1252;
                    try
                    {
                        int ansi = CultureInfo.GetCultureInfo(lcid).TextInfo.ANSICodePage;
                        if (ansi > 0) strona = ansi;
                    }
                    catch (Exception) { }
                    kodowanie = Encoding.GetEncoding(strona);
                    s_kodowania[lcid] = kodowanie;
                }
                return kodowanie;
            }
        }

        #endregion
    }
}
