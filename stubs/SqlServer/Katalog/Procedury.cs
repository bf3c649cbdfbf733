// Stand-in for Microsoft SQL Server (part of the catalog): the system procedures the code calls (sp_rename,
// sp_add/update/dropextendedproperty, sp_grantdbaccess, sp_revokedbaccess, sp_addrolemember,
// sp_droprolemember, sp_trace_*) and the system table functions (fn_listextendedproperty, fn_trace_gettable),
// which fill a temp table of the session's connection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Data.Sqlite;

namespace SqlServerZastepczy
{
    public static partial class Katalog
    {
        public static bool WykonajProcedureSystemowa(string nazwa, IList<ParametrRpc> argumenty, Sesja sesja, IOdbiorca odbiorca, out int status)
        {
            status = 0;
            object[] a;
            switch (Goly(nazwa).ToLowerInvariant())
            {
                case "sp_rename":
                    a = Argumenty(argumenty, "sp_rename", "@objname", "@newname", "@objtype");
                    ZmienNazwe(sesja, Convert.ToString(a[0], Inv), Convert.ToString(a[1], Inv), a[2] as string);
                    odbiorca?.Komunikat(15477, 1, 10, "Caution: Changing any part of an object name could break scripts and stored procedures.", "sp_rename", 1);
                    return true;
                case "sp_addextendedproperty":
                case "sp_updateextendedproperty":
                    a = Argumenty(argumenty, nazwa, "@name", "@value", "@level0type", "@level0name", "@level1type", "@level1name", "@level2type", "@level2name");
                    ZapiszWlasciwosc(sesja, a, Goly(nazwa).ToLowerInvariant() == "sp_addextendedproperty");
                    return true;
                case "sp_dropextendedproperty":
                    a = Argumenty(argumenty, nazwa, "@name", "@level0type", "@level0name", "@level1type", "@level1name", "@level2type", "@level2name");
                    UsunWlasciwosc(sesja, a);
                    return true;
                case "sp_grantdbaccess":
                    a = Argumenty(argumenty, nazwa, "@loginame", "@name_in_db");
                    UtworzUzytkownika(sesja, Goly(Convert.ToString(a[1] ?? a[0], Inv)), Goly(Convert.ToString(a[0], Inv)));
                    return true;
                case "sp_revokedbaccess":
                    a = Argumenty(argumenty, nazwa, "@name_in_db");
                    UsunUzytkownika(sesja, Goly(Convert.ToString(a[0], Inv)), false);
                    return true;
                case "sp_addrolemember":
                case "sp_droprolemember":
                    a = Argumenty(argumenty, nazwa, "@rolename", "@membername");
                    CzlonekRoli(sesja, Convert.ToString(a[0], Inv), Convert.ToString(a[1], Inv), Goly(nazwa).ToLowerInvariant() == "sp_addrolemember");
                    return true;
                case "sp_trace_create":
                    a = Argumenty(argumenty, nazwa, "@traceid", "@options", "@tracefile", "@maxfilesize", "@stoptime", "@filecount");
                    status = UtworzSlad(sesja, argumenty.FirstOrDefault(p => p.Wyjsciowy), a);
                    return true;
                case "sp_trace_setevent":
                    status = ZdarzenieSladuWlacz(sesja, Argumenty(argumenty, nazwa, "@traceid", "@eventid", "@columnid", "@on"));
                    return true;
                case "sp_trace_setfilter":
                    status = FiltrSladu(sesja, Argumenty(argumenty, nazwa, "@traceid", "@columnid", "@logical_operator", "@comparison_operator", "@value"));
                    return true;
                case "sp_trace_setstatus":
                    status = StanSladu(sesja, Argumenty(argumenty, nazwa, "@traceid", "@status"));
                    return true;
            }
            return false;
        }

        /// <summary>Arguments by position, then by name, in the order of the procedure's parameters.</summary>
        static object[] Argumenty(IList<ParametrRpc> argumenty, string procedura, params string[] parametry)
        {
            object[] w = new object[parametry.Length];
            int i = 0;
            foreach (ParametrRpc p in argumenty)
            {
                int gdzie = string.IsNullOrEmpty(p.Nazwa) ? i++ : Array.FindIndex(parametry, n => n.Equals(p.Nazwa, StringComparison.OrdinalIgnoreCase));
                // An extra positional argument gives error 8145 in this stub, under a name built
                // from the counter. For example, a third argument to a two-parameter procedure is
                // reported as @3. SQL Server reports too many arguments with error 8144.
                if (gdzie < 0 || gdzie >= parametry.Length)
                    throw new BladSql(8145, (string.IsNullOrEmpty(p.Nazwa) ? "@" + i : p.Nazwa) + " is not a parameter for procedure " + procedura + ".");
                w[gdzie] = p.Wartosc is DBNull || p.Wartosc is DomyslnyArgument ? null : p.Wartosc;
            }
            return w;
        }

        #region funkcje tabelaryczne

        sealed class TabeleFunkcji
        {
            public readonly Queue<string> Nazwy = new Queue<string>();
            public int Licznik;
        }

        static readonly ConditionalWeakTable<SqliteConnection, TabeleFunkcji> s_dTabeleFunkcji = new ConditionalWeakTable<SqliteConnection, TabeleFunkcji>();

        public static string FunkcjaTabelaryczna(string nazwa, IList<object> argumenty, Sesja sesja)
        {
            switch (Goly(nazwa).ToLowerInvariant())
            {
                case "fn_listextendedproperty": return TabelaWlasciwosci(sesja, argumenty);
                case "fn_trace_gettable": return TabelaSladu(sesja, argumenty);
                default: return null;
            }
        }

        /// <summary>A new temp table for a function's rows; the older ones of the connection go (the last 16 stay).</summary>
        static string TabelaFunkcji(Sesja sesja, string kolumny)
        {
            TabeleFunkcji t = s_dTabeleFunkcji.GetOrCreateValue(sesja.Polaczenie);
            // Result tables are kept per connection, and the oldest is dropped before the 17th is
            // made. A table name returned by one call therefore stops resolving after 16 further
            // calls. SQL Server returns the function's rows directly.
            string nazwa = "__k_fn_" + (++t.Licznik).ToString(Inv);
            while (t.Nazwy.Count >= 16) Sql(sesja.Polaczenie, "DROP TABLE IF EXISTS temp." + Q(t.Nazwy.Dequeue()));
            Sql(sesja.Polaczenie, "CREATE TEMP TABLE " + Q(nazwa) + " (" + kolumny + ")");
            t.Nazwy.Enqueue(nazwa);
            return nazwa;
        }

        #endregion

        #region właściwości rozszerzone

        /// <summary>What the level arguments name: class, major_id, minor_id (null ids for "all of them") and the text for messages.</summary>
        static (int klasa, long? glowny, long? podrzedny, string typ, string opis) CelWlasciwosci(SqliteConnection c, object[] a, int od, bool wymagaj)
        {
            string t0 = (a[od] as string)?.ToUpperInvariant(), n0 = a[od + 1] as string;
            string t1 = (a[od + 2] as string)?.ToUpperInvariant(), n1 = a[od + 3] as string;
            string t2 = (a[od + 4] as string)?.ToUpperInvariant(), n2 = a[od + 5] as string;
            string opis = string.Join(".", new[] { n0, n1, n2 }.Where(x => x != null));
            if (t0 == null) return (0, 0, 0, null, opis);
            // Every level-0 target maps to class 3 with major_id 1, whatever level0name says. SQL
            // Server resolves the named schema. For the same reason, objname in
            // fn_listextendedproperty is always dbo here.
            if (t1 == null) return (3, 1, 0, t0, opis);
            long? obiekt = null;
            if (n1 != null)
            {
                // The object is found by name alone, and neither level0name nor level1type is
                // checked against it. SQL Server rejects a name that is not of the stated type in
                // the stated schema.
                obiekt = IdObiektu(c, n1);
                if (obiekt == null)
                {
                    if (wymagaj) throw BladWlasciwosci(opis);
                    return (1, -1, 0, t1, opis);
                }
            }
            if (t2 == null) return (1, obiekt, 0, t1, opis);
            if (n2 == null) return (t2 == "INDEX" ? 7 : 1, obiekt, null, t2, opis);
            object podrzedny = t2 == "COLUMN" ? Skalar(c, "SELECT column_id FROM __k_kolumny WHERE object_id = @p0 AND name = @p1", obiekt, n2)
                : t2 == "INDEX" ? Skalar(c, "SELECT index_id FROM __k_indeksy WHERE object_id = @p0 AND name = @p1", obiekt, n2)
                : Skalar(c, "SELECT object_id FROM __k_obiekty WHERE parent_object_id = @p0 AND name = @p1", obiekt, n2);
            if (podrzedny == null)
            {
                if (wymagaj) throw BladWlasciwosci(opis);
                return (1, -1, -1, t2, opis);
            }
            if (t2 == "COLUMN" || t2 == "INDEX") return (t2 == "INDEX" ? 7 : 1, obiekt, Calkowita(podrzedny), t2, opis);
            return (1, Calkowita(podrzedny), 0, t2, opis);
        }

        static BladSql BladWlasciwosci(string opis)
        {
            return new BladSql(15135, "Object is invalid. Extended properties are not permitted on '" + opis + "', or the object does not exist.");
        }

        static void ZapiszWlasciwosc(Sesja sesja, object[] a, bool dodaj)
        {
            SqliteConnection c = sesja.Polaczenie;
            string nazwa = Convert.ToString(a[0], Inv);
            var cel = CelWlasciwosci(c, a, 2, true);
            bool jest = Skalar(c, "SELECT 1 FROM __k_wlasciwosci WHERE class = @p0 AND major_id = @p1 AND minor_id = @p2 AND name = @p3", cel.klasa, cel.glowny, cel.podrzedny, nazwa) != null;
            if (dodaj && jest) throw new BladSql(15233, "Property cannot be added. Property '" + nazwa + "' already exists for '" + cel.opis + "'.");
            if (!dodaj && !jest) throw new BladSql(15217, "Property cannot be updated or deleted. Property '" + nazwa + "' does not exist for '" + cel.opis + "'.");
            // Values are stored as text, with binary kept as it is. The number or date type that
            // SQL Server keeps in a sql_variant is lost, and fn_listextendedproperty returns
            // nvarchar.
            Sql(c, "INSERT OR REPLACE INTO __k_wlasciwosci VALUES (@p0, @p1, @p2, @p3, @p4)", cel.klasa, cel.glowny, cel.podrzedny, nazwa,
                a[1] is byte[] ? a[1] : a[1] == null ? null : Convert.ToString(a[1], Inv));
        }

        static void UsunWlasciwosc(Sesja sesja, object[] a)
        {
            SqliteConnection c = sesja.Polaczenie;
            string nazwa = Convert.ToString(a[0], Inv);
            var cel = CelWlasciwosci(c, a, 1, true);
            if (Sql(c, "DELETE FROM __k_wlasciwosci WHERE class = @p0 AND major_id = @p1 AND minor_id = @p2 AND name = @p3", cel.klasa, cel.glowny, cel.podrzedny, nazwa) == 0)
                throw new BladSql(15217, "Property cannot be updated or deleted. Property '" + nazwa + "' does not exist for '" + cel.opis + "'.");
        }

        /// <summary>fn_listextendedproperty(name, level0type, level0name, level1type, level1name, level2type, level2name).</summary>
        static string TabelaWlasciwosci(Sesja sesja, IList<object> argumenty)
        {
            SqliteConnection c = sesja.Polaczenie;
            object[] a = Enumerable.Range(0, 7).Select(i => i < argumenty.Count && !(argumenty[i] is DomyslnyArgument) ? argumenty[i] : null).ToArray();
            string tabela = TabelaFunkcji(sesja, "objtype nvarchar(128), objname nvarchar(128), name nvarchar(128), value nvarchar(4000)");
            var cel = CelWlasciwosci(c, a, 1, false);
            string nazwaWlasciwosci = a[0] as string;
            string zrodloNazwy = cel.klasa == 7 ? "(SELECT i.name FROM __k_indeksy i WHERE i.object_id = w.major_id AND i.index_id = w.minor_id)"
                : cel.typ == "COLUMN" ? "(SELECT k.name FROM __k_kolumny k WHERE k.object_id = w.major_id AND k.column_id = w.minor_id)"
                : cel.klasa == 3 ? "'dbo'" : cel.klasa == 0 ? "NULL" : "(SELECT o.name FROM __k_obiekty o WHERE o.object_id = w.major_id)";
            string warunek = "w.class = @p0" + (cel.glowny != null ? " AND w.major_id = @p1" : "") + (cel.podrzedny != null ? " AND w.minor_id = @p2" : cel.typ == "COLUMN" ? " AND w.minor_id > 0" : "")
                + (nazwaWlasciwosci != null ? " AND w.name = @p3" : "");
            // With no level-1 name, objects of any type in this list match whatever level1type
            // says. SQL Server lists only objects of the stated type.
            if (cel.glowny == null && cel.klasa == 1 && cel.typ != "COLUMN")
                warunek += " AND (SELECT o.type FROM __k_obiekty o WHERE o.object_id = w.major_id) IN ('U','V','P','FN','IF','TF','TR','PK','UQ','F','C','D')";
            Sql(c, "INSERT INTO temp." + Q(tabela) + " SELECT @p4, " + zrodloNazwy + ", w.name, w.value FROM __k_wlasciwosci w WHERE " + warunek,
                cel.klasa, cel.glowny, cel.podrzedny, nazwaWlasciwosci, cel.typ);
            return tabela;
        }

        #endregion

        #region sp_rename

        static void ZmienNazwe(Sesja sesja, string stara, string nowa, string typ)
        {
            SqliteConnection c = sesja.Polaczenie;
            List<string> czesci = CzesciNazwy(stara ?? "");
            typ = (typ ?? "OBJECT").Trim().ToUpperInvariant();
            Func<BladSql> nieznany = () => new BladSql(15248, "Either the parameter @objname is ambiguous or the claimed @objtype (" + typ + ") is wrong.");
            nowa = Goly(nowa ?? "");
            if (typ == "COLUMN" || typ == "INDEX")
            {
                if (czesci.Count < 2) throw nieznany();
                long tabId = IdObiektu(c, czesci[czesci.Count - 2], typ == "COLUMN" ? "U" : "U,V") ?? throw nieznany();
                string tabela = czesci[czesci.Count - 2], element = czesci[czesci.Count - 1];
                Atomowo(c, () =>
                {
                    if (typ == "COLUMN")
                    {
                        Kolumna k = Kolumny(c, tabId).FirstOrDefault(x => x.Nazwa.Equals(element, StringComparison.OrdinalIgnoreCase)) ?? throw nieznany();
                        if (Kolumny(c, tabId).Any(x => x.Nazwa.Equals(nowa, StringComparison.OrdinalIgnoreCase) && x.Id != k.Id))
                            throw new BladSql(15335, "Error: The new name '" + nowa + "' is already in use as a COLUMN name and would cause a duplicate that is not permitted.");
                        Sql(c, "ALTER TABLE " + Q((string)Skalar(c, "SELECT name FROM __k_obiekty WHERE object_id = @p0", tabId)) + " RENAME COLUMN " + Q(k.Nazwa) + " TO " + Q(nowa));
                        Sql(c, "UPDATE __k_kolumny SET name = @p2 WHERE object_id = @p0 AND column_id = @p1", tabId, k.Id, nowa);
                        PrzepiszTabele(c, tabId);
                    }
                    else
                    {
                        object[] ix = Wiersze(c, "SELECT index_id, is_primary_key, is_unique_constraint FROM __k_indeksy WHERE object_id = @p0 AND name = @p1", tabId, element).FirstOrDefault()
                            ?? throw nieznany();
                        Sql(c, "UPDATE __k_indeksy SET name = @p2 WHERE object_id = @p0 AND index_id = @p1", tabId, ix[0], nowa);
                        if (Calkowita(ix[1]) != 0 || Calkowita(ix[2]) != 0)
                            Sql(c, "UPDATE __k_obiekty SET name = @p2 WHERE parent_object_id = @p0 AND k_indeks = @p1 AND type IN ('PK','UQ')", tabId, ix[0], nowa);
                    }
                });
                return;
            }
            // Other @objtype values, such as DATABASE or USERDATATYPE, fail here with 50000. SQL
            // Server renames them.
            if (typ != "OBJECT") throw new BladSql(50000, "Stand-in: sp_rename of a " + typ + " is not supported.");
            object[] o = Wiersze(c, "SELECT object_id, type, parent_object_id, name FROM __k_obiekty WHERE name = @p0", czesci[czesci.Count - 1]).FirstOrDefault() ?? throw nieznany();
            if (IdObiektu(c, nowa) is long inny && inny != Calkowita(o[0]))
                throw new BladSql(15335, "Error: The new name '" + nowa + "' is already in use as a OBJECT name and would cause a duplicate that is not permitted.");
            long id = Calkowita(o[0]);
            string rodzaj = (string)o[1], nazwa = (string)o[3];
            Atomowo(c, () =>
            {
                Sql(c, "UPDATE __k_obiekty SET name = @p1, modify_date = @p2 WHERE object_id = @p0", id, nowa, Teraz());
                switch (rodzaj)
                {
                    case "U":
                        Sql(c, "PRAGMA legacy_alter_table = ON");
                        try { Sql(c, "ALTER TABLE " + Q(nazwa) + " RENAME TO " + Q(nowa)); }
                        finally { Sql(c, "PRAGMA legacy_alter_table = OFF"); }
                        PrzepiszTabele(c, id);
                        foreach (object[] w in Wiersze(c, "SELECT DISTINCT parent_object_id FROM __k_obiekty WHERE type = 'F' AND k_odwolanie = @p0 AND parent_object_id <> @p0", id))
                            PrzepiszTabele(c, Calkowita(w[0]));
                        break;
                    case "V":
                        string sql = (string)Skalar(c, "SELECT sql FROM sqlite_schema WHERE type = 'view' AND name = @p0 COLLATE NOCASE", nazwa);
                        Sql(c, "DROP VIEW " + Q(nazwa));
                        Sql(c, "CREATE VIEW " + Q(nowa) + sql.Substring(("CREATE VIEW " + Q(nazwa)).Length));
                        break;
                    case "PK": case "UQ":
                        Sql(c, "UPDATE __k_indeksy SET name = @p2 WHERE object_id = @p0 AND name = @p1", o[2], nazwa, nowa);
                        break;
                    case "F": case "C":
                        PrzepiszTabele(c, Calkowita(o[2]));
                        break;
                }
            });
        }

        #endregion
    }
}
