// Stand-in for Microsoft SQL Server (part of the catalog): the catalog's functions, registered on each
// connection of a session (OBJECT_ID, OBJECT_NAME, COL_NAME, TYPE_NAME, COLUMNPROPERTY, OBJECTPROPERTY,
// INDEXPROPERTY, IDENT_SEED/IDENT_INCR/IDENT_CURRENT, DB_NAME, DB_ID, SERVERPROPERTY, DATABASEPROPERTYEX,
// IS_SRVROLEMEMBER).
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServerZastepczy
{
    public static partial class Katalog
    {
        internal const string WersjaProduktu = "15.0.2000.5";

        internal static void ZarejestrujFunkcje(SqliteConnection c, Sesja sesja)
        {
            c.CreateFunction("object_id", (object[] a) => FunkcjaObjectId(c, Tekst(a, 0), Tekst(a, 1)), false);
            // With a database id other than the current one this gives null, whereas SQL Server
            // looks the object up in that database.
            c.CreateFunction("object_name", (object[] a) => a.Length > 1 && a[1] != null && Calkowita(a[1]) != Calkowita(IdBazy(c, null)) ? null
                : Skalar(c, "SELECT name FROM __k_obiekty WHERE object_id = @p0", a[0]), false);
            // Every object found is reported in schema dbo, unlike SQL Server, which gives its
            // actual schema.
            c.CreateFunction("object_schema_name", (object[] a) => Skalar(c, "SELECT 'dbo' FROM __k_obiekty WHERE object_id = @p0", a[0]), false);
            // With no argument this is always dbo, not the caller's default schema as in SQL
            // Server.
            c.CreateFunction("schema_name", (object[] a) => a.Length == 0 || a[0] == null ? "dbo"
                : Skalar(c, "SELECT name FROM sys_schemas WHERE schema_id = @p0", a[0]), false);
            c.CreateFunction("schema_id", (object[] a) => a.Length == 0 || a[0] == null ? (object)1L
                : Skalar(c, "SELECT schema_id FROM sys_schemas WHERE name = @p0 COLLATE NOCASE", a[0]), false);
            c.CreateFunction("col_name", (object[] a) => Skalar(c, "SELECT name FROM __k_kolumny WHERE object_id = @p0 AND column_id = @p1", a[0], a[1]), false);
            c.CreateFunction("col_length", (object[] a) => Skalar(c, "SELECT c.max_length FROM __k_kolumny c JOIN __k_obiekty o ON o.object_id = c.object_id "
                + "WHERE o.name = @p0 AND c.name = @p1", Goly(Tekst(a, 0)), Tekst(a, 1)), false);
            c.CreateFunction("type_name", (object[] a) => Skalar(c, "SELECT name FROM __k_typy WHERE user_type_id = @p0", a[0]), true);
            c.CreateFunction("type_id", (object[] a) => Skalar(c, "SELECT user_type_id FROM __k_typy WHERE name = @p0 COLLATE NOCASE", Goly(Tekst(a, 0))), true);
            c.CreateFunction("ident_seed", (object[] a) => WlasnoscIdentity(c, Tekst(a, 0), "c.k_seed"), false);
            c.CreateFunction("ident_incr", (object[] a) => WlasnoscIdentity(c, Tekst(a, 0), "c.k_incr"), false);
            c.CreateFunction("ident_current", (object[] a) => BiezacaIdentity(c, Tekst(a, 0)), false);
            c.CreateFunction("columnproperty", (object[] a) => WlasnoscKolumny(c, a[0], Tekst(a, 1), Tekst(a, 2)), false);
            c.CreateFunction("objectproperty", (object[] a) => WlasnoscObiektu(c, a[0], Tekst(a, 1)), false);
            c.CreateFunction("indexproperty", (object[] a) => WlasnoscIndeksu(c, a[0], Tekst(a, 1), Tekst(a, 2)), false);
            c.CreateFunction("db_name", (object[] a) => a.Length == 0 || a[0] == null ? Skalar(c, "SELECT wartosc FROM main.__k_meta WHERE klucz = 'nazwa'")
                : Skalar(c, "SELECT name FROM " + Master(c) + ".__k_bazy WHERE database_id = @p0", a[0]), false);
            c.CreateFunction("db_id", (object[] a) => IdBazy(c, a.Length == 0 ? null : Tekst(a, 0)), false);
            c.CreateFunction("serverproperty", (object[] a) => WlasnoscSerwera(Tekst(a, 0)), true);
            c.CreateFunction("databasepropertyex", (object[] a) => WlasnoscBazy(c, Tekst(a, 0), Tekst(a, 1)), false);
            // The role argument is ignored: sa counts as a member of every role and any other
            // login of none, unlike SQL Server.
            c.CreateFunction("is_srvrolemember", (object[] a) => (object)(string.Equals(sesja?.Login, "sa", StringComparison.OrdinalIgnoreCase) ? 1L : 0L), false);
        }

        static string Tekst(object[] a, int i) { return i < a.Length && a[i] != null ? Convert.ToString(a[i], Inv) : null; }

        /// <summary>The schema master is seen under on this connection.</summary>
        static string Master(SqliteConnection c)
        {
            return Wiersze(c, "PRAGMA database_list").Any(w => "master".Equals(w[1] as string, StringComparison.OrdinalIgnoreCase)) ? "master" : "main";
        }

        static object FunkcjaObjectId(SqliteConnection c, string nazwa, string typ)
        {
            if (nazwa == null) return null;
            List<string> czesci = CzesciNazwy(nazwa);
            // The schema part of the name is dropped, so objects match on bare name only, unlike
            // SQL Server, which resolves the schema.
            string obiekt = czesci[czesci.Count - 1];
            string baza = czesci.Count >= 3 ? czesci[czesci.Count - 3] : null;
            if (obiekt.StartsWith("#"))
            {
                object t = Skalar(c, "SELECT rowid FROM temp.sqlite_master WHERE type = 'table' AND name = @p0 COLLATE NOCASE", obiekt);
                return t == null ? null : (object)(-1000 - Calkowita(t));
            }
            if (!string.IsNullOrEmpty(baza) && !baza.Equals(Skalar(c, "SELECT wartosc FROM main.__k_meta WHERE klucz = 'nazwa'") as string, StringComparison.OrdinalIgnoreCase))
                return null;
            string[] typy = string.IsNullOrWhiteSpace(typ) ? null : new[] { typ.Trim().ToUpperInvariant() };
            if (typy != null && typy[0] == "PK") typy = new[] { "PK" };
            return Skalar(c, "SELECT object_id FROM __k_obiekty WHERE name = @p0" + (typy != null ? " AND type = @p1" : ""), obiekt, typy?[0]);
        }

        static object IdBazy(SqliteConnection c, string nazwa)
        {
            if (nazwa == null) nazwa = Skalar(c, "SELECT wartosc FROM main.__k_meta WHERE klucz = 'nazwa'") as string;
            return Skalar(c, "SELECT database_id FROM " + Master(c) + ".__k_bazy WHERE name = @p0", Goly(nazwa));
        }

        static object WlasnoscIdentity(SqliteConnection c, string tabela, string kolumna)
        {
            return Skalar(c, "SELECT " + kolumna + " FROM __k_kolumny c JOIN __k_obiekty o ON o.object_id = c.object_id WHERE o.name = @p0 AND o.type = 'U' AND c.is_identity = 1", Goly(tabela));
        }

        static object BiezacaIdentity(SqliteConnection c, string tabela)
        {
            string kolumna = WlasnoscIdentity(c, tabela, "c.name") as string;
            if (kolumna == null) return null;
            // The highest value left in the table stands in for the last identity generated, so
            // after deletes this can differ from SQL Server.
            return Skalar(c, "SELECT MAX(" + Q(kolumna) + ") FROM " + Q(Goly(tabela))) ?? WlasnoscIdentity(c, tabela, "c.k_seed");
        }

        static object WlasnoscKolumny(SqliteConnection c, object id, string kolumna, string wlasnosc)
        {
            List<object[]> w = Wiersze(c, "SELECT is_nullable, is_identity, is_computed, precision, scale, column_id, max_length, system_type_id FROM __k_kolumny WHERE object_id = @p0 AND name = @p1", id, kolumna);
            if (w.Count == 0) return null;
            object[] k = w[0];
            switch ((wlasnosc ?? "").ToLowerInvariant())
            {
                case "allowsnull": return k[0];
                case "isidentity": return k[1];
                case "iscomputed": return k[2];
                case "precision":
                    long typ = Calkowita(k[7]), dl = Calkowita(k[6]);
                    if (typ == 231 || typ == 239) return dl < 0 ? -1 : dl / 2;
                    return typ == 167 || typ == 175 || typ == 165 || typ == 173 ? dl : k[3];
                case "scale": return k[4];
                case "columnid": return k[5];
                // Fixed at 0 for every column, unlike SQL Server.
                case "isrowguidcol": case "isfulltextindexed": case "isdeterministic": return 0L;
                default: return null;
            }
        }

        static object WlasnoscObiektu(SqliteConnection c, object id, string wlasnosc)
        {
            List<object[]> w = Wiersze(c, "SELECT type, k_wylaczony, k_niezaufany, k_zamiast, k_zdarzenia FROM __k_obiekty WHERE object_id = @p0", id);
            if (w.Count == 0) return null;
            string typ = (string)w[0][0];
            string zdarzenia = w[0][4] as string ?? "";
            Func<bool, object> b = x => x ? 1L : 0L;
            switch ((wlasnosc ?? "").ToLowerInvariant())
            {
                case "isusertable": case "istable": return b(typ == "U");
                case "isview": return b(typ == "V");
                case "isprocedure": return b(typ == "P");
                case "istrigger": return b(typ == "TR");
                case "isscalarfunction": return b(typ == "FN");
                case "istablefunction": return b(typ == "IF" || typ == "TF");
                case "isinlinefunction": return b(typ == "IF");
                case "isprimarykey": return b(typ == "PK");
                case "isuniquecnst": return b(typ == "UQ");
                case "isforeignkey": return b(typ == "F");
                case "ischeckcnst": return b(typ == "C");
                case "isdefaultcnst": return b(typ == "D");
                case "isconstraint": return b(typ == "PK" || typ == "UQ" || typ == "F" || typ == "C" || typ == "D");
                // No object is ever reported as shipped or system, and owner and schema are always
                // 1, unlike SQL Server.
                case "ismsshipped": case "issystemtable": return 0L;
                case "ownerid": case "schemaid": return 1L;
                case "tablehasidentity": return b(typ == "U" && Calkowita(Skalar(c, "SELECT COUNT(*) FROM __k_kolumny WHERE object_id = @p0 AND is_identity = 1", id)) > 0);
                case "tablehasprimarykey": return b(typ == "U" && Calkowita(Skalar(c, "SELECT COUNT(*) FROM __k_indeksy WHERE object_id = @p0 AND is_primary_key = 1", id)) > 0);
                case "execistriggerdisabled": return typ == "TR" ? b(Calkowita(w[0][1]) != 0) : null;
                case "cnstisdisabled": return typ == "F" || typ == "C" ? b(Calkowita(w[0][1]) != 0) : null;
                case "cnstisnottrusted": return typ == "F" || typ == "C" ? b(Calkowita(w[0][2]) != 0) : null;
                case "execisinsteadoftrigger": return typ == "TR" ? b(Calkowita(w[0][3]) != 0) : null;
                case "execisaftertrigger": return typ == "TR" ? b(Calkowita(w[0][3]) == 0) : null;
                case "execisinserttrigger": return typ == "TR" ? b(zdarzenia.Contains("INSERT")) : null;
                case "execisupdatetrigger": return typ == "TR" ? b(zdarzenia.Contains("UPDATE")) : null;
                case "execisdeletetrigger": return typ == "TR" ? b(zdarzenia.Contains("DELETE")) : null;
                default: return null;
            }
        }

        static object WlasnoscIndeksu(SqliteConnection c, object id, string indeks, string wlasnosc)
        {
            List<object[]> w = Wiersze(c, "SELECT fill_factor, is_unique, is_clustered, index_id FROM __k_indeksy WHERE object_id = @p0 AND name = @p1", id, indeks);
            if (w.Count == 0) return null;
            switch ((wlasnosc ?? "").ToLowerInvariant())
            {
                case "indexfillfactor": return w[0][0];
                case "isunique": return w[0][1];
                case "isclustered": return w[0][2];
                case "indexid": return w[0][3];
                case "isstatistics": case "isautostatistics": case "ispadindex": case "isdisabled": case "ishypothetical": return 0L;
                default: return null;
            }
        }

        static object WlasnoscSerwera(string wlasnosc)
        {
            switch ((wlasnosc ?? "").ToLowerInvariant())
            {
                case "productversion": return WersjaProduktu;
                case "productmajorversion": return "15";
                case "productlevel": return "RTM";
                case "edition": return "Developer Edition (64-bit)";
                case "engineedition": return 3L;
                // ServerName is the bare machine name, whereas SQL Server adds the instance name
                // for a named instance.
                case "machinename": case "servername": return Environment.MachineName;
                case "collation": return "Polish_CI_AS";
                case "isintegratedsecurityonly": case "isclustered": case "isfulltextinstalled": case "issingleuser": return 0L;
                default: return null;
            }
        }

        static object WlasnoscBazy(SqliteConnection c, string baza, string wlasnosc)
        {
            List<object[]> w = Wiersze(c, "SELECT recovery_model_desc, is_auto_close_on, is_auto_shrink_on FROM " + Master(c) + ".__k_bazy WHERE name = @p0", Goly(baza));
            if (w.Count == 0) return null;
            switch ((wlasnosc ?? "").ToLowerInvariant())
            {
                // Status, collation, user access, updateability and version are fixed and do not
                // follow ALTER DATABASE, unlike SQL Server.
                case "status": return "ONLINE";
                case "recovery": return w[0][0];
                case "collation": return "Polish_CI_AS";
                case "useraccess": return "MULTI_USER";
                case "updateability": return "READ_WRITE";
                case "isautoclose": return w[0][1];
                case "isautoshrink": return w[0][2];
                case "version": return 904L;
                default: return null;
            }
        }
    }
}
