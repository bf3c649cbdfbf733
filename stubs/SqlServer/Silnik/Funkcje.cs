// Stand-in for Microsoft SQL Server (part of the T-SQL executor): the T-SQL built-in functions SQLite
// lacks or has with other rules, registered as C# functions on each connection (names ts_…), and the
// session functions (APP_NAME, HOST_NAME…) under their own names.
using System;
using System.Data;
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerZastepczy
{
    /// <summary>
    /// Registers T-SQL built-in and session functions as SQLite user functions on each connection
    /// through Zarejestruj, mostly under ts_ names. Function bodies that can fail run through
    /// Chron, which keeps any BladSql on the session before rethrowing, so the error number
    /// survives SQLite's text-only error.
    /// </summary>
    public static class Funkcje
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly Random m_rLos = new Random();

        /// <summary>Registers the functions on a connection of the session.</summary>
        public static void Zarejestruj(SqliteConnection p, Sesja sesja)
        {
            p.CreateFunction("ts_getdate", () => (object)Wartosci.DataTekst(DateTime.Now), false);
            p.CreateFunction("ts_getutcdate", () => (object)Wartosci.DataTekst(DateTime.UtcNow), false);
            p.CreateFunction("ts_sysdatetime", () => (object)DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fffffff", Inv), false);
            p.CreateFunction("ts_newid", () => (object)Guid.NewGuid().ToString("D").ToUpperInvariant(), false);
            p.CreateFunction("ts_rand", (object[] a) => (object)(a.Length > 0 && !Wartosci.CzyNull(a[0]) ? new Random((int)Wartosci.Liczba(a[0])).NextDouble() : m_rLos.NextDouble()), false);

            p.CreateFunction("ts_dateadd", (object[] a) => Chron(sesja, () => DataDodaj(a[0], a[1], a[2])), true);
            // The difference is returned as a long with no range check, so a span too large for
            // int comes back as a number, whereas SQL Server's DATEDIFF raises an overflow error.
            p.CreateFunction("ts_datediff", (object[] a) => Chron(sesja, () => DataRoznica(a[0], a[1], a[2])), true);
            p.CreateFunction("ts_datepart", (object[] a) => Chron(sesja, () => DataCzesc(a[0], a[1], sesja.PierwszyDzien)), true);
            p.CreateFunction("ts_datename", (object[] a) => Chron(sesja, () => DataNazwa(a[0], a[1], sesja.PierwszyDzien)), true);
            p.CreateFunction("ts_dt", (object[] a) => Chron(sesja, () => Wartosci.CzyNull(a[0]) ? null : (object)Wartosci.DataTekst(Wartosci.Data(a[0]))), true);
            p.CreateFunction("ts_bit", (object[] a) => Chron(sesja, () => Wartosci.CzyNull(a[0]) ? null : (object)((bool)Wartosci.NaTyp(a[0], TypSql.Bit) ? 1L : 0L)), true);
            p.CreateFunction("ts_konw", (object[] a) => Chron(sesja, () => Konwertuj(a)), true);
            p.CreateFunction("ts_dziel", (object[] a) => Chron(sesja, () => Dziel(a)), true);
            p.CreateFunction("ts_plus", (object[] a) => Chron(sesja, () => Plus(a[0], a[1])), true);
            p.CreateFunction("ts_isdate", (object[] a) => (object)(a[0] is string s && Wartosci.ProbujData(s, out DateTime _) ? 1L : 0L), true);
            // Only text that double.TryParse accepts counts as numeric here, while SQL Server's
            // ISNUMERIC also returns 1 for strings such as a lone currency symbol like '$'.
            p.CreateFunction("ts_isnumeric", (object[] a) => (object)(a[0] is long || a[0] is double
                || (a[0] is string s && s.Trim().Length > 0 && double.TryParse(s.Trim(), NumberStyles.Float, Inv, out double _)) ? 1L : 0L), true);

            p.CreateFunction("ts_len", (object[] a) => Wartosci.CzyNull(a[0]) ? null : (object)(long)Tekst(a[0]).TrimEnd(' ').Length, true);
            // Numbers always give 8 here, whereas SQL Server gives the storage size of their type,
            // such as 4 for int. Strings always count two bytes per character, as nvarchar does,
            // while SQL Server counts varchar at one byte per character.
            p.CreateFunction("ts_datalength", (object[] a) => Wartosci.CzyNull(a[0]) ? null : (object)(long)(a[0] is byte[] b ? b.Length : a[0] is string s ? s.Length * 2 : 8), true);
            p.CreateFunction("ts_left", (object[] a) => Wartosci.CzyNull(a[0]) || Wartosci.CzyNull(a[1]) ? null : (object)Lewy(Tekst(a[0]), (int)Wartosci.Liczba(a[1])), true);
            p.CreateFunction("ts_right", (object[] a) => Wartosci.CzyNull(a[0]) || Wartosci.CzyNull(a[1]) ? null : (object)Prawy(Tekst(a[0]), (int)Wartosci.Liczba(a[1])), true);
            p.CreateFunction("ts_substring", (object[] a) => Chron(sesja, () => Podciag(a[0], a[1], a[2])), true);
            p.CreateFunction("ts_charindex", (object[] a) => Chron(sesja, () => Pozycja(a)), true);
            p.CreateFunction("ts_patindex", (object[] a) => Chron(sesja, () => PozycjaWzorca(a[0], a[1])), true);
            p.CreateFunction("ts_replace", (object[] a) => Wartosci.CzyNull(a[0]) || Wartosci.CzyNull(a[1]) || Wartosci.CzyNull(a[2]) ? null
                : (object)Zamien(Tekst(a[0]), Tekst(a[1]), Tekst(a[2])), true);
            p.CreateFunction("ts_upper", (object[] a) => Wartosci.CzyNull(a[0]) ? null : (object)Tekst(a[0]).ToUpperInvariant(), true);
            p.CreateFunction("ts_lower", (object[] a) => Wartosci.CzyNull(a[0]) ? null : (object)Tekst(a[0]).ToLowerInvariant(), true);
            p.CreateFunction("ts_ltrim", (object[] a) => Wartosci.CzyNull(a[0]) ? null : (object)Tekst(a[0]).TrimStart(' '), true);
            p.CreateFunction("ts_rtrim", (object[] a) => Wartosci.CzyNull(a[0]) ? null : (object)Tekst(a[0]).TrimEnd(' '), true);
            p.CreateFunction("ts_trim", (object[] a) => Wartosci.CzyNull(a[0]) ? null : (object)Tekst(a[0]).Trim(' '), true);
            p.CreateFunction("ts_replicate", (object[] a) => Wartosci.CzyNull(a[0]) || Wartosci.CzyNull(a[1]) ? null : (object)Powiel(Tekst(a[0]), (int)Wartosci.Liczba(a[1])), true);
            // A negative count gives an empty string here, while SQL Server's SPACE returns NULL.
            p.CreateFunction("ts_space", (object[] a) => Wartosci.CzyNull(a[0]) ? null : (object)new string(' ', Math.Max(0, (int)Wartosci.Liczba(a[0]))), true);
            p.CreateFunction("ts_stuff", (object[] a) => Chron(sesja, () => Wstaw(a)), true);
            p.CreateFunction("ts_reverse", (object[] a) => { if (Wartosci.CzyNull(a[0])) return null; char[] c = Tekst(a[0]).ToCharArray(); Array.Reverse(c); return (object)new string(c); }, true);
            p.CreateFunction("ts_str", (object[] a) => Chron(sesja, () => Str(a)), true);
            // Any code is cast straight to a character here, while SQL Server's CHAR returns NULL
            // for codes outside 0 to 255.
            p.CreateFunction("ts_char", (object[] a) => Wartosci.CzyNull(a[0]) ? null : (object)((char)(int)Wartosci.Liczba(a[0])).ToString(), true);
            p.CreateFunction("ts_ascii", (object[] a) => Wartosci.CzyNull(a[0]) || Tekst(a[0]).Length == 0 ? null : (object)(long)Tekst(a[0])[0], true);
            // The stub has no length check, while SQL Server's QUOTENAME returns NULL for input
            // longer than 128 characters. Any quote character other than ' or " gives square
            // brackets in Cytuj, but SQL Server uses the matching pair for characters such as
            // parentheses or braces.
            p.CreateFunction("ts_quotename", (object[] a) => Wartosci.CzyNull(a[0]) ? null : (object)Cytuj(Tekst(a[0]), a.Length > 1 && !Wartosci.CzyNull(a[1]) ? Tekst(a[1]) : "["), true);
            p.CreateFunction("ts_concat", (object[] a) => { StringBuilder sb = new StringBuilder(); foreach (object o in a) if (!Wartosci.CzyNull(o)) sb.Append(Tekst(o)); return (object)sb.ToString(); }, true);

            p.CreateFunction("ts_round", (object[] a) => Chron(sesja, () => Zaokraglij(a)), true);
            p.CreateFunction("ts_floor", (object[] a) => Wartosci.CzyNull(a[0]) ? null : a[0] is long ? a[0] : (object)Math.Floor(Wartosci.Liczba(a[0])), true);
            p.CreateFunction("ts_ceiling", (object[] a) => Wartosci.CzyNull(a[0]) ? null : a[0] is long ? a[0] : (object)Math.Ceiling(Wartosci.Liczba(a[0])), true);
            p.CreateFunction("ts_power", (object[] a) => Wartosci.CzyNull(a[0]) || Wartosci.CzyNull(a[1]) ? null
                : a[0] is long && a[1] is long ? (object)(long)Math.Pow((long)a[0], (long)a[1]) : (object)Math.Pow(Wartosci.Liczba(a[0]), Wartosci.Liczba(a[1])), true);
            p.CreateFunction("ts_math", (object[] a) => Chron(sesja, () => Matematyka(a)), true);

            p.CreateFunction("ts_udf", (object[] a) => sesja.WywolajFunkcjeSkalarna(a), false);

            p.CreateFunction("applock_mode", (object[] a) => (object)sesja.TrybBlokady(a.Length > 1 ? Tekst(a[1]) : null, a.Length > 2 ? Tekst(a[2]) : null), false);
            p.CreateFunction("applock_test", (object[] a) => (object)(sesja.TestBlokady(a.Length > 1 ? Tekst(a[1]) : null, a.Length > 2 ? Tekst(a[2]) : null) ? 1L : 0L), false);
            p.CreateFunction("app_name", () => (object)(sesja.Aplikacja ?? ""), true);
            p.CreateFunction("host_name", () => (object)(sesja.Host ?? ""), true);
            // The argument is ignored and the session login is always returned, while SQL Server's
            // SUSER_SNAME and SUSER_NAME look up the login for a given id.
            p.CreateFunction("suser_sname", (object[] a) => (object)sesja.Login, true);
            p.CreateFunction("suser_name", (object[] a) => (object)sesja.Login, true);
            p.CreateFunction("system_user", () => (object)sesja.Login, true);
            // The argument is ignored and "dbo" is always returned, while SQL Server's USER_NAME
            // looks up the user for a given id.
            p.CreateFunction("user_name", (object[] a) => (object)"dbo", true);
            p.CreateFunction("current_user", () => (object)"dbo", true);
            p.CreateFunction("session_user", () => (object)"dbo", true);
            p.CreateFunction("user", () => (object)"dbo", true);
        }

        /// <summary>Runs a function body; a T-SQL error is kept on the session, since SQLite carries only its text.</summary>
        static object Chron(Sesja sesja, Func<object> f)
        {
            try
            {
                return f();
            }
            catch (BladSql b)
            {
                sesja.BladFunkcji = b;
                throw;
            }
        }

        public static string Tekst(object v)
        {
            if (v is string s) return s;
            if (v is double d) return Wartosci.Tekst(d, null);
            return Wartosci.Tekst(v, null);
        }

        static object Konwertuj(object[] a)
        {
            TypSql cel = TypSql.Parsuj(Tekst(a[0]));
            object v = a[1];
            if (Wartosci.CzyNull(v)) return null;
            int styl = a.Length > 2 && !Wartosci.CzyNull(a[2]) ? (int)Wartosci.Liczba(a[2]) : -1;
            TypSql zrodlo = a.Length > 3 && !Wartosci.CzyNull(a[3]) ? TypSql.Parsuj(Tekst(a[3])) : null;
            if (cel.CzyTekst)
            {
                if (zrodlo != null && zrodlo.CzyTekst && v is string) return Wartosci.NaTyp(v, cel);
                string s = Wartosci.Tekst(v, zrodlo, styl);
                if (cel.Rozmiar > 0 && s.Length > cel.Rozmiar)
                {
                    if (v is string) s = s.Substring(0, cel.Rozmiar);
                    else if (zrodlo == null || !zrodlo.CzyData) return "*";
                    else s = s.Substring(0, cel.Rozmiar);
                }
                if ((cel.Typ == SqlDbType.Char || cel.Typ == SqlDbType.NChar) && cel.Rozmiar > 0) s = s.PadRight(cel.Rozmiar);
                return s;
            }
            if (cel.CzyData && v is string ds && styl > 0)
            {
                DateTime d;
                string[] f = FormatyStylu(styl);
                if (f != null && DateTime.TryParseExact(ds.Trim(), f, Inv, DateTimeStyles.AllowWhiteSpaces, out d))
                    return Wartosci.DoSqlite(Wartosci.NaTyp(d, cel));
            }
            if (cel.CzyData && zrodlo != null && zrodlo.CzyData && v is string)
                return Wartosci.DoSqlite(Wartosci.NaTyp(v, cel));
            return Wartosci.DoSqlite(Wartosci.NaTyp(v, cel));
        }

        static string[] FormatyStylu(int styl)
        {
            switch (styl)
            {
                case 101: return new[] { "MM/dd/yyyy", "M/d/yyyy" };
                case 103: return new[] { "dd/MM/yyyy", "d/M/yyyy" };
                case 104: return new[] { "dd.MM.yyyy", "d.M.yyyy", "dd.MM.yyyy HH:mm:ss" };
                case 105: return new[] { "dd-MM-yyyy" };
                case 112: return new[] { "yyyyMMdd" };
                case 120: case 20: return new[] { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" };
                case 121: case 21: return new[] { "yyyy-MM-dd HH:mm:ss.FFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" };
                case 126: case 127: return new[] { "yyyy-MM-ddTHH:mm:ss.FFF", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFZ" };
                default: return null;
            }
        }

        /// <summary>T-SQL '+' when the types are known only from the values.</summary>
        static object Plus(object a, object b)
        {
            if (Wartosci.CzyNull(a) || Wartosci.CzyNull(b)) return null;
            bool ta = a is string, tb = b is string;
            if (ta && tb) return (string)a + (string)b;
            if (ta && CzyLiczba(b) && Wartosci.ProbujData((string)a, out DateTime da) && ((string)a).Contains("-"))
                return Wartosci.DataTekst(da.AddDays(Wartosci.Liczba(b)));
            if (tb && CzyLiczba(a) && Wartosci.ProbujData((string)b, out DateTime db) && ((string)b).Contains("-"))
                return Wartosci.DataTekst(db.AddDays(Wartosci.Liczba(a)));
            if (a is byte[] ba && b is byte[] bb)
            {
                byte[] w = new byte[ba.Length + bb.Length];
                ba.CopyTo(w, 0);
                bb.CopyTo(w, ba.Length);
                return w;
            }
            if (a is long la && b is long lb) return la + lb;
            if (ta && b is long && long.TryParse(((string)a).Trim(), NumberStyles.AllowLeadingSign, Inv, out long pa)) return pa + (long)b;
            if (tb && a is long && long.TryParse(((string)b).Trim(), NumberStyles.AllowLeadingSign, Inv, out long pb)) return (long)a + pb;
            return Wartosci.Liczba(a) + Wartosci.Liczba(b);
        }

        static object Dziel(object[] a)
        {
            if (Wartosci.CzyNull(a[0]) || Wartosci.CzyNull(a[1])) return null;
            if (a[1] is long lb && lb == 0 || !(a[1] is long) && Wartosci.Liczba(a[1]) == 0)
                throw new BladSql(8134, "Divide by zero error encountered.");
            if (a[0] is long la && a[1] is long lb2 && a.Length < 3) return la / lb2;
            return Wartosci.Liczba(a[0]) / Wartosci.Liczba(a[1]);
        }

        static bool CzyLiczba(object v) { return v is long || v is double; }

        static string Lewy(string s, int n)
        {
            if (n < 0) throw new BladSql(536, "Invalid length parameter passed to the left function.");
            return n >= s.Length ? s : s.Substring(0, n);
        }

        static string Prawy(string s, int n)
        {
            if (n < 0) throw new BladSql(536, "Invalid length parameter passed to the right function.");
            return n >= s.Length ? s : s.Substring(s.Length - n);
        }

        static object Podciag(object s, object start, object dl)
        {
            if (Wartosci.CzyNull(s) || Wartosci.CzyNull(start) || Wartosci.CzyNull(dl)) return null;
            long st = (long)Wartosci.Liczba(start), n = (long)Wartosci.Liczba(dl);
            if (n < 0) throw new BladSql(537, "Invalid length parameter passed to the LEFT or SUBSTRING function.");
            if (s is byte[] b)
            {
                long bod = Math.Max(st, 1), bdo = Math.Min(st + n, b.Length + 1);
                if (bdo <= bod) return new byte[0];
                byte[] w = new byte[bdo - bod];
                Array.Copy(b, bod - 1, w, 0, w.Length);
                return w;
            }
            string t = Tekst(s);
            long od = Math.Max(st, 1), doo = Math.Min(st + n, t.Length + 1);
            if (doo <= od) return "";
            return t.Substring((int)od - 1, (int)(doo - od));
        }

        static object Pozycja(object[] a)
        {
            if (Wartosci.CzyNull(a[0]) || Wartosci.CzyNull(a[1])) return null;
            string igla = Tekst(a[0]), stog = Tekst(a[1]);
            int start = a.Length > 2 && !Wartosci.CzyNull(a[2]) ? Math.Max(1, (int)Wartosci.Liczba(a[2])) : 1;
            if (igla.Length == 0) return 0L;
            if (start > stog.Length) return 0L;
            return (long)(stog.IndexOf(igla, start - 1, StringComparison.OrdinalIgnoreCase) + 1);
        }

        static object PozycjaWzorca(object wzorzec, object s)
        {
            if (Wartosci.CzyNull(wzorzec) || Wartosci.CzyNull(s)) return null;
            string w = Tekst(wzorzec);
            StringBuilder re = new StringBuilder();
            for (int i = 0; i < w.Length; i++)
            {
                char c = w[i];
                if (c == '%') re.Append(".*");
                else if (c == '_') re.Append('.');
                else if (c == '[')
                {
                    int k = w.IndexOf(']', i + 1);
                    if (k < 0) { re.Append("\\["); continue; }
                    string zb = w.Substring(i + 1, k - i - 1);
                    re.Append('[').Append(zb.StartsWith("^") ? "^" + zb.Substring(1).Replace("\\", "\\\\") : zb.Replace("\\", "\\\\")).Append(']');
                    i = k;
                }
                else re.Append(System.Text.RegularExpressions.Regex.Escape(c.ToString()));
            }
            string wz = re.ToString();
            bool poczatek = !wz.StartsWith(".*");
            if (!poczatek) wz = wz.Substring(2);
            if (wz.EndsWith(".*")) wz = wz.Substring(0, wz.Length - 2); else wz += "$";
            var m = System.Text.RegularExpressions.Regex.Match(Tekst(s), (poczatek ? "^" : "") + wz,
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            return m.Success ? m.Index + 1 : 0L;
        }

        static string Zamien(string s, string co, string na)
        {
            if (co.Length == 0) return s;
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (true)
            {
                int k = s.IndexOf(co, i, StringComparison.OrdinalIgnoreCase);
                if (k < 0) break;
                sb.Append(s, i, k - i).Append(na);
                i = k + co.Length;
            }
            sb.Append(s, i, s.Length - i);
            return sb.ToString();
        }

        static object Powiel(string s, int n)
        {
            if (n < 0) return null;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < n; i++) sb.Append(s);
            return sb.ToString();
        }

        static object Wstaw(object[] a)
        {
            if (Wartosci.CzyNull(a[0]) || Wartosci.CzyNull(a[1]) || Wartosci.CzyNull(a[2])) return null;
            string s = Tekst(a[0]);
            int start = (int)Wartosci.Liczba(a[1]), n = (int)Wartosci.Liczba(a[2]);
            if (start < 1 || start > s.Length || n < 0) return null;
            string w = Wartosci.CzyNull(a[3]) ? "" : Tekst(a[3]);
            return s.Substring(0, start - 1) + w + (start - 1 + n < s.Length ? s.Substring(start - 1 + n) : "");
        }

        static object Str(object[] a)
        {
            if (Wartosci.CzyNull(a[0])) return null;
            double v = Wartosci.Liczba(a[0]);
            int dl = a.Length > 1 && !Wartosci.CzyNull(a[1]) ? (int)Wartosci.Liczba(a[1]) : 10;
            int dz = a.Length > 2 && !Wartosci.CzyNull(a[2]) ? Math.Min(16, (int)Wartosci.Liczba(a[2])) : 0;
            string s = ((decimal)Math.Round(v, dz, MidpointRounding.AwayFromZero)).ToString("F" + dz, Inv);
            if (s.Length > dl)
            {
                int kropka = s.IndexOf('.');
                if (kropka >= 0 && kropka <= dl) s = ((decimal)Math.Round(v, Math.Max(0, dl - kropka - 1), MidpointRounding.AwayFromZero)).ToString("F" + Math.Max(0, dl - kropka - 1), Inv);
                if (s.Length > dl) return new string('*', dl);
            }
            return s.PadLeft(dl);
        }

        static string Cytuj(string s, string q)
        {
            switch (q)
            {
                case "'": return "'" + s.Replace("'", "''") + "'";
                case "\"": return "\"" + s.Replace("\"", "\"\"") + "\"";
                default: return "[" + s.Replace("]", "]]") + "]";
            }
        }

        static object Zaokraglij(object[] a)
        {
            if (Wartosci.CzyNull(a[0]) || Wartosci.CzyNull(a[1])) return null;
            int n = (int)Wartosci.Liczba(a[1]);
            bool obetnij = a.Length > 2 && !Wartosci.CzyNull(a[2]) && Wartosci.Liczba(a[2]) != 0;
            if (a[0] is long l)
            {
                if (n >= 0) return l;
                long m = (long)Math.Pow(10, -n);
                return obetnij ? l / m * m : (long)Math.Round((double)l / m, MidpointRounding.AwayFromZero) * m;
            }
            double v = Wartosci.Liczba(a[0]);
            if (n >= 0)
            {
                decimal d = (decimal)v;
                if (obetnij) { decimal m = (decimal)Math.Pow(10, n); return (double)(Math.Truncate(d * m) / m); }
                return (double)Math.Round(d, Math.Min(n, 28), MidpointRounding.AwayFromZero);
            }
            double mn = Math.Pow(10, -n);
            return obetnij ? Math.Truncate(v / mn) * mn : Math.Round(v / mn, MidpointRounding.AwayFromZero) * mn;
        }

        static object Matematyka(object[] a)
        {
            string f = Tekst(a[0]);
            if (f == "pi") return Math.PI;
            if (Wartosci.CzyNull(a[1])) return null;
            double v = Wartosci.Liczba(a[1]);
            switch (f)
            {
                // A negative or zero argument gives NaN or infinity from System.Math, for example
                // SQRT(-1) gives NaN. SQL Server instead raises an invalid floating point
                // operation error.
                case "sqrt": return Math.Sqrt(v);
                case "square": return v * v;
                case "exp": return Math.Exp(v);
                case "log": return a.Length > 2 && !Wartosci.CzyNull(a[2]) ? Math.Log(v, Wartosci.Liczba(a[2])) : Math.Log(v);
                case "log10": return Math.Log10(v);
                case "sin": return Math.Sin(v);
                case "cos": return Math.Cos(v);
                case "tan": return Math.Tan(v);
                case "sign": return a[1] is long l ? (object)(long)Math.Sign(l) : (double)Math.Sign(v);
                default: throw new BladSql(195, "'" + f + "' is not a recognized built-in function name.", 15);
            }
        }

        #region daty

        /// <summary>A DATEADD/DATEDIFF/DATEPART part name in its full form.</summary>
        public static string CzescDaty(string nazwa)
        {
            switch (nazwa.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "year";
                case "quarter": case "qq": case "q": return "quarter";
                case "month": case "mm": case "m": return "month";
                case "dayofyear": case "dy": case "y": return "dayofyear";
                case "day": case "dd": case "d": return "day";
                case "week": case "wk": case "ww": return "week";
                case "weekday": case "dw": case "w": return "weekday";
                case "hour": case "hh": return "hour";
                case "minute": case "mi": case "n": return "minute";
                case "second": case "ss": case "s": return "second";
                case "millisecond": case "ms": return "millisecond";
                case "microsecond": case "mcs": return "microsecond";
                case "nanosecond": case "ns": return "nanosecond";
                case "iso_week": case "isowk": case "isoww": return "iso_week";
                default: throw new BladSql(155, "'" + nazwa + "' is not a recognized datepart option.", 15);
            }
        }

        static object DataDodaj(object czesc, object ile, object data)
        {
            if (Wartosci.CzyNull(ile) || Wartosci.CzyNull(data)) return null;
            DateTime d = Wartosci.Data(data);
            double n = Wartosci.Liczba(ile);
            int k = (int)Math.Truncate(n);
            DateTime w;
            switch (CzescDaty(Tekst(czesc)))
            {
                case "year": w = d.AddYears(k); break;
                case "quarter": w = d.AddMonths(3 * k); break;
                case "month": w = d.AddMonths(k); break;
                case "dayofyear": case "day": case "weekday": w = d.AddDays(k); break;
                case "week": w = d.AddDays(7 * k); break;
                case "hour": w = d.AddHours(k); break;
                case "minute": w = d.AddMinutes(k); break;
                case "second": w = d.AddSeconds(k); break;
                case "millisecond": w = d.AddMilliseconds(k); break;
                default: w = d.AddTicks(k / 100); break;
            }
            return Wartosci.DataTekst(w);
        }

        static object DataRoznica(object czesc, object od, object doo)
        {
            if (Wartosci.CzyNull(od) || Wartosci.CzyNull(doo)) return null;
            DateTime a = Wartosci.Data(od), b = Wartosci.Data(doo);
            switch (CzescDaty(Tekst(czesc)))
            {
                case "year": return (long)(b.Year - a.Year);
                case "quarter": return (long)((b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3);
                case "month": return (long)((b.Year - a.Year) * 12 + b.Month - a.Month);
                case "dayofyear": case "day": case "weekday": return (long)(b.Date - a.Date).TotalDays;
                case "week": return (long)((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7);
                case "hour": return (long)Math.Floor((Obetnij(b, TimeSpan.TicksPerHour) - Obetnij(a, TimeSpan.TicksPerHour)).TotalHours + 0.5);
                case "minute": return (long)Math.Floor((Obetnij(b, TimeSpan.TicksPerMinute) - Obetnij(a, TimeSpan.TicksPerMinute)).TotalMinutes + 0.5);
                case "second": return (long)Math.Floor((Obetnij(b, TimeSpan.TicksPerSecond) - Obetnij(a, TimeSpan.TicksPerSecond)).TotalSeconds + 0.5);
                case "millisecond": return (long)Math.Floor((Obetnij(b, TimeSpan.TicksPerMillisecond) - Obetnij(a, TimeSpan.TicksPerMillisecond)).TotalMilliseconds + 0.5);
                default: return (b - a).Ticks * 100;
            }
        }

        static DateTime Obetnij(DateTime d, long ticki) { return new DateTime(d.Ticks - d.Ticks % ticki); }

        static object DataCzesc(object czesc, object data, int pierwszyDzien)
        {
            if (Wartosci.CzyNull(data)) return null;
            DateTime d = Wartosci.Data(data);
            switch (CzescDaty(Tekst(czesc)))
            {
                case "year": return (long)d.Year;
                case "quarter": return (long)((d.Month - 1) / 3 + 1);
                case "month": return (long)d.Month;
                case "dayofyear": return (long)d.DayOfYear;
                case "day": return (long)d.Day;
                case "week":
                    {
                        DateTime p = new DateTime(d.Year, 1, 1);
                        int przes = ((int)p.DayOfWeek - (pierwszyDzien % 7) + 7) % 7;
                        return (long)((d.DayOfYear - 1 + przes) / 7 + 1);
                    }
                case "iso_week": return (long)ISOWeek.GetWeekOfYear(d);
                case "weekday": return (long)(((int)d.DayOfWeek - (pierwszyDzien % 7) + 7) % 7 + 1);
                case "hour": return (long)d.Hour;
                case "minute": return (long)d.Minute;
                case "second": return (long)d.Second;
                case "millisecond": return (long)d.Millisecond;
                case "microsecond": return d.Ticks % TimeSpan.TicksPerSecond / 10;
                default: return d.Ticks % TimeSpan.TicksPerSecond * 100;
            }
        }

        static object DataNazwa(object czesc, object data, int pierwszyDzien)
        {
            if (Wartosci.CzyNull(data)) return null;
            DateTime d = Wartosci.Data(data);
            switch (CzescDaty(Tekst(czesc)))
            {
                case "month": return d.ToString("MMMM", Inv);
                // Names are always English here, while SQL Server's DATENAME follows the session
                // language set with SET LANGUAGE.
                case "weekday": return d.DayOfWeek.ToString();
                default: return Tekst(DataCzesc(czesc, data, pierwszyDzien));
            }
        }

        #endregion
    }
}
