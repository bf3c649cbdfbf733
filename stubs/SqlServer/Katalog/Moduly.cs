// Stand-in for Microsoft SQL Server (part of the catalog): CREATE/ALTER/DROP PROCEDURE, FUNCTION and
// TRIGGER keep the text and the object (xtype P, FN, IF, TF, TR; a trigger's table, INSTEAD OF or AFTER
// and its events) for the executor (Modul, Triggery); ENABLE/DISABLE TRIGGER; DROP of views and modules.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    public static partial class Katalog
    {
        static void UtworzModul(TSqlStatement s, Sesja sesja)
        {
            SqliteConnection c = sesja.Polaczenie;
            SchemaObjectName nazwa;
            string typ;
            bool zmien, utworzLubZmien;
            long rodzic = 0;
            bool zamiast = false;
            string zdarzenia = null;
            switch (s)
            {
                case ProcedureStatementBody p:
                    nazwa = p.ProcedureReference.Name;
                    typ = "P";
                    zmien = p is AlterProcedureStatement;
                    utworzLubZmien = p is CreateOrAlterProcedureStatement;
                    break;
                case FunctionStatementBody f:
                    nazwa = f.Name;
                    typ = f.ReturnType is ScalarFunctionReturnType ? "FN" : f.ReturnType is SelectFunctionReturnType ? "IF" : "TF";
                    zmien = f is AlterFunctionStatement;
                    utworzLubZmien = f is CreateOrAlterFunctionStatement;
                    break;
                case TriggerStatementBody t:
                    nazwa = t.Name;
                    typ = "TR";
                    zmien = t is AlterTriggerStatement;
                    utworzLubZmien = t is CreateOrAlterTriggerStatement;
                    // Only table or view triggers get a parent here. A database or server trigger
                    // is stored in the same catalog rows with parent 0, so it also shows in
                    // sys_objects, which SQL Server's sys.objects does not list.
                    if (t.TriggerObject?.TriggerScope == TriggerScope.Normal)
                    {
                        SprawdzBaze(t.TriggerObject.Name, sesja);
                        rodzic = IdObiektu(c, t.TriggerObject.Name.BaseIdentifier.Value, "U,V")
                            ?? throw new BladSql(8197, "The object '" + Tlumacz.NazwaTekst(t.TriggerObject.Name) + "' does not exist or is invalid for this operation.");
                    }
                    zamiast = t.TriggerType == TriggerType.InsteadOf;
                    zdarzenia = string.Join(",", t.TriggerActions.Select(a => a.TriggerActionType.ToString().ToUpperInvariant()));
                    break;
                default: throw new BladSql(50000, "Stand-in: unsupported statement: " + Tlumacz.Tekst(s));
            }
            SprawdzBaze(nazwa, sesja);
            string n = nazwa.BaseIdentifier.Value;
            List<object[]> istniejacy = Wiersze(c, "SELECT object_id, type FROM __k_obiekty WHERE name = @p0", n);
            // Here, ALTER or CREATE OR ALTER may turn any of FN, IF and TF into another. SQL
            // Server refuses to change a function between the scalar, inline and multi-statement
            // kinds.
            bool tenSamRodzaj = istniejacy.Count > 0 && ((string)istniejacy[0][1] == typ || typ.Length == 2 && "FN,IF,TF".Contains(typ) && "FN,IF,TF".Contains((string)istniejacy[0][1]));
            if (istniejacy.Count > 0 && (!(zmien || utworzLubZmien) || !tenSamRodzaj))
                throw new BladSql(2714, "There is already an object named '" + n + "' in the database.");
            if (istniejacy.Count == 0 && zmien)
                throw new BladSql(208, "Invalid object name '" + n + "'.");
            string tekst = TekstWsadu(s, true);
            Atomowo(c, () =>
            {
                long id;
                if (istniejacy.Count > 0)
                {
                    id = Calkowita(istniejacy[0][0]);
                    Sql(c, "UPDATE __k_obiekty SET type = @p1, type_desc = @p2, parent_object_id = @p3, modify_date = @p4, k_definicja = @p5 WHERE object_id = @p0",
                        id, typ, s_tOpisyTypow[Array.IndexOf(s_tOpisyTypow, typ) + 1], rodzic, Teraz(), tekst);
                    Sql(c, "DELETE FROM __k_teksty WHERE id = @p0", id);
                    ZapiszTekst(c, id, typ == "P" ? 1 : 0, tekst);
                }
                else
                {
                    id = NowyId(c);
                    DodajObiekt(c, id, n, typ, rodzic, tekst);
                }
                Sql(c, "UPDATE __k_obiekty SET k_zamiast = @p1, k_zdarzenia = @p2 WHERE object_id = @p0", id, zamiast, zdarzenia);
            });
        }

        /// <summary>DROP VIEW / PROCEDURE / FUNCTION / TRIGGER (typy: the xtypes the statement drops).</summary>
        static void UsunObiekty(DropObjectsStatement s, Sesja sesja, string typy, string opis)
        {
            SqliteConnection c = sesja.Polaczenie;
            foreach (SchemaObjectName n in s.Objects)
            {
                SprawdzBaze(n, sesja);
                long? id = IdObiektu(c, n.BaseIdentifier.Value, typy);
                if (id == null)
                {
                    if (s.IsIfExists) continue;
                    throw new BladSql(3701, "Cannot drop the " + opis + " '" + Tlumacz.NazwaTekst(n) + "', because it does not exist or you do not have permission.");
                }
                Atomowo(c, () =>
                {
                    if (typy == "V")
                    {
                        Sql(c, "DROP VIEW IF EXISTS " + Q(n.BaseIdentifier.Value));
                        Sql(c, "DELETE FROM __k_kolumny WHERE object_id = @p0", id);
                        foreach (object[] w in Wiersze(c, "SELECT index_id FROM __k_indeksy WHERE object_id = @p0", id)) UsunIndeksZKatalogu(c, id.Value, Calkowita(w[0]));
                        UsunZKatalogu(c, Wiersze(c, "SELECT object_id FROM __k_obiekty WHERE parent_object_id = @p0", id).Select(w => Calkowita(w[0])).ToList());
                    }
                    UsunZKatalogu(c, new[] { id.Value });
                });
            }
        }

        static void WlaczWyzwalacze(Sesja sesja, SchemaObjectName tabela, bool wszystkie, IList<Identifier> nazwy, bool wlacz)
        {
            // In this stub, ENABLE or DISABLE TRIGGER ON DATABASE or ON ALL SERVER has no table
            // and does nothing. SQL Server switches those DDL triggers.
            if (tabela == null) return;
            SqliteConnection c = sesja.Polaczenie;
            var t = Tabela(sesja, tabela, "U,V", 1088);
            List<object[]> wyzwalacze = Wiersze(c, "SELECT object_id, name FROM __k_obiekty WHERE parent_object_id = @p0 AND type = 'TR'", t.id);
            if (!wszystkie)
                wyzwalacze = nazwy.Select(n => wyzwalacze.FirstOrDefault(w => ((string)w[1]).Equals(n.Value, StringComparison.OrdinalIgnoreCase))
                    ?? throw new BladSql(1088, "Cannot find the object \"" + n.Value + "\" because it does not exist or you do not have permissions.")).ToList();
            foreach (object[] w in wyzwalacze)
                Sql(c, "UPDATE __k_obiekty SET k_wylaczony = @p1, modify_date = @p2 WHERE object_id = @p0", w[0], !wlacz, Teraz());
        }
    }
}
