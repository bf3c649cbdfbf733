// Stand-in for Microsoft SQL Server (part of the catalog): column types as sys.columns describes them,
// definitions of defaults, checks and computed columns kept in SQL Server's form ("((0))", "([a]>(0))"),
// their SQLite text (through the executor's translation), and the type of a computed column.
using System;
using System.Data;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    public static partial class Katalog
    {
        /// <summary>system_type_id, user_type_id, max_length, precision, scale of a type.</summary>
        static (int sys, int user, int dlugosc, int precyzja, int skala) OpisTypu(TypSql t)
        {
            // Describes column types as sys.columns does and writes defaults and checks both in
            // SQL Server's stored form and as SQLite text. It also infers a computed column's type
            // by walking the expression tree, typing literals and columns and applying the decimal
            // rules to arithmetic.
            int n = t.Rozmiar;
            switch (t.Typ)
            {
                case SqlDbType.BigInt: return (127, 127, 8, 19, 0);
                case SqlDbType.Int: return (56, 56, 4, 10, 0);
                case SqlDbType.SmallInt: return (52, 52, 2, 5, 0);
                case SqlDbType.TinyInt: return (48, 48, 1, 3, 0);
                case SqlDbType.Bit: return (104, 104, 1, 1, 0);
                case SqlDbType.Decimal:
                    int p = t.Precyzja == 0 ? 18 : t.Precyzja;
                    return (106, 106, p <= 9 ? 5 : p <= 19 ? 9 : p <= 28 ? 13 : 17, p, t.Skala);
                case SqlDbType.Money: return (60, 60, 8, 19, 4);
                case SqlDbType.SmallMoney: return (122, 122, 4, 10, 4);
                case SqlDbType.Float: return (62, 62, 8, 53, 0);
                case SqlDbType.Real: return (59, 59, 4, 24, 0);
                case SqlDbType.DateTime: return (61, 61, 8, 23, 3);
                case SqlDbType.SmallDateTime: return (58, 58, 4, 16, 0);
                case SqlDbType.Date: return (40, 40, 3, 10, 0);
                // datetime2 keeps the precision and length of scale 7 whatever its scale, and time
                // and datetimeoffset always report scale 7, unlike SQL Server, where for example
                // datetime2(0) has precision 19 and max_length 6.
                case SqlDbType.DateTime2: return (42, 42, 8, 27, t.Skala);
                case SqlDbType.Time: return (41, 41, 5, 16, 7);
                case SqlDbType.DateTimeOffset: return (43, 43, 10, 34, 7);
                case SqlDbType.Char: return (175, 175, n, 0, 0);
                case SqlDbType.VarChar: return (167, 167, n, 0, 0);
                case SqlDbType.NChar: return (239, 239, n < 0 ? -1 : 2 * n, 0, 0);
                case SqlDbType.NVarChar: return (231, 231, n < 0 ? -1 : 2 * n, 0, 0);
                case SqlDbType.Text: return (35, 35, 16, 0, 0);
                case SqlDbType.NText: return (99, 99, 16, 0, 0);
                case SqlDbType.Binary: return (173, 173, n, 0, 0);
                case SqlDbType.VarBinary: return (165, 165, n, 0, 0);
                case SqlDbType.Image: return (34, 34, 16, 0, 0);
                case SqlDbType.Timestamp: return (189, 189, 8, 0, 0);
                case SqlDbType.UniqueIdentifier: return (36, 36, 16, 0, 0);
                case SqlDbType.Xml: return (241, 241, -1, 0, 0);
                default: return (98, 98, 8016, 0, 0);
            }
        }

        static ScalarExpression BezNawiasow(ScalarExpression e)
        {
            while (e is ParenthesisExpression p) e = p.Expression;
            return e;
        }

        static bool CzyLiczba(ScalarExpression e)
        {
            e = BezNawiasow(e);
            if (e is UnaryExpression u) e = BezNawiasow(u.Expression);
            return e is IntegerLiteral || e is NumericLiteral || e is RealLiteral || e is MoneyLiteral;
        }

        /// <summary>A default or computed column as SQL Server keeps it: "((0))", "(getdate())", "([a]-[b])".</summary>
        static string DefinicjaWyrazenia(ScalarExpression e)
        {
            string t = Tekst(BezNawiasow(e)).Trim();
            return CzyLiczba(e) ? "((" + t + "))" : "(" + t + ")";
        }

        /// <summary>A check as SQL Server keeps it: "([a]>(0))".</summary>
        static string DefinicjaWarunku(BooleanExpression b)
        {
            while (b is BooleanParenthesisExpression p) b = p.Expression;
            return "(" + Tekst(b).Trim() + ")";
        }

        /// <summary>SQLite text of an expression in a table's definition (no variables, no parameters).</summary>
        static string SqliteWyrazenia(Sesja sesja, ScalarExpression e)
        {
            ScalarExpression r = BezNawiasow(e);
            if (CzyLiczba(r)) return Tekst(r).Trim();
            if (r is StringLiteral s) return Lit(s.Value);
            if (r is NullLiteral) return "NULL";
            string sql = sesja.TlumaczWyrazenie(e);
            if (Regex.IsMatch(sql, @"@p\d+")) throw new BladSql(1752, "Stand-in: the expression " + Tekst(e).Trim() + " can't be part of a table's definition.");
            return sql;
        }

        /// <summary>SQLite text of a check: 1 when true, 0 when false, NULL when unknown (which passes, as in SQL Server).</summary>
        static string SqliteWarunku(Sesja sesja, BooleanExpression b)
        {
            SearchedCaseExpression przypadek = new SearchedCaseExpression();
            przypadek.WhenClauses.Add(new SearchedWhenClause { WhenExpression = b, ThenExpression = new IntegerLiteral { Value = "1" } });
            przypadek.WhenClauses.Add(new SearchedWhenClause { WhenExpression = new BooleanNotExpression { Expression = b }, ThenExpression = new IntegerLiteral { Value = "0" } });
            return SqliteWyrazenia(sesja, przypadek);
        }

        /// <summary>The type of a computed column, worked out as SQL Server does for the common cases.</summary>
        static TypSql TypWyliczanej(ScalarExpression e, Func<string, TypSql> typKolumny)
        {
            switch (e)
            {
                case ParenthesisExpression p: return TypWyliczanej(p.Expression, typKolumny);
                case ColumnReferenceExpression c: return typKolumny(c.MultiPartIdentifier.Identifiers[c.MultiPartIdentifier.Count - 1].Value);
                case IntegerLiteral _: return TypSql.Int;
                case NumericLiteral n:
                    {
                        string v = n.Value.TrimStart('-', '+');
                        int kropka = v.IndexOf('.');
                        int skala = kropka < 0 ? 0 : v.Length - kropka - 1;
                        return new TypSql(SqlDbType.Decimal, 0, (byte)Math.Max(1, v.Replace(".", "").Length), (byte)skala);
                    }
                case StringLiteral s: return new TypSql(s.IsNational ? SqlDbType.NVarChar : SqlDbType.VarChar, Math.Max(1, s.Value.Length));
                case UnaryExpression u: return TypWyliczanej(u.Expression, typKolumny);
                case BinaryExpression b:
                    {
                        TypSql t1 = TypWyliczanej(b.FirstExpression, typKolumny), t2 = TypWyliczanej(b.SecondExpression, typKolumny);
                        if (t1 == null || t2 == null) return t1 ?? t2;
                        if (t1.CzyTekst && t2.CzyTekst && b.BinaryExpressionType == BinaryExpressionType.Add)
                            return new TypSql(t1.Typ == SqlDbType.NVarChar || t2.Typ == SqlDbType.NVarChar ? SqlDbType.NVarChar : SqlDbType.VarChar,
                                t1.Rozmiar < 0 || t2.Rozmiar < 0 ? -1 : Math.Min(t1.Rozmiar + t2.Rozmiar, 8000));
                        if (t1.Typ == SqlDbType.Decimal || t2.Typ == SqlDbType.Decimal)
                            return TypDziesietny(JakoDziesietny(t1), JakoDziesietny(t2), b.BinaryExpressionType);
                        return TypSql.Wiekszy(t1, t2);
                    }
                // Any other expression, such as a function call, CAST or CASE, gives null here,
                // while SQL Server always gives a computed column a type.
                default: return null;
            }
        }

        static (int p, int s) JakoDziesietny(TypSql t)
        {
            switch (t.Typ)
            {
                case SqlDbType.Decimal: return (t.Precyzja == 0 ? 18 : t.Precyzja, t.Skala);
                case SqlDbType.TinyInt: return (3, 0);
                case SqlDbType.SmallInt: return (5, 0);
                case SqlDbType.Int: return (10, 0);
                case SqlDbType.BigInt: return (19, 0);
                case SqlDbType.Money: return (19, 4);
                case SqlDbType.SmallMoney: return (10, 4);
                // float, real and every other type count as decimal(38,10) here, whereas in SQL
                // Server decimal combined with float or real yields float.
                default: return (38, 10);
            }
        }

        static TypSql TypDziesietny((int p, int s) a, (int p, int s) b, BinaryExpressionType op)
        {
            int p, s;
            switch (op)
            {
                case BinaryExpressionType.Add: case BinaryExpressionType.Subtract:
                    s = Math.Max(a.s, b.s);
                    p = s + Math.Max(a.p - a.s, b.p - b.s) + 1;
                    break;
                case BinaryExpressionType.Multiply:
                    p = a.p + b.p + 1;
                    s = a.s + b.s;
                    break;
                case BinaryExpressionType.Divide:
                    s = Math.Max(6, a.s + b.p + 1);
                    p = a.p - a.s + b.s + s;
                    break;
                // % lands here with the larger integer-digit count, while SQL Server uses the
                // smaller one for a modulo's precision.
                default:
                    s = Math.Max(a.s, b.s);
                    p = Math.Max(a.p - a.s, b.p - b.s) + s;
                    break;
            }
            if (p > 38)
            {
                s = Math.Max(Math.Min(s, 6), s - (p - 38));
                p = 38;
            }
            return new TypSql(SqlDbType.Decimal, 0, (byte)p, (byte)s);
        }
    }
}
