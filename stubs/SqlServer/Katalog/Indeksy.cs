// Stand-in for Microsoft SQL Server (part of the catalog): CREATE/DROP INDEX and the indexes behind primary
// keys and unique constraints. A table's index is a SQLite index (unique ones unique; clustered or not, the
// same; included columns only in the catalog); an index on a view is only recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    public static partial class Katalog
    {
        /// <summary>An index into the catalog (rodzaj: 1 primary key, 2 unique constraint); with typTabeli "U" also into SQLite.</summary>
        static long DodajIndeks(SqliteConnection c, long tabId, string tabela, string typTabeli, string nazwa, bool unikalny, bool klastrowany,
            IList<ColumnWithSortOrder> kolumny, IList<ColumnReferenceExpression> wlaczone, int wypelnienie, int rodzaj = 0)
        {
            if (Skalar(c, "SELECT 1 FROM __k_indeksy WHERE object_id = @p0 AND name = @p1", tabId, nazwa) != null)
                throw new BladSql(1913, "The operation failed because an index or statistics with name '" + nazwa + "' already exists on table '" + tabela + "'.");
            object klastr = klastrowany ? Skalar(c, "SELECT name FROM __k_indeksy WHERE object_id = @p0 AND is_clustered = 1", tabId) : null;
            if (klastr != null)
                throw new BladSql(1902, "Cannot create more than one clustered index on table '" + tabela + "'. Drop the existing clustered index '" + klastr + "' before creating another.");
            long indeks = klastrowany ? 1 : Math.Max(2, Calkowita(Skalar(c, "SELECT MAX(index_id) FROM __k_indeksy WHERE object_id = @p0", tabId)) + 1);
            Sql(c, "INSERT INTO __k_indeksy VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)", tabId, indeks, nazwa, unikalny, rodzaj == 1, rodzaj == 2, klastrowany,
                wypelnienie, "__k_ix_" + tabId + "_" + indeks);
            int nr = 0;
            foreach (ColumnWithSortOrder k in kolumny)
            {
                Kolumna kol = KolumnaTabeli(c, tabId, tabela, k.Column.MultiPartIdentifier.Identifiers.Last().Value);
                nr++;
                Sql(c, "INSERT INTO __k_kolumny_indeksow VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 0)", tabId, indeks, nr, kol.Id, nr, k.SortOrder == SortOrder.Descending);
            }
            foreach (ColumnReferenceExpression k in wlaczone ?? new List<ColumnReferenceExpression>())
            {
                Kolumna kol = KolumnaTabeli(c, tabId, tabela, k.MultiPartIdentifier.Identifiers.Last().Value);
                Sql(c, "INSERT INTO __k_kolumny_indeksow VALUES (@p0, @p1, @p2, @p3, 0, 0, 1)", tabId, indeks, ++nr, kol.Id);
            }
            // An index on a view is accepted here without the checks SQL Server makes, such as the
            // view being schema-bound and its first index being unique and clustered.
            if (typTabeli == "U") IndeksSqlite(c, tabId, tabela, indeks);
            return indeks;
        }

        /// <summary>Every index the catalog holds for the table, made in SQLite.</summary>
        static void IndeksySqlite(SqliteConnection c, long tabId, string tabela)
        {
            foreach (object[] w in Wiersze(c, "SELECT index_id FROM __k_indeksy WHERE object_id = @p0", tabId)) IndeksSqlite(c, tabId, tabela, Calkowita(w[0]));
        }

        /// <summary>The SQLite index of a catalog index; a duplicate key already in the table is error 1505.</summary>
        static void IndeksSqlite(SqliteConnection c, long tabId, string tabela, long indeks)
        {
            object[] i = Wiersze(c, "SELECT name, is_unique, k_sqlite FROM __k_indeksy WHERE object_id = @p0 AND index_id = @p1", tabId, indeks)[0];
            List<string> kolumny = Wiersze(c, "SELECT k.name, x.is_descending_key FROM __k_kolumny_indeksow x JOIN __k_kolumny k ON k.object_id = x.object_id AND k.column_id = x.column_id "
                + "WHERE x.object_id = @p0 AND x.index_id = @p1 AND x.is_included_column = 0 ORDER BY x.key_ordinal", tabId, indeks)
                .Select(w => Q((string)w[0]) + (Calkowita(w[1]) != 0 ? " DESC" : "")).ToList();
            try
            {
                // SQLite lets a unique index hold any number of rows whose key is NULL, but SQL
                // Server's unique index admits only one. So a table with two NULL keys gets its
                // index here without error 1505.
                Sql(c, "CREATE " + (Calkowita(i[1]) != 0 ? "UNIQUE " : "") + "INDEX " + Q((string)i[2]) + " ON " + Q(tabela) + " (" + string.Join(", ", kolumny) + ")");
            }
            catch (SqliteException e) when (e.SqliteErrorCode == 19)
            {
                // The message always names the schema dbo and stops before the duplicate key value
                // that SQL Server adds at its end.
                throw new BladSql(1505, "The CREATE UNIQUE INDEX statement terminated because a duplicate key was found for the object name 'dbo." + tabela
                    + "' and the index name '" + i[0] + "'.");
            }
        }

        static void UsunIndeksZKatalogu(SqliteConnection c, long tabId, long indeks)
        {
            string sqlite = Skalar(c, "SELECT k_sqlite FROM __k_indeksy WHERE object_id = @p0 AND index_id = @p1", tabId, indeks) as string;
            if (sqlite != null) Sql(c, "DROP INDEX IF EXISTS " + Q(sqlite));
            Sql(c, "DELETE FROM __k_indeksy WHERE object_id = @p0 AND index_id = @p1", tabId, indeks);
            Sql(c, "DELETE FROM __k_kolumny_indeksow WHERE object_id = @p0 AND index_id = @p1", tabId, indeks);
            Sql(c, "DELETE FROM __k_wlasciwosci WHERE class = 7 AND major_id = @p0 AND minor_id = @p1", tabId, indeks);
        }

        static void UtworzIndeks(CreateIndexStatement s, Sesja sesja)
        {
            SqliteConnection c = sesja.Polaczenie;
            SprawdzBaze(s.OnName, sesja);
            List<object[]> t = Wiersze(c, "SELECT object_id, name, type FROM __k_obiekty WHERE name = @p0 AND type IN ('U','V')", s.OnName.BaseIdentifier.Value);
            if (t.Count == 0)
                throw new BladSql(1088, "Cannot find the object \"" + Tlumacz.NazwaTekst(s.OnName) + "\" because it does not exist or you do not have permissions.");
            long tabId = Calkowita(t[0][0]);
            string tabela = (string)t[0][1];
            bool zastap = s.IndexOptions.OfType<IndexStateOption>().Any(o => o.OptionKind == IndexOptionKind.DropExisting && o.OptionState == OptionState.On);
            Atomowo(c, () =>
            {
                object stary = Skalar(c, "SELECT index_id FROM __k_indeksy WHERE object_id = @p0 AND name = @p1", tabId, s.Name.Value);
                // With DROP_EXISTING = ON and no index of that name, SQL Server reports an error,
                // but here the index is simply created.
                if (stary != null && zastap) UsunIndeksZKatalogu(c, tabId, Calkowita(stary));
                DodajIndeks(c, tabId, tabela, (string)t[0][2], s.Name.Value, s.Unique, s.Clustered == true, s.Columns, s.IncludeColumns, WspolczynnikWypelnienia(s.IndexOptions));
            });
        }

        static void UsunIndeks(DropIndexStatement s, Sesja sesja)
        {
            SqliteConnection c = sesja.Polaczenie;
            foreach (DropIndexClauseBase k in s.DropIndexClauses)
            {
                string indeks, tabela;
                if (k is DropIndexClause d) { indeks = d.Index.Value; tabela = d.Object.BaseIdentifier.Value; }
                else if (k is BackwardsCompatibleDropIndexClause b) { indeks = b.Index.ChildIdentifier.Value; tabela = b.Index.BaseIdentifier.Value; }
                else continue;
                long? tabId = IdObiektu(c, tabela, "U,V");
                if (tabId == null)
                {
                    if (s.IsIfExists) continue;
                    throw new BladSql(3701, "Cannot drop the index '" + tabela + "." + indeks + "', because it does not exist or you do not have permission.");
                }
                Atomowo(c, () => UsunIndeksTabeli(c, tabId.Value, tabela, indeks, s.IsIfExists));
            }
        }

        static void UsunIndeksTabeli(SqliteConnection c, long tabId, string tabela, string indeks, bool jesliIstnieje)
        {
            List<object[]> w = Wiersze(c, "SELECT index_id, is_primary_key, is_unique_constraint FROM __k_indeksy WHERE object_id = @p0 AND name = @p1", tabId, indeks);
            if (w.Count == 0)
            {
                if (jesliIstnieje) return;
                throw new BladSql(3701, "Cannot drop the index '" + tabela + "." + indeks + "', because it does not exist or you do not have permission.");
            }
            if (Calkowita(w[0][1]) != 0 || Calkowita(w[0][2]) != 0)
                throw new BladSql(3723, "An explicit DROP INDEX is not allowed on index '" + tabela + "." + indeks + "'. It is being used for "
                    + (Calkowita(w[0][1]) != 0 ? "PRIMARY KEY" : "UNIQUE KEY") + " constraint enforcement.");
            if (Skalar(c, "SELECT 1 FROM __k_obiekty WHERE type = 'F' AND k_odwolanie = @p0 AND k_indeks = @p1", tabId, w[0][0]) != null)
                throw new BladSql(3723, "An explicit DROP INDEX is not allowed on index '" + tabela + "." + indeks + "'. It is being used for FOREIGN KEY constraint enforcement.");
            UsunIndeksZKatalogu(c, tabId, Calkowita(w[0][0]));
        }
    }
}
