// Stand-in for Microsoft SQL Server (part of the T-SQL executor): translation of T-SQL queries (SELECT,
// UNION, FROM with joins, derived tables, table variables, temp tables, inserted/deleted, table-valued
// functions, TOP, ORDER BY, GROUP BY, CTEs) into SQLite SQL text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    public sealed partial class Tlumacz
    {
        /// <summary>A query (SELECT, UNION…), with ORDER BY and TOP, and the CTEs before it.</summary>
        public ZapytanieSql Zapytanie(QueryExpression q, WithCtesAndXmlNamespaces cte = null)
        {
            string przed = cte != null ? Cte(cte) : "";
            ZapytanieSql z = ZapytanieBez(q);
            z.Sql = przed + z.Sql;
            return z;
        }

        string Cte(WithCtesAndXmlNamespaces w)
        {
            if (w.CommonTableExpressions.Count == 0) return "";
            List<string> czesci = new List<string>();
            foreach (CommonTableExpression c in w.CommonTableExpressions)
            {
                string nazwa = c.ExpressionName.Value;
                m_hCte.Add(nazwa);
                List<KolumnaZapytania> kolumny = null;
                if (c.Columns.Count > 0)
                {
                    kolumny = c.Columns.Select(k => new KolumnaZapytania { Nazwa = k.Value }).ToList();
                    m_dKolumnyCte[nazwa] = kolumny;
                }
                ZapytanieSql z = ZapytanieBez(c.QueryExpression);
                if (kolumny != null)
                    for (int i = 0; i < kolumny.Count && i < z.Kolumny.Count; i++) kolumny[i].Typ = z.Kolumny[i].Typ;
                else m_dKolumnyCte[nazwa] = z.Kolumny;
                czesci.Add(Cytuj(nazwa) + (c.Columns.Count > 0 ? "(" + string.Join(", ", c.Columns.Select(k => Cytuj(k.Value))) + ")" : "")
                    + " AS (" + z.Sql + ")");
            }
            return "WITH RECURSIVE " + string.Join(", ", czesci) + " ";
        }

        ZapytanieSql ZapytanieBez(QueryExpression q)
        {
            switch (q)
            {
                case QuerySpecification s: return Specyfikacja(s);
                case QueryParenthesisExpression p:
                    {
                        ZapytanieSql w = ZapytanieBez(p.QueryExpression);
                        if (p.OrderByClause != null || p.OffsetClause != null)
                            w.Sql = "SELECT * FROM (" + w.Sql + ")" + PorzadekZlozony(p.OrderByClause, w) + Przesuniecie(p.OffsetClause);
                        return w;
                    }
                case BinaryQueryExpression b:
                    {
                        ZapytanieSql a = ZapytanieBez(b.FirstQueryExpression);
                        ZapytanieSql c = ZapytanieBez(b.SecondQueryExpression);
                        string op;
                        switch (b.BinaryQueryExpressionType)
                        {
                            case BinaryQueryExpressionType.Union: op = b.All ? " UNION ALL " : " UNION "; break;
                            case BinaryQueryExpressionType.Except: op = " EXCEPT "; break;
                            default: op = " INTERSECT "; break;
                        }
                        ZapytanieSql w = new ZapytanieSql { Kolumny = a.Kolumny };
                        for (int i = 0; i < w.Kolumny.Count && i < c.Kolumny.Count; i++)
                            if (!w.Kolumny[i].CzyGwiazdka && !c.Kolumny[i].CzyGwiazdka)
                                w.Kolumny[i] = new KolumnaZapytania { Nazwa = w.Kolumny[i].Nazwa, Typ = TypSql.Wiekszy(w.Kolumny[i].Typ, c.Kolumny[i].Typ) };
                        w.Sql = CzescZlozonego(a.Sql) + op + CzescZlozonego(c.Sql) + PorzadekZlozony(b.OrderByClause, w) + Przesuniecie(b.OffsetClause);
                        return w;
                    }
                default: throw Nieobslugiwane(q, "query");
            }
        }

        /// <summary>SQLite takes no ORDER BY/LIMIT inside a part of a compound SELECT: such a part becomes a subquery.</summary>
        static string CzescZlozonego(string sql)
        {
            string u = sql.ToUpperInvariant();
            if (u.Contains(" ORDER BY ") || u.Contains(" LIMIT ") || u.StartsWith("WITH ")) return "SELECT * FROM (" + sql + ")";
            return sql;
        }

        /// <summary>ORDER BY of a compound query: by result column name or position.</summary>
        string PorzadekZlozony(OrderByClause o, ZapytanieSql z)
        {
            if (o == null) return "";
            List<string> czesci = new List<string>();
            foreach (ExpressionWithSortOrder e in o.OrderByElements)
            {
                string w;
                if (e.Expression is ColumnReferenceExpression c)
                {
                    string nazwa = c.MultiPartIdentifier.Identifiers.Last().Value;
                    int i = z.Kolumny.FindIndex(k => string.Equals(k.Nazwa, nazwa, StringComparison.OrdinalIgnoreCase));
                    w = i >= 0 ? (i + 1).ToString(Inv) : Cytuj(nazwa);
                }
                else if (e.Expression is IntegerLiteral il) w = il.Value;
                else throw Nieobslugiwane(e, "ORDER BY of a UNION");
                czesci.Add(w + (e.SortOrder == SortOrder.Descending ? " DESC" : ""));
            }
            return " ORDER BY " + string.Join(", ", czesci);
        }

        string Przesuniecie(OffsetClause o)
        {
            if (o == null) return "";
            return " LIMIT " + (o.FetchExpression != null ? Wyrazenie(o.FetchExpression) : "-1") + " OFFSET " + Wyrazenie(o.OffsetExpression);
        }

        string Porzadek(OrderByClause o, ZapytanieSql z)
        {
            List<string> czesci = new List<string>();
            foreach (ExpressionWithSortOrder e in o.OrderByElements)
            {
                string w;
                if (e.Expression is IntegerLiteral il) w = il.Value;
                else
                {
                    w = Wyrazenie(e.Expression, out TypSql t);
                    if (t != null && t.CzyTekst && !(e.Expression is ColumnReferenceExpression)) w += " COLLATE NOCASE";
                }
                czesci.Add(w + (e.SortOrder == SortOrder.Descending ? " DESC" : ""));
            }
            return "ORDER BY " + string.Join(", ", czesci);
        }

        ZapytanieSql Specyfikacja(QuerySpecification s)
        {
            ZapytanieSql z = new ZapytanieSql();
            Zakres zakres = new Zakres { Zewnetrzny = m_zakres };
            m_zakres = zakres;
            try
            {
                string from = s.FromClause != null ? " FROM " + string.Join(", ", s.FromClause.TableReferences.Select(t => Tabela(t))) : "";
                List<string> elementy = new List<string>();
                foreach (SelectElement el in s.SelectElements)
                {
                    switch (el)
                    {
                        case SelectStarExpression st:
                            {
                                KolumnaZapytania k = new KolumnaZapytania { CzyGwiazdka = true };
                                if (st.Qualifier != null)
                                {
                                    string alias = st.Qualifier.Identifiers.Last().Value;
                                    ZrodloTabeli zr = zakres.Zrodla.FirstOrDefault(x => string.Equals(x.Alias, alias, StringComparison.OrdinalIgnoreCase));
                                    k.Gwiazdka = zr?.Kolumny;
                                    elementy.Add(Cytuj(zr?.Alias ?? alias) + ".*");
                                }
                                else
                                {
                                    if (zakres.Zrodla.All(x => x.Kolumny != null))
                                        k.Gwiazdka = zakres.Zrodla.SelectMany(x => x.Kolumny).ToList();
                                    elementy.Add("*");
                                }
                                z.Kolumny.Add(k);
                                break;
                            }
                        case SelectScalarExpression sc:
                            {
                                string w = Wyrazenie(sc.Expression, out TypSql typ);
                                string nazwa = sc.ColumnName != null ? (sc.ColumnName.Value ?? sc.ColumnName.Identifier?.Value ?? "")
                                    : sc.Expression is ColumnReferenceExpression c && c.ColumnType == ColumnType.Regular ? c.MultiPartIdentifier.Identifiers.Last().Value : "";
                                z.Kolumny.Add(new KolumnaZapytania { Nazwa = nazwa, Typ = typ });
                                elementy.Add(nazwa.Length > 0 ? w + " AS " + Cytuj(nazwa) : w);
                                break;
                            }
                        case SelectSetVariable sv:
                            {
                                string w = Wyrazenie(sv.Expression, out TypSql typ);
                                z.Kolumny.Add(new KolumnaZapytania { Nazwa = sv.Variable.Name, Typ = typ });
                                elementy.Add(w);
                                break;
                            }
                        default: throw Nieobslugiwane(el, "select element");
                    }
                }
                StringBuilder sb = new StringBuilder("SELECT ");
                if (s.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
                sb.Append(string.Join(", ", elementy)).Append(from);
                if (s.WhereClause != null)
                {
                    if (s.WhereClause.Cursor != null) throw Nieobslugiwane(s.WhereClause, "WHERE CURRENT OF");
                    sb.Append(" WHERE ").Append(Warunek(s.WhereClause.SearchCondition));
                }
                if (s.GroupByClause != null)
                {
                    // GROUP BY options such as ROLLUP or CUBE throw here, as do GROUPING SETS and
                    // the other non-expression groupings in the loop below; SQL Server accepts all
                    // of them.
                    if (s.GroupByClause.GroupByOption != GroupByOption.None) throw Nieobslugiwane(s.GroupByClause, "GROUP BY option");
                    List<string> grupy = new List<string>();
                    foreach (GroupingSpecification g in s.GroupByClause.GroupingSpecifications)
                    {
                        if (g is ExpressionGroupingSpecification eg) grupy.Add(Wyrazenie(eg.Expression));
                        else throw Nieobslugiwane(g, "GROUP BY");
                    }
                    sb.Append(" GROUP BY ").Append(string.Join(", ", grupy));
                }
                if (s.HavingClause != null) sb.Append(" HAVING ").Append(Warunek(s.HavingClause.SearchCondition));
                if (s.OrderByClause != null)
                {
                    m_hAliasyWyniku = new HashSet<string>(z.Kolumny.Where(k => !k.CzyGwiazdka && k.Nazwa.Length > 0).Select(k => k.Nazwa), StringComparer.OrdinalIgnoreCase);
                    try { sb.Append(" ").Append(Porzadek(s.OrderByClause, z)); }
                    finally { m_hAliasyWyniku = null; }
                }
                if (s.TopRowFilter != null)
                {
                    // TOP ... WITH TIES throws here, though SQL Server supports it together with
                    // ORDER BY.
                    if (s.TopRowFilter.WithTies) throw Nieobslugiwane(s.TopRowFilter, "TOP WITH TIES");
                    if (s.TopRowFilter.Percent)
                    {
                        // Only TOP 100 PERCENT passes, and it adds no LIMIT, so all rows come back
                        // as in SQL Server; any other percentage throws, where SQL Server returns
                        // that share of the rows.
                        if (!(Bez(s.TopRowFilter.Expression) is Literal l && (l.Value == "100" || l.Value == "100.0")))
                            throw Nieobslugiwane(s.TopRowFilter, "TOP PERCENT");
                    }
                    else sb.Append(" LIMIT ").Append(Wyrazenie(s.TopRowFilter.Expression));
                }
                if (s.OffsetClause != null)
                {
                    if (s.TopRowFilter != null) throw Nieobslugiwane(s, "TOP with OFFSET");
                    sb.Append(Przesuniecie(s.OffsetClause));
                }
                // FOR XML, FOR JSON and FOR BROWSE throw here instead of shaping the result as SQL
                // Server does.
                if (s.ForClause != null) throw Nieobslugiwane(s.ForClause, "FOR clause");
                z.Sql = sb.ToString();
                return z;
            }
            finally
            {
                m_zakres = zakres.Zewnetrzny;
            }
        }

        static ScalarExpression Bez(ScalarExpression e)
        {
            while (e is ParenthesisExpression p) e = p.Expression;
            return e;
        }

        #region FROM

        /// <summary>A new scope for a DML statement's sources (closed by ZamknijZakres).</summary>
        public void OtworzZakres() { m_zakres = new Zakres { Zewnetrzny = m_zakres }; }

        /// <summary>A table under its alias in the current scope (the target of UPDATE/DELETE).</summary>
        public void DodajTabele(string alias, List<KolumnaZapytania> kolumny) { Dodaj(alias, kolumny); }

        /// <summary>The sources of a FROM clause, added to the current scope; their SQL.</summary>
        public string DodajZrodla(FromClause from)
        {
            return string.Join(", ", from.TableReferences.Select(t => Tabela(t)));
        }

        public void ZamknijZakres() { m_zakres = m_zakres?.Zewnetrzny; }

        /// <summary>The exposed names of the current scope's sources.</summary>
        public IEnumerable<string> AliasyZakresu() { return m_zakres?.Zrodla.Select(z => z.Alias) ?? Enumerable.Empty<string>(); }

        public List<KolumnaZapytania> KolumnyAliasu(string alias)
        {
            return m_zakres?.Zrodla.FirstOrDefault(z => string.Equals(z.Alias, alias, StringComparison.OrdinalIgnoreCase))?.Kolumny;
        }

        void Dodaj(string alias, List<KolumnaZapytania> kolumny)
        {
            m_zakres.Zrodla.Add(new ZrodloTabeli { Alias = alias, Kolumny = kolumny });
        }

        string Tabela(TableReference t)
        {
            switch (t)
            {
                case NamedTableReference n: return TabelaNazwana(n);
                case QualifiedJoin j:
                    {
                        string a = Tabela(j.FirstTableReference);
                        string b = Tabela(j.SecondTableReference);
                        string rodzaj;
                        switch (j.QualifiedJoinType)
                        {
                            case QualifiedJoinType.LeftOuter: rodzaj = " LEFT JOIN "; break;
                            case QualifiedJoinType.RightOuter: rodzaj = " RIGHT JOIN "; break;
                            case QualifiedJoinType.FullOuter: rodzaj = " FULL JOIN "; break;
                            default: rodzaj = " JOIN "; break;
                        }
                        return a + rodzaj + b + " ON " + Warunek(j.SearchCondition);
                    }
                case UnqualifiedJoin u:
                    {
                        // CROSS APPLY and OUTER APPLY throw here; SQL Server supports both.
                        if (u.UnqualifiedJoinType != UnqualifiedJoinType.CrossJoin) throw Nieobslugiwane(u, "APPLY");
                        return Tabela(u.FirstTableReference) + " CROSS JOIN " + Tabela(u.SecondTableReference);
                    }
                case JoinParenthesisTableReference p: return "(" + Tabela(p.Join) + ")";
                case QueryDerivedTable d:
                    {
                        // A column list after the alias, as in (SELECT 1, 2) AS t(a, b), throws
                        // here, though SQL Server accepts it and renames the columns.
                        if (d.Columns.Count > 0) throw Nieobslugiwane(d, "derived table column list");
                        Zakres zewn = m_zakres;
                        m_zakres = m_zakres.Zewnetrzny;
                        ZapytanieSql z;
                        try { z = ZapytanieBez(d.QueryExpression); }
                        finally { m_zakres = zewn; }
                        string alias = d.Alias.Value;
                        Dodaj(alias, Rozwin(z.Kolumny));
                        return "(" + z.Sql + ") AS " + Cytuj(alias);
                    }
                case InlineDerivedTable v:
                    {
                        string alias = v.Alias.Value;
                        List<KolumnaZapytania> kol = v.Columns.Select(c => new KolumnaZapytania { Nazwa = c.Value }).ToList();
                        List<string> wiersze = new List<string>();
                        foreach (RowValue r in v.RowValues)
                        {
                            List<string> w = new List<string>();
                            for (int i = 0; i < r.ColumnValues.Count; i++)
                            {
                                string e = Wyrazenie(r.ColumnValues[i], out TypSql typ);
                                // A column keeps the type of the first row whose value has one, so
                                // in VALUES (1), (2.5) the first row decides; SQL Server applies
                                // data type precedence over all rows.
                                if (i < kol.Count) { kol[i].Typ = kol[i].Typ ?? typ; e += " AS " + Cytuj(kol[i].Nazwa); }
                                w.Add(e);
                            }
                            wiersze.Add("SELECT " + string.Join(", ", w));
                        }
                        Dodaj(alias, kol);
                        return "(" + string.Join(" UNION ALL ", wiersze) + ") AS " + Cytuj(alias);
                    }
                case VariableTableReference vt:
                    {
                        Zmienna z = m_ramka?.Znajdz(vt.Variable.Name);
                        if (z == null || z.Tabela == null) throw new BladSql(1087, "Must declare the table variable \"" + vt.Variable.Name + "\".", 15);
                        string alias = vt.Alias?.Value ?? vt.Variable.Name;
                        Dodaj(alias, KolumnyTabeli("temp", z.Tabela));
                        return "temp." + Cytuj(z.Tabela) + " AS " + Cytuj(alias);
                    }
                case SchemaObjectFunctionTableReference f: return FunkcjaTabelaryczna(f.SchemaObject, f.Parameters, f.Alias, f);
                case BuiltInFunctionTableReference bf: return FunkcjaSystemowa(bf.Name.Value, bf.Parameters, bf.Alias, bf);
                case GlobalFunctionTableReference gf: return FunkcjaSystemowa(gf.Name.Value, gf.Parameters, gf.Alias, gf);
                default: throw Nieobslugiwane(t, "table source");
            }
        }

        static List<KolumnaZapytania> Rozwin(List<KolumnaZapytania> kolumny)
        {
            List<KolumnaZapytania> w = new List<KolumnaZapytania>();
            foreach (KolumnaZapytania k in kolumny)
            {
                if (!k.CzyGwiazdka) w.Add(k);
                else if (k.Gwiazdka != null) w.AddRange(k.Gwiazdka);
                else return null;
            }
            return w;
        }

        List<KolumnaZapytania> KolumnyTabeli(string schemat, string tabela)
        {
            List<KolumnaTabeli> k = m_sesja.KolumnyTabeli(schemat, tabela);
            return k?.Select(x => new KolumnaZapytania { Nazwa = x.Nazwa, Typ = x.Typ }).ToList();
        }

        /// <summary>The SQLite name of a table named in T-SQL: (schema or null, table); temp tables,
        /// inserted/deleted and CTE names are resolved here, the rest by the catalog.</summary>
        public (string schemat, string tabela) NazwaTabeli(SchemaObjectName nazwa)
        {
            string baza = nazwa.BaseIdentifier.Value;
            if (baza.StartsWith("#")) return ("temp", m_sesja.NazwaTymczasowej(baza));
            if (nazwa.SchemaIdentifier == null && m_ramka?.Wyzwalacz != null)
            {
                if (baza.Equals("inserted", StringComparison.OrdinalIgnoreCase)) return ("temp", m_ramka.Wyzwalacz.Inserted);
                if (baza.Equals("deleted", StringComparison.OrdinalIgnoreCase)) return ("temp", m_ramka.Wyzwalacz.Deleted);
            }
            string s = Katalog.NazwaSqlite(nazwa, m_sesja);
            int kropka = s.IndexOf('.');
            if (kropka > 0) return (s.Substring(0, kropka), s.Substring(kropka + 1));
            return (null, s);
        }

        public static string NazwaSql((string schemat, string tabela) n)
        {
            return (n.schemat != null ? n.schemat + "." : "") + Cytuj(n.tabela);
        }

        string TabelaNazwana(NamedTableReference n)
        {
            string baza = n.SchemaObject.BaseIdentifier.Value;
            string alias = n.Alias?.Value ?? baza;
            if (n.SchemaObject.SchemaIdentifier == null && m_hCte.Contains(baza))
            {
                m_dKolumnyCte.TryGetValue(baza, out List<KolumnaZapytania> kc);
                Dodaj(alias, kc);
                return Cytuj(baza) + (n.Alias != null ? " AS " + Cytuj(alias) : "");
            }
            var nazwa = NazwaTabeli(n.SchemaObject);
            List<KolumnaZapytania> kolumny = KolumnyTabeli(nazwa.schemat, nazwa.tabela);
            if (kolumny == null)
                throw new BladSql(208, "Invalid object name '" + NazwaTekst(n.SchemaObject) + "'.") { Linia = n.StartLine };
            Dodaj(alias, kolumny);
            return NazwaSql(nazwa) + " AS " + Cytuj(alias);
        }

        public static string NazwaTekst(SchemaObjectName n)
        {
            return string.Join(".", n.Identifiers.Select(i => i.Value));
        }

        string FunkcjaTabelaryczna(SchemaObjectName nazwa, IList<ScalarExpression> argumenty, Identifier alias, TSqlFragment f)
        {
            string n = nazwa.BaseIdentifier.Value;
            if (nazwa.SchemaIdentifier != null && nazwa.SchemaIdentifier.Value.Equals("sys", StringComparison.OrdinalIgnoreCase))
                return FunkcjaSystemowa(n, argumenty, alias, f);
            ModulSql m = m_bDlaKatalogu ? null : Katalog.Modul(m_sesja, n);
            if (m == null) return FunkcjaSystemowa(n, argumenty, alias, f);
            string a = alias?.Value ?? n;
            FunctionStatementBody cialo = m_sesja.Modul(m) as FunctionStatementBody;
            if (cialo == null) throw new BladSql(208, "Invalid object name '" + NazwaTekst(nazwa) + "'.");
            if (cialo.ReturnType is SelectFunctionReturnType sel)
            {
                // Inline function: its SELECT with the parameters replaced by the arguments' SQL.
                Dictionary<string, (string, TypSql)> podst = new Dictionary<string, (string, TypSql)>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < cialo.Parameters.Count; i++)
                {
                    ProcedureParameter p = cialo.Parameters[i];
                    TypSql tp = TypSql.Z(p.DataType);
                    string sql;
                    if (i < argumenty.Count && !(argumenty[i] is DefaultLiteral)) sql = "(" + Wyrazenie(argumenty[i]) + ")";
                    else if (p.Value != null) sql = "(" + Wyrazenie(p.Value) + ")";
                    else throw new BladSql(313, "An insufficient number of arguments were supplied for the procedure or function " + n + ".");
                    podst[p.VariableName.Value] = (sql, tp);
                }
                var stare = m_dPodstawienia;
                Zakres zakres = m_zakres;
                m_dPodstawienia = podst;
                m_zakres = null;
                ZapytanieSql z;
                try { z = Zapytanie(sel.SelectStatement.QueryExpression, sel.SelectStatement.WithCtesAndXmlNamespaces); }
                finally { m_dPodstawienia = stare; m_zakres = zakres; }
                Dodaj(a, Rozwin(z.Kolumny));
                return "(" + z.Sql + ") AS " + Cytuj(a);
            }
            // Multi-statement function: run it now, its table variable becomes a temp table.
            List<object> wartosci = argumenty.Select(x => x is DefaultLiteral ? (object)DomyslnyArgument.Wartosc : m_sesja.Wartosc(x, m_ramka)).ToList();
            string tabela = m_sesja.FunkcjaTabelowa(m, cialo, wartosci);
            Dodaj(a, KolumnyTabeli("temp", tabela));
            return "temp." + Cytuj(tabela) + " AS " + Cytuj(a);
        }

        string FunkcjaSystemowa(string nazwa, IList<ScalarExpression> argumenty, Identifier alias, TSqlFragment f)
        {
            // Every table-valued function, user or system, throws when translating for a view,
            // since user functions also land here when the module lookup is skipped; SQL Server
            // views may select from such functions.
            if (m_bDlaKatalogu) throw Nieobslugiwane(f, "function in a view");
            List<object> wartosci = argumenty.Select(x => x is DefaultLiteral ? null : m_sesja.Wartosc(x, m_ramka)).ToList();
            string tabela = Katalog.FunkcjaTabelaryczna(nazwa, wartosci, m_sesja);
            if (tabela == null) throw new BladSql(208, "Invalid object name '" + nazwa + "'.");
            string a = alias?.Value ?? nazwa;
            int kropka = tabela.IndexOf('.');
            (string, string) n = kropka > 0 ? (tabela.Substring(0, kropka), tabela.Substring(kropka + 1)) : ("temp", tabela);
            Dodaj(a, KolumnyTabeli(n.Item1, n.Item2));
            return NazwaSql(n) + " AS " + Cytuj(a);
        }

        #endregion
    }

    /// <summary>DEFAULT given for a function or procedure argument.</summary>
    public sealed class DomyslnyArgument
    {
        public static readonly DomyslnyArgument Wartosc = new DomyslnyArgument();
    }
}
