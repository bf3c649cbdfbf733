// Stand-in for Microsoft SQL Server (part of the catalog): CREATE/ALTER/DROP TABLE. Columns are declared in
// SQLite with their T-SQL types (text ones COLLATE NOCASE); defaults, checks and foreign keys go into the
// table's SQLite definition, which is rewritten in place from the catalog when they change (sqlite_schema,
// as SQLite's own ALTER TABLE does; an empty table is made again), so a table never has to be copied. Primary keys and unique
// constraints are unique indexes; IDENTITY and timestamp columns are filled by SQLite triggers
// (identity = rowid, timestamp from the database's counter).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    public static partial class Katalog
    {
        static readonly string[] s_tOpisyTypow =
        {
            "U", "USER_TABLE", "V", "VIEW", "P", "SQL_STORED_PROCEDURE", "FN", "SQL_SCALAR_FUNCTION", "IF", "SQL_INLINE_TABLE_VALUED_FUNCTION",
            "TF", "SQL_TABLE_VALUED_FUNCTION", "TR", "SQL_TRIGGER", "PK", "PRIMARY_KEY_CONSTRAINT", "UQ", "UNIQUE_CONSTRAINT",
            "F", "FOREIGN_KEY_CONSTRAINT", "C", "CHECK_CONSTRAINT", "D", "DEFAULT_CONSTRAINT",
        };

        #region obiekty katalogu

        static long? IdObiektu(SqliteConnection c, string nazwa, string typy = null)
        {
            object w = Skalar(c, "SELECT object_id FROM __k_obiekty WHERE name = @p0" + (typy != null ? " AND ',' || @p1 || ',' LIKE '%,' || type || ',%'" : ""), nazwa, typy);
            return w == null ? (long?)null : Calkowita(w);
        }

        /// <summary>The table (or view) a statement names; error 4902 (or the one given) when there is none.</summary>
        static (long id, string nazwa) Tabela(Sesja sesja, SchemaObjectName n, string typy = "U", int numer = 4902)
        {
            SprawdzBaze(n, sesja);
            // Only the base name is looked up and the schema part is ignored, so s.T and dbo.T
            // name the same table in this stub, and messages always say dbo; in SQL Server each
            // schema has its own tables.
            List<object[]> w = Wiersze(sesja.Polaczenie, "SELECT object_id, name FROM __k_obiekty WHERE name = @p0 AND ',' || @p1 || ',' LIKE '%,' || type || ',%'", n.BaseIdentifier.Value, typy);
            if (w.Count == 0)
                throw new BladSql(numer, "Cannot find the object \"" + n.BaseIdentifier.Value + "\" because it does not exist or you do not have permissions.");
            return (Calkowita(w[0][0]), (string)w[0][1]);
        }

        /// <summary>A name with a database part must name the session's database.</summary>
        static void SprawdzBaze(SchemaObjectName n, Sesja sesja)
        {
            string baza = n?.DatabaseIdentifier?.Value;
            if (!string.IsNullOrEmpty(baza) && !baza.Equals(sesja.Baza, StringComparison.OrdinalIgnoreCase))
                throw new BladSql(50000, "Stand-in: objects of another database (" + baza + ") can't be changed from database " + sesja.Baza + ".");
        }

        static void SprawdzNazweWolna(SqliteConnection c, string nazwa, bool ograniczenie = false)
        {
            if (IdObiektu(c, nazwa) != null)
                throw new BladSql(2714, "There is already an object named '" + nazwa + "' in the database." + (ograniczenie ? " Could not create constraint or index. See previous errors." : ""));
        }

        static void DodajObiekt(SqliteConnection c, long id, string nazwa, string typ, long rodzic, string definicja)
        {
            int i = Array.IndexOf(s_tOpisyTypow, typ);
            string teraz = Teraz();
            Sql(c, "INSERT INTO __k_obiekty (object_id, name, type, type_desc, parent_object_id, create_date, modify_date, k_definicja) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p5, @p6)",
                id, nazwa, typ, i >= 0 ? s_tOpisyTypow[i + 1] : typ, rodzic, teraz, definicja);
            ZapiszTekst(c, id, typ == "P" ? 1 : 0, definicja);
        }

        /// <summary>syscomments: the text in pieces of 4000 characters.</summary>
        static void ZapiszTekst(SqliteConnection c, long id, long numer, string tekst)
        {
            Sql(c, "DELETE FROM __k_teksty WHERE id = @p0 AND number = @p1", id, numer);
            if (tekst == null) return;
            for (int i = 0, kol = 1; i == 0 || i < tekst.Length; i += 4000, kol++)
                Sql(c, "INSERT INTO __k_teksty VALUES (@p0, @p1, @p2, @p3)", id, numer, kol, tekst.Substring(i, Math.Min(4000, tekst.Length - i)));
        }

        /// <summary>Removes objects from the catalog with their texts, properties and foreign key columns.</summary>
        static void UsunZKatalogu(SqliteConnection c, IEnumerable<long> idy)
        {
            foreach (long id in idy)
            {
                Sql(c, "DELETE FROM __k_teksty WHERE id = @p0", id);
                Sql(c, "DELETE FROM __k_wlasciwosci WHERE major_id = @p0 AND class IN (1, 7)", id);
                Sql(c, "DELETE FROM __k_fk_kolumny WHERE constraint_object_id = @p0", id);
                Sql(c, "DELETE FROM __k_obiekty WHERE object_id = @p0", id);
            }
        }

        static string NazwaAutomatyczna(string przedrostek, string tabela, string kolumna, long id)
        {
            Func<string, int, string> skroc = (s, n) => s.Length > n ? s.Substring(0, n) : s;
            string hex = (id * 2654435761L % 4294967296L).ToString("X8");
            return kolumna == null ? przedrostek + "__" + skroc(tabela, 8) + "__" + hex + hex.Substring(0, 8)
                : przedrostek + "__" + skroc(tabela, 9) + "__" + skroc(kolumna, 5) + "__" + hex;
        }

        #endregion

        #region kolumny

        sealed class Kolumna
        {
            public long Id;
            public string Nazwa;
            public string TypTekst;
            public TypSql Typ;
            public bool Null;
            public bool Identity;
            public bool Wyliczana;
            public string Wyrazenie;
            public long Domyslna;
            public string DomyslnaSqlite;
        }

        static List<Kolumna> Kolumny(SqliteConnection c, long tabId)
        {
            return Wiersze(c, "SELECT k.column_id, k.name, k.k_typ, k.is_nullable, k.is_identity, k.is_computed, k.k_sqlite, k.default_object_id, d.k_sqlite "
                + "FROM __k_kolumny k LEFT JOIN __k_obiekty d ON d.object_id = k.default_object_id AND k.default_object_id <> 0 WHERE k.object_id = @p0 ORDER BY k.column_id", tabId)
                .Select(w => new Kolumna
                {
                    Id = Calkowita(w[0]),
                    Nazwa = (string)w[1],
                    TypTekst = (string)w[2],
                    Typ = TypSql.Parsuj((string)w[2]),
                    Null = Calkowita(w[3]) != 0,
                    Identity = Calkowita(w[4]) != 0,
                    Wyliczana = Calkowita(w[5]) != 0,
                    Wyrazenie = w[6] as string,
                    Domyslna = Calkowita(w[7]),
                    DomyslnaSqlite = w[8] as string,
                }).ToList();
        }

        static Kolumna KolumnaTabeli(SqliteConnection c, long tabId, string tabela, string nazwa, int numer = 1911)
        {
            Kolumna k = Kolumny(c, tabId).FirstOrDefault(x => x.Nazwa.Equals(nazwa, StringComparison.OrdinalIgnoreCase));
            if (k == null)
                throw new BladSql(numer, numer == 4924 ? "ALTER TABLE DROP COLUMN failed because column '" + nazwa + "' does not exist in table '" + tabela + "'."
                    : "Column name '" + nazwa + "' does not exist in the target table or view.");
            return k;
        }

        /// <summary>Puts a column into the catalog; its own constraints wait in the list for the table's.</summary>
        static Kolumna DodajKolumne(SqliteConnection c, Sesja sesja, long tabId, string tabela, ColumnDefinition cd, bool kluczWTabeli,
            List<(ConstraintDefinition k, string kolumna)> ograniczenia)
        {
            string nazwa = cd.ColumnIdentifier.Value;
            List<Kolumna> istniejace = Kolumny(c, tabId);
            if (istniejace.Any(x => x.Nazwa.Equals(nazwa, StringComparison.OrdinalIgnoreCase)))
                throw new BladSql(2705, "Column names in each table must be unique. Column name '" + nazwa + "' in table '" + tabela + "' is specified more than once.");
            long numer = istniejace.Count == 0 ? 1 : istniejace.Max(x => x.Id) + 1;
            Kolumna k = new Kolumna { Id = numer, Nazwa = nazwa };
            string definicja = null;
            if (cd.ComputedColumnExpression != null)
            {
                // A computed column is always nullable and virtual in this stub, whatever its
                // expression or PERSISTED say. SQL Server works out its nullability from the
                // expression and stores the values of a persisted column.
                k.Wyliczana = true;
                k.Null = true;
                k.Typ = TypWyliczanej(cd.ComputedColumnExpression, n => istniejace.FirstOrDefault(x => x.Nazwa.Equals(n, StringComparison.OrdinalIgnoreCase))?.Typ)
                    ?? new TypSql(SqlDbType.Variant);
                k.Wyrazenie = SqliteWyrazenia(sesja, cd.ComputedColumnExpression);
                definicja = DefinicjaWyrazenia(cd.ComputedColumnExpression);
            }
            else
            {
                k.Typ = TypSql.Z(cd.DataType);
                NullableConstraintDefinition nc = cd.Constraints.OfType<NullableConstraintDefinition>().LastOrDefault();
                bool klucz = kluczWTabeli || cd.Constraints.OfType<UniqueConstraintDefinition>().Any(u => u.IsPrimaryKey);
                k.Null = nc != null ? nc.Nullable : !(klucz || cd.IdentityOptions != null);
                if (klucz && k.Null) throw new BladSql(8111, "Cannot define PRIMARY KEY constraint on nullable column in table '" + tabela + "'.");
                k.Identity = cd.IdentityOptions != null;
            }
            k.TypTekst = k.Typ.Tekst;
            var opis = OpisTypu(k.Typ);
            long? ziarno = null, krok = null;
            if (k.Identity)
            {
                // Only the type is checked here. An identity column declared NULL, or a decimal or
                // numeric identity with a nonzero scale, is accepted, while SQL Server rejects
                // both.
                if (!k.Typ.CzyCalkowita && k.Typ.Typ != SqlDbType.Decimal || k.Typ.Typ == SqlDbType.Bit)
                    throw new BladSql(2749, "Identity column '" + nazwa + "' must be of data type int, bigint, smallint, tinyint, or decimal or numeric with a scale of 0, and constrained to be nonnullable.");
                if (istniejace.Any(x => x.Identity))
                    throw new BladSql(2744, "Multiple identity columns specified for table '" + tabela + "'. Only one identity column per table is allowed.");
                // Seed and increment are only stored in the catalog. The trigger fills the column
                // from the rowid, so IDENTITY(100, 10) still numbers rows 1, 2, 3 here, where SQL
                // Server would give 100, 110, 120.
                ziarno = cd.IdentityOptions.IdentitySeed == null ? 1 : Convert.ToInt64(Tekst(cd.IdentityOptions.IdentitySeed).Trim(), Inv);
                krok = cd.IdentityOptions.IdentityIncrement == null ? 1 : Convert.ToInt64(Tekst(cd.IdentityOptions.IdentityIncrement).Trim(), Inv);
            }
            // Every text column gets the same fixed collation name in the catalog. A COLLATE
            // clause on the column is never read, while SQL Server uses that clause or, without
            // one, the database default.
            Sql(c, "INSERT INTO __k_kolumny (object_id, column_id, name, system_type_id, user_type_id, max_length, precision, scale, collation_name, is_nullable, is_identity, is_computed, "
                + "k_typ, k_seed, k_incr, k_definicja, k_sqlite) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16)",
                tabId, numer, nazwa, opis.sys, opis.user, opis.dlugosc, opis.precyzja, opis.skala, k.Typ.CzyTekst ? "Polish_CI_AS" : null,
                k.Null, k.Identity, k.Wyliczana, k.TypTekst, ziarno, krok, definicja, k.Wyrazenie);
            if (definicja != null) ZapiszTekst(c, tabId, numer, definicja);
            if (cd.DefaultConstraint != null) ograniczenia.Add((cd.DefaultConstraint, nazwa));
            foreach (ConstraintDefinition o in cd.Constraints)
                if (!(o is NullableConstraintDefinition)) ograniczenia.Add((o, nazwa));
            return k;
        }

        /// <summary>A T-SQL type as SQLite takes it in a declaration: "(max)" is written "(-1)", which reads back the same.</summary>
        static string TypSqlite(string typ) { return typ.Replace("(max)", "(-1)"); }

        /// <summary>The SQLite declaration of a column (no NOT NULL for identity and timestamp: triggers fill them after the insert).</summary>
        static string DeklaracjaKolumny(Kolumna k, bool zDomyslna)
        {
            StringBuilder sb = new StringBuilder(Q(k.Nazwa)).Append(' ').Append(TypSqlite(k.TypTekst));
            // SQLite's NOCASE folds only ASCII letters, so letters outside ASCII still compare
            // with their case here, unlike in a case-insensitive SQL Server collation.
            if (k.Typ != null && k.Typ.CzyTekst) sb.Append(" COLLATE NOCASE");
            if (k.Wyliczana) return sb.Append(" GENERATED ALWAYS AS (").Append(k.Wyrazenie).Append(") VIRTUAL").ToString();
            if (!k.Null && !k.Identity && k.Typ?.Typ != SqlDbType.Timestamp) sb.Append(" NOT NULL");
            if (zDomyslna && k.DomyslnaSqlite != null) sb.Append(" DEFAULT (").Append(k.DomyslnaSqlite).Append(')');
            return sb.ToString();
        }

        #endregion

        #region definicja SQLite tabeli

        /// <summary>The table's CREATE TABLE for SQLite, from the catalog: columns, defaults, enabled checks and foreign keys.</summary>
        static string DefinicjaSqlite(SqliteConnection c, long tabId, string nazwa)
        {
            List<string> czesci = Kolumny(c, tabId).Select(k => DeklaracjaKolumny(k, true)).ToList();
            foreach (object[] w in Wiersze(c, "SELECT name, k_sqlite FROM __k_obiekty WHERE parent_object_id = @p0 AND type = 'C' AND k_wylaczony = 0 ORDER BY object_id", tabId))
                czesci.Add("CONSTRAINT " + Q((string)w[0]) + " CHECK (" + w[1] + ")");
            foreach (object[] w in Wiersze(c, "SELECT o.object_id, o.name, o.k_usun, o.k_zmien, r.name FROM __k_obiekty o JOIN __k_obiekty r ON r.object_id = o.k_odwolanie "
                + "WHERE o.parent_object_id = @p0 AND o.type = 'F' AND o.k_wylaczony = 0 ORDER BY o.object_id", tabId))
            {
                List<object[]> kol = Wiersze(c, "SELECT p.name, r.name FROM __k_fk_kolumny f JOIN __k_kolumny p ON p.object_id = f.parent_object_id AND p.column_id = f.parent_column_id "
                    + "JOIN __k_kolumny r ON r.object_id = f.referenced_object_id AND r.column_id = f.referenced_column_id WHERE f.constraint_object_id = @p0 ORDER BY f.constraint_column_id", w[0]);
                czesci.Add("CONSTRAINT " + Q((string)w[1]) + " FOREIGN KEY (" + string.Join(", ", kol.Select(x => Q((string)x[0]))) + ") REFERENCES " + Q((string)w[4])
                    + " (" + string.Join(", ", kol.Select(x => Q((string)x[1]))) + ") ON DELETE " + Akcja(w[2]) + " ON UPDATE " + Akcja(w[3]));
            }
            return "CREATE TABLE " + Q(nazwa) + " (\n  " + string.Join(",\n  ", czesci) + "\n)";
        }

        static string Akcja(object a)
        {
            switch (Calkowita(a))
            {
                case 1: return "CASCADE";
                case 2: return "SET NULL";
                case 3: return "SET DEFAULT";
                default: return "NO ACTION";
            }
        }

        /// <summary>Puts the catalog's definition of the table in place of SQLite's (rows stay as they are: only
        /// defaults, constraints and declarations change) and remakes the table's triggers.</summary>
        static void PrzepiszTabele(SqliteConnection c, long tabId)
        {
            string nazwa = (string)Skalar(c, "SELECT name FROM __k_obiekty WHERE object_id = @p0", tabId);
            string sql = DefinicjaSqlite(c, tabId, nazwa);
            // An empty table is made again: SQLite then reads its new definition alone, not the whole schema.
            if (Skalar(c, "SELECT 1 FROM main." + Q(nazwa) + " LIMIT 1") == null)
            {
                Sql(c, "DROP TABLE main." + Q(nazwa));
                Sql(c, sql);
                IndeksySqlite(c, tabId, nazwa);
            }
            else
            {
                long wersja = Calkowita(Skalar(c, "PRAGMA schema_version"));
                Sql(c, "PRAGMA writable_schema = ON");
                try
                {
                    Sql(c, "UPDATE sqlite_schema SET sql = @p0 WHERE type = 'table' AND name = @p1 COLLATE NOCASE", sql, nazwa);
                    Sql(c, "PRAGMA schema_version = " + (wersja + 1).ToString(Inv));
                }
                finally
                {
                    Sql(c, "PRAGMA writable_schema = OFF");
                }
            }
            WyzwalaczeTabeli(c, tabId, nazwa);
        }

        /// <summary>SQLite triggers that fill the identity column (its rowid) and timestamp columns (the database's counter).</summary>
        static void WyzwalaczeTabeli(SqliteConnection c, long tabId, string nazwa)
        {
            Sql(c, "DROP TRIGGER IF EXISTS " + Q("__k_wst_" + tabId));
            Sql(c, "DROP TRIGGER IF EXISTS " + Q("__k_zm_" + tabId));
            List<Kolumna> kolumny = Kolumny(c, tabId);
            Kolumna identity = kolumny.FirstOrDefault(k => k.Identity);
            List<Kolumna> znaczniki = kolumny.Where(k => k.Typ?.Typ == SqlDbType.Timestamp).ToList();
            const string licznik = "UPDATE __k_meta SET wartosc = CAST(wartosc AS INTEGER) + 1 WHERE klucz = 'dbts'; ";
            List<string> ustaw = znaczniki.Select(k => Q(k.Nazwa) + " = (SELECT unhex(printf('%016X', CAST(wartosc AS INTEGER))) FROM __k_meta WHERE klucz = 'dbts')").ToList();
            if (identity != null || znaczniki.Count > 0)
            {
                List<string> wstaw = new List<string>(ustaw);
                if (identity != null) wstaw.Insert(0, Q(identity.Nazwa) + " = IFNULL(NEW." + Q(identity.Nazwa) + ", NEW.rowid)");
                Sql(c, "CREATE TRIGGER " + Q("__k_wst_" + tabId) + " AFTER INSERT ON " + Q(nazwa) + " FOR EACH ROW"
                    + (znaczniki.Count == 0 ? " WHEN NEW." + Q(identity.Nazwa) + " IS NULL" : "")
                    + " BEGIN " + (znaczniki.Count > 0 ? licznik : "") + "UPDATE " + Q(nazwa) + " SET " + string.Join(", ", wstaw) + " WHERE rowid = NEW.rowid; END");
            }
            if (znaczniki.Count > 0)
                Sql(c, "CREATE TRIGGER " + Q("__k_zm_" + tabId) + " AFTER UPDATE ON " + Q(nazwa) + " FOR EACH ROW BEGIN " + licznik
                    + "UPDATE " + Q(nazwa) + " SET " + string.Join(", ", ustaw) + " WHERE rowid = NEW.rowid; END");
        }

        #endregion

        #region CREATE TABLE

        static void UtworzTabele(CreateTableStatement s, Sesja sesja)
        {
            SqliteConnection c = sesja.Polaczenie;
            SprawdzBaze(s.SchemaObjectName, sesja);
            string nazwa = s.SchemaObjectName.BaseIdentifier.Value;
            if (s.Definition == null) throw new BladSql(50000, "Stand-in: unsupported CREATE TABLE form: " + Tlumacz.Tekst(s));
            Atomowo(c, () =>
            {
                SprawdzNazweWolna(c, nazwa);
                long id = NowyId(c);
                DodajObiekt(c, id, nazwa, "U", 0, null);
                HashSet<string> klucz = new HashSet<string>(s.Definition.TableConstraints.OfType<UniqueConstraintDefinition>().Where(u => u.IsPrimaryKey)
                    .SelectMany(u => u.Columns.Select(x => x.Column.MultiPartIdentifier.Identifiers.Last().Value)), StringComparer.OrdinalIgnoreCase);
                List<(ConstraintDefinition k, string kolumna)> ograniczenia = new List<(ConstraintDefinition, string)>();
                foreach (ColumnDefinition cd in s.Definition.ColumnDefinitions)
                    DodajKolumne(c, sesja, id, nazwa, cd, klucz.Contains(cd.ColumnIdentifier.Value), ograniczenia);
                foreach (ConstraintDefinition k in s.Definition.TableConstraints) ograniczenia.Add((k, null));
                foreach (var o in Uporzadkuj(ograniczenia)) DodajOgraniczenie(c, sesja, id, nazwa, o.k, o.kolumna, true, true);
                Sql(c, DefinicjaSqlite(c, id, nazwa));
                IndeksySqlite(c, id, nazwa);
                foreach (IndexDefinition ix in s.Definition.Indexes)
                    DodajIndeks(c, id, nazwa, "U", ix.Name.Value, ix.Unique, ix.IndexType?.IndexTypeKind == IndexTypeKind.Clustered, ix.Columns, ix.IncludeColumns, WspolczynnikWypelnienia(ix.IndexOptions));
                WyzwalaczeTabeli(c, id, nazwa);
            });
        }

        /// <summary>Keys first (a foreign key may point at the table's own), then defaults, checks, foreign keys.</summary>
        static IEnumerable<(ConstraintDefinition k, string kolumna)> Uporzadkuj(List<(ConstraintDefinition k, string kolumna)> lista)
        {
            return lista.OrderBy(o => o.k is UniqueConstraintDefinition ? 0 : o.k is DefaultConstraintDefinition ? 1 : o.k is CheckConstraintDefinition ? 2 : 3);
        }

        #endregion

        #region ograniczenia

        /// <summary>A constraint into the catalog; on an existing table (nowaTabela false) also into SQLite, checked against its rows.</summary>
        static void DodajOgraniczenie(SqliteConnection c, Sesja sesja, long tabId, string tabela, ConstraintDefinition k, string kolumna, bool sprawdzaj, bool nowaTabela)
        {
            switch (k)
            {
                case UniqueConstraintDefinition u: DodajKlucz(c, tabId, tabela, u, kolumna, nowaTabela); break;
                case DefaultConstraintDefinition d: DodajDomyslna(c, sesja, tabId, tabela, d.Column?.Value ?? kolumna, d.Expression, d.ConstraintIdentifier?.Value); break;
                case CheckConstraintDefinition ch: DodajSprawdzenie(c, sesja, tabId, tabela, ch, kolumna, sprawdzaj, nowaTabela); break;
                case ForeignKeyConstraintDefinition f: DodajKluczObcy(c, sesja, tabId, tabela, f, kolumna, sprawdzaj, nowaTabela); break;
                default: throw new BladSql(50000, "Stand-in: unsupported constraint: " + Tlumacz.Tekst(k));
            }
        }

        static void DodajDomyslna(SqliteConnection c, Sesja sesja, long tabId, string tabela, string kolumna, ScalarExpression e, string nazwa)
        {
            Kolumna k = Kolumny(c, tabId).FirstOrDefault(x => x.Nazwa.Equals(kolumna ?? "", StringComparison.OrdinalIgnoreCase));
            if (k == null || k.Identity || k.Wyliczana || k.Typ?.Typ == SqlDbType.Timestamp)
                throw new BladSql(1752, "Column '" + kolumna + "' in table '" + tabela + "' is invalid for creating a default constraint.");
            if (k.Domyslna != 0) throw new BladSql(1781, "Column already has a DEFAULT bound to it.");
            long id = NowyId(c);
            nazwa = nazwa ?? NazwaAutomatyczna("DF", tabela, k.Nazwa, id);
            SprawdzNazweWolna(c, nazwa, true);
            DodajObiekt(c, id, nazwa, "D", tabId, DefinicjaWyrazenia(e));
            Sql(c, "UPDATE __k_obiekty SET k_kolumna = @p1, k_sqlite = @p2 WHERE object_id = @p0", id, k.Id, SqliteWyrazenia(sesja, e));
            Sql(c, "UPDATE __k_kolumny SET default_object_id = @p2 WHERE object_id = @p0 AND column_id = @p1", tabId, k.Id, id);
        }

        static void DodajSprawdzenie(SqliteConnection c, Sesja sesja, long tabId, string tabela, CheckConstraintDefinition ch, string kolumna, bool sprawdzaj, bool nowaTabela)
        {
            long id = NowyId(c);
            string nazwa = ch.ConstraintIdentifier?.Value ?? NazwaAutomatyczna("CK", tabela, kolumna, id);
            SprawdzNazweWolna(c, nazwa, true);
            string sqlite = SqliteWarunku(sesja, ch.CheckCondition);
            long kol = kolumna == null ? 0 : KolumnaTabeli(c, tabId, tabela, kolumna).Id;
            DodajObiekt(c, id, nazwa, "C", tabId, DefinicjaWarunku(ch.CheckCondition));
            Sql(c, "UPDATE __k_obiekty SET k_kolumna = @p1, k_sqlite = @p2, k_niezaufany = @p3 WHERE object_id = @p0", id, kol, sqlite, !sprawdzaj);
            if (!nowaTabela && sprawdzaj) SprawdzWiersze(c, sesja, id);
        }

        /// <summary>WITH CHECK: the table's rows must keep the check or foreign key (error 547).</summary>
        static void SprawdzWiersze(SqliteConnection c, Sesja sesja, long ogrId)
        {
            object[] o = Wiersze(c, "SELECT o.type, o.name, o.k_sqlite, t.name, r.name, o.k_odwolanie, o.parent_object_id FROM __k_obiekty o JOIN __k_obiekty t ON t.object_id = o.parent_object_id "
                + "LEFT JOIN __k_obiekty r ON r.object_id = o.k_odwolanie WHERE o.object_id = @p0", ogrId)[0];
            if ((string)o[0] == "C")
            {
                if (Skalar(c, "SELECT 1 FROM " + Q((string)o[3]) + " WHERE NOT (" + o[2] + ") LIMIT 1") != null)
                    throw new BladSql(547, "The ALTER TABLE statement conflicted with the CHECK constraint \"" + o[1] + "\". The conflict occurred in database \"" + sesja.Baza + "\", table \"dbo." + o[3] + "\".");
                return;
            }
            List<object[]> kol = Wiersze(c, "SELECT p.name, r.name FROM __k_fk_kolumny f JOIN __k_kolumny p ON p.object_id = f.parent_object_id AND p.column_id = f.parent_column_id "
                + "JOIN __k_kolumny r ON r.object_id = f.referenced_object_id AND r.column_id = f.referenced_column_id WHERE f.constraint_object_id = @p0 ORDER BY f.constraint_column_id", ogrId);
            string sql = "SELECT 1 FROM " + Q((string)o[3]) + " d WHERE " + string.Join(" AND ", kol.Select(x => "d." + Q((string)x[0]) + " IS NOT NULL"))
                + " AND NOT EXISTS (SELECT 1 FROM " + Q((string)o[4]) + " g WHERE " + string.Join(" AND ", kol.Select(x => "g." + Q((string)x[1]) + " = d." + Q((string)x[0]))) + ") LIMIT 1";
            if (Skalar(c, sql) != null)
                throw new BladSql(547, "The ALTER TABLE statement conflicted with the FOREIGN KEY constraint \"" + o[1] + "\". The conflict occurred in database \"" + sesja.Baza
                    + "\", table \"dbo." + o[4] + "\", column '" + kol[0][1] + "'.");
        }

        static void DodajKluczObcy(SqliteConnection c, Sesja sesja, long tabId, string tabela, ForeignKeyConstraintDefinition f, string kolumna, bool sprawdzaj, bool nowaTabela)
        {
            long id = NowyId(c);
            List<string> kolumny = f.Columns.Count > 0 ? f.Columns.Select(x => x.Value).ToList() : new List<string> { kolumna };
            string nazwa = f.ConstraintIdentifier?.Value ?? NazwaAutomatyczna("FK", tabela, kolumny[0], id);
            SprawdzNazweWolna(c, nazwa, true);
            SprawdzBaze(f.ReferenceTableName, sesja);
            long? refId = IdObiektu(c, f.ReferenceTableName.BaseIdentifier.Value, "U");
            if (refId == null)
                throw new BladSql(1767, "Foreign key '" + nazwa + "' references invalid table '" + f.ReferenceTableName.BaseIdentifier.Value + "'.");
            List<Kolumna> naszeKolumny = Kolumny(c, tabId), ichKolumny = Kolumny(c, refId.Value);
            List<long> nasze = kolumny.Select(n => naszeKolumny.FirstOrDefault(x => x.Nazwa.Equals(n, StringComparison.OrdinalIgnoreCase))?.Id
                ?? throw new BladSql(1769, "Foreign key '" + nazwa + "' references invalid column '" + n + "' in referencing table '" + tabela + "'.")).ToList();
            List<long> ich;
            if (f.ReferencedTableColumns.Count > 0)
                ich = f.ReferencedTableColumns.Select(x => ichKolumny.FirstOrDefault(k => k.Nazwa.Equals(x.Value, StringComparison.OrdinalIgnoreCase))?.Id
                    ?? throw new BladSql(1770, "Foreign key '" + nazwa + "' references invalid column '" + x.Value + "' in referenced table '" + f.ReferenceTableName.BaseIdentifier.Value + "'.")).ToList();
            else
                ich = Wiersze(c, "SELECT k.column_id FROM __k_indeksy i JOIN __k_kolumny_indeksow k ON k.object_id = i.object_id AND k.index_id = i.index_id "
                    + "WHERE i.object_id = @p0 AND i.is_primary_key = 1 AND k.is_included_column = 0 ORDER BY k.key_ordinal", refId).Select(w => Calkowita(w[0])).ToList();
            if (ich.Count != nasze.Count)
                throw new BladSql(8139, "Number of referencing columns in foreign key differs from number of referenced columns, table '" + tabela + "'.");
            long? indeks = null;
            foreach (object[] w in Wiersze(c, "SELECT index_id FROM __k_indeksy WHERE object_id = @p0 AND is_unique = 1 ORDER BY index_id", refId))
            {
                List<long> klucz = Wiersze(c, "SELECT column_id FROM __k_kolumny_indeksow WHERE object_id = @p0 AND index_id = @p1 AND is_included_column = 0", refId, w[0])
                    .Select(x => Calkowita(x[0])).ToList();
                if (klucz.Count == ich.Count && klucz.All(ich.Contains)) { indeks = Calkowita(w[0]); break; }
            }
            if (indeks == null)
                throw new BladSql(1776, "There are no primary or candidate keys in the referenced table '" + f.ReferenceTableName.BaseIdentifier.Value
                    + "' that match the referencing column list in the foreign key '" + nazwa + "'.");
            DodajObiekt(c, id, nazwa, "F", tabId, null);
            Sql(c, "UPDATE __k_obiekty SET k_odwolanie = @p1, k_indeks = @p2, k_usun = @p3, k_zmien = @p4, k_niezaufany = @p5 WHERE object_id = @p0",
                id, refId, indeks, KodAkcji(f.DeleteAction), KodAkcji(f.UpdateAction), !sprawdzaj);
            for (int i = 0; i < nasze.Count; i++)
                Sql(c, "INSERT INTO __k_fk_kolumny VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", id, i + 1, tabId, nasze[i], refId, ich[i]);
            if (!nowaTabela && sprawdzaj) SprawdzWiersze(c, sesja, id);
        }

        static int KodAkcji(DeleteUpdateAction a)
        {
            switch (a)
            {
                case DeleteUpdateAction.Cascade: return 1;
                case DeleteUpdateAction.SetNull: return 2;
                case DeleteUpdateAction.SetDefault: return 3;
                default: return 0;
            }
        }

        static int WspolczynnikWypelnienia(IList<IndexOption> opcje)
        {
            IndexExpressionOption o = opcje?.OfType<IndexExpressionOption>().FirstOrDefault(x => x.OptionKind == IndexOptionKind.FillFactor);
            return o?.Expression is Literal l && int.TryParse(l.Value, out int w) ? w : 0;
        }

        static void DodajKlucz(SqliteConnection c, long tabId, string tabela, UniqueConstraintDefinition u, string kolumna, bool nowaTabela)
        {
            if (u.IsPrimaryKey && Skalar(c, "SELECT 1 FROM __k_indeksy WHERE object_id = @p0 AND is_primary_key = 1", tabId) != null)
                throw new BladSql(1779, "Table '" + tabela + "' already has a primary key defined on it.");
            List<ColumnWithSortOrder> kolumny = u.Columns.ToList();
            if (kolumny.Count == 0)
            {
                ColumnReferenceExpression r = new ColumnReferenceExpression { MultiPartIdentifier = new MultiPartIdentifier() };
                r.MultiPartIdentifier.Identifiers.Add(new Identifier { Value = kolumna });
                kolumny.Add(new ColumnWithSortOrder { Column = r, SortOrder = SortOrder.NotSpecified });
            }
            if (u.IsPrimaryKey)
                foreach (ColumnWithSortOrder k in kolumny)
                    if (KolumnaTabeli(c, tabId, tabela, k.Column.MultiPartIdentifier.Identifiers.Last().Value).Null)
                        throw new BladSql(8111, "Cannot define PRIMARY KEY constraint on nullable column in table '" + tabela + "'.");
            bool klastrowany = u.Clustered ?? (u.IndexType != null ? u.IndexType.IndexTypeKind == IndexTypeKind.Clustered
                : u.IsPrimaryKey && Skalar(c, "SELECT 1 FROM __k_indeksy WHERE object_id = @p0 AND is_clustered = 1", tabId) == null);
            long id = NowyId(c);
            string nazwa = u.ConstraintIdentifier?.Value ?? NazwaAutomatyczna(u.IsPrimaryKey ? "PK" : "UQ", tabela, null, id);
            SprawdzNazweWolna(c, nazwa, true);
            // The key becomes a SQLite unique index, which lets any number of rows hold NULL in a
            // key column; SQL Server's unique constraints allow just one NULL per key.
            long indeks = DodajIndeks(c, tabId, tabela, nowaTabela ? null : "U", nazwa, true, klastrowany, kolumny, null, WspolczynnikWypelnienia(u.IndexOptions),
                u.IsPrimaryKey ? 1 : 2);
            DodajObiekt(c, id, nazwa, u.IsPrimaryKey ? "PK" : "UQ", tabId, null);
            Sql(c, "UPDATE __k_obiekty SET k_indeks = @p1 WHERE object_id = @p0", id, indeks);
        }

        #endregion

        #region ALTER TABLE

        static void DodajDoTabeli(AlterTableAddTableElementStatement s, Sesja sesja)
        {
            SqliteConnection c = sesja.Polaczenie;
            var t = Tabela(sesja, s.SchemaObjectName);
            bool sprawdzaj = s.ExistingRowsCheckEnforcement != ConstraintEnforcement.NoCheck;
            Atomowo(c, () =>
            {
                List<(ConstraintDefinition k, string kolumna)> ograniczenia = new List<(ConstraintDefinition, string)>();
                bool puste = Skalar(c, "SELECT 1 FROM " + Q(t.nazwa) + " LIMIT 1") == null;
                foreach (ColumnDefinition cd in s.Definition.ColumnDefinitions)
                {
                    List<(ConstraintDefinition k, string kolumna)> wlasne = new List<(ConstraintDefinition, string)>();
                    Kolumna k = DodajKolumne(c, sesja, t.id, t.nazwa, cd, false, wlasne);
                    ograniczenia.AddRange(wlasne);
                    bool zDomyslna = wlasne.Any(o => o.k is DefaultConstraintDefinition);
                    if (!k.Null && !zDomyslna && !k.Identity && k.Typ?.Typ != SqlDbType.Timestamp && !puste)
                        throw new BladSql(4901, "ALTER TABLE only allows columns to be added that can contain nulls, or have a DEFAULT definition specified, or the column being added is an identity or timestamp column, or alternatively if none of the previous conditions are satisfied the table must be empty to allow addition of this column. Column '"
                            + k.Nazwa + "' cannot be added to non-empty table '" + t.nazwa + "' because it does not satisfy these conditions.");
                    Sql(c, "ALTER TABLE " + Q(t.nazwa) + " ADD COLUMN " + DeklaracjaKolumnySamej(k));
                }
                foreach (ConstraintDefinition k in s.Definition.TableConstraints) ograniczenia.Add((k, null));
                foreach (var o in Uporzadkuj(ograniczenia)) DodajOgraniczenie(c, sesja, t.id, t.nazwa, o.k, o.kolumna, sprawdzaj, false);
                PrzepiszTabele(c, t.id);
                // New columns of a table with rows: identity numbers, timestamps and defaults of NOT NULL (or WITH VALUES) columns.
                if (!puste)
                    foreach (ColumnDefinition cd in s.Definition.ColumnDefinitions)
                    {
                        Kolumna k = KolumnaTabeli(c, t.id, t.nazwa, cd.ColumnIdentifier.Value);
                        string wartosc = k.Identity ? "rowid" : k.Typ?.Typ == SqlDbType.Timestamp ? "NULL"
                            : k.DomyslnaSqlite != null && (!k.Null || cd.DefaultConstraint?.WithValues == true) ? "(" + k.DomyslnaSqlite + ")" : null;
                        if (wartosc == null) continue;
                        try
                        {
                            Sql(c, "UPDATE " + Q(t.nazwa) + " SET " + Q(k.Nazwa) + " = " + wartosc);
                        }
                        catch (SqliteException e) when (e.SqliteErrorCode == 19)
                        {
                            throw new BladSql(547, "The ALTER TABLE statement conflicted with a constraint of table \"dbo." + t.nazwa + "\" in database \"" + sesja.Baza
                                + "\" (" + e.Message + ").");
                        }
                    }
            });
        }

        /// <summary>A column as ALTER TABLE ADD COLUMN takes it in SQLite: nullable, no default (the definition is rewritten after).</summary>
        static string DeklaracjaKolumnySamej(Kolumna k)
        {
            return DeklaracjaKolumny(new Kolumna { Nazwa = k.Nazwa, TypTekst = k.TypTekst, Typ = k.Typ, Null = true, Wyliczana = k.Wyliczana, Wyrazenie = k.Wyrazenie }, false);
        }

        static void UsunZTabeli(AlterTableDropTableElementStatement s, Sesja sesja)
        {
            SqliteConnection c = sesja.Polaczenie;
            var t = Tabela(sesja, s.SchemaObjectName);
            Atomowo(c, () =>
            {
                foreach (AlterTableDropTableElement e in s.AlterTableDropTableElements)
                {
                    string nazwa = e.Name.Value;
                    if (e.TableElementType == TableElementType.Column) UsunKolumne(c, t.id, t.nazwa, nazwa, e.IsIfExists);
                    else if (e.TableElementType == TableElementType.Index) UsunIndeksTabeli(c, t.id, t.nazwa, nazwa, e.IsIfExists);
                    else UsunOgraniczenie(c, t.id, t.nazwa, nazwa, e.IsIfExists);
                }
                PrzepiszTabele(c, t.id);
            });
        }

        static void UsunOgraniczenie(SqliteConnection c, long tabId, string tabela, string nazwa, bool jesliIstnieje)
        {
            List<object[]> w = Wiersze(c, "SELECT object_id, type, k_indeks, k_kolumna FROM __k_obiekty WHERE name = @p0 AND parent_object_id = @p1 AND type IN ('PK','UQ','F','C','D')", nazwa, tabId);
            if (w.Count == 0)
            {
                if (jesliIstnieje) return;
                throw new BladSql(3728, "'" + nazwa + "' is not a constraint.");
            }
            long id = Calkowita(w[0][0]);
            string typ = (string)w[0][1];
            if (typ == "PK" || typ == "UQ")
            {
                long indeks = Calkowita(w[0][2]);
                object[] fk = Wiersze(c, "SELECT o.name, t.name FROM __k_obiekty o JOIN __k_obiekty t ON t.object_id = o.parent_object_id WHERE o.type = 'F' AND o.k_odwolanie = @p0 AND o.k_indeks = @p1", tabId, indeks).FirstOrDefault();
                if (fk != null)
                    throw new BladSql(3725, "The constraint '" + nazwa + "' is being referenced by table '" + fk[1] + "', foreign key constraint '" + fk[0] + "'.");
                UsunIndeksZKatalogu(c, tabId, indeks);
            }
            if (typ == "D") Sql(c, "UPDATE __k_kolumny SET default_object_id = 0 WHERE object_id = @p0 AND default_object_id = @p1", tabId, id);
            UsunZKatalogu(c, new[] { id });
        }

        static void UsunKolumne(SqliteConnection c, long tabId, string tabela, string nazwa, bool jesliIstnieje)
        {
            Kolumna k = Kolumny(c, tabId).FirstOrDefault(x => x.Nazwa.Equals(nazwa, StringComparison.OrdinalIgnoreCase));
            if (k == null)
            {
                if (jesliIstnieje) return;
                KolumnaTabeli(c, tabId, tabela, nazwa, 4924);
            }
            string zalezny = Skalar(c, "SELECT name FROM __k_obiekty WHERE parent_object_id = @p0 AND k_kolumna = @p1 AND type IN ('D','C')", tabId, k.Id) as string
                ?? Skalar(c, "SELECT i.name FROM __k_indeksy i JOIN __k_kolumny_indeksow x ON x.object_id = i.object_id AND x.index_id = i.index_id WHERE i.object_id = @p0 AND x.column_id = @p1", tabId, k.Id) as string
                ?? Skalar(c, "SELECT o.name FROM __k_fk_kolumny f JOIN __k_obiekty o ON o.object_id = f.constraint_object_id WHERE (f.parent_object_id = @p0 AND f.parent_column_id = @p1) OR (f.referenced_object_id = @p0 AND f.referenced_column_id = @p1)", tabId, k.Id) as string
                ?? Skalar(c, "SELECT name FROM __k_kolumny WHERE object_id = @p0 AND is_computed = 1 AND k_definicja LIKE @p1", tabId, "%[" + k.Nazwa + "]%") as string;
            if (zalezny != null)
                throw new BladSql(5074, "The object '" + zalezny + "' is dependent on column '" + k.Nazwa + "'. ALTER TABLE DROP COLUMN " + k.Nazwa + " failed because one or more objects access this column.");
            Sql(c, "DROP TRIGGER IF EXISTS " + Q("__k_wst_" + tabId));
            Sql(c, "DROP TRIGGER IF EXISTS " + Q("__k_zm_" + tabId));
            Sql(c, "ALTER TABLE " + Q(tabela) + " DROP COLUMN " + Q(k.Nazwa));
            Sql(c, "DELETE FROM __k_kolumny WHERE object_id = @p0 AND column_id = @p1", tabId, k.Id);
            Sql(c, "DELETE FROM __k_teksty WHERE id = @p0 AND number = @p1", tabId, k.Id);
            Sql(c, "DELETE FROM __k_wlasciwosci WHERE class = 1 AND major_id = @p0 AND minor_id = @p1", tabId, k.Id);
        }

        static void ZmienKolumne(AlterTableAlterColumnStatement s, Sesja sesja)
        {
            SqliteConnection c = sesja.Polaczenie;
            var t = Tabela(sesja, s.SchemaObjectName);
            // ALTER COLUMN forms that carry no data type, such as adding or dropping a column
            // property, are accepted here and change nothing, unlike SQL Server, which applies
            // them.
            if (s.DataType == null) return;
            Atomowo(c, () =>
            {
                Kolumna k = KolumnaTabeli(c, t.id, t.nazwa, s.ColumnIdentifier.Value);
                if (k.Wyliczana) throw new BladSql(4928, "Cannot alter column '" + k.Nazwa + "' because it is 'COMPUTED'.");
                TypSql typ = TypSql.Z(s.DataType);
                bool wartosciNull = s.AlterTableAlterColumnOption != AlterTableAlterColumnOption.NotNull;
                if (!wartosciNull && Skalar(c, "SELECT 1 FROM " + Q(t.nazwa) + " WHERE " + Q(k.Nazwa) + " IS NULL LIMIT 1") != null)
                    throw new BladSql(515, "Cannot insert the value NULL into column '" + k.Nazwa + "', table '" + sesja.Baza + ".dbo." + t.nazwa + "'; column does not allow nulls. UPDATE fails.");
                var opis = OpisTypu(typ);
                Sql(c, "UPDATE __k_kolumny SET system_type_id = @p2, user_type_id = @p3, max_length = @p4, precision = @p5, scale = @p6, collation_name = @p7, is_nullable = @p8, k_typ = @p9 "
                    + "WHERE object_id = @p0 AND column_id = @p1", t.id, k.Id, opis.sys, opis.user, opis.dlugosc, opis.precyzja, opis.skala, typ.CzyTekst ? "Polish_CI_AS" : null, wartosciNull, typ.Tekst);
                // Values are converted with SQLite's CAST, which never fails: text it cannot read
                // as a number becomes 0 or its leading number, so 'abc' gives 0 and '12abc' gives
                // 12. Shorter lengths are not checked either, where SQL Server raises a conversion
                // or truncation error.
                string przynaleznosc = typ.CzyTekst ? "TEXT" : typ.CzyCalkowita ? "INTEGER" : typ.CzyLiczba ? "REAL" : null;
                if (przynaleznosc != null && (k.Typ == null || k.Typ.CzyTekst != typ.CzyTekst || k.Typ.CzyCalkowita != typ.CzyCalkowita))
                    Sql(c, "UPDATE " + Q(t.nazwa) + " SET " + Q(k.Nazwa) + " = CAST(" + Q(k.Nazwa) + " AS " + przynaleznosc + ") WHERE " + Q(k.Nazwa) + " IS NOT NULL");
                PrzepiszTabele(c, t.id);
            });
        }

        /// <summary>ALTER TABLE … [WITH CHECK|NOCHECK] CHECK|NOCHECK CONSTRAINT ALL|names (foreign keys and checks).</summary>
        static void WlaczOgraniczenia(AlterTableConstraintModificationStatement s, Sesja sesja)
        {
            SqliteConnection c = sesja.Polaczenie;
            var t = Tabela(sesja, s.SchemaObjectName);
            bool wlacz = s.ConstraintEnforcement == ConstraintEnforcement.Check;
            bool sprawdz = s.ExistingRowsCheckEnforcement == ConstraintEnforcement.Check;
            Atomowo(c, () =>
            {
                List<object[]> ogr = Wiersze(c, "SELECT object_id, name, k_wylaczony FROM __k_obiekty WHERE parent_object_id = @p0 AND type IN ('F','C')", t.id);
                if (!s.All)
                    ogr = s.ConstraintNames.Select(n => ogr.FirstOrDefault(o => ((string)o[1]).Equals(n.Value, StringComparison.OrdinalIgnoreCase))
                        ?? throw new BladSql(4917, "Constraint '" + n.Value + "' does not exist.")).ToList();
                foreach (object[] o in ogr)
                {
                    if (wlacz && sprawdz) SprawdzWiersze(c, sesja, Calkowita(o[0]));
                    if (wlacz) Sql(c, "UPDATE __k_obiekty SET k_wylaczony = 0, k_niezaufany = CASE WHEN @p1 THEN 0 WHEN k_wylaczony = 1 THEN 1 ELSE k_niezaufany END WHERE object_id = @p0", o[0], sprawdz);
                    else Sql(c, "UPDATE __k_obiekty SET k_wylaczony = 1, k_niezaufany = 1 WHERE object_id = @p0", o[0]);
                }
                PrzepiszTabele(c, t.id);
            });
        }

        #endregion

        #region DROP TABLE

        static void UsunTabele(DropTableStatement s, Sesja sesja)
        {
            SqliteConnection c = sesja.Polaczenie;
            foreach (SchemaObjectName n in s.Objects)
            {
                SprawdzBaze(n, sesja);
                long? id = IdObiektu(c, n.BaseIdentifier.Value, "U");
                if (id == null)
                {
                    if (s.IsIfExists) continue;
                    throw new BladSql(3701, "Cannot drop the table '" + Tlumacz.NazwaTekst(n) + "', because it does not exist or you do not have permission.");
                }
                if (Skalar(c, "SELECT 1 FROM __k_obiekty WHERE type = 'F' AND k_odwolanie = @p0 AND parent_object_id <> @p0", id) != null)
                    throw new BladSql(3726, "Could not drop object '" + Tlumacz.NazwaTekst(n) + "' because it is referenced by a FOREIGN KEY constraint.");
                Atomowo(c, () => UsunTabeleZBazy(c, id.Value));
            }
        }

        static void UsunTabeleZBazy(SqliteConnection c, long id)
        {
            string nazwa = (string)Skalar(c, "SELECT name FROM __k_obiekty WHERE object_id = @p0", id);
            Sql(c, "DROP TABLE " + Q(nazwa));
            List<long> zalezne = Wiersze(c, "SELECT object_id FROM __k_obiekty WHERE parent_object_id = @p0", id).Select(w => Calkowita(w[0])).ToList();
            UsunZKatalogu(c, zalezne);
            UsunZKatalogu(c, new[] { id });
            Sql(c, "DELETE FROM __k_kolumny WHERE object_id = @p0", id);
            Sql(c, "DELETE FROM __k_indeksy WHERE object_id = @p0", id);
            Sql(c, "DELETE FROM __k_kolumny_indeksow WHERE object_id = @p0", id);
        }

        #endregion
    }
}
