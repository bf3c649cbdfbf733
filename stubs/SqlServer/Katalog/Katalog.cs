// Stand-in for Microsoft SQL Server (part of the catalog): the statements the catalog takes from the
// executor, SQLite names of T-SQL objects, and the helpers the catalog files share. The catalog of each
// database lives in its own SQLite file, in __k_* tables, with the sys.* / sysobjects… names as views.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    public static partial class Katalog
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly PropertyInfo s_piTransakcja = typeof(SqliteConnection).GetProperty("Transaction", BindingFlags.NonPublic | BindingFlags.Instance);
        static readonly PropertyInfo s_piRamka = typeof(Sesja).GetProperty("Biezaca", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Catalog views and tables that live in master and are seen from every database.</summary>
        static readonly HashSet<string> s_hSerwerowe = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "sys_databases", "syslogins", "sys_configurations", "sys_traces"
        };

        #region instrukcje

        public static bool Wykonaj(TSqlStatement instrukcja, Sesja sesja, IOdbiorca odbiorca)
        {
            switch (instrukcja)
            {
                case CreateTableStatement s: UtworzTabele(s, sesja); return true;
                case DropTableStatement s: UsunTabele(s, sesja); return true;
                case AlterTableAddTableElementStatement s: DodajDoTabeli(s, sesja); return true;
                case AlterTableDropTableElementStatement s: UsunZTabeli(s, sesja); return true;
                case AlterTableAlterColumnStatement s: ZmienKolumne(s, sesja); return true;
                case AlterTableConstraintModificationStatement s: WlaczOgraniczenia(s, sesja); return true;
                case AlterTableTriggerModificationStatement s: WlaczWyzwalacze(sesja, s.SchemaObjectName, s.All, s.TriggerNames, s.TriggerEnforcement == TriggerEnforcement.Enable); return true;
                case EnableDisableTriggerStatement s: WlaczWyzwalacze(sesja, s.TriggerObject?.Name, s.All, s.TriggerNames.Select(n => n.BaseIdentifier).ToList(), s.TriggerEnforcement == TriggerEnforcement.Enable); return true;
                case CreateIndexStatement s: UtworzIndeks(s, sesja); return true;
                case DropIndexStatement s: UsunIndeks(s, sesja); return true;
                case ViewStatementBody s: UtworzWidok(s, sesja); return true;
                case DropViewStatement s: UsunObiekty(s, sesja, "V", "view"); return true;
                case ProcedureStatementBody s: UtworzModul(s, sesja); return true;
                case FunctionStatementBody s: UtworzModul(s, sesja); return true;
                case TriggerStatementBody s: UtworzModul(s, sesja); return true;
                case DropProcedureStatement s: UsunObiekty(s, sesja, "P", "procedure"); return true;
                case DropFunctionStatement s: UsunObiekty(s, sesja, "FN,IF,TF", "function"); return true;
                case DropTriggerStatement s: UsunObiekty(s, sesja, "TR", "trigger"); return true;
                case CreateDatabaseStatement s: UtworzBaze(s, sesja); return true;
                case DropDatabaseStatement s: UsunBaze(s, sesja); return true;
                case AlterDatabaseSetStatement s: ZmienBaze(s, sesja); return true;
                case CreateLoginStatement s: UtworzLogin(s, sesja); return true;
                case DropLoginStatement s: UsunLogin(s.Name.Value, sesja); return true;
                case CreateUserStatement s: UtworzUzytkownika(sesja, s.Name.Value, (s.UserLoginOption?.Identifier ?? s.Name).Value); return true;
                case DropUserStatement s: UsunUzytkownika(sesja, s.Name.Value, s.IsIfExists); return true;
                case BackupDatabaseStatement s: Kopia(s, sesja, odbiorca); return true;
                case RestoreStatement s: Odtworz(s, sesja, odbiorca); return true;
            }
            return false;
        }

        #endregion

        #region nazwy

        public static string NazwaSqlite(SchemaObjectName nazwa, Sesja sesja)
        {
            string baza = nazwa.DatabaseIdentifier?.Value;
            string schemat = nazwa.SchemaIdentifier?.Value;
            string obiekt = nazwa.BaseIdentifier.Value;
            if (schemat != null && (schemat.Equals("sys", StringComparison.OrdinalIgnoreCase) || schemat.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)))
                obiekt = (schemat.Equals("sys", StringComparison.OrdinalIgnoreCase) ? "sys" : "INFORMATION_SCHEMA") + "_" + obiekt.ToLowerInvariant();
            else if (obiekt.StartsWith("sys", StringComparison.OrdinalIgnoreCase) && s_hSerwerowe.Contains(obiekt))
                obiekt = obiekt.ToLowerInvariant();
            bool wMaster = CzyMaster(sesja.Baza);
            // The schema of a name is dropped unless it is sys or INFORMATION_SCHEMA, so dbo.T and
            // x.T both become T. SQL Server keeps objects of the same name in different schemas
            // apart.
            if (baza == null || baza.Equals(sesja.Baza, StringComparison.OrdinalIgnoreCase))
                return s_hSerwerowe.Contains(obiekt) && !wMaster ? "master." + obiekt : obiekt;
            if (CzyMaster(baza)) return wMaster ? obiekt : "master." + obiekt;
            return Dolacz(sesja, baza) + "." + obiekt;
        }

        static bool CzyMaster(string baza) { return string.Equals(baza, "master", StringComparison.OrdinalIgnoreCase); }

        /// <summary>Another database named in a three-part name: attached to the session's connection under its name.</summary>
        static string Dolacz(Sesja sesja, string baza)
        {
            string sciezka = sesja.Serwer.SciezkaBazy(baza);
            if (sciezka == null) throw new BladSql(911, "Database '" + baza + "' does not exist. Make sure that the name is entered correctly.");
            string schemat = baza.ToLowerInvariant();
            if (!Wiersze(sesja.Polaczenie, "PRAGMA database_list").Any(w => string.Equals(w[1] as string, schemat, StringComparison.OrdinalIgnoreCase)))
                Sql(sesja.Polaczenie, "ATTACH DATABASE @p0 AS " + Q(schemat), sciezka);
            return schemat;
        }

        /// <summary>Name without brackets, quotes and schema: "[dbo].[X]" → "X" (null stays null).</summary>
        static string Goly(string nazwa)
        {
            if (nazwa == null) return null;
            List<string> czesci = CzesciNazwy(nazwa);
            return czesci.Count == 0 ? "" : czesci[czesci.Count - 1];
        }

        /// <summary>The parts of a T-SQL multi-part name, brackets and quotes taken off ("a..b" gives "a", "", "b").</summary>
        static List<string> CzesciNazwy(string nazwa)
        {
            List<string> czesci = new List<string>();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < nazwa.Length; i++)
            {
                char z = nazwa[i];
                if (z == '[' || z == '"')
                {
                    char koniec = z == '[' ? ']' : '"';
                    for (i++; i < nazwa.Length; i++)
                    {
                        if (nazwa[i] == koniec)
                        {
                            if (i + 1 < nazwa.Length && nazwa[i + 1] == koniec) { sb.Append(koniec); i++; }
                            else break;
                        }
                        else sb.Append(nazwa[i]);
                    }
                }
                else if (z == '.') { czesci.Add(sb.ToString().Trim()); sb.Clear(); }
                else sb.Append(z);
            }
            czesci.Add(sb.ToString().Trim());
            return czesci;
        }

        static string Q(string nazwa) { return "\"" + nazwa.Replace("\"", "\"\"") + "\""; }

        static string Lit(string s) { return "'" + s.Replace("'", "''") + "'"; }

        /// <summary>The whole text of a fragment as sent.</summary>
        static string Tekst(TSqlFragment f)
        {
            if (f == null || f.ScriptTokenStream == null || f.FirstTokenIndex < 0) return "";
            StringBuilder sb = new StringBuilder();
            for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex && i < f.ScriptTokenStream.Count; i++) sb.Append(f.ScriptTokenStream[i].Text);
            return sb.ToString();
        }

        /// <summary>The value of an expression of the statement being run (literal, variable, parameter).</summary>
        static object Wartosc(ScalarExpression e, Sesja sesja)
        {
            switch (e)
            {
                case null: case NullLiteral _: return null;
                case StringLiteral s: return s.Value;
                case IntegerLiteral i: return long.Parse(i.Value, Inv);
            }
            return sesja.Wartosc(e, s_piRamka?.GetValue(sesja) as Ramka);
        }

        static string WartoscTekst(ScalarExpression e, Sesja sesja)
        {
            object w = Wartosc(e, sesja);
            return w == null || w is DBNull ? null : Convert.ToString(w, Inv);
        }

        static string WartoscTekst(IdentifierOrValueExpression e, Sesja sesja)
        {
            if (e == null) return null;
            return e.ValueExpression != null ? WartoscTekst(e.ValueExpression, sesja) : e.Identifier?.Value ?? e.Value;
        }

        #endregion

        #region moduły, wyzwalacze, identity

        public static ModulSql Modul(Sesja sesja, string nazwa)
        {
            // Modules are looked up by bare name with the schema dropped, so two modules of one
            // name in different schemas cannot be told apart here, though SQL Server allows them.
            string n = Goly(nazwa);
            List<object[]> w = Wiersze(sesja.Polaczenie,
                "SELECT o.name, o.type, o.k_definicja, t.name, o.k_zamiast, o.k_zdarzenia FROM __k_obiekty o LEFT JOIN __k_obiekty t ON t.object_id = o.parent_object_id AND o.type = 'TR' "
                + "WHERE o.name = @p0 AND o.type IN ('P','FN','IF','TF','TR')", n);
            return w.Count == 0 ? null : NowyModul(w[0]);
        }

        static ModulSql NowyModul(object[] w)
        {
            return new ModulSql
            {
                Nazwa = (string)w[0],
                Typ = (string)w[1],
                Tekst = w[2] as string ?? "",
                Tabela = w[3] as string,
                ZamiastTego = Convert.ToInt64(w[4] ?? 0L) != 0,
                Zdarzenia = (w[5] as string ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries),
            };
        }

        public static IList<ModulSql> Triggery(Sesja sesja, string tabela)
        {
            return Wiersze(sesja.Polaczenie,
                "SELECT o.name, o.type, o.k_definicja, t.name, o.k_zamiast, o.k_zdarzenia FROM __k_obiekty o JOIN __k_obiekty t ON t.object_id = o.parent_object_id "
                + "WHERE o.type = 'TR' AND o.k_wylaczony = 0 AND t.name = @p0 AND t.type IN ('U','V') ORDER BY o.object_id", Goly(tabela))
                .Select(NowyModul).ToList();
        }

        /// <summary>For a duplicate key SQLite reports (its table and columns): the unique index of the catalog on those
        /// columns, its name and whether it backs a PRIMARY KEY ("PK") or UNIQUE constraint ("UQ"), SQL Server's error
        /// 2627, or is a unique index ("IX"), error 2601; null when the catalog has none.</summary>
        public static (string nazwa, string rodzaj)? KluczUnikalny(Sesja sesja, string tabela, IList<string> kolumny)
        {
            SqliteConnection c = sesja.Polaczenie;
            HashSet<string> szukane = new HashSet<string>(kolumny.Select(Goly), StringComparer.OrdinalIgnoreCase);
            foreach (object[] w in Wiersze(c, "SELECT i.object_id, i.index_id, i.name, i.is_primary_key, i.is_unique_constraint FROM __k_indeksy i JOIN __k_obiekty o ON o.object_id = i.object_id "
                + "WHERE o.name = @p0 AND o.type = 'U' AND i.is_unique = 1", Goly(tabela)))
            {
                List<string> klucz = Wiersze(c, "SELECT k.name FROM __k_kolumny_indeksow x JOIN __k_kolumny k ON k.object_id = x.object_id AND k.column_id = x.column_id "
                    + "WHERE x.object_id = @p0 AND x.index_id = @p1 AND x.is_included_column = 0", w[0], w[1]).Select(k => (string)k[0]).ToList();
                if (klucz.Count == szukane.Count && klucz.All(szukane.Contains))
                    return ((string)w[2], Calkowita(w[3]) != 0 ? "PK" : Calkowita(w[4]) != 0 ? "UQ" : "IX");
            }
            return null;
        }

        public static string KolumnaIdentity(Sesja sesja, string tabela)
        {
            return Skalar(sesja.Polaczenie, "SELECT c.name FROM __k_kolumny c JOIN __k_obiekty o ON o.object_id = c.object_id WHERE o.name = @p0 AND o.type = 'U' AND c.is_identity = 1",
                Goly(tabela)) as string;
        }

        #endregion

        #region SQLite

        static SqliteCommand Polecenie(SqliteConnection c, string sql, object[] p)
        {
            SqliteCommand k = c.CreateCommand();
            k.CommandText = sql;
            k.Transaction = s_piTransakcja?.GetValue(c) as SqliteTransaction;
            for (int i = 0; i < p.Length; i++) k.Parameters.AddWithValue("@p" + i.ToString(Inv), p[i] ?? DBNull.Value);
            return k;
        }

        internal static int Sql(SqliteConnection c, string sql, params object[] p)
        {
            using (SqliteCommand k = Polecenie(c, sql, p)) return k.ExecuteNonQuery();
        }

        internal static object Skalar(SqliteConnection c, string sql, params object[] p)
        {
            using (SqliteCommand k = Polecenie(c, sql, p))
            {
                object w = k.ExecuteScalar();
                return w is DBNull ? null : w;
            }
        }

        internal static List<object[]> Wiersze(SqliteConnection c, string sql, params object[] p)
        {
            List<object[]> wynik = new List<object[]>();
            using (SqliteCommand k = Polecenie(c, sql, p))
            using (SqliteDataReader r = k.ExecuteReader())
                while (r.Read())
                {
                    object[] w = new object[r.FieldCount];
                    r.GetValues(w);
                    for (int i = 0; i < w.Length; i++) if (w[i] is DBNull) w[i] = null;
                    wynik.Add(w);
                }
            return wynik;
        }

        static long Calkowita(object w) { return w == null ? 0 : Convert.ToInt64(w, Inv); }

        static int s_iPunkt;

        /// <summary>Runs a change of the catalog and SQLite's schema as one step: all of it or none.</summary>
        static void Atomowo(SqliteConnection c, Action a)
        {
            string punkt = "__k_p" + System.Threading.Interlocked.Increment(ref s_iPunkt).ToString(Inv);
            Sql(c, "SAVEPOINT " + punkt);
            try
            {
                a();
                Sql(c, "RELEASE " + punkt);
            }
            catch
            {
                try
                {
                    Sql(c, "ROLLBACK TO " + punkt);
                    Sql(c, "RELEASE " + punkt);
                }
                catch (SqliteException)
                {
                }
                throw;
            }
        }

        static string Teraz() { return DateTime.Now.ToString(Wartosci.FormatDaty, Inv); }

        static long NowyId(SqliteConnection c)
        {
            return Calkowita(Skalar(c, "UPDATE __k_meta SET wartosc = CAST(wartosc AS INTEGER) + 1 WHERE klucz = 'nastepny_id' RETURNING wartosc"));
        }

        #endregion
    }
}
