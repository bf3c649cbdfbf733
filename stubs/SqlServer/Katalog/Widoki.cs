// Stand-in for Microsoft SQL Server (part of the catalog): CREATE/ALTER/DROP VIEW. The view's SELECT is
// translated by the executor into a SQLite view; the T-SQL text (the whole batch, as SQL Server keeps it)
// goes to syscomments and sys.sql_modules, the view's columns to sys.columns.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    public static partial class Katalog
    {
        /// <summary>
        /// Handles CREATE, ALTER and CREATE OR ALTER VIEW: it checks the name, translates the
        /// SELECT, then atomically replaces the SQLite view and its catalog rows and reads the
        /// view's columns back.
        /// </summary>
        static void UtworzWidok(ViewStatementBody s, Sesja sesja)
        {
            SqliteConnection c = sesja.Polaczenie;
            SprawdzBaze(s.SchemaObjectName, sesja);
            string nazwa = s.SchemaObjectName.BaseIdentifier.Value;
            List<object[]> istniejacy = Wiersze(c, "SELECT object_id, type FROM __k_obiekty WHERE name = @p0", nazwa);
            if (istniejacy.Count > 0 && (string)istniejacy[0][1] != "V" || istniejacy.Count > 0 && !(s is AlterViewStatement || s is CreateOrAlterViewStatement))
                throw new BladSql(2714, "There is already an object named '" + nazwa + "' in the database.");
            if (istniejacy.Count == 0 && s is AlterViewStatement)
                throw new BladSql(208, "Invalid object name '" + nazwa + "'.");
            string zapytanie = s.SelectStatement.WithCtesAndXmlNamespaces == null ? sesja.TlumaczZapytanie(s.SelectStatement.QueryExpression)
                : new Tlumacz(sesja, null, true).Zapytanie(s.SelectStatement.QueryExpression, s.SelectStatement.WithCtesAndXmlNamespaces).Sql;
            string kolumny = s.Columns.Count > 0 ? " (" + string.Join(", ", s.Columns.Select(k => Q(k.Value))) + ")" : "";
            Atomowo(c, () =>
            {
                long id;
                if (istniejacy.Count > 0)
                {
                    id = Calkowita(istniejacy[0][0]);
                    Sql(c, "DROP VIEW IF EXISTS " + Q(nazwa));
                    Sql(c, "DELETE FROM __k_kolumny WHERE object_id = @p0", id);
                    foreach (object[] w in Wiersze(c, "SELECT index_id FROM __k_indeksy WHERE object_id = @p0", id)) UsunIndeksZKatalogu(c, id, Calkowita(w[0]));
                    string tekst = TekstWsadu(s, true);
                    Sql(c, "UPDATE __k_obiekty SET k_definicja = @p1, modify_date = @p2 WHERE object_id = @p0", id, tekst, Teraz());
                    ZapiszTekst(c, id, 0, tekst);
                }
                else
                {
                    id = NowyId(c);
                    DodajObiekt(c, id, nazwa, "V", 0, TekstWsadu(s, true));
                }
                Sql(c, "CREATE VIEW " + Q(nazwa) + kolumny + " AS " + zapytanie);
                KolumnyWidoku(c, id, nazwa);
            });
        }

        /// <summary>sys.columns of a view, as SQLite sees its columns; a missing table or column is error 208/207.</summary>
        static void KolumnyWidoku(SqliteConnection c, long id, string nazwa)
        {
            List<object[]> kolumny;
            try
            {
                kolumny = Wiersze(c, "PRAGMA table_info(" + Q(nazwa) + ")");
            }
            catch (SqliteException e)
            {
                Match m = Regex.Match(e.Message, @"no such (table|column): (?:main\.)?([^'\s]+)");
                if (!m.Success) throw;
                throw m.Groups[1].Value == "table" ? new BladSql(208, "Invalid object name '" + m.Groups[2].Value + "'.")
                    : new BladSql(207, "Invalid column name '" + m.Groups[2].Value + "'.");
            }
            foreach (object[] k in kolumny)
            {
                string deklaracja = Regex.Replace(k[2] as string ?? "", @"\s+(COLLATE|GENERATED|AS|NOT|NULL|DEFAULT)\b.*$", "", RegexOptions.IgnoreCase);
                // A column whose declared SQLite type does not parse, such as one computed from an
                // expression, is recorded as sql_variant, unlike SQL Server, which gives it the
                // expression's type.
                TypSql typ = TypSql.Parsuj(deklaracja) ?? new TypSql(System.Data.SqlDbType.Variant);
                var opis = OpisTypu(typ);
                // Every text column gets Polish_CI_AS here, while SQL Server reports the collation
                // the column really has.
                Sql(c, "INSERT INTO __k_kolumny (object_id, column_id, name, system_type_id, user_type_id, max_length, precision, scale, collation_name, is_nullable, k_typ) "
                    + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                    id, Calkowita(k[0]) + 1, (string)k[1], opis.sys, opis.user, opis.dlugosc, opis.precyzja, opis.skala, typ.CzyTekst ? "Polish_CI_AS" : null, Calkowita(k[3]) == 0, typ.Tekst);
            }
        }

        /// <summary>The batch a module or view came in, as SQL Server keeps it (ALTER written as CREATE).</summary>
        static string TekstWsadu(TSqlStatement s, bool naCreate)
        {
            IList<TSqlParserToken> tokeny = s.ScriptTokenStream;
            if (tokeny == null) return Tekst(s);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < tokeny.Count; i++)
                sb.Append(naCreate && i == s.FirstTokenIndex && tokeny[i].TokenType == TSqlTokenType.Alter ? "CREATE" : tokeny[i].Text);
            return sb.ToString();
        }
    }
}
