// Stand-in for Microsoft SQL Server (part of the T-SQL executor): INSERT, UPDATE, DELETE and TRUNCATE
// with the tables' triggers: INSTEAD OF triggers run in place of the statement and AFTER triggers after
// it, each with inserted/deleted as temp tables; identity values for SCOPE_IDENTITY()/@@IDENTITY, an explicit one
// only under SET IDENTITY_INSERT … ON.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    public sealed partial class Sesja
    {
        /// <summary>Triggers running now: a trigger does not fire itself again.</summary>
        readonly List<string> m_lAktywneWyzwalacze = new List<string>();

        /// <summary>The table a DML statement changes.</summary>
        sealed class CelDml
        {
            public string Schemat;
            public string Tabela;
            public string Alias;
            public List<KolumnaTabeli> Kolumny;
            /// <summary>A database table or view (it may have triggers and an identity), not a temp table.</summary>
            public bool Bazowa;
            public string Sql => Tlumacz.NazwaSql((Schemat, Tabela));
        }

        CelDml Cel(TableReference t, Tlumacz tl, Ramka r)
        {
            CelDml c = new CelDml();
            switch (t)
            {
                case NamedTableReference n:
                    {
                        (c.Schemat, c.Tabela) = tl.NazwaTabeli(n.SchemaObject);
                        c.Alias = n.Alias?.Value ?? n.SchemaObject.BaseIdentifier.Value;
                        c.Bazowa = c.Schemat != "temp";
                        c.Kolumny = KolumnyTabeli(c.Schemat, c.Tabela);
                        if (c.Kolumny == null) throw new BladSql(208, "Invalid object name '" + Tlumacz.NazwaTekst(n.SchemaObject) + "'.");
                        return c;
                    }
                case VariableTableReference v:
                    {
                        Zmienna z = r.Znajdz(v.Variable.Name);
                        if (z == null || z.Tabela == null) throw new BladSql(1087, "Must declare the table variable \"" + v.Variable.Name + "\".", 15);
                        c.Schemat = "temp";
                        c.Tabela = z.Tabela;
                        c.Alias = v.Alias?.Value ?? v.Variable.Name;
                        c.Kolumny = KolumnyTabeli("temp", z.Tabela);
                        return c;
                    }
                default: throw Tlumacz.Nieobslugiwane(t, "DML target");
            }
        }

        static List<KolumnaZapytania> Opis(List<KolumnaTabeli> k)
        {
            return k.Select(x => new KolumnaZapytania { Nazwa = x.Nazwa, Typ = x.Typ }).ToList();
        }

        KolumnaTabeli Kolumna(CelDml c, string nazwa)
        {
            KolumnaTabeli k = c.Kolumny.FirstOrDefault(x => string.Equals(x.Nazwa, nazwa, StringComparison.OrdinalIgnoreCase));
            if (k == null) throw new BladSql(207, "Invalid column name '" + nazwa + "'.");
            return k;
        }

        /// <summary>A value going into a column takes the column's stored form (dates, bits, decimals).</summary>
        static string DoKolumny(string sql, TypSql zrodlo, KolumnaTabeli k)
        {
            TypSql t = k.Typ;
            if (t == null || sql == "NULL") return sql;
            // CHAR and NCHAR values are stored here with their trailing spaces trimmed. SQL Server
            // stores them padded to the column's length.
            if (t.CzyData) return zrodlo != null && zrodlo.CzyData && zrodlo.Typ == t.Typ ? sql : (t.Typ == SqlDbType.DateTime && (zrodlo == null || !zrodlo.CzyData) ? "ts_dt(" + sql + ")" : "ts_konw(" + Tlumacz.Literal(t.Tekst) + ", " + sql + ", NULL, NULL)");
            if (t.Typ == SqlDbType.Char || t.Typ == SqlDbType.NChar) return "rtrim(" + sql + ")";
            if (t.Typ == SqlDbType.Bit) return zrodlo != null && zrodlo.Typ == SqlDbType.Bit ? sql : "ts_bit(" + sql + ")";
            if (t.Typ == SqlDbType.UniqueIdentifier) return zrodlo != null && zrodlo.Typ == SqlDbType.UniqueIdentifier ? sql : "ts_konw('uniqueidentifier', " + sql + ", NULL, NULL)";
            if (t.CzyDziesietna && zrodlo != null && !(zrodlo.CzyCalkowita || (zrodlo.CzyDziesietna && zrodlo.Skala <= t.Skala)))
                return "ts_konw(" + Tlumacz.Literal(t.Tekst) + ", " + sql + ", NULL, " + Tlumacz.Literal(zrodlo.Tekst) + ")";
            if (t.CzyCalkowita && zrodlo != null && !zrodlo.CzyCalkowita && !zrodlo.CzyTekst) return "ts_konw(" + Tlumacz.Literal(t.Tekst) + ", " + sql + ", NULL, NULL)";
            // VARCHAR, NVARCHAR and VARBINARY values pass through here without a length check. SQL
            // Server raises a truncation error for a value longer than the column.
            return sql;
        }

        IList<ModulSql> Wyzwalacze(CelDml c, string zdarzenie)
        {
            if (!c.Bazowa) return new List<ModulSql>();
            // Any trigger that is already running is left out. That also blocks indirect recursion
            // (a trigger changes another table whose trigger changes this one). With nested
            // triggers on, SQL Server fires the trigger again in that case and blocks only direct
            // recursion while RECURSIVE_TRIGGERS is OFF.
            return Katalog.Triggery(this, c.Tabela).Where(m => m.Zdarzenia.Any(z => z.Equals(zdarzenie, StringComparison.OrdinalIgnoreCase))
                && !m_lAktywneWyzwalacze.Contains(m.Nazwa, StringComparer.OrdinalIgnoreCase)).ToList();
        }

        #region INSERT

        void Wstaw(InsertStatement ins, Ramka r)
        {
            InsertSpecification spec = ins.InsertSpecification;
            // OUTPUT and INSERT TOP raise an unsupported error here; SQL Server runs both.
            if (spec.OutputClause != null || spec.OutputIntoClause != null) throw Tlumacz.Nieobslugiwane(spec.OutputClause ?? (TSqlFragment)spec.OutputIntoClause, "OUTPUT");
            if (spec.TopRowFilter != null) throw Tlumacz.Nieobslugiwane(spec.TopRowFilter, "INSERT TOP");
            Tlumacz t = new Tlumacz(this, r);
            CelDml c = Cel(spec.Target, t, r);
            // In this stub, temp tables and table variables have no identity column. Inserts into
            // them set neither SCOPE_IDENTITY() nor @@IDENTITY, and explicit values need no
            // IDENTITY_INSERT, unlike SQL Server.
            string identity = c.Bazowa ? Katalog.KolumnaIdentity(this, c.Tabela) : null;
            List<KolumnaTabeli> kolumny = spec.Columns.Count > 0
                ? spec.Columns.Select(k => Kolumna(c, k.MultiPartIdentifier.Identifiers.Last().Value)).ToList()
                : c.Kolumny.Where(k => !k.Wyliczana && (k.Typ == null || k.Typ.Typ != SqlDbType.Timestamp)
                    && !string.Equals(k.Nazwa, identity, StringComparison.OrdinalIgnoreCase)
                    && !(c.Schemat == "temp" && k.Klucz && k.TypTekst.Equals("INTEGER", StringComparison.OrdinalIgnoreCase))).ToList();
            bool jawna = identity != null && kolumny.Any(k => string.Equals(k.Nazwa, identity, StringComparison.OrdinalIgnoreCase));
            bool wlaczone = identity != null && string.Equals(r.IdentityInsert, (c.Schemat ?? Baza) + ".dbo." + c.Tabela, StringComparison.OrdinalIgnoreCase);
            if (jawna && !wlaczone) throw new BladSql(544, "Cannot insert explicit value for identity column in table '" + c.Tabela + "' when IDENTITY_INSERT is set to OFF.");
            // With IDENTITY_INSERT on and no column list, the row gets a generated identity here.
            // SQL Server rejects such an INSERT with error 8101, because it needs a column list.
            if (wlaczone && !jawna && spec.Columns.Count > 0)
                throw new BladSql(545, "Explicit value must be specified for identity column in table '" + c.Tabela + "' either when IDENTITY_INSERT is set to ON or when a replication user is inserting into a NOT FOR REPLICATION identity column.");
            string lista = "(" + string.Join(", ", kolumny.Select(k => Tlumacz.Cytuj(k.Nazwa))) + ")";
            string zrodlo = ZrodloWstawiania(spec.InsertSource, ins.WithCtesAndXmlNamespaces, kolumny, t, r, out bool domyslne);
            if (domyslne) lista = "";

            IList<ModulSql> wyzwalacze = Wyzwalacze(c, "INSERT");
            ModulSql zamiast = wyzwalacze.FirstOrDefault(m => m.ZamiastTego);
            List<ModulSql> po = wyzwalacze.Where(m => !m.ZamiastTego).ToList();
            long n = 0;
            PunktInstrukcji(() =>
            {
                if (zamiast != null)
                {
                    string tIns = TabelaJak(c.Schemat, c.Tabela, c.Kolumny, "ins", r);
                    string tDel = TabelaJak(c.Schemat, c.Tabela, c.Kolumny, "del", r);
                    n = Wykonaj("INSERT INTO temp." + Tlumacz.Cytuj(tIns) + " " + (domyslne ? "DEFAULT VALUES" : lista + " " + zrodlo), t.Parametry);
                    UruchomWyzwalacz(zamiast, tIns, tDel, null, r);
                    return;
                }
                List<object[]> id = Czytaj("INSERT INTO " + c.Sql + " " + (domyslne ? "DEFAULT VALUES" : lista + " " + zrodlo) + " RETURNING rowid", t.Parametry);
                n = id.Count;
                if (identity != null && n > 0)
                {
                    object w = Skalar("SELECT " + Tlumacz.Cytuj(identity) + " FROM " + c.Sql + " WHERE rowid = " + Convert.ToInt64(id[id.Count - 1][0]), null);
                    r.ScopeIdentity = w == null ? null : (object)Convert.ToDecimal(w);
                    Identity = r.ScopeIdentity;
                }
                if (po.Count > 0)
                {
                    string rowidy = "[" + string.Join(",", id.Select(w => Convert.ToInt64(w[0]))) + "]";
                    string tIns = TabelaJak(c.Schemat, c.Tabela, c.Kolumny, "ins", r);
                    string tDel = TabelaJak(c.Schemat, c.Tabela, c.Kolumny, "del", r);
                    Wykonaj("INSERT INTO temp." + Tlumacz.Cytuj(tIns) + " SELECT " + ListaKolumn(c.Kolumny, null) + " FROM " + c.Sql
                        + " WHERE rowid IN (SELECT value FROM json_each(@ids))", new Dictionary<string, object> { { "@ids", rowidy } });
                    foreach (ModulSql m in po) UruchomWyzwalacz(m, tIns, tDel, null, r);
                }
            });
            Rowcount = n;
            if (!r.NoCount) r.Odbiorca.Gotowe(n);
        }

        /// <summary>SET IDENTITY_INSERT: explicit identity values may go into one table of the session at a time.</summary>
        void UstawIdentityInsert(SetIdentityInsertStatement s, Ramka r)
        {
            (string schemat, string tabela) = new Tlumacz(this, r).NazwaTabeli(s.Table);
            string nazwa = (schemat ?? Baza) + ".dbo." + tabela;
            if (KolumnyTabeli(schemat, tabela) == null)
                throw new BladSql(1088, "Cannot find the object \"" + s.Table.BaseIdentifier.Value + "\" because it does not exist or you do not have permissions.");
            if (Katalog.KolumnaIdentity(this, tabela) == null) throw new BladSql(8106, "Table '" + tabela + "' does not have the identity property. Cannot perform SET operation.");
            if (s.IsOn && r.IdentityInsert != null && !string.Equals(r.IdentityInsert, nazwa, StringComparison.OrdinalIgnoreCase))
                throw new BladSql(8107, "IDENTITY_INSERT is already ON for table '" + r.IdentityInsert + "'. Cannot perform SET operation for table '" + tabela + "'.");
            if (s.IsOn) r.IdentityInsert = nazwa;
            else if (string.Equals(r.IdentityInsert, nazwa, StringComparison.OrdinalIgnoreCase)) r.IdentityInsert = null;
        }

        static string ListaKolumn(List<KolumnaTabeli> kolumny, string alias)
        {
            return string.Join(", ", kolumny.Select(k => (alias != null ? Tlumacz.Cytuj(alias) + "." : "") + Tlumacz.Cytuj(k.Nazwa)));
        }

        /// <summary>The SQL of INSERT's source (VALUES, SELECT, EXEC) with values in the columns' stored forms.</summary>
        string ZrodloWstawiania(InsertSource zrodlo, WithCtesAndXmlNamespaces cte, List<KolumnaTabeli> kolumny, Tlumacz t, Ramka r, out bool domyslne)
        {
            domyslne = false;
            switch (zrodlo)
            {
                case ValuesInsertSource v:
                    {
                        if (v.IsDefaultValues) { domyslne = true; return ""; }
                        List<string> wiersze = new List<string>();
                        foreach (RowValue w in v.RowValues)
                        {
                            if (w.ColumnValues.Count != kolumny.Count)
                                throw new BladSql(w.ColumnValues.Count > kolumny.Count ? 110 : 109, "There are " + (w.ColumnValues.Count > kolumny.Count ? "fewer" : "more")
                                    + " columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.", 15);
                            List<string> wartosci = new List<string>();
                            for (int i = 0; i < kolumny.Count; i++)
                            {
                                if (w.ColumnValues[i] is DefaultLiteral) { wartosci.Add(kolumny[i].Domyslna ?? "NULL"); continue; }
                                string e = t.Wyrazenie(w.ColumnValues[i], out TypSql typ);
                                wartosci.Add(DoKolumny(e, typ, kolumny[i]));
                            }
                            wiersze.Add("(" + string.Join(", ", wartosci) + ")");
                        }
                        return "VALUES " + string.Join(", ", wiersze);
                    }
                case SelectInsertSource s:
                    {
                        ZapytanieSql z = t.Zapytanie(s.Select, cte);
                        List<KolumnaZapytania> opis = new List<KolumnaZapytania>();
                        foreach (KolumnaZapytania k in z.Kolumny)
                        {
                            if (!k.CzyGwiazdka) opis.Add(k);
                            else if (k.Gwiazdka != null) opis.AddRange(k.Gwiazdka);
                            else { opis = null; break; }
                        }
                        if (opis != null && opis.Count != kolumny.Count)
                            throw new BladSql(120, "The select list for the INSERT statement contains " + (opis.Count < kolumny.Count ? "fewer" : "more")
                                + " items than the insert list. The number of SELECT values must match the number of INSERT columns.", 15);
                        if (opis == null) return z.Sql;
                        List<string> konw = new List<string>();
                        bool potrzeba = false;
                        for (int i = 0; i < kolumny.Count; i++)
                        {
                            string e = DoKolumny("ts_c" + i, opis[i].Typ, kolumny[i]);
                            if (e != "ts_c" + i) potrzeba = true;
                            konw.Add(e);
                        }
                        if (!potrzeba) return z.Sql;
                        return "WITH ts_zrodlo(" + string.Join(", ", Enumerable.Range(0, kolumny.Count).Select(i => "ts_c" + i)) + ") AS ("
                            + z.Sql + ") SELECT " + string.Join(", ", konw) + " FROM ts_zrodlo";
                    }
                case ExecuteInsertSource e:
                    {
                        List<ZbiorWynikow> zbiory = WykonajPrzechwytujac(e.Execute, r);
                        List<string> wiersze = new List<string>();
                        foreach (ZbiorWynikow zb in zbiory)
                            foreach (object[] w in zb.Wiersze)
                            {
                                if (w.Length != kolumny.Count)
                                    throw new BladSql(213, "Column name or number of supplied values does not match table definition.");
                                wiersze.Add("(" + string.Join(", ", w.Select((x, i) => t.Parametr(Wartosci.NaTyp(x, kolumny[i].Typ)))) + ")");
                            }
                        if (wiersze.Count == 0) return "SELECT " + string.Join(", ", kolumny.Select(k => "NULL")) + " WHERE 0";
                        return "VALUES " + string.Join(", ", wiersze);
                    }
                default: throw Tlumacz.Nieobslugiwane(zrodlo, "INSERT source");
            }
        }

        #endregion

        #region UPDATE

        /// <summary>The target of UPDATE/DELETE and the FROM its rows come from (the target may be an alias of FROM).</summary>
        string ZrodlaDml(TableReference cel, FromClause from, Tlumacz t, Ramka r, out CelDml c)
        {
            t.OtworzZakres();
            if (from == null)
            {
                c = Cel(cel, t, r);
                t.DodajTabele(c.Alias, Opis(c.Kolumny));
                return c.Sql + " AS " + Tlumacz.Cytuj(c.Alias);
            }
            TableReference wFrom = null;
            if (cel is NamedTableReference n)
                wFrom = ZnajdzWFrom(from.TableReferences, n.SchemaObject.BaseIdentifier.Value, n.SchemaObject.SchemaIdentifier != null);
            else if (cel is VariableTableReference v)
                wFrom = ZnajdzWFrom(from.TableReferences, v.Variable.Name, false);
            if (wFrom != null)
            {
                string sql = t.DodajZrodla(from);
                c = Cel(wFrom, t, r);
                return sql;
            }
            c = Cel(cel, t, r);
            t.DodajTabele(c.Alias, Opis(c.Kolumny));
            return c.Sql + " AS " + Tlumacz.Cytuj(c.Alias) + ", " + t.DodajZrodla(from);
        }

        /// <summary>The FROM entry a DML target names: by its exposed name, or (a target with a schema) the
        /// same table without an alias.</summary>
        static TableReference ZnajdzWFrom(IEnumerable<TableReference> tabele, string nazwa, bool zeSchematem)
        {
            foreach (TableReference t in tabele)
            {
                switch (t)
                {
                    case NamedTableReference n:
                        if (zeSchematem ? n.Alias == null && string.Equals(n.SchemaObject.BaseIdentifier.Value, nazwa, StringComparison.OrdinalIgnoreCase)
                            : string.Equals(n.Alias?.Value ?? n.SchemaObject.BaseIdentifier.Value, nazwa, StringComparison.OrdinalIgnoreCase)) return n;
                        break;
                    case VariableTableReference v:
                        if (string.Equals(v.Alias?.Value ?? v.Variable.Name, nazwa, StringComparison.OrdinalIgnoreCase)) return v;
                        break;
                    case JoinTableReference j:
                        {
                            TableReference w = ZnajdzWFrom(new[] { j.FirstTableReference, j.SecondTableReference }, nazwa, zeSchematem);
                            if (w != null) return w;
                            break;
                        }
                    case JoinParenthesisTableReference p:
                        {
                            TableReference w = ZnajdzWFrom(new[] { p.Join }, nazwa, zeSchematem);
                            if (w != null) return w;
                            break;
                        }
                }
            }
            return null;
        }

        void Aktualizuj(UpdateStatement upd, Ramka r)
        {
            UpdateSpecification spec = upd.UpdateSpecification;
            if (spec.OutputClause != null || spec.OutputIntoClause != null) throw Tlumacz.Nieobslugiwane(spec.OutputClause ?? (TSqlFragment)spec.OutputIntoClause, "OUTPUT");
            if (upd.WithCtesAndXmlNamespaces != null) throw Tlumacz.Nieobslugiwane(upd, "WITH before UPDATE");
            Tlumacz t = new Tlumacz(this, r);
            string from = ZrodlaDml(spec.Target, spec.FromClause, t, r, out CelDml c);

            // Every SET becomes a column of the staging query: the new value of a column, or of a variable.
            List<(KolumnaTabeli kol, string sql)> kolumny = new List<(KolumnaTabeli, string)>();
            List<(Zmienna zm, int poz, TypSql typ)> zmienne = new List<(Zmienna, int, TypSql)>();
            List<string> wyrazenia = new List<string>();
            foreach (SetClause sc in spec.SetClauses)
            {
                if (!(sc is AssignmentSetClause a)) throw Tlumacz.Nieobslugiwane(sc, "SET clause");
                if (a.Column != null)
                {
                    KolumnaTabeli k = Kolumna(c, a.Column.MultiPartIdentifier.Identifiers.Last().Value);
                    string e = t.Wyrazenie(Zlozenie(a.Column, a.AssignmentKind, a.NewValue), out TypSql typ);
                    e = a.NewValue is DefaultLiteral ? (k.Domyslna ?? "NULL") : DoKolumny(e, typ, k);
                    kolumny.Add((k, "ts_v" + wyrazenia.Count));
                    if (a.Variable != null) zmienne.Add((ZmiennaDoZapisu(a.Variable.Name, r), wyrazenia.Count, k.Typ));
                    wyrazenia.Add(e);
                }
                else
                {
                    Zmienna z = ZmiennaDoZapisu(a.Variable.Name, r);
                    string e = t.Wyrazenie(Zlozenie(a.Variable, a.AssignmentKind, a.NewValue), out TypSql typ);
                    zmienne.Add((z, wyrazenia.Count, typ));
                    wyrazenia.Add(e);
                }
            }
            string gdzie = "";
            if (spec.WhereClause != null)
            {
                if (spec.WhereClause.Cursor != null) throw Tlumacz.Nieobslugiwane(spec.WhereClause, "WHERE CURRENT OF");
                gdzie = " WHERE " + t.Warunek(spec.WhereClause.SearchCondition);
            }
            // TOP's PERCENT and WITH TIES are ignored here, so TOP (10) PERCENT limits the update
            // to 10 rows.
            string limit = spec.TopRowFilter != null ? " LIMIT " + t.Wyrazenie(spec.TopRowFilter.Expression) : "";
            t.ZamknijZakres();

            IList<ModulSql> wyzwalacze = Wyzwalacze(c, "UPDATE");
            ModulSql zamiast = wyzwalacze.FirstOrDefault(m => m.ZamiastTego);
            List<ModulSql> po = wyzwalacze.Where(m => !m.ZamiastTego).ToList();
            HashSet<string> zmienione = new HashSet<string>(kolumny.Select(k => k.kol.Nazwa), StringComparer.OrdinalIgnoreCase);
            long n = 0;
            PunktInstrukcji(() =>
            {
                if (wyzwalacze.Count == 0 && zmienne.Count == 0 && spec.FromClause == null && spec.TopRowFilter == null)
                {
                    n = Wykonaj("UPDATE " + c.Sql + " AS " + Tlumacz.Cytuj(c.Alias) + " SET "
                        + string.Join(", ", kolumny.Select(k => Tlumacz.Cytuj(k.kol.Nazwa) + " = " + wyrazenia[int.Parse(k.sql.Substring(4))])) + gdzie, t.Parametry);
                    return;
                }
                string etap = TabelaEtapu(r);
                Wykonaj("CREATE TEMP TABLE " + Tlumacz.Cytuj(etap) + " AS SELECT " + Tlumacz.Cytuj(c.Alias) + ".rowid AS ts_rid"
                    + string.Concat(wyrazenia.Select((e, i) => ", " + e + " AS ts_v" + i)) + " FROM " + from + gdzie + limit, t.Parametry);
                string etapSql = "temp." + Tlumacz.Cytuj(etap);
                if (zmienne.Count > 0)
                {
                    List<object[]> ostatni = Czytaj("SELECT * FROM " + etapSql + " ORDER BY rowid DESC LIMIT 1", null);
                    if (ostatni.Count > 0)
                        foreach (var z in zmienne)
                            z.zm.Wartosc = Wartosci.NaTyp(Wartosci.NaTyp(ostatni[0][z.poz + 1], z.typ), z.zm.Typ);
                }
                string tDel = null, tIns = null;
                if (wyzwalacze.Count > 0)
                {
                    tDel = TabelaJak(c.Schemat, c.Tabela, c.Kolumny, "del", r);
                    tIns = TabelaJak(c.Schemat, c.Tabela, c.Kolumny, "ins", r);
                    Wykonaj("INSERT INTO temp." + Tlumacz.Cytuj(tDel) + " SELECT " + ListaKolumn(c.Kolumny, null) + " FROM " + c.Sql
                        + " WHERE rowid IN (SELECT ts_rid FROM " + etapSql + ")", null);
                }
                if (zamiast != null)
                {
                    string wartosci = string.Join(", ", c.Kolumny.Select(k =>
                    {
                        int i = kolumny.FindIndex(x => x.kol == k);
                        return i >= 0 ? "s." + kolumny[i].sql : "ts_t." + Tlumacz.Cytuj(k.Nazwa);
                    }));
                    n = Wykonaj("INSERT INTO temp." + Tlumacz.Cytuj(tIns) + " SELECT " + wartosci + " FROM " + c.Sql + " AS ts_t JOIN (SELECT * FROM "
                        + etapSql + " GROUP BY ts_rid) AS s ON ts_t.rowid = s.ts_rid", null);
                    UruchomWyzwalacz(zamiast, tIns, tDel, zmienione, r);
                    return;
                }
                if (kolumny.Count > 0)
                    n = Wykonaj("UPDATE " + c.Sql + " SET " + string.Join(", ", kolumny.Select(k => Tlumacz.Cytuj(k.kol.Nazwa) + " = s." + k.sql))
                        + " FROM " + etapSql + " AS s WHERE " + c.Sql + ".rowid = s.ts_rid", null);
                else n = Convert.ToInt64(Skalar("SELECT count(DISTINCT ts_rid) FROM " + etapSql, null));
                if (po.Count > 0)
                {
                    Wykonaj("INSERT INTO temp." + Tlumacz.Cytuj(tIns) + " SELECT " + ListaKolumn(c.Kolumny, null) + " FROM " + c.Sql
                        + " WHERE rowid IN (SELECT ts_rid FROM " + etapSql + ")", null);
                    foreach (ModulSql m in po) UruchomWyzwalacz(m, tIns, tDel, zmienione, r);
                }
            });
            Rowcount = n;
            if (!r.NoCount) r.Odbiorca.Gotowe(n);
        }

        string TabelaEtapu(Ramka r)
        {
            string nazwa = "ts_etap" + (++m_iLicznikTabel);
            r.Tymczasowe.Add(nazwa);
            return nazwa;
        }

        #endregion

        #region DELETE

        void Usun(DeleteStatement del, Ramka r)
        {
            DeleteSpecification spec = del.DeleteSpecification;
            if (spec.OutputClause != null || spec.OutputIntoClause != null) throw Tlumacz.Nieobslugiwane(spec.OutputClause ?? (TSqlFragment)spec.OutputIntoClause, "OUTPUT");
            if (del.WithCtesAndXmlNamespaces != null) throw Tlumacz.Nieobslugiwane(del, "WITH before DELETE");
            Tlumacz t = new Tlumacz(this, r);
            string from = ZrodlaDml(spec.Target, spec.FromClause, t, r, out CelDml c);
            string gdzie = "";
            if (spec.WhereClause != null)
            {
                if (spec.WhereClause.Cursor != null) throw Tlumacz.Nieobslugiwane(spec.WhereClause, "WHERE CURRENT OF");
                gdzie = " WHERE " + t.Warunek(spec.WhereClause.SearchCondition);
            }
            // As for UPDATE, PERCENT and WITH TIES on TOP are ignored here, so TOP (10) PERCENT
            // deletes at most 10 rows.
            string limit = spec.TopRowFilter != null ? " LIMIT " + t.Wyrazenie(spec.TopRowFilter.Expression) : "";
            t.ZamknijZakres();

            IList<ModulSql> wyzwalacze = Wyzwalacze(c, "DELETE");
            ModulSql zamiast = wyzwalacze.FirstOrDefault(m => m.ZamiastTego);
            List<ModulSql> po = wyzwalacze.Where(m => !m.ZamiastTego).ToList();
            long n = 0;
            PunktInstrukcji(() =>
            {
                if (wyzwalacze.Count == 0 && spec.FromClause == null && spec.TopRowFilter == null)
                {
                    n = Wykonaj("DELETE FROM " + c.Sql + " AS " + Tlumacz.Cytuj(c.Alias) + gdzie, t.Parametry);
                    return;
                }
                List<object[]> id = Czytaj("SELECT DISTINCT " + Tlumacz.Cytuj(c.Alias) + ".rowid FROM " + from + gdzie + limit, t.Parametry);
                Dictionary<string, object> ids = new Dictionary<string, object> { { "@ids", "[" + string.Join(",", id.Select(w => Convert.ToInt64(w[0]))) + "]" } };
                string warunek = " WHERE rowid IN (SELECT value FROM json_each(@ids))";
                string tDel = null, tIns = null;
                if (wyzwalacze.Count > 0)
                {
                    tDel = TabelaJak(c.Schemat, c.Tabela, c.Kolumny, "del", r);
                    tIns = TabelaJak(c.Schemat, c.Tabela, c.Kolumny, "ins", r);
                    Wykonaj("INSERT INTO temp." + Tlumacz.Cytuj(tDel) + " SELECT " + ListaKolumn(c.Kolumny, null) + " FROM " + c.Sql + warunek, ids);
                }
                if (zamiast != null)
                {
                    n = id.Count;
                    UruchomWyzwalacz(zamiast, tIns, tDel, new HashSet<string>(), r);
                    return;
                }
                n = Wykonaj("DELETE FROM " + c.Sql + warunek, ids);
                foreach (ModulSql m in po) UruchomWyzwalacz(m, tIns, tDel, new HashSet<string>(), r);
            });
            Rowcount = n;
            if (!r.NoCount) r.Odbiorca.Gotowe(n);
        }

        void Obetnij(TruncateTableStatement tr, Ramka r)
        {
            Tlumacz t = new Tlumacz(this, r);
            var nazwa = t.NazwaTabeli(tr.TableName);
            // Rows are removed here by a plain DELETE, so a table that a FOREIGN KEY references is
            // not refused up front. SQL Server refuses to truncate such a table with error 4712.
            if (KolumnyTabeli(nazwa.schemat, nazwa.tabela) == null)
                throw new BladSql(4701, "Cannot find the object \"" + Tlumacz.NazwaTekst(tr.TableName) + "\" because it does not exist or you do not have permissions.");
            PunktInstrukcji(() =>
            {
                Wykonaj("DELETE FROM " + Tlumacz.NazwaSql(nazwa), null);
                try
                {
                    Wykonaj("DELETE FROM " + (nazwa.schemat != null ? nazwa.schemat + "." : "") + "sqlite_sequence WHERE name = @n", new Dictionary<string, object> { { "@n", nazwa.tabela } });
                }
                catch (BladSql)
                {
                    // No AUTOINCREMENT table in this database.
                }
            });
            Rowcount = 0;
        }

        #endregion

        #region wyzwalacze

        /// <summary>Runs a trigger with its inserted/deleted tables, in a scope of its own.</summary>
        void UruchomWyzwalacz(ModulSql m, string inserted, string deleted, HashSet<string> zmienione, Ramka r)
        {
            if (r.Poziom >= 32) throw new BladSql(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
            TriggerStatementBody cialo = Modul(m) as TriggerStatementBody;
            if (cialo == null) throw new BladSql(50000, "Stand-in: trigger " + m.Nazwa + " has no body.");
            Ramka w = new Ramka
            {
                Modul = m.Nazwa,
                Poziom = r.Poziom + 1,
                Odbiorca = r.Odbiorca,
                NoCount = r.NoCount,
                IdentityInsert = r.IdentityInsert,
                Wyzwalacz = new KontekstWyzwalacza { Nazwa = m.Nazwa, Inserted = inserted, Deleted = deleted, ZmienioneKolumny = zmienione },
            };
            m_lRamki.Add(w);
            m_lAktywneWyzwalacze.Add(m.Nazwa);
            long rowcount = Rowcount;
            try
            {
                WykonajListe(cialo.StatementList.Statements, w);
            }
            finally
            {
                m_lAktywneWyzwalacze.Remove(m.Nazwa);
                ZakonczRamke(w);
                Rowcount = rowcount;
            }
            // A ROLLBACK in the trigger ended the statement: no further trigger fires, the batch ends.
            if (m_hWycofane.Count > 0 && m_lPunkty.Count == 0)
                throw new BladSql(3609, "The transaction ended in the trigger. The batch has been aborted.");
        }

        #endregion
    }
}
