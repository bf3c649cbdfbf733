// Stand-in for Microsoft SQL Server (part of the T-SQL executor): running SQLite statements, result sets
// with their T-SQL metadata, table columns, transactions (BEGIN/COMMIT/ROLLBACK on SQLite, a savepoint
// around each data statement), temp tables and table variables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    public sealed partial class Sesja
    {
        readonly Dictionary<string, List<KolumnaTabeli>> m_dKolumny = new Dictionary<string, List<KolumnaTabeli>>(StringComparer.OrdinalIgnoreCase);
        long m_lWersjaSchematu = -1;
        readonly List<string> m_lPunkty = new List<string>();
        readonly HashSet<string> m_hZapisaneTran = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        int m_iLicznikPunktow;
        /// <summary>Savepoints of statements a ROLLBACK in a trigger ended: those statements end the batch with error 3609.</summary>
        readonly HashSet<string> m_hWycofane = new HashSet<string>();

        public int Trancount { get; private set; }

        /// <summary>@@TRANCOUNT: inside a data statement (a trigger) it is at least 1.</summary>
        public int TrancountWidoczny => Trancount > 0 ? Trancount : (m_lPunkty.Count > 0 ? 1 : 0);

        #region SQLite

        SqliteCommand Polecenie(string sql, Dictionary<string, object> parametry)
        {
            SqliteCommand k = Polaczenie.CreateCommand();
            k.CommandText = sql;
            if (parametry != null)
                foreach (KeyValuePair<string, object> p in parametry)
                    k.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
            return k;
        }

        /// <summary>Runs SQL; the number of rows it changed.</summary>
        public long Wykonaj(string sql, Dictionary<string, object> parametry)
        {
            try
            {
                using (SqliteCommand k = Polecenie(sql, parametry)) return k.ExecuteNonQuery();
            }
            catch (SqliteException e)
            {
                throw Mapuj(e, null, null);
            }
        }

        public object Skalar(string sql, Dictionary<string, object> parametry)
        {
            try
            {
                using (SqliteCommand k = Polecenie(sql, parametry))
                {
                    object w = k.ExecuteScalar();
                    return w is DBNull ? null : w;
                }
            }
            catch (SqliteException e)
            {
                throw Mapuj(e, null, null);
            }
        }

        /// <summary>The rows of a query, values as SQLite gives them (DBNull as null).</summary>
        public List<object[]> Czytaj(string sql, Dictionary<string, object> parametry)
        {
            List<object[]> wiersze = new List<object[]>();
            try
            {
                using (SqliteCommand k = Polecenie(sql, parametry))
                using (SqliteDataReader r = k.ExecuteReader())
                {
                    while (r.Read())
                    {
                        object[] w = new object[r.FieldCount];
                        r.GetValues(w);
                        for (int i = 0; i < w.Length; i++) if (w[i] is DBNull) w[i] = null;
                        wiersze.Add(w);
                    }
                }
            }
            catch (SqliteException e)
            {
                throw Mapuj(e, null, null);
            }
            return wiersze;
        }

        static readonly HashSet<string> m_hTypySqlite = new HashSet<string>(StringComparer.Ordinal) { "INTEGER", "REAL", "TEXT", "BLOB" };

        /// <summary>A query's result set: types from the translation, else from the declared column types, else from the values.</summary>
        public ZbiorWynikow Zapytaj(ZapytanieSql z, Dictionary<string, object> parametry)
        {
            ZbiorWynikow zb = new ZbiorWynikow();
            List<KolumnaZapytania> opis = new List<KolumnaZapytania>();
            foreach (KolumnaZapytania k in z.Kolumny)
            {
                if (!k.CzyGwiazdka) opis.Add(k);
                else if (k.Gwiazdka != null) opis.AddRange(k.Gwiazdka);
                else { opis = null; break; }
            }
            TypSql[] typy;
            string[] nazwy;
            try
            {
                using (SqliteCommand k = Polecenie(z.Sql, parametry))
                using (SqliteDataReader r = k.ExecuteReader())
                {
                    int n = r.FieldCount;
                    typy = new TypSql[n];
                    nazwy = new string[n];
                    bool zgodne = opis != null && opis.Count == n;
                    for (int i = 0; i < n; i++)
                    {
                        nazwy[i] = zgodne ? opis[i].Nazwa : r.GetName(i);
                        typy[i] = zgodne ? opis[i].Typ : null;
                        if (typy[i] == null)
                        {
                            string dekl = null;
                            try { dekl = r.GetDataTypeName(i); } catch (Exception) { }
                            if (dekl != null && !m_hTypySqlite.Contains(dekl)) typy[i] = TypSql.Parsuj(dekl);
                        }
                    }
                    while (r.Read())
                    {
                        object[] w = new object[n];
                        r.GetValues(w);
                        for (int i = 0; i < n; i++) if (w[i] is DBNull) w[i] = null;
                        zb.Wiersze.Add(w);
                    }
                }
            }
            catch (SqliteException e)
            {
                throw Mapuj(e, null, null);
            }
            for (int i = 0; i < typy.Length; i++)
            {
                // If neither the translation nor a declared type gives a column type, the type is
                // guessed from the returned values. SQL Server derives result types from the
                // expressions instead, so a column here that is all null, or has no rows, reports
                // int.
                TypSql t = typy[i] ?? TypZWartosci(zb.Wiersze, i);
                foreach (object[] w in zb.Wiersze) w[i] = Wartosci.NaTyp(w[i], t);
                KolumnaWyniku kol = t.Kolumna(nazwy[i]);
                if ((kol.Typ == SqlDbType.NVarChar || kol.Typ == SqlDbType.VarChar || kol.Typ == SqlDbType.NChar || kol.Typ == SqlDbType.Char
                    || kol.Typ == SqlDbType.VarBinary || kol.Typ == SqlDbType.Binary) && kol.Rozmiar > 0)
                {
                    int max = 0;
                    foreach (object[] w in zb.Wiersze)
                        max = Math.Max(max, w[i] is string s ? s.Length : w[i] is byte[] b ? b.Length : 0);
                    // In this stub, values longer than the declared size widen the column's
                    // metadata. For example, a 5000-character string in an nchar(10) column makes
                    // it nvarchar with size -1, because 5000 exceeds 4000. SQL Server never
                    // returns values longer than their type.
                    if (max > kol.Rozmiar)
                    {
                        if (kol.Typ == SqlDbType.NChar) kol.Typ = SqlDbType.NVarChar;
                        if (kol.Typ == SqlDbType.Char) kol.Typ = SqlDbType.VarChar;
                        if (kol.Typ == SqlDbType.Binary) kol.Typ = SqlDbType.VarBinary;
                        kol.Rozmiar = max > (kol.Typ == SqlDbType.NVarChar ? 4000 : 8000) ? -1 : max;
                    }
                }
                zb.Kolumny.Add(kol);
            }
            return zb;
        }

        static TypSql TypZWartosci(List<object[]> wiersze, int i)
        {
            TypSql t = null;
            bool tekst = false, ulamek = false, duza = false, bajty = false;
            int dlugosc = 0;
            foreach (object[] w in wiersze)
            {
                switch (w[i])
                {
                    case null: break;
                    case long l: if (l > int.MaxValue || l < int.MinValue) duza = true; break;
                    case double _: ulamek = true; break;
                    case string s: tekst = true; dlugosc = Math.Max(dlugosc, s.Length); break;
                    case byte[] b: bajty = true; dlugosc = Math.Max(dlugosc, b.Length); break;
                }
            }
            if (tekst) t = new TypSql(SqlDbType.NVarChar, dlugosc > 4000 ? -1 : 4000);
            else if (bajty) t = new TypSql(SqlDbType.VarBinary, dlugosc > 8000 ? -1 : 8000);
            else if (ulamek) t = TypSql.Float;
            else if (duza) t = TypSql.BigInt;
            else t = TypSql.Int;
            return t;
        }

        /// <summary>Checks once per batch whether another connection changed the schema.</summary>
        void SprawdzSchemat()
        {
            try
            {
                long w = Convert.ToInt64(Skalar("PRAGMA schema_version", null) ?? 0L);
                if (w != m_lWersjaSchematu) m_dKolumny.Clear();
                m_lWersjaSchematu = w;
            }
            catch (BladSql)
            {
                m_dKolumny.Clear();
            }
        }

        /// <summary>The columns of a table or view as SQLite declares them; null when there is no such table.</summary>
        public List<KolumnaTabeli> KolumnyTabeli(string schemat, string tabela)
        {
            string klucz = (schemat ?? "") + "." + tabela;
            if (m_dKolumny.TryGetValue(klucz, out List<KolumnaTabeli> k)) return k;
            k = new List<KolumnaTabeli>();
            try
            {
                using (SqliteCommand c = Polaczenie.CreateCommand())
                {
                    c.CommandText = "PRAGMA " + (schemat != null ? Tlumacz.Cytuj(schemat) + "." : "") + "table_xinfo(" + Tlumacz.Cytuj(tabela) + ")";
                    using (SqliteDataReader r = c.ExecuteReader())
                        while (r.Read())
                        {
                            string typ = r.IsDBNull(2) ? "" : r.GetString(2);
                            int ukryta = r.FieldCount > 6 ? r.GetInt32(6) : 0;
                            if (ukryta == 1) continue;
                            k.Add(new KolumnaTabeli
                            {
                                Nazwa = r.GetString(1),
                                TypTekst = typ,
                                Typ = TypSql.Parsuj(Regex.Replace(typ, @"\s+(COLLATE|GENERATED|AS|NOT|NULL|PRIMARY|DEFAULT|CONSTRAINT)\b.*$", "", RegexOptions.IgnoreCase)),
                                NieNull = r.GetInt32(3) != 0,
                                Domyslna = r.IsDBNull(4) ? null : r.GetString(4),
                                Klucz = r.GetInt32(5) != 0,
                                Wyliczana = ukryta == 2 || ukryta == 3,
                            });
                        }
                }
            }
            catch (SqliteException)
            {
                k.Clear();
            }
            if (k.Count == 0) k = null;
            if (k != null) m_dKolumny[klucz] = k;
            return k;
        }

        #endregion

        #region transakcje

        bool Autocommit => SQLitePCL.raw.sqlite3_get_autocommit(Polaczenie.Handle) != 0;

        void RozpocznijTran()
        {
            // BEGIN IMMEDIATE takes SQLite's write lock on the whole database at once. Other
            // connections cannot write until this transaction ends, even to tables it never
            // touches, whereas SQL Server locks rows and tables.
            if (Trancount == 0 && Autocommit) Wykonaj("BEGIN IMMEDIATE", null);
            Trancount++;
        }

        void ZatwierdzTran()
        {
            if (Trancount == 0) throw new BladSql(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            Trancount--;
            if (Trancount == 0 && m_lPunkty.Count == 0 && !Autocommit)
            {
                Wykonaj("COMMIT", null);
                m_hZapisaneTran.Clear();
                ZwolnijBlokady(true);
            }
        }

        void WycofajTran(string nazwa)
        {
            // Here a name that is not a savepoint rolls back the whole transaction. SQL Server
            // raises error 6401 when the name matches neither a savepoint nor the outermost
            // transaction's name.
            if (nazwa != null && m_hZapisaneTran.Contains(nazwa))
            {
                Wykonaj("ROLLBACK TO " + Tlumacz.Cytuj(nazwa), null);
                return;
            }
            if (Trancount == 0 && m_lPunkty.Count == 0)
                throw new BladSql(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (!Autocommit) Wykonaj("ROLLBACK", null);
            Trancount = 0;
            m_hZapisaneTran.Clear();
            ZwolnijBlokady(true);
            foreach (string p in m_lPunkty) m_hWycofane.Add(p);
            m_lPunkty.Clear();
        }

        void ZapiszTran(string nazwa)
        {
            if (Trancount == 0) throw new BladSql(628, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
            Wykonaj("SAVEPOINT " + Tlumacz.Cytuj(nazwa), null);
            m_hZapisaneTran.Add(nazwa);
        }

        /// <summary>A data statement is atomic: it runs inside a savepoint (outside a transaction, inside a
        /// transaction of its own, taken for writing at once), undone when it fails.</summary>
        public void PunktInstrukcji(Action dzialanie)
        {
            string nazwa = "ts_sp" + (++m_iLicznikPunktow);
            bool wlasna = Autocommit;
            Wykonaj(wlasna ? "BEGIN IMMEDIATE" : "SAVEPOINT " + nazwa, null);
            m_lPunkty.Add(nazwa);
            bool ok = false;
            try
            {
                dzialanie();
                ok = true;
            }
            finally
            {
                int i = m_lPunkty.IndexOf(nazwa);
                if (i >= 0)
                {
                    m_lPunkty.RemoveRange(i, m_lPunkty.Count - i);
                    if (ok) Wykonaj(wlasna ? "COMMIT" : "RELEASE " + nazwa, null);
                    else
                    {
                        try
                        {
                            if (wlasna) { if (!Autocommit) Wykonaj("ROLLBACK", null); }
                            else
                            {
                                Wykonaj("ROLLBACK TO " + nazwa, null);
                                Wykonaj("RELEASE " + nazwa, null);
                            }
                        }
                        catch (BladSql)
                        {
                            // The first error is the one that counts.
                        }
                    }
                }
            }
            if (m_hWycofane.Remove(nazwa) && ok)
                throw new BladSql(3609, "The transaction ended in the trigger. The batch has been aborted.");
        }

        #endregion

        #region tabele tymczasowe

        public string NazwaTymczasowej(string nazwa) { return nazwa; }

        string NowaTymczasowa(string nazwa)
        {
            Ramka r = Biezaca;
            if (r.Poziom > 0) r.Tymczasowe.Add(nazwa);
            return nazwa;
        }

        void UtworzTymczasowa(CreateTableStatement ct, Ramka r)
        {
            string nazwa = NazwaTymczasowej(ct.SchemaObjectName.BaseIdentifier.Value);
            // Temp tables share one namespace per connection here, so a procedure or trigger
            // cannot create a temp table with the same name as one of its caller's. SQL Server
            // allows that.
            if (KolumnyTabeli("temp", nazwa) != null)
                throw new BladSql(2714, "There is already an object named '" + nazwa + "' in the database.");
            Wykonaj("CREATE TEMP TABLE " + Tlumacz.Cytuj(nazwa) + " (" + DefinicjaTabeli(ct.Definition, r) + ")", null);
            NowaTymczasowa(nazwa);
            m_dKolumny.Remove("temp." + nazwa);
        }

        void UsunTymczasowa(string nazwa, bool jesliIstnieje)
        {
            string n = NazwaTymczasowej(nazwa);
            if (KolumnyTabeli("temp", n) == null)
            {
                if (jesliIstnieje) return;
                throw new BladSql(3701, "Cannot drop the table '" + nazwa + "', because it does not exist or you do not have permission.", 11);
            }
            Wykonaj("DROP TABLE temp." + Tlumacz.Cytuj(n), null);
            m_dKolumny.Remove("temp." + n);
            foreach (Ramka r in m_lRamki) r.Tymczasowe.Remove(n);
        }

        void DeklarujTabele(DeclareTableVariableBody b, Ramka r)
        {
            string nazwa = b.VariableName.Value;
            if (r.Znajdz(nazwa) != null) return;
            string tabela = "tv" + (++m_iLicznikTabel) + "_" + nazwa.TrimStart('@');
            Wykonaj("CREATE TEMP TABLE " + Tlumacz.Cytuj(tabela) + " (" + DefinicjaTabeli(b.Definition, r) + ")", null);
            r.Tymczasowe.Add(tabela);
            r.Zmienne[nazwa] = new Zmienna { Nazwa = nazwa, Tabela = tabela };
        }

        /// <summary>Columns and constraints of a temp table or table variable as SQLite DDL.</summary>
        string DefinicjaTabeli(TableDefinition d, Ramka r)
        {
            Tlumacz t = new Tlumacz(this, r, true);
            List<string> czesci = new List<string>();
            foreach (ColumnDefinition c in d.ColumnDefinitions)
            {
                string kol = Tlumacz.Cytuj(c.ColumnIdentifier.Value);
                if (c.ComputedColumnExpression != null)
                {
                    czesci.Add(kol + " AS (" + t.Wyrazenie(c.ComputedColumnExpression) + ")");
                    continue;
                }
                TypSql typ = TypSql.Z(c.DataType);
                bool pk = c.Constraints.OfType<UniqueConstraintDefinition>().Any(u => u.IsPrimaryKey);
                if (c.IdentityOptions != null)
                {
                    // IDENTITY's seed and increment are not applied in this stub. Values follow
                    // SQLite AUTOINCREMENT (1, 2, 3…) and the column's type becomes INTEGER,
                    // unlike SQL Server, which honours IDENTITY(seed, increment).
                    kol += " INTEGER PRIMARY KEY AUTOINCREMENT";
                    pk = false;
                }
                else kol += " " + DeklaracjaTypu(typ);
                foreach (ConstraintDefinition k in c.Constraints)
                {
                    if (k is NullableConstraintDefinition n && !n.Nullable) kol += " NOT NULL";
                    else if (k is UniqueConstraintDefinition u) kol += u.IsPrimaryKey ? " PRIMARY KEY" : " UNIQUE";
                    else if (k is CheckConstraintDefinition ch) kol += " CHECK (" + t.Warunek(ch.CheckCondition) + ")";
                }
                if (c.DefaultConstraint != null) kol += " DEFAULT (" + t.Wyrazenie(c.DefaultConstraint.Expression) + ")";
                czesci.Add(kol);
            }
            foreach (ConstraintDefinition k in d.TableConstraints)
            {
                if (k is UniqueConstraintDefinition u)
                    czesci.Add((u.IsPrimaryKey ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", u.Columns.Select(x => Tlumacz.Cytuj(x.Column.MultiPartIdentifier.Identifiers.Last().Value))) + ")");
                else if (k is CheckConstraintDefinition ch) czesci.Add("CHECK (" + t.Warunek(ch.CheckCondition) + ")");
            }
            return string.Join(", ", czesci);
        }

        /// <summary>A procedure's, function's or trigger's scope ends: its temp tables and local cursors go.</summary>
        void ZakonczRamke(Ramka r)
        {
            foreach (string t in r.Tymczasowe)
            {
                try
                {
                    Wykonaj("DROP TABLE IF EXISTS temp." + Tlumacz.Cytuj(t), null);
                }
                catch (BladSql)
                {
                    // A table still read by an outer statement goes with the connection.
                }
                m_dKolumny.Remove("temp." + t);
            }
            r.Tymczasowe.Clear();
            m_lRamki.Remove(r);
        }

        /// <summary>A new temp table with the columns (and declared types) of a table, without its constraints.</summary>
        public string TabelaJak(string schemat, string tabela, List<KolumnaTabeli> kolumny, string przedrostek, Ramka r)
        {
            string nazwa = przedrostek + (++m_iLicznikTabel) + "_" + tabela;
            string def = string.Join(", ", kolumny.Select(k => Tlumacz.Cytuj(k.Nazwa) + " " + DeklaracjaTypu(k.Typ)
                + (k.Domyslna != null && !k.Wyliczana ? " DEFAULT " + k.Domyslna : "")));
            Wykonaj("CREATE TEMP TABLE " + Tlumacz.Cytuj(nazwa) + " (" + def + ")", null);
            r.Tymczasowe.Add(nazwa);
            return nazwa;
        }

        #endregion
    }

    /// <summary>SQLite errors as the SQL Server errors the code tests.</summary>
    static class Bledy
    {
        public static BladSql ZSqlite(SqliteException e, TSqlStatement s)
        {
            string tekst = e.Message;
            Match m = Regex.Match(tekst, @"^SQLite Error \d+: '(.*)'\.?$", RegexOptions.Singleline);
            if (m.Success) tekst = m.Groups[1].Value;
            string rodzaj = s is InsertStatement ? "INSERT" : s is UpdateStatement ? "UPDATE" : s is DeleteStatement ? "DELETE" : "INSERT";
            switch (e.SqliteExtendedErrorCode)
            {
                case 1555:
                    {
                        string t = Tabela(tekst);
                        // Constraint names here are built from the table name (PK_ and IX_
                        // prefixes). SQL Server reports the constraint's actual name.
                        return new BladSql(2627, "Violation of PRIMARY KEY constraint 'PK_" + t + "'. Cannot insert duplicate key in object 'dbo." + t + "'.", 14);
                    }
                case 2067:
                    {
                        string t = Tabela(tekst);
                        return new BladSql(2601, "Cannot insert duplicate key row in object 'dbo." + t + "' with unique index 'IX_" + t + "'. ("
                            + tekst.Substring(tekst.IndexOf(':') + 1).Trim() + ")", 14);
                    }
                case 787:
                    // Unlike SQL Server's message 547, this one names no constraint, database,
                    // table or column.
                    return new BladSql(547, "The " + rodzaj + " statement conflicted with the FOREIGN KEY constraint. The conflict occurred in database, table. The statement has been terminated.");
                case 1299:
                    {
                        string kol = tekst.Substring(tekst.IndexOf(':') + 1).Trim();
                        int k = kol.LastIndexOf('.');
                        string t = k > 0 ? kol.Substring(0, k) : "";
                        return new BladSql(515, "Cannot insert the value NULL into column '" + (k > 0 ? kol.Substring(k + 1) : kol) + "', table '" + t
                            + "'; column does not allow nulls. " + rodzaj + " fails.");
                    }
                case 275:
                    return new BladSql(547, "The " + rodzaj + " statement conflicted with the CHECK constraint \"" + tekst.Substring(tekst.IndexOf(':') + 1).Trim() + "\".");
            }
            if (tekst.StartsWith("no such table: ")) return new BladSql(208, "Invalid object name '" + Bez(tekst.Substring(15)) + "'.");
            if (tekst.StartsWith("no such column: "))
            {
                string kol = tekst.Substring(16);
                int k = kol.IndexOf(" - should", StringComparison.Ordinal);
                if (k > 0) kol = kol.Substring(0, k);
                return new BladSql(207, "Invalid column name '" + Bez(kol.Trim('"')) + "'.");
            }
            if (tekst.StartsWith("no such function: ")) return new BladSql(195, "'" + tekst.Substring(18) + "' is not a recognized built-in function name.", 15);
            if (tekst.StartsWith("ambiguous column name: ")) return new BladSql(209, "Ambiguous column name '" + Bez(tekst.Substring(23)) + "'.");
            // A busy or locked SQLite database maps to 1222 here. Any error not mapped above comes
            // back as 50000 with SQLite's text, which SQL Server itself never produces.
            if (e.SqliteErrorCode == 5 || e.SqliteErrorCode == 6) return new BladSql(1222, "Lock request time out period exceeded.");
            return new BladSql(50000, "Stand-in (SQLite): " + tekst);
        }

        static string Bez(string nazwa)
        {
            int k = nazwa.LastIndexOf('.');
            return k >= 0 ? nazwa.Substring(k + 1) : nazwa;
        }

        static string Tabela(string tekst)
        {
            Match m = Regex.Match(tekst, @":\s*([^.,\s]+)\.");
            return m.Success ? m.Groups[1].Value : "";
        }
    }
}
