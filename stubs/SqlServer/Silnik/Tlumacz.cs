// Stand-in for Microsoft SQL Server (part of the T-SQL executor): translation of T-SQL expressions and
// predicates (ScriptDom's AST) into SQLite SQL text. Variables become SQLite parameters with their
// values of the moment; the static type of each expression is worked out as T-SQL would, for '+',
// comparisons and result metadata.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    /// <summary>A column of a table as SQLite declares it.</summary>
    public sealed class KolumnaTabeli
    {
        public string Nazwa;
        public string TypTekst;
        public TypSql Typ;
        public bool NieNull;
        public string Domyslna;
        public bool Klucz;
        /// <summary>Generated (computed) column: it takes no value on INSERT/UPDATE.</summary>
        public bool Wyliczana;
    }

    /// <summary>A column of a translated query: its name and T-SQL type (null when unknown).</summary>
    public sealed class KolumnaZapytania
    {
        public string Nazwa = "";
        public TypSql Typ;
        /// <summary>For SELECT * / t.*: the columns it stands for, null when not known.</summary>
        public List<KolumnaZapytania> Gwiazdka;
        public bool CzyGwiazdka;
    }

    /// <summary>A translated query.</summary>
    public sealed class ZapytanieSql
    {
        public string Sql;
        public List<KolumnaZapytania> Kolumny = new List<KolumnaZapytania>();
    }

    /// <summary>A table (or derived table) visible in a FROM clause, under its exposed name.</summary>
    sealed class ZrodloTabeli
    {
        public string Alias;
        public List<KolumnaZapytania> Kolumny;
    }

    sealed class Zakres
    {
        public List<ZrodloTabeli> Zrodla = new List<ZrodloTabeli>();
        public Zakres Zewnetrzny;
    }

    public sealed partial class Tlumacz
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly Sesja m_sesja;
        readonly Ramka m_ramka;
        /// <summary>For the catalog: column references plain, no variables.</summary>
        readonly bool m_bDlaKatalogu;
        /// <summary>SQLite parameters used by the text (name → value as SQLite stores it).</summary>
        public readonly Dictionary<string, object> Parametry = new Dictionary<string, object>();
        readonly Dictionary<string, string> m_dParametrZmiennej = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Parameters of an inline function: name → SQL text of the argument.</summary>
        Dictionary<string, (string sql, TypSql typ)> m_dPodstawienia;
        Zakres m_zakres;
        /// <summary>Result column names while ORDER BY is translated (they come before table columns).</summary>
        HashSet<string> m_hAliasyWyniku;
        readonly HashSet<string> m_hCte = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, List<KolumnaZapytania>> m_dKolumnyCte = new Dictionary<string, List<KolumnaZapytania>>(StringComparer.OrdinalIgnoreCase);

        public Tlumacz(Sesja sesja, Ramka ramka, bool dlaKatalogu = false)
        {
            m_sesja = sesja;
            m_ramka = ramka;
            m_bDlaKatalogu = dlaKatalogu;
        }

        public static string Cytuj(string nazwa) { return "\"" + nazwa.Replace("\"", "\"\"") + "\""; }

        public static string Literal(string s) { return "'" + s.Replace("'", "''") + "'"; }

        public static BladSql Nieobslugiwane(TSqlFragment f, string co)
        {
            // Every construct that ends up here fails with error 50000 and the fragment's text.
            // This happens even where SQL Server would run it, such as window frames, NEXT VALUE
            // FOR, $IDENTITY, or SOME/ANY/ALL comparisons other than = ANY and <> ALL.
            return new BladSql(50000, "Stand-in: unsupported " + co + ": " + Tekst(f)) { Linia = f?.StartLine ?? 0 };
        }

        /// <summary>The T-SQL text of a fragment, shortened for messages.</summary>
        public static string Tekst(TSqlFragment f)
        {
            if (f == null || f.ScriptTokenStream == null || f.FirstTokenIndex < 0) return f?.GetType().Name ?? "";
            StringBuilder sb = new StringBuilder();
            for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex && i < f.ScriptTokenStream.Count; i++) sb.Append(f.ScriptTokenStream[i].Text);
            string s = System.Text.RegularExpressions.Regex.Replace(sb.ToString(), @"\s+", " ").Trim();
            return s.Length > 200 ? s.Substring(0, 200) + "…" : s;
        }

        public string Parametr(object wartosc)
        {
            string nazwa = "@p" + Parametry.Count.ToString(Inv);
            Parametry[nazwa] = Wartosci.DoSqlite(wartosc);
            return nazwa;
        }

        #region wyrażenia

        public string Wyrazenie(ScalarExpression e) { return Wyrazenie(e, out TypSql _); }

        public string Wyrazenie(ScalarExpression e, out TypSql typ)
        {
            typ = null;
            switch (e)
            {
                case null: return "NULL";
                case ParenthesisExpression p: return "(" + Wyrazenie(p.Expression, out typ) + ")";
                case IntegerLiteral i:
                    {
                        long.TryParse(i.Value, NumberStyles.Integer, Inv, out long l);
                        // An integer literal outside the int range is typed bigint here. SQL
                        // Server types such a constant as decimal instead.
                        typ = l > int.MaxValue || l < int.MinValue ? TypSql.BigInt : TypSql.Int;
                        return i.Value;
                    }
                case NumericLiteral n:
                    {
                        int kropka = n.Value.IndexOf('.');
                        int skala = kropka < 0 ? 0 : n.Value.Length - kropka - 1;
                        typ = new TypSql(SqlDbType.Decimal, 0, (byte)Math.Min(38, Math.Max(n.Value.Length - 1, skala + 1)), (byte)skala);
                        return n.Value.StartsWith(".") ? "0" + n.Value : n.Value;
                    }
                case RealLiteral r: typ = TypSql.Float; return r.Value;
                case MoneyLiteral m: typ = new TypSql(SqlDbType.Money); return m.Value.TrimStart('$', '€', '£');
                case StringLiteral s:
                    typ = new TypSql(s.IsNational ? SqlDbType.NVarChar : SqlDbType.VarChar, Math.Max(1, s.Value.Length));
                    return Literal(s.Value);
                case BinaryLiteral b:
                    {
                        typ = new TypSql(SqlDbType.VarBinary, Math.Max(1, (b.Value.Length - 2) / 2));
                        string h = b.Value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? b.Value.Substring(2) : b.Value;
                        if (h.Length % 2 == 1) h = "0" + h;
                        return "X'" + h + "'";
                    }
                case NullLiteral _: return "NULL";
                case DefaultLiteral _: throw Nieobslugiwane(e, "DEFAULT here");
                case IdentifierLiteral il: typ = TypSql.NVarChar128; return Literal(il.Value);
                case MaxLiteral _: return "-1";
                case VariableReference v: return Zmienna(v.Name, out typ);
                case GlobalVariableExpression g: return ZmiennaGlobalna(g, out typ);
                case ColumnReferenceExpression c: return Kolumna(c, out typ);
                case UnaryExpression u:
                    {
                        string a = Wyrazenie(u.Expression, out typ);
                        switch (u.UnaryExpressionType)
                        {
                            case UnaryExpressionType.Negative: return "-" + a;
                            case UnaryExpressionType.BitwiseNot: return "~" + a;
                            default: return a;
                        }
                    }
                case BinaryExpression b: return Dwuargumentowe(b, out typ);
                case FunctionCall f: return Funkcja(f, out typ);
                case LeftFunctionCall lf: typ = TypTekstu(lf.Parameters); return "ts_left(" + Argumenty(lf.Parameters) + ")";
                case RightFunctionCall rf: typ = TypTekstu(rf.Parameters); return "ts_right(" + Argumenty(rf.Parameters) + ")";
                case CastCall cc: return Konwersja(cc.DataType, cc.Parameter, null, out typ);
                case TryCastCall tc: return Konwersja(tc.DataType, tc.Parameter, null, out typ);
                case ConvertCall cv: return Konwersja(cv.DataType, cv.Parameter, cv.Style, out typ);
                case TryConvertCall tv: return Konwersja(tv.DataType, tv.Parameter, tv.Style, out typ);
                case ParameterlessCall pc:
                    switch (pc.ParameterlessCallType)
                    {
                        case ParameterlessCallType.CurrentTimestamp: typ = TypSql.DataCzas; return "ts_getdate()";
                        case ParameterlessCallType.SystemUser: typ = TypSql.NVarChar128; return "system_user()";
                        default: typ = TypSql.NVarChar128; return "user_name()";
                    }
                case CoalesceExpression co:
                    {
                        List<string> czesci = new List<string>();
                        foreach (ScalarExpression x in co.Expressions) { czesci.Add(Wyrazenie(x, out TypSql t)); typ = typ ?? t; }
                        return "coalesce(" + string.Join(", ", czesci) + ")";
                    }
                case NullIfExpression ni:
                    return "nullif(" + Wyrazenie(ni.FirstExpression, out typ) + ", " + Wyrazenie(ni.SecondExpression) + ")";
                case IIfCall iif:
                    {
                        string w = "CASE WHEN " + Warunek(iif.Predicate) + " THEN " + Wyrazenie(iif.ThenExpression, out TypSql t1)
                            + " ELSE " + Wyrazenie(iif.ElseExpression, out TypSql t2) + " END";
                        typ = TypSql.Wiekszy(t1, t2);
                        return w;
                    }
                case SearchedCaseExpression sc:
                    {
                        StringBuilder sb = new StringBuilder("CASE");
                        foreach (SearchedWhenClause w in sc.WhenClauses)
                        {
                            sb.Append(" WHEN ").Append(Warunek(w.WhenExpression)).Append(" THEN ").Append(Wyrazenie(w.ThenExpression, out TypSql t));
                            typ = TypSql.Wiekszy(typ, t);
                        }
                        if (sc.ElseExpression != null) { sb.Append(" ELSE ").Append(Wyrazenie(sc.ElseExpression, out TypSql t)); typ = TypSql.Wiekszy(typ, t); }
                        return sb.Append(" END").ToString();
                    }
                case SimpleCaseExpression sc:
                    {
                        string wej = Wyrazenie(sc.InputExpression, out TypSql tw);
                        StringBuilder sb = new StringBuilder("CASE ").Append(wej).Append(tw != null && tw.CzyTekst ? " COLLATE NOCASE" : "");
                        foreach (SimpleWhenClause w in sc.WhenClauses)
                        {
                            sb.Append(" WHEN ").Append(DopasujLiteral(w.WhenExpression, tw)).Append(" THEN ").Append(Wyrazenie(w.ThenExpression, out TypSql t));
                            typ = TypSql.Wiekszy(typ, t);
                        }
                        if (sc.ElseExpression != null) { sb.Append(" ELSE ").Append(Wyrazenie(sc.ElseExpression, out TypSql t)); typ = TypSql.Wiekszy(typ, t); }
                        return sb.Append(" END").ToString();
                    }
                case ScalarSubquery sq:
                    {
                        ZapytanieSql z = Zapytanie(sq.QueryExpression);
                        if (z.Kolumny.Count > 0) typ = z.Kolumny[0].Typ;
                        return "(" + z.Sql + ")";
                    }
                case NextValueForExpression _:
                default:
                    throw Nieobslugiwane(e, "expression");
            }
        }

        string Argumenty(IList<ScalarExpression> argumenty)
        {
            return string.Join(", ", argumenty.Select(a => Wyrazenie(a)));
        }

        TypSql TypArg(IList<ScalarExpression> argumenty, int i)
        {
            if (argumenty.Count <= i) return null;
            Tlumacz t = new Tlumacz(m_sesja, m_ramka, m_bDlaKatalogu) { m_zakres = m_zakres, m_dPodstawienia = m_dPodstawienia };
            try { t.Wyrazenie(argumenty[i], out TypSql typ); return typ; } catch (BladSql) { return null; }
        }

        /// <summary>The type of a string function that follows its first argument: char(n) and nchar(n) give varchar(n) and nvarchar(n).</summary>
        TypSql TypTekstu(IList<ScalarExpression> argumenty)
        {
            TypSql t = TypArg(argumenty, 0);
            if (t == null || (t.Typ != SqlDbType.Char && t.Typ != SqlDbType.NChar)) return t;
            return new TypSql(t.Typ == SqlDbType.Char ? SqlDbType.VarChar : SqlDbType.NVarChar, t.Rozmiar);
        }

        /// <summary>A literal compared with a date column is written in the stored form of dates.</summary>
        string DopasujLiteral(ScalarExpression e, TypSql drugi)
        {
            if (drugi != null && drugi.CzyData && e is StringLiteral s && Wartosci.ProbujData(s.Value, out DateTime d))
                return Literal(Wartosci.DataTekst(d));
            return Wyrazenie(e);
        }

        string Zmienna(string nazwa, out TypSql typ)
        {
            typ = null;
            if (m_dPodstawienia != null && m_dPodstawienia.TryGetValue(nazwa, out var podst))
            {
                typ = podst.typ;
                return podst.sql;
            }
            if (m_bDlaKatalogu || m_ramka == null) throw new BladSql(137, "Must declare the scalar variable \"" + nazwa + "\".", 15);
            Zmienna z = m_ramka.Znajdz(nazwa);
            if (z == null) throw new BladSql(137, "Must declare the scalar variable \"" + nazwa + "\".", 15);
            if (z.Tabela != null) throw new BladSql(137, "Must declare the scalar variable \"" + nazwa + "\".", 15);
            typ = z.Typ;
            if (!m_dParametrZmiennej.TryGetValue(nazwa, out string p))
            {
                p = Parametr(z.Wartosc);
                m_dParametrZmiennej[nazwa] = p;
            }
            return p;
        }

        string ZmiennaGlobalna(GlobalVariableExpression g, out TypSql typ)
        {
            object w = m_sesja.ZmiennaGlobalna(g.Name, m_ramka, out typ);
            return Parametr(w);
        }

        string Kolumna(ColumnReferenceExpression c, out TypSql typ)
        {
            typ = null;
            if (c.ColumnType == ColumnType.Wildcard) return "*";
            // SQL Server resolves $IDENTITY and $ROWGUID to a table's identity or ROWGUIDCOL
            // column, but here both are refused.
            if (c.ColumnType == ColumnType.IdentityCol || c.ColumnType == ColumnType.RowGuidCol) throw Nieobslugiwane(c, "column");
            IList<Identifier> ids = c.MultiPartIdentifier.Identifiers;
            string kol = ids[ids.Count - 1].Value;
            if (m_bDlaKatalogu && m_zakres == null) return Cytuj(kol);
            if (ids.Count >= 2)
            {
                string tab = ids[ids.Count - 2].Value;
                for (Zakres z = m_zakres; z != null; z = z.Zewnetrzny)
                    foreach (ZrodloTabeli zr in z.Zrodla)
                        if (string.Equals(zr.Alias, tab, StringComparison.OrdinalIgnoreCase))
                        {
                            typ = zr.Kolumny?.FirstOrDefault(k => string.Equals(k.Nazwa, kol, StringComparison.OrdinalIgnoreCase))?.Typ;
                            return Cytuj(zr.Alias) + "." + Cytuj(kol);
                        }
                return Cytuj(tab) + "." + Cytuj(kol);
            }
            if (m_hAliasyWyniku != null && m_hAliasyWyniku.Contains(kol)) return Cytuj(kol);
            // An unqualified column gets the alias of the one table that has it: SQL Server looks in an ON
            // clause only at the tables joined so far, SQLite at all of the FROM.
            for (Zakres z = m_zakres; z != null; z = z.Zewnetrzny)
            {
                ZrodloTabeli jedno = null;
                int ile = 0;
                bool nieznane = false;
                foreach (ZrodloTabeli zr in z.Zrodla)
                {
                    if (zr.Kolumny == null) { nieznane = true; continue; }
                    KolumnaZapytania k = zr.Kolumny.FirstOrDefault(x => string.Equals(x.Nazwa, kol, StringComparison.OrdinalIgnoreCase));
                    if (k == null) continue;
                    if (ile++ == 0) { jedno = zr; typ = k.Typ; }
                }
                if (ile == 1 && !nieznane) return Cytuj(jedno.Alias) + "." + Cytuj(kol);
                if (ile > 0 || nieznane) return Cytuj(kol);
            }
            return Cytuj(kol);
        }

        string Dwuargumentowe(BinaryExpression b, out TypSql typ)
        {
            string a = Wyrazenie(b.FirstExpression, out TypSql ta);
            string c = Wyrazenie(b.SecondExpression, out TypSql tc);
            typ = TypSql.Wiekszy(ta, tc);
            switch (b.BinaryExpressionType)
            {
                case BinaryExpressionType.Add:
                    {
                        bool sa = ta != null && ta.CzyTekst, sc = tc != null && tc.CzyTekst;
                        if (sa && sc)
                        {
                            typ = new TypSql(ta.Typ == SqlDbType.NVarChar || tc.Typ == SqlDbType.NVarChar ? SqlDbType.NVarChar : SqlDbType.VarChar,
                                ta.Rozmiar < 0 || tc.Rozmiar < 0 ? -1 : Math.Min(8000, ta.Rozmiar + tc.Rozmiar));
                            return "(" + a + " || " + c + ")";
                        }
                        if (ta != null && ta.CzyData && tc != null && tc.CzyLiczba) { typ = ta; return "ts_dateadd('day', " + c + ", " + a + ")"; }
                        if (tc != null && tc.CzyData && ta != null && ta.CzyLiczba) { typ = tc; return "ts_dateadd('day', " + a + ", " + c + ")"; }
                        if (ta != null && tc != null && ta.CzyLiczba && tc.CzyLiczba) return "(" + a + " + " + c + ")";
                        if ((sa && tc != null && tc.CzyLiczba) || (sc && ta != null && ta.CzyLiczba)) return "(" + a + " + " + c + ")";
                        if (sa || sc) typ = sa ? ta : tc;
                        return "ts_plus(" + a + ", " + c + ")";
                    }
                case BinaryExpressionType.Subtract:
                    if (ta != null && ta.CzyData && tc != null && tc.CzyLiczba) { typ = ta; return "ts_dateadd('day', -(" + c + "), " + a + ")"; }
                    if (ta != null && ta.CzyData && tc != null && tc.CzyData) { typ = TypSql.DataCzas; return "ts_dateadd('day', -ts_datediff('day', '1900-01-01', " + c + "), " + a + ")"; }
                    return "(" + a + " - " + c + ")";
                case BinaryExpressionType.Multiply: return "(" + a + " * " + c + ")";
                case BinaryExpressionType.Divide:
                    return "ts_dziel(" + a + ", " + c + (typ != null && (typ.CzyDziesietna || typ.Typ == SqlDbType.Float || typ.Typ == SqlDbType.Real) ? ", 1)" : ")");
                case BinaryExpressionType.Modulo: return "(" + a + " % " + c + ")";
                case BinaryExpressionType.BitwiseAnd: return "(" + a + " & " + c + ")";
                case BinaryExpressionType.BitwiseOr: return "(" + a + " | " + c + ")";
                case BinaryExpressionType.BitwiseXor: return "((" + a + " | " + c + ") - (" + a + " & " + c + "))";
                default: throw Nieobslugiwane(b, "operator");
            }
        }

        string Konwersja(DataTypeReference dt, ScalarExpression wyr, ScalarExpression styl, out TypSql typ)
        {
            typ = TypSql.Z(dt);
            if (dt is ParameterizedDataTypeReference par && par.Parameters.Count == 0 && (typ.CzyTekst || typ.CzyBinarny) && typ.Rozmiar == 1)
                typ = new TypSql(typ.Typ, 30);
            string a = Wyrazenie(wyr, out TypSql zrodlo);
            if (zrodlo != null && styl == null)
            {
                if (typ.CzyCalkowita && typ.Typ != SqlDbType.Bit && zrodlo.CzyCalkowita && zrodlo.Typ != SqlDbType.Bit) return a;
                if (typ.Typ == SqlDbType.Float && zrodlo.CzyLiczba) return "CAST(" + a + " AS REAL)";
                if (typ.CzyData && zrodlo.CzyData && typ.Typ != SqlDbType.Date) return a;
            }
            return "ts_konw(" + Literal(typ.Tekst) + ", " + a + ", " + (styl == null ? "NULL" : Wyrazenie(styl)) + ", "
                + (zrodlo == null ? "NULL" : Literal(zrodlo.Tekst)) + ")";
        }

        #endregion

        #region funkcje

        static readonly Dictionary<string, string> m_dProsteFunkcje = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "LEN", "ts_len" }, { "DATALENGTH", "ts_datalength" }, { "SUBSTRING", "ts_substring" }, { "CHARINDEX", "ts_charindex" },
            { "PATINDEX", "ts_patindex" }, { "REPLACE", "ts_replace" }, { "UPPER", "ts_upper" }, { "LOWER", "ts_lower" },
            { "LTRIM", "ts_ltrim" }, { "RTRIM", "ts_rtrim" }, { "TRIM", "ts_trim" }, { "REPLICATE", "ts_replicate" },
            { "SPACE", "ts_space" }, { "STUFF", "ts_stuff" }, { "REVERSE", "ts_reverse" }, { "STR", "ts_str" },
            { "CHAR", "ts_char" }, { "NCHAR", "ts_char" }, { "ASCII", "ts_ascii" }, { "UNICODE", "ts_ascii" },
            { "QUOTENAME", "ts_quotename" }, { "CONCAT", "ts_concat" }, { "ROUND", "ts_round" }, { "FLOOR", "ts_floor" },
            { "CEILING", "ts_ceiling" }, { "POWER", "ts_power" }, { "ABS", "abs" }, { "NEWID", "ts_newid" },
            { "GETDATE", "ts_getdate" }, { "CURRENT_TIMESTAMP", "ts_getdate" }, { "GETUTCDATE", "ts_getutcdate" },
            { "SYSDATETIME", "ts_sysdatetime" }, { "SYSUTCDATETIME", "ts_getutcdate" }, { "ISDATE", "ts_isdate" },
            { "ISNUMERIC", "ts_isnumeric" }, { "RAND", "ts_rand" }, { "APP_NAME", "app_name" }, { "HOST_NAME", "host_name" },
            { "SUSER_SNAME", "suser_sname" }, { "SUSER_NAME", "suser_sname" }, { "USER_NAME", "user_name" },
        };

        static readonly HashSet<string> m_hMatematyczne = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SQRT", "SQUARE", "EXP", "LOG", "LOG10", "SIN", "COS", "TAN", "SIGN", "PI"
        };

        string Funkcja(FunctionCall f, out TypSql typ)
        {
            typ = null;
            string nazwa = f.FunctionName.Value;
            string duza = nazwa.ToUpperInvariant();
            IList<ScalarExpression> arg = f.Parameters;
            string schemat = (f.CallTarget as MultiPartIdentifierCallTarget)?.MultiPartIdentifier.Identifiers.Last().Value;

            if (schemat != null && !schemat.Equals("sys", StringComparison.OrdinalIgnoreCase))
                return FunkcjaUzytkownika(f, nazwa, out typ);
            if (f.CallTarget != null && schemat == null) throw Nieobslugiwane(f, "function call");

            if (f.OverClause != null) return FunkcjaOkna(f, duza, out typ);
            bool stale = !m_bDlaKatalogu && arg.All(Stala);

            switch (duza)
            {
                case "ISNULL":
                    {
                        string a = Wyrazenie(arg[0], out typ);
                        string b = Wyrazenie(arg[1], out TypSql tb);
                        typ = typ ?? tb;
                        return "ifnull(" + a + ", " + b + ")";
                    }
                case "COUNT": case "COUNT_BIG":
                    typ = duza == "COUNT" ? TypSql.Int : TypSql.BigInt;
                    return "count(" + (f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "") + Wyrazenie(arg[0]) + ")";
                case "SUM": case "MIN": case "MAX": case "AVG":
                    {
                        string a = Wyrazenie(arg[0], out typ);
                        string d = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
                        if (duza == "SUM" && typ != null)
                        {
                            if (typ.Typ == SqlDbType.TinyInt || typ.Typ == SqlDbType.SmallInt || typ.Typ == SqlDbType.Bit) typ = TypSql.Int;
                            if (typ.Typ == SqlDbType.Decimal) typ = new TypSql(SqlDbType.Decimal, 0, 38, typ.Skala);
                        }
                        if (duza == "AVG" && typ != null && typ.CzyCalkowita) return "CAST(avg(" + d + a + ") AS INTEGER)";
                        return duza.ToLowerInvariant() + "(" + d + a + ")";
                    }
                // GROUPING always gives 0 here. SQL Server gives 1 on the summary rows that
                // ROLLUP, CUBE or GROUPING SETS add.
                case "GROUPING": typ = TypSql.Int; return "0";
                case "DATEADD":
                    typ = TypSql.Wiekszy(TypArg(arg, 2), null) ?? TypSql.DataCzas;
                    if (typ.CzyTekst) typ = TypSql.DataCzas;
                    return "ts_dateadd(" + CzescDaty(arg[0]) + ", " + Wyrazenie(arg[1]) + ", " + Wyrazenie(arg[2]) + ")";
                case "DATEDIFF": case "DATEDIFF_BIG":
                    typ = duza == "DATEDIFF" ? TypSql.Int : TypSql.BigInt;
                    return "ts_datediff(" + CzescDaty(arg[0]) + ", " + Wyrazenie(arg[1]) + ", " + Wyrazenie(arg[2]) + ")";
                case "DATEPART":
                    typ = TypSql.Int;
                    return "ts_datepart(" + CzescDaty(arg[0]) + ", " + Wyrazenie(arg[1]) + ")";
                case "DATENAME":
                    typ = new TypSql(SqlDbType.NVarChar, 30);
                    return "ts_datename(" + CzescDaty(arg[0]) + ", " + Wyrazenie(arg[1]) + ")";
                case "YEAR": case "MONTH": case "DAY":
                    typ = TypSql.Int;
                    return "ts_datepart('" + duza.ToLowerInvariant() + "', " + Wyrazenie(arg[0]) + ")";
                case "EOMONTH":
                    typ = new TypSql(SqlDbType.Date);
                    return "ts_dateadd('day', -1, ts_dateadd('month', 1 + " + (arg.Count > 1 ? Wyrazenie(arg[1]) : "0")
                        + ", ts_dateadd('day', 1 - ts_datepart('day', " + Wyrazenie(arg[0]) + "), ts_konw('date', " + Wyrazenie(arg[0]) + ", NULL, NULL))))";
                case "DATEFROMPARTS":
                    typ = new TypSql(SqlDbType.Date);
                    return "ts_dt(printf('%04d-%02d-%02d', " + Argumenty(arg) + "))";
                case "LEFT": case "RIGHT":
                    typ = TypTekstu(arg);
                    return "ts_" + duza.ToLowerInvariant() + "(" + Argumenty(arg) + ")";
                case "LEN": case "DATALENGTH": case "CHARINDEX": case "PATINDEX": case "ASCII": case "UNICODE":
                case "ISDATE": case "ISNUMERIC":
                    typ = TypSql.Int;
                    break;
                case "SUBSTRING": case "REPLACE": case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "TRIM":
                case "REVERSE": case "STUFF":
                    typ = TypTekstu(arg);
                    if (typ == null || !typ.CzyTekst) typ = typ != null && typ.CzyBinarny && duza == "SUBSTRING" ? typ : TypSql.NVarChar4000;
                    break;
                case "REPLICATE": case "SPACE": case "CONCAT": case "QUOTENAME":
                    typ = new TypSql(SqlDbType.NVarChar, duza == "QUOTENAME" ? 258 : -1);
                    break;
                // The type is always varchar(10), whatever length argument is passed. In SQL
                // Server, the length argument of STR sets the length of the result.
                case "STR": typ = new TypSql(SqlDbType.VarChar, 10); break;
                case "CHAR": typ = new TypSql(SqlDbType.Char, 1); break;
                case "NCHAR": typ = new TypSql(SqlDbType.NChar, 1); break;
                case "ROUND": case "ABS": case "FLOOR": case "CEILING":
                    typ = TypArg(arg, 0);
                    break;
                case "POWER": typ = TypArg(arg, 0); break;
                case "NEWID": typ = TypSql.Guid; break;
                case "GETDATE": case "GETUTCDATE": case "CURRENT_TIMESTAMP": typ = TypSql.DataCzas; break;
                case "SYSDATETIME": case "SYSUTCDATETIME": typ = new TypSql(SqlDbType.DateTime2, 0, 0, 7); break;
                case "RAND": typ = TypSql.Float; break;
                case "APP_NAME": case "HOST_NAME": case "SUSER_SNAME": case "SUSER_NAME": case "USER_NAME":
                    typ = TypSql.NVarChar128;
                    break;
                // SCOPE_IDENTITY and @@IDENTITY give the same value here. In SQL Server,
                // @@IDENTITY also sees identity values inserted by triggers in other scopes, while
                // SCOPE_IDENTITY keeps to the current scope.
                case "SCOPE_IDENTITY": case "@@IDENTITY":
                    typ = new TypSql(SqlDbType.Decimal, 0, 38, 0);
                    return Parametr(m_ramka?.ScopeIdentity);
                case "IDENT_CURRENT":
                    typ = new TypSql(SqlDbType.Decimal, 0, 38, 0);
                    break;
                case "ERROR_MESSAGE": case "ERROR_NUMBER": case "ERROR_SEVERITY": case "ERROR_STATE": case "ERROR_LINE": case "ERROR_PROCEDURE":
                    {
                        BladSql b = m_ramka?.BladWObsludze();
                        if (b == null) return "NULL";
                        switch (duza)
                        {
                            case "ERROR_MESSAGE": typ = NVarChar(4000); return Parametr(b.Message);
                            case "ERROR_NUMBER": typ = TypSql.Int; return Parametr(b.Numer);
                            case "ERROR_SEVERITY": typ = TypSql.Int; return Parametr((int)b.Klasa);
                            case "ERROR_STATE": typ = TypSql.Int; return Parametr((int)b.Stan);
                            case "ERROR_LINE": typ = TypSql.Int; return Parametr(b.Linia);
                            default: typ = TypSql.NVarChar128; return Parametr(string.IsNullOrEmpty(b.Procedura) ? null : b.Procedura);
                        }
                    }
                // XACT_STATE gives only 1 or 0 here, taken from the open transaction count. SQL
                // Server also gives -1 when the transaction is uncommittable.
                case "XACT_STATE": typ = new TypSql(SqlDbType.SmallInt); return Parametr(m_sesja.Trancount > 0 ? 1 : 0);
                case "@@TRANCOUNT": typ = TypSql.Int; return Parametr(m_sesja.Trancount);
                // A temp table that exists gets a negative number built from the hash code of its
                // name, not an object id from a catalog as in SQL Server. A missing one gives
                // NULL, as in SQL Server.
                case "OBJECT_ID" when arg.Count > 0 && arg[0] is StringLiteral sl && (sl.Value.StartsWith("#") || sl.Value.StartsWith("tempdb.", StringComparison.OrdinalIgnoreCase)):
                    {
                        typ = TypSql.Int;
                        string n = sl.Value.Substring(sl.Value.LastIndexOf('.') + 1).Trim('[', ']');
                        return Parametr(m_sesja.KolumnyTabeli("temp", m_sesja.NazwaTymczasowej(n)) != null ? (object)(-1000 - Math.Abs(n.GetHashCode() % 100000)) : null);
                    }
                case "OBJECT_ID" when stale: case "DB_ID" when stale: case "COLUMNPROPERTY" when stale:
                case "OBJECT_NAME" when stale: case "COL_NAME" when stale: case "DB_NAME" when stale:
                    {
                        // Catalog functions of constants run once, not for every row.
                        typ = duza.EndsWith("_ID") || duza == "COLUMNPROPERTY" ? TypSql.Int : TypSql.NVarChar128;
                        Tlumacz t = new Tlumacz(m_sesja, m_ramka);
                        string w = nazwa + "(" + string.Join(", ", arg.Select(a => t.Wyrazenie(a))) + ")";
                        return Parametr(m_sesja.Skalar("SELECT " + w, t.Parametry));
                    }
                case "OBJECT_ID": case "DB_ID": case "COLUMNPROPERTY": case "INDEXPROPERTY": case "OBJECTPROPERTY": case "COL_LENGTH":
                case "TYPE_ID":
                    typ = TypSql.Int;
                    return nazwa + "(" + Argumenty(arg) + ")";
                case "OBJECT_NAME": case "COL_NAME": case "DB_NAME": case "TYPE_NAME": case "SCHEMA_NAME": case "OBJECT_SCHEMA_NAME":
                    typ = TypSql.NVarChar128;
                    return nazwa + "(" + Argumenty(arg) + ")";
                case "SERVERPROPERTY": case "DATABASEPROPERTYEX":
                    typ = NVarChar(128);
                    return nazwa + "(" + Argumenty(arg) + ")";
                default:
                    if (m_hMatematyczne.Contains(duza))
                    {
                        typ = duza == "SIGN" ? TypArg(arg, 0) : TypSql.Float;
                        return "ts_math('" + duza.ToLowerInvariant() + "'" + (arg.Count > 0 ? ", " + Argumenty(arg) : "") + ")";
                    }
                    if (!m_bDlaKatalogu && m_sesja != null)
                    {
                        ModulSql m = Katalog.Modul(m_sesja, nazwa);
                        if (m != null && m.Typ == "FN") return FunkcjaUzytkownika(f, nazwa, out typ);
                    }
                    // Catalog functions (registered on the connection by the catalog) and the rest pass as they are.
                    return nazwa + "(" + Argumenty(arg) + ")";
            }
            return m_dProsteFunkcje[duza] + "(" + Argumenty(arg) + ")";
        }

        static bool Stala(ScalarExpression e)
        {
            while (e is ParenthesisExpression p) e = p.Expression;
            return e is Literal || e is VariableReference || e is GlobalVariableExpression;
        }

        static TypSql NVarChar(int n) { return new TypSql(SqlDbType.NVarChar, n); }

        string CzescDaty(ScalarExpression e)
        {
            string nazwa;
            switch (e)
            {
                case ColumnReferenceExpression c: nazwa = c.MultiPartIdentifier.Identifiers.Last().Value; break;
                case StringLiteral s: nazwa = s.Value; break;
                case IdentifierLiteral il: nazwa = il.Value; break;
                default: return Wyrazenie(e);
            }
            return Literal(Funkcje.CzescDaty(nazwa));
        }

        string FunkcjaOkna(FunctionCall f, string duza, out TypSql typ)
        {
            typ = null;
            string wyw;
            switch (duza)
            {
                case "ROW_NUMBER": case "RANK": case "DENSE_RANK": case "NTILE":
                    typ = TypSql.BigInt;
                    wyw = duza.ToLowerInvariant() + "(" + Argumenty(f.Parameters) + ")";
                    break;
                case "COUNT": case "COUNT_BIG":
                    typ = duza == "COUNT" ? TypSql.Int : TypSql.BigInt;
                    wyw = "count(" + Wyrazenie(f.Parameters[0]) + ")";
                    break;
                case "SUM": case "MIN": case "MAX": case "AVG": case "LAG": case "LEAD": case "FIRST_VALUE": case "LAST_VALUE":
                    typ = TypArg(f.Parameters, 0);
                    wyw = duza.ToLowerInvariant() + "(" + Argumenty(f.Parameters) + ")";
                    break;
                default: throw Nieobslugiwane(f, "window function");
            }
            StringBuilder sb = new StringBuilder(wyw).Append(" OVER (");
            if (f.OverClause.Partitions.Count > 0)
                sb.Append("PARTITION BY ").Append(string.Join(", ", f.OverClause.Partitions.Select(p => Wyrazenie(p))));
            if (f.OverClause.OrderByClause != null)
                sb.Append(f.OverClause.Partitions.Count > 0 ? " " : "").Append(Porzadek(f.OverClause.OrderByClause, null));
            // Window frames (ROWS or RANGE) are refused here, though SQL Server accepts them.
            if (f.OverClause.WindowFrameClause != null) throw Nieobslugiwane(f.OverClause, "window frame");
            return sb.Append(")").ToString();
        }

        /// <summary>A scalar user function (FN) runs through the interpreter, once per row.</summary>
        string FunkcjaUzytkownika(FunctionCall f, string nazwa, out TypSql typ)
        {
            typ = null;
            if (m_bDlaKatalogu || m_sesja == null) return "ts_udf(" + Literal(nazwa) + (f.Parameters.Count > 0 ? ", " + Argumenty(f.Parameters) : "") + ")";
            ModulSql m = Katalog.Modul(m_sesja, nazwa);
            if (m == null) throw new BladSql(4121, "Cannot find either column \"dbo\" or the user-defined function or aggregate \"dbo." + nazwa + "\", or the name is ambiguous.");
            if (m.Typ != "FN") throw new BladSql(4121, "Cannot find either column \"dbo\" or the user-defined function or aggregate \"dbo." + nazwa + "\", or the name is ambiguous.");
            FunctionStatementBody fb = m_sesja.Modul(m) as FunctionStatementBody;
            if (fb?.ReturnType is ScalarFunctionReturnType sr) typ = TypSql.Z(sr.DataType);
            List<string> arg = new List<string>();
            for (int i = 0; i < f.Parameters.Count; i++)
            {
                if (!(f.Parameters[i] is DefaultLiteral)) arg.Add(Wyrazenie(f.Parameters[i]));
                else if (fb != null && i < fb.Parameters.Count && fb.Parameters[i].Value != null) arg.Add(Wyrazenie(fb.Parameters[i].Value));
                else arg.Add("NULL");
            }
            return "ts_udf(" + Literal(nazwa) + string.Concat(arg.Select(a => ", " + a)) + ")";
        }

        #endregion

        #region warunki

        public string Warunek(BooleanExpression b)
        {
            switch (b)
            {
                case BooleanParenthesisExpression p: return "(" + Warunek(p.Expression) + ")";
                case BooleanNotExpression n: return "NOT (" + Warunek(n.Expression) + ")";
                case BooleanBinaryExpression bb:
                    return Warunek(bb.FirstExpression) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Warunek(bb.SecondExpression);
                case BooleanComparisonExpression c: return Porownanie(c);
                case BooleanIsNullExpression n: return Wyrazenie(n.Expression) + (n.IsNot ? " IS NOT NULL" : " IS NULL");
                case BooleanTernaryExpression t:
                    {
                        string a = Wyrazenie(t.FirstExpression, out TypSql ta);
                        string kol = ta != null && ta.CzyTekst ? " COLLATE NOCASE" : "";
                        return a + kol + (t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ")
                            + DopasujLiteral(t.SecondExpression, ta) + " AND " + DopasujLiteral(t.ThirdExpression, ta);
                    }
                case LikePredicate l:
                    {
                        // The pattern goes to SQLite's LIKE unchanged. Bracket classes such as
                        // [a-z] or [^0-9], which SQL Server treats as wildcards, therefore only
                        // match literally here.
                        string w = Wyrazenie(l.FirstExpression) + (l.NotDefined ? " NOT LIKE " : " LIKE ") + Wyrazenie(l.SecondExpression);
                        if (l.EscapeExpression != null) w += " ESCAPE " + Wyrazenie(l.EscapeExpression);
                        return w;
                    }
                case InPredicate i:
                    {
                        string a = Wyrazenie(i.Expression, out TypSql ta);
                        string kol = ta != null && ta.CzyTekst ? " COLLATE NOCASE" : "";
                        string lista = i.Subquery != null ? Zapytanie(i.Subquery.QueryExpression).Sql
                            : string.Join(", ", i.Values.Select(v => DopasujLiteral(v, ta)));
                        return a + kol + (i.NotDefined ? " NOT IN (" : " IN (") + lista + ")";
                    }
                case ExistsPredicate e: return "EXISTS (" + Zapytanie(e.Subquery.QueryExpression).Sql + ")";
                case SubqueryComparisonPredicate s:
                    {
                        string a = Wyrazenie(s.Expression);
                        string z = Zapytanie(s.Subquery.QueryExpression).Sql;
                        if (s.ComparisonType == BooleanComparisonType.Equals && s.SubqueryComparisonPredicateType == SubqueryComparisonPredicateType.Any)
                            return a + " IN (" + z + ")";
                        if ((s.ComparisonType == BooleanComparisonType.NotEqualToBrackets || s.ComparisonType == BooleanComparisonType.NotEqualToExclamation)
                            && s.SubqueryComparisonPredicateType == SubqueryComparisonPredicateType.All)
                            return a + " NOT IN (" + z + ")";
                        // SQL Server accepts any comparison operator with SOME, ANY or ALL. Here
                        // only = ANY and <> ALL are taken, rewritten as IN and NOT IN.
                        throw Nieobslugiwane(s, "predicate");
                    }
                case UpdateCall u:
                    if (m_ramka == null || m_ramka.Wyzwalacz == null) throw Nieobslugiwane(u, "UPDATE() outside a trigger");
                    return m_ramka.Wyzwalacz.ZmienioneKolumny == null || m_ramka.Wyzwalacz.ZmienioneKolumny.Contains(u.Identifier.Value) ? "1" : "0";
                default: throw Nieobslugiwane(b, "predicate");
            }
        }

        string Porownanie(BooleanComparisonExpression c)
        {
            string a = Wyrazenie(c.FirstExpression, out TypSql ta);
            string b;
            TypSql tb;
            if (ta != null && ta.CzyData && c.SecondExpression is StringLiteral) { b = DopasujLiteral(c.SecondExpression, ta); tb = ta; }
            else b = Wyrazenie(c.SecondExpression, out tb);
            if (tb != null && tb.CzyData && c.FirstExpression is StringLiteral) a = DopasujLiteral(c.FirstExpression, tb);
            string op;
            switch (c.ComparisonType)
            {
                case BooleanComparisonType.Equals: op = " = "; break;
                case BooleanComparisonType.GreaterThan: op = " > "; break;
                case BooleanComparisonType.LessThan: op = " < "; break;
                case BooleanComparisonType.GreaterThanOrEqualTo: op = " >= "; break;
                case BooleanComparisonType.LessThanOrEqualTo: op = " <= "; break;
                case BooleanComparisonType.NotEqualToBrackets: case BooleanComparisonType.NotEqualToExclamation: op = " <> "; break;
                case BooleanComparisonType.NotLessThan: op = " >= "; break;
                case BooleanComparisonType.NotGreaterThan: op = " <= "; break;
                default: throw Nieobslugiwane(c, "comparison");
            }
            bool tekst = (ta != null && ta.CzyTekst) || (tb != null && tb.CzyTekst);
            if (!tekst) return a + op + b;
            // Text compares without case and without trailing spaces, as in SQL Server.
            return BezSpacji(a, c.FirstExpression) + " COLLATE NOCASE" + op + BezSpacji(b, c.SecondExpression);
        }

        /// <summary>A text operand without its trailing spaces: columns are stored so, others are trimmed.</summary>
        static string BezSpacji(string sql, ScalarExpression e)
        {
            while (e is ParenthesisExpression p) e = p.Expression;
            if (e is ColumnReferenceExpression || e is NullLiteral) return sql;
            if (e is StringLiteral s) return s.Value.EndsWith(" ") ? Literal(s.Value.TrimEnd(' ')) : sql;
            return "rtrim(" + sql + ")";
        }

        #endregion
    }
}
