// Stand-in for Microsoft SQL Server (part of the T-SQL executor): T-SQL data types and the conversions
// of values between T-SQL, the .NET values that travel to the client and SQLite's storage
// (datetime as TEXT 'yyyy-MM-dd HH:mm:ss.fff', bit as 0/1, uniqueidentifier as TEXT, decimal as REAL).
using System;
using System.Data;
using System.Globalization;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    /// <summary>A T-SQL data type: its SqlDbType, length, precision and scale.</summary>
    public sealed class TypSql
    {
        public SqlDbType Typ;
        /// <summary>Characters or bytes; -1 for (max).</summary>
        public int Rozmiar;
        public byte Precyzja;
        public byte Skala;

        public TypSql(SqlDbType typ, int rozmiar = 0, byte precyzja = 0, byte skala = 0)
        {
            Typ = typ;
            Rozmiar = rozmiar;
            Precyzja = precyzja;
            Skala = skala;
        }

        public static readonly TypSql Int = new TypSql(SqlDbType.Int);
        public static readonly TypSql BigInt = new TypSql(SqlDbType.BigInt);
        public static readonly TypSql Bit = new TypSql(SqlDbType.Bit);
        public static readonly TypSql Float = new TypSql(SqlDbType.Float);
        public static readonly TypSql DataCzas = new TypSql(SqlDbType.DateTime);
        public static readonly TypSql Guid = new TypSql(SqlDbType.UniqueIdentifier);
        public static readonly TypSql NVarChar128 = new TypSql(SqlDbType.NVarChar, 128);
        public static readonly TypSql NVarChar4000 = new TypSql(SqlDbType.NVarChar, 4000);
        public static readonly TypSql VarChar8000 = new TypSql(SqlDbType.VarChar, 8000);
        public static readonly TypSql VarBinaryMax = new TypSql(SqlDbType.VarBinary, -1);

        public bool CzyTekst => Typ == SqlDbType.VarChar || Typ == SqlDbType.NVarChar || Typ == SqlDbType.Char
            || Typ == SqlDbType.NChar || Typ == SqlDbType.Text || Typ == SqlDbType.NText || Typ == SqlDbType.Xml;
        public bool CzyData => Typ == SqlDbType.DateTime || Typ == SqlDbType.SmallDateTime || Typ == SqlDbType.Date
            || Typ == SqlDbType.DateTime2 || Typ == SqlDbType.DateTimeOffset;
        public bool CzyCalkowita => Typ == SqlDbType.Int || Typ == SqlDbType.BigInt || Typ == SqlDbType.SmallInt
            || Typ == SqlDbType.TinyInt || Typ == SqlDbType.Bit;
        public bool CzyDziesietna => Typ == SqlDbType.Decimal || Typ == SqlDbType.Money || Typ == SqlDbType.SmallMoney;
        public bool CzyLiczba => CzyCalkowita || CzyDziesietna || Typ == SqlDbType.Float || Typ == SqlDbType.Real;
        public bool CzyBinarny => Typ == SqlDbType.Binary || Typ == SqlDbType.VarBinary || Typ == SqlDbType.Image
            || Typ == SqlDbType.Timestamp;

        /// <summary>The T-SQL text of the type, as SQLite columns are declared.</summary>
        public string Tekst
        {
            get
            {
                string nazwa = NazwaTypu(Typ);
                switch (Typ)
                {
                    case SqlDbType.VarChar: case SqlDbType.NVarChar: case SqlDbType.Char: case SqlDbType.NChar:
                    case SqlDbType.Binary: case SqlDbType.VarBinary:
                        return nazwa + "(" + (Rozmiar < 0 ? "max" : Rozmiar.ToString(CultureInfo.InvariantCulture)) + ")";
                    case SqlDbType.Decimal:
                        return nazwa + "(" + Precyzja + "," + Skala + ")";
                    default:
                        return nazwa;
                }
            }
        }

        public override string ToString() { return Tekst; }

        public static string NazwaTypu(SqlDbType typ)
        {
            switch (typ)
            {
                case SqlDbType.Variant: return "sql_variant";
                case SqlDbType.Timestamp: return "timestamp";
                default: return typ.ToString().ToLowerInvariant();
            }
        }

        /// <summary>A declared column type ("nvarchar(50)", "decimal(18,2)", "int", "INTEGER"…); null when empty.</summary>
        public static TypSql Parsuj(string tekst)
        {
            if (string.IsNullOrWhiteSpace(tekst)) return null;
            string t = tekst.Trim().ToLowerInvariant().Replace("[", "").Replace("]", "");
            int nawias = t.IndexOf('(');
            string nazwa = (nawias < 0 ? t : t.Substring(0, nawias)).Trim();
            int p1 = -2, p2 = -2;
            if (nawias >= 0)
            {
                int koniec = t.IndexOf(')', nawias);
                string[] czesci = t.Substring(nawias + 1, (koniec < 0 ? t.Length : koniec) - nawias - 1).Split(',');
                p1 = czesci[0].Trim() == "max" ? -1 : CalkowitaLubZero(czesci[0]);
                if (czesci.Length > 1) p2 = CalkowitaLubZero(czesci[1]);
            }
            int sp = nazwa.IndexOf(' ');
            if (sp > 0 && !nazwa.StartsWith("double")) nazwa = nazwa.Substring(0, sp);
            return ZNazwy(nazwa, p1, p2);
        }

        static int CalkowitaLubZero(string s)
        {
            int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int w);
            return w;
        }

        /// <summary>A type by name with its parameters (-2 when not given, -1 for max).</summary>
        public static TypSql ZNazwy(string nazwa, int p1, int p2)
        {
            switch (nazwa.ToLowerInvariant())
            {
                case "bigint": return new TypSql(SqlDbType.BigInt);
                case "int": case "integer": return new TypSql(SqlDbType.Int);
                case "smallint": return new TypSql(SqlDbType.SmallInt);
                case "tinyint": return new TypSql(SqlDbType.TinyInt);
                case "bit": case "boolean": return new TypSql(SqlDbType.Bit);
                case "decimal": case "numeric": case "num": case "dec":
                    return new TypSql(SqlDbType.Decimal, 0, (byte)(p1 > 0 ? p1 : 18), (byte)(p2 >= 0 ? p2 : 0));
                case "money": return new TypSql(SqlDbType.Money, 0, 19, 4);
                case "smallmoney": return new TypSql(SqlDbType.SmallMoney, 0, 10, 4);
                case "float": case "double": case "double precision": case "real_":
                    return new TypSql(SqlDbType.Float);
                case "real": return new TypSql(SqlDbType.Real);
                case "datetime": return new TypSql(SqlDbType.DateTime);
                case "smalldatetime": return new TypSql(SqlDbType.SmallDateTime);
                case "date": return new TypSql(SqlDbType.Date);
                case "datetime2": return new TypSql(SqlDbType.DateTime2, 0, 0, (byte)(p1 >= 0 ? p1 : 7));
                case "datetimeoffset": return new TypSql(SqlDbType.DateTimeOffset);
                case "time": return new TypSql(SqlDbType.Time);
                // A missing length gives 1 for every caller, including CAST and CONVERT through Z;
                // SQL Server uses 1 only in declarations and 30 in CAST or CONVERT, so CAST(x AS
                // varchar) gets varchar(1) here.
                case "char": return new TypSql(SqlDbType.Char, p1 == -2 ? 1 : p1);
                case "varchar": return new TypSql(SqlDbType.VarChar, p1 == -2 ? 1 : p1);
                case "nchar": return new TypSql(SqlDbType.NChar, p1 == -2 ? 1 : p1);
                case "nvarchar": return new TypSql(SqlDbType.NVarChar, p1 == -2 ? 1 : p1);
                case "sysname": return new TypSql(SqlDbType.NVarChar, 128);
                case "text": case "clob": return new TypSql(SqlDbType.Text, -1);
                case "ntext": return new TypSql(SqlDbType.NText, -1);
                case "xml": return new TypSql(SqlDbType.Xml, -1);
                case "binary": return new TypSql(SqlDbType.Binary, p1 == -2 ? 1 : p1);
                case "varbinary": return new TypSql(SqlDbType.VarBinary, p1 == -2 ? 1 : p1);
                case "image": case "blob": return new TypSql(SqlDbType.Image, -1);
                case "timestamp": case "rowversion": return new TypSql(SqlDbType.Timestamp, 8);
                case "uniqueidentifier": return new TypSql(SqlDbType.UniqueIdentifier);
                case "sql_variant": return new TypSql(SqlDbType.Variant);
                default: return null;
            }
        }

        /// <summary>A type written in T-SQL (DECLARE, CAST, a parameter).</summary>
        public static TypSql Z(DataTypeReference typ)
        {
            if (typ == null) return null;
            if (typ is XmlDataTypeReference) return new TypSql(SqlDbType.Xml, -1);
            string nazwa = typ.Name.BaseIdentifier.Value;
            int p1 = -2, p2 = -2;
            if (typ is ParameterizedDataTypeReference par)
            {
                if (par.Parameters.Count > 0) p1 = par.Parameters[0] is MaxLiteral ? -1 : CalkowitaLubZero(par.Parameters[0].Value);
                if (par.Parameters.Count > 1) p2 = CalkowitaLubZero(par.Parameters[1].Value);
            }
            TypSql wynik = ZNazwy(nazwa, p1, p2);
            if (wynik == null) throw new BladSql(2715, "Column, parameter, or variable: cannot find data type " + nazwa + ".");
            return wynik;
        }

        /// <summary>Result column metadata for this type (legacy text/image travel as their (max) types).</summary>
        public KolumnaWyniku Kolumna(string nazwa)
        {
            KolumnaWyniku k = new KolumnaWyniku { Nazwa = nazwa ?? "", Typ = Typ, Rozmiar = Rozmiar, Precyzja = Precyzja, Skala = Skala };
            switch (Typ)
            {
                case SqlDbType.Text: k.Typ = SqlDbType.VarChar; k.Rozmiar = -1; break;
                // xml and sql_variant, and time and datetimeoffset below, reach the client as
                // nvarchar text, unlike SQL Server, which sends each with its own type.
                case SqlDbType.NText: case SqlDbType.Xml: case SqlDbType.Variant: k.Typ = SqlDbType.NVarChar; k.Rozmiar = Typ == SqlDbType.Variant ? 4000 : -1; break;
                case SqlDbType.Image: k.Typ = SqlDbType.VarBinary; k.Rozmiar = -1; break;
                case SqlDbType.Timestamp: k.Typ = SqlDbType.Binary; k.Rozmiar = 8; break;
                case SqlDbType.Time: case SqlDbType.DateTimeOffset: k.Typ = SqlDbType.NVarChar; k.Rozmiar = 40; break;
                case SqlDbType.Money: k.Precyzja = 19; k.Skala = 4; break;
                case SqlDbType.SmallMoney: k.Precyzja = 10; k.Skala = 4; break;
                case SqlDbType.Decimal: if (k.Precyzja == 0) k.Precyzja = 18; break;
                case SqlDbType.Char: case SqlDbType.VarChar: case SqlDbType.NChar: case SqlDbType.NVarChar:
                case SqlDbType.Binary: case SqlDbType.VarBinary:
                    if (k.Rozmiar == 0) k.Rozmiar = 1;
                    if (k.Rozmiar > 8000 || (k.Rozmiar > 4000 && (Typ == SqlDbType.NVarChar || Typ == SqlDbType.NChar))) k.Rozmiar = -1;
                    break;
            }
            return k;
        }

        static int Ranga(SqlDbType t)
        {
            switch (t)
            {
                // datetime2 and datetimeoffset tie here, so the first argument of Wiekszy wins;
                // SQL Server ranks datetimeoffset higher.
                case SqlDbType.DateTime2: case SqlDbType.DateTimeOffset: return 30;
                case SqlDbType.DateTime: return 29;
                case SqlDbType.SmallDateTime: return 28;
                case SqlDbType.Date: return 27;
                case SqlDbType.Float: return 25;
                case SqlDbType.Real: return 24;
                case SqlDbType.Decimal: return 23;
                case SqlDbType.Money: return 22;
                case SqlDbType.SmallMoney: return 21;
                case SqlDbType.BigInt: return 20;
                case SqlDbType.Int: return 19;
                case SqlDbType.SmallInt: return 18;
                case SqlDbType.TinyInt: return 17;
                case SqlDbType.Bit: return 16;
                // uniqueidentifier outranks text and ntext here, whereas SQL Server puts ntext,
                // text, image and timestamp above uniqueidentifier.
                case SqlDbType.UniqueIdentifier: return 12;
                case SqlDbType.NText: return 11;
                case SqlDbType.Text: return 10;
                case SqlDbType.NVarChar: return 9;
                case SqlDbType.NChar: return 8;
                case SqlDbType.VarChar: return 7;
                case SqlDbType.Char: return 6;
                // time, image, timestamp, xml, sql_variant and the binary types all rank 1 here;
                // SQL Server ranks xml and sql_variant above every other type and time just below
                // date.
                default: return 1;
            }
        }

        /// <summary>The type of an arithmetic result (data type precedence).</summary>
        public static TypSql Wiekszy(TypSql a, TypSql b)
        {
            if (a == null) return b;
            if (b == null) return a;
            if (a.Typ == b.Typ)
            {
                // Two decimals keep the larger precision and the larger scale, so decimal(10,2)
                // with decimal(5,4) gives decimal(10,4); SQL Server, for UNION, also keeps the
                // larger count of integer digits and gives decimal(12,4), and arithmetic widens
                // further.
                if (a.CzyDziesietna) return new TypSql(a.Typ, 0, Math.Max(a.Precyzja, b.Precyzja), Math.Max(a.Skala, b.Skala));
                if (a.CzyTekst) return new TypSql(a.Typ, a.Rozmiar < 0 || b.Rozmiar < 0 ? -1 : Math.Max(a.Rozmiar, b.Rozmiar));
                return a;
            }
            return Ranga(a.Typ) >= Ranga(b.Typ) ? a : b;
        }
    }

    /// <summary>Conversions of values between T-SQL types, .NET and SQLite storage.</summary>
    public static class Wartosci
    {
        public const string FormatDaty = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly string[] FormatyDat =
        {
            "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
            "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.FFF",
            "yyyy-MM-dd HH:mm:ss.FFFFFFFzzz", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss", "yyyy.MM.dd", "yyyy.MM.dd HH:mm:ss",
            "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss", "dd.MM.yyyy HH:mm", "MM/dd/yyyy", "MM/dd/yyyy HH:mm:ss", "MM/dd/yyyy hh:mm:ss tt",
            "HH:mm:ss", "HH:mm:ss.FFFFFFF", "HH:mm", "MMM d yyyy h:mmtt", "MMM d yyyy  h:mmtt", "MMM  d yyyy  h:mmtt", "MMM  d yyyy h:mmtt"
        };
        static readonly DateTime Zero = new DateTime(1900, 1, 1);

        public static string DataTekst(DateTime d) { return d.ToString(FormatDaty, Inv); }

        /// <summary>A .NET value as SQLite stores it.</summary>
        public static object DoSqlite(object v)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case DBNull _: return DBNull.Value;
                case bool b: return b ? 1L : 0L;
                case DateTime d: return DataTekst(d);
                case DateTimeOffset dto: return DataTekst(dto.DateTime);
                case TimeSpan ts: return ts.ToString("hh\\:mm\\:ss\\.fffffff", Inv);
                // decimal and money are stored as double, so values beyond about 15 significant
                // digits lose precision, unlike SQL Server's exact decimal of up to 38 digits.
                case decimal m: return (double)m;
                case float f: return (double)f;
                case Guid g: return g.ToString("D").ToUpperInvariant();
                case byte by: return (long)by;
                case short s: return (long)s;
                case int i: return (long)i;
                case char c: return c.ToString();
                default: return v;
            }
        }

        public static bool CzyNull(object v) { return v == null || v is DBNull; }

        /// <summary>The type a value carries by itself (for results without a declared type).</summary>
        public static TypSql TypWartosci(object v)
        {
            switch (v)
            {
                case long l: return l >= int.MinValue && l <= int.MaxValue ? TypSql.Int : TypSql.BigInt;
                case int _: return TypSql.Int;
                case short _: return new TypSql(SqlDbType.SmallInt);
                case byte _: return new TypSql(SqlDbType.TinyInt);
                case bool _: return TypSql.Bit;
                case double _: return TypSql.Float;
                case float _: return new TypSql(SqlDbType.Real);
                case decimal _: return new TypSql(SqlDbType.Decimal, 0, 38, 10);
                case DateTime _: return TypSql.DataCzas;
                case Guid _: return TypSql.Guid;
                case byte[] _: return TypSql.VarBinaryMax;
                case string s: return s.Length > 4000 ? new TypSql(SqlDbType.NVarChar, -1) : TypSql.NVarChar4000;
                default: return null;
            }
        }

        static BladSql BladKonwersji(object v, TypSql t)
        {
            string s = Convert.ToString(v, Inv);
            if (t.CzyData) return new BladSql(241, "Conversion failed when converting date and/or time from character string.");
            if (v is string) return new BladSql(245, "Conversion failed when converting the varchar value '" + s + "' to data type " + TypSql.NazwaTypu(t.Typ) + ".");
            return new BladSql(8114, "Error converting data type " + (v == null ? "null" : v.GetType().Name) + " to " + TypSql.NazwaTypu(t.Typ) + ".");
        }

        /// <summary>A value (from SQLite or from .NET) converted to the .NET value of a T-SQL type.</summary>
        public static object NaTyp(object v, TypSql t, int styl = -1)
        {
            if (CzyNull(v)) return null;
            if (t == null) return v;
            try
            {
                switch (t.Typ)
                {
                    case SqlDbType.BigInt: return Calkowita(v, t);
                    case SqlDbType.Int: return checked((int)Calkowita(v, t));
                    case SqlDbType.SmallInt: return checked((short)Calkowita(v, t));
                    case SqlDbType.TinyInt: return checked((byte)Calkowita(v, t));
                    case SqlDbType.Bit:
                        if (v is string sb)
                        {
                            string z = sb.Trim();
                            if (z.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
                            if (z.Equals("false", StringComparison.OrdinalIgnoreCase)) return false;
                        }
                        return Liczba(v, t) != 0;
                    case SqlDbType.Decimal: case SqlDbType.Money: case SqlDbType.SmallMoney:
                        {
                            decimal d = v is decimal dd ? dd : (decimal)Liczba(v, t);
                            // The value is rounded to the scale but never checked against the
                            // precision, so 12345.6 converted to decimal(4,1) passes here, where
                            // SQL Server raises arithmetic overflow error 8115.
                            return Math.Round(d, t.Typ == SqlDbType.Decimal ? t.Skala : 4, MidpointRounding.AwayFromZero);
                        }
                    case SqlDbType.Float: return Liczba(v, t);
                    case SqlDbType.Real: return (float)Liczba(v, t);
                    case SqlDbType.DateTime: case SqlDbType.SmallDateTime: case SqlDbType.Date: case SqlDbType.DateTime2:
                    case SqlDbType.DateTimeOffset:
                        {
                            DateTime d = Data(v, t);
                            if (t.Typ == SqlDbType.Date) return d.Date;
                            if (t.Typ == SqlDbType.SmallDateTime) return new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0).AddMinutes(d.Second >= 30 ? 1 : 0);
                            // datetime keeps whole milliseconds here, so .005 stays .005; SQL
                            // Server rounds datetime to .000, .003 or .007 and stores .007.
                            if (t.Typ == SqlDbType.DateTime) return new DateTime(d.Ticks - d.Ticks % TimeSpan.TicksPerMillisecond);
                            // The declared fractional precision of datetime2 is not applied, and
                            // datetimeoffset comes back as a DateTime without its offset; SQL
                            // Server rounds datetime2(0) to whole seconds and keeps the offset.
                            return d;
                        }
                    case SqlDbType.UniqueIdentifier:
                        if (v is Guid) return v;
                        if (v is byte[] gb && gb.Length == 16) return new Guid(gb);
                        return new Guid(Convert.ToString(v, Inv).Trim());
                    case SqlDbType.Binary: case SqlDbType.VarBinary: case SqlDbType.Image: case SqlDbType.Timestamp:
                        {
                            byte[] b = v as byte[];
                            if (b == null)
                            {
                                // Any string becomes UTF-16 bytes, so CAST('A' AS varbinary(10))
                                // gives 0x4100 here, while SQL Server gives 0x41 for a varchar and
                                // 0x4100 only for an nvarchar.
                                if (v is string bs) b = Encoding.Unicode.GetBytes(bs);
                                else if (v is long bl) { b = BitConverter.GetBytes(bl); Array.Reverse(b); }
                                else if (v is Guid bg) b = bg.ToByteArray();
                                else b = Encoding.UTF8.GetBytes(Convert.ToString(v, Inv));
                            }
                            if (t.Rozmiar > 0 && b.Length > t.Rozmiar && t.Typ != SqlDbType.Image) Array.Resize(ref b, t.Rozmiar);
                            if (t.Typ == SqlDbType.Binary && t.Rozmiar > 0 && b.Length < t.Rozmiar) Array.Resize(ref b, t.Rozmiar);
                            return b;
                        }
                    case SqlDbType.Time:
                        return Tekst(v, null, styl);
                    default:
                        {
                            string s = Tekst(v, null, styl);
                            if (t.Rozmiar > 0 && s.Length > t.Rozmiar) s = s.Substring(0, t.Rozmiar);
                            if ((t.Typ == SqlDbType.Char || t.Typ == SqlDbType.NChar) && t.Rozmiar > 0 && s.Length < t.Rozmiar) s = s.PadRight(t.Rozmiar);
                            return s;
                        }
                }
            }
            catch (BladSql) { throw; }
            catch (OverflowException)
            {
                throw new BladSql(8115, "Arithmetic overflow error converting expression to data type " + TypSql.NazwaTypu(t.Typ) + ".");
            }
            catch (Exception)
            {
                throw BladKonwersji(v, t);
            }
        }

        static long Calkowita(object v, TypSql t)
        {
            switch (v)
            {
                case long l: return l;
                case int i: return i;
                case short s: return s;
                case byte b: return b;
                case bool bo: return bo ? 1 : 0;
                case double d: return checked((long)Math.Truncate(d));
                case float f: return checked((long)Math.Truncate(f));
                case decimal m: return (long)Math.Truncate(m);
                case string s:
                    {
                        string z = s.Trim();
                        if (z.Length == 0) return 0;
                        if (long.TryParse(z, NumberStyles.AllowLeadingSign, Inv, out long w)) return w;
                        throw BladKonwersji(v, t);
                    }
                case DateTime dt: return (long)Math.Floor((dt - Zero).TotalDays + 0.5);
                case byte[] by: { long w = 0; foreach (byte x in by) w = (w << 8) | x; return w; }
                default: throw BladKonwersji(v, t);
            }
        }

        public static double Liczba(object v, TypSql t = null)
        {
            switch (v)
            {
                case double d: return d;
                case long l: return l;
                case int i: return i;
                case short s: return s;
                case byte b: return b;
                case bool bo: return bo ? 1 : 0;
                case float f: return f;
                case decimal m: return (double)m;
                case string s:
                    {
                        string z = s.Trim();
                        if (z.Length == 0) return 0;
                        // A leading $ is dropped for every numeric target, so '$5' converts to
                        // float here, whereas SQL Server accepts the currency sign only when
                        // converting to money or smallmoney.
                        if (z.StartsWith("$")) z = z.Substring(1);
                        if (double.TryParse(z, NumberStyles.Float, Inv, out double w)) return w;
                        throw BladKonwersji(v, t ?? TypSql.Float);
                    }
                case DateTime dt: return (dt - Zero).TotalDays;
                default: throw BladKonwersji(v, t ?? TypSql.Float);
            }
        }

        /// <summary>A value read as a date and time (text in any of the usual forms, or days since 1900).</summary>
        public static DateTime Data(object v, TypSql t = null)
        {
            switch (v)
            {
                case DateTime d: return d;
                case DateTimeOffset dto: return dto.DateTime;
                case string s:
                    {
                        if (ProbujData(s, out DateTime d)) return d;
                        throw BladKonwersji(v, t ?? TypSql.DataCzas);
                    }
                case long _: case int _: case double _: case decimal _: case float _:
                    return Zero.AddDays(Liczba(v));
                default: throw BladKonwersji(v, t ?? TypSql.DataCzas);
            }
        }

        public static bool ProbujData(string s, out DateTime d)
        {
            string z = s.Trim();
            if (z.Length >= 19 && z[4] == '-' && z[10] == ' ' && DateTime.TryParseExact(z, "yyyy-MM-dd HH:mm:ss.FFFFFFF", Inv, DateTimeStyles.None, out d))
                return true;
            // The forms are fixed, so SET DATEFORMAT and SET LANGUAGE change nothing: '01/02/2020'
            // always reads as January 2, while SQL Server follows the session's date format.
            if (DateTime.TryParseExact(z, FormatyDat, Inv, DateTimeStyles.AllowWhiteSpaces, out d))
            {
                if (z.Length <= 12 && z.Contains(":") && !z.Contains("-") && !z.Contains(".") && !z.Contains("/")) d = Zero + d.TimeOfDay;
                return true;
            }
            return DateTime.TryParse(z, Inv, DateTimeStyles.AllowWhiteSpaces, out d);
        }

        /// <summary>A value as T-SQL turns it into text (CAST/CONVERT to (n)varchar); the source type
        /// and CONVERT's style decide the form of numbers and dates.</summary>
        public static string Tekst(object v, TypSql zrodlo, int styl = -1)
        {
            switch (v)
            {
                case string s:
                    if (zrodlo != null && zrodlo.CzyData && ProbujData(s, out DateTime ds)) return TekstDaty(ds, styl);
                    if (zrodlo != null && zrodlo.CzyDziesietna && double.TryParse(s, NumberStyles.Float, Inv, out double dd))
                        return Tekst(dd, zrodlo, styl);
                    return s;
                case DateTime d: return TekstDaty(d, styl);
                case bool b: return b ? "1" : "0";
                case double d:
                    if (zrodlo != null && zrodlo.CzyDziesietna)
                        return ((decimal)d).ToString("F" + (zrodlo.Typ == SqlDbType.Decimal ? zrodlo.Skala : (styl == 1 || styl == 2 ? 4 : 2)), Inv);
                    if (zrodlo != null && zrodlo.CzyCalkowita) return ((long)d).ToString(Inv);
                    return d.ToString("G6", Inv).Replace("E+0", "e+00").Replace("E-0", "e-00");
                case float f: return Tekst((double)f, zrodlo, styl);
                case decimal m: return zrodlo != null && zrodlo.Typ == SqlDbType.Decimal ? m.ToString("F" + zrodlo.Skala, Inv) : m.ToString(Inv);
                case Guid g: return g.ToString("D").ToUpperInvariant();
                case byte[] b: return Encoding.Unicode.GetString(b);
                case long l:
                    if (zrodlo != null && zrodlo.CzyDziesietna) return ((decimal)l).ToString("F" + (zrodlo.Typ == SqlDbType.Decimal ? zrodlo.Skala : 2), Inv);
                    if (zrodlo != null && zrodlo.CzyData) return TekstDaty(Data(v), styl);
                    return l.ToString(Inv);
                default: return Convert.ToString(v, Inv);
            }
        }

        static readonly string[] Miesiace = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };

        /// <summary>A date as CONVERT(varchar, date, style) writes it.</summary>
        public static string TekstDaty(DateTime d, int styl)
        {
            switch (styl)
            {
                case 1: return d.ToString("MM/dd/yy", Inv);
                case 101: return d.ToString("MM/dd/yyyy", Inv);
                case 2: return d.ToString("yy.MM.dd", Inv);
                case 102: return d.ToString("yyyy.MM.dd", Inv);
                case 3: return d.ToString("dd/MM/yy", Inv);
                case 103: return d.ToString("dd/MM/yyyy", Inv);
                case 4: return d.ToString("dd.MM.yy", Inv);
                case 104: return d.ToString("dd.MM.yyyy", Inv);
                case 5: return d.ToString("dd-MM-yy", Inv);
                case 105: return d.ToString("dd-MM-yyyy", Inv);
                case 106: return d.ToString("dd ", Inv) + Miesiace[d.Month - 1] + d.ToString(" yyyy", Inv);
                case 8: case 108: case 24: return d.ToString("HH:mm:ss", Inv);
                case 10: return d.ToString("MM-dd-yy", Inv);
                case 110: return d.ToString("MM-dd-yyyy", Inv);
                case 11: return d.ToString("yy/MM/dd", Inv);
                case 111: return d.ToString("yyyy/MM/dd", Inv);
                case 12: return d.ToString("yyMMdd", Inv);
                case 112: return d.ToString("yyyyMMdd", Inv);
                case 14: case 114: return d.ToString("HH:mm:ss:fff", Inv);
                case 20: case 120: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                case 21: case 121: case 25: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
                case 23: return d.ToString("yyyy-MM-dd", Inv);
                case 126: return d.ToString(d.Millisecond == 0 ? "yyyy-MM-ddTHH:mm:ss" : "yyyy-MM-ddTHH:mm:ss.fff", Inv);
                case 127: return d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv) + "Z";
                // Any style not listed gets the style 0 form here, including valid SQL Server
                // styles such as 9, 13, 107 or 130; SQL Server formats those its own way and
                // rejects an invalid style with an error.
                default:
                    {
                        // Style 0/100: "Jan  1 2021 10:05AM".
                        int h = d.Hour % 12 == 0 ? 12 : d.Hour % 12;
                        return Miesiace[d.Month - 1] + " " + d.Day.ToString(Inv).PadLeft(2) + " " + d.Year.ToString("D4", Inv) + " "
                            + h.ToString(Inv).PadLeft(2) + ":" + d.Minute.ToString("D2", Inv) + (d.Hour < 12 ? "AM" : "PM");
                    }
            }
        }
    }
}
