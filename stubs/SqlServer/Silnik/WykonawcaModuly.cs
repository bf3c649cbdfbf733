// Stand-in for Microsoft SQL Server (part of the T-SQL executor): EXEC of stored procedures (parameters,
// defaults, OUTPUT, RETURN), system procedures through the catalog, sp_executesql and EXEC('…'), INSERT … EXEC,
// scalar user functions called from SQLite and multi-statement table functions.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    public sealed partial class Sesja
    {
        static readonly ConcurrentDictionary<string, IList<ProcedureParameter>> m_dDeklaracje = new ConcurrentDictionary<string, IList<ProcedureParameter>>();

        /// <summary>A stored module's CREATE statement, parsed once (procedure, function or trigger body).</summary>
        public TSqlStatement Modul(ModulSql m)
        {
            TSqlScript s = Parsuj(m.Tekst);
            foreach (TSqlBatch b in s.Batches)
                foreach (TSqlStatement st in b.Statements)
                    if (st is ProcedureStatementBody || st is FunctionStatementBody || st is TriggerStatementBody) return st;
            throw new BladSql(50000, "Stand-in: the text of " + m.Nazwa + " holds no procedure, function or trigger.");
        }

        #region EXEC

        void Wykonaj(ExecuteStatement ex, Ramka r)
        {
            ExecuteSpecification spec = ex.ExecuteSpecification;
            // EXEC … AT a linked server and EXEC … AS (an execution context) always raise an
            // unsupported-statement error here, whereas SQL Server runs both forms.
            if (spec.LinkedServer != null || spec.ExecuteContext != null) throw Tlumacz.Nieobslugiwane(ex, "EXEC option");
            switch (spec.ExecutableEntity)
            {
                case ExecutableStringList sl:
                    {
                        string tekst = string.Concat(sl.Strings.Select(x => Funkcje.Tekst(Wartosc(x, r) ?? "")));
                        WykonajDynamiczny(tekst, r);
                        return;
                    }
                case ExecutableProcedureReference pr:
                    {
                        SchemaObjectName nazwa;
                        if (pr.ProcedureReference.ProcedureVariable != null)
                            nazwa = NazwaSchematu(Funkcje.Tekst(Wartosc(pr.ProcedureReference.ProcedureVariable, r)));
                        else nazwa = pr.ProcedureReference.ProcedureReference.Name;
                        List<ParametrRpc> argumenty = new List<ParametrRpc>();
                        foreach (ExecuteParameter p in pr.Parameters)
                        {
                            ParametrRpc a = new ParametrRpc { Nazwa = p.Variable?.Name ?? "", Wyjsciowy = p.IsOutput };
                            if (p.ParameterValue is DefaultLiteral) a.Wartosc = DomyslnyArgument.Wartosc;
                            else if (p.ParameterValue is ColumnReferenceExpression c && c.MultiPartIdentifier.Count == 1)
                                a.Wartosc = c.MultiPartIdentifier.Identifiers[0].Value;
                            else
                            {
                                a.Wartosc = Wartosc(p.ParameterValue, r, out TypSql typ);
                                Ustaw(a, typ ?? Wartosci.TypWartosci(a.Wartosc));
                            }
                            argumenty.Add(a);
                        }
                        int status = WywolajProcedure(Tlumacz.NazwaTekst(nazwa), argumenty, r, nazwa);
                        for (int i = 0; i < pr.Parameters.Count; i++)
                            if (pr.Parameters[i].IsOutput && pr.Parameters[i].ParameterValue is VariableReference v)
                            {
                                Zmienna z = ZmiennaDoZapisu(v.Name, r);
                                z.Wartosc = Wartosci.NaTyp(argumenty[i].Wartosc is DomyslnyArgument ? null : argumenty[i].Wartosc, z.Typ);
                            }
                        if (spec.Variable != null) ZmiennaDoZapisu(spec.Variable.Name, r).Wartosc = status;
                        return;
                    }
                default: throw Tlumacz.Nieobslugiwane(ex, "EXEC");
            }
        }

        static void Ustaw(ParametrRpc p, TypSql t)
        {
            if (t == null) return;
            p.Typ = t.Typ;
            p.Rozmiar = t.Rozmiar;
            p.Precyzja = t.Precyzja;
            p.Skala = t.Skala;
        }

        /// <summary>A procedure by name: sp_executesql, a system procedure of the catalog, or a stored one.</summary>
        int WywolajProcedure(string pelna, IList<ParametrRpc> argumenty, Ramka r, SchemaObjectName nazwa)
        {
            string baza = nazwa.BaseIdentifier.Value;
            if (baza.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) return WykonajSql(argumenty, r, false);
            foreach (ParametrRpc a in argumenty) if (a.Wartosc is DomyslnyArgument) a.Wartosc = null;
            if (baza.Equals("sp_getapplock", StringComparison.OrdinalIgnoreCase)) return WezBlokade(argumenty);
            if (baza.Equals("sp_releaseapplock", StringComparison.OrdinalIgnoreCase)) return ZwolnijBlokade(argumenty, r);
            if (Katalog.WykonajProcedureSystemowa(baza, argumenty, this, r.Odbiorca, out int status))
            {
                m_dKolumny.Clear();
                return status;
            }
            ModulSql m = Katalog.Modul(this, baza);
            if (m == null || m.Typ != "P") throw new BladSql(2812, "Could not find stored procedure '" + pelna + "'.");
            ProcedureStatementBody cialo = Modul(m) as ProcedureStatementBody;
            if (cialo == null) throw new BladSql(2812, "Could not find stored procedure '" + pelna + "'.");
            if (r.Poziom >= 32) throw new BladSql(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
            Ramka w = NowaRamka(m.Nazwa, r);
            try
            {
                List<(ProcedureParameter p, ParametrRpc a)> wyjscia = Zwiaz(cialo.Parameters, argumenty, w, m.Nazwa);
                WykonajListe(cialo.StatementList?.Statements ?? new List<TSqlStatement>(), w);
                foreach (var x in wyjscia)
                {
                    object v = w.Znajdz(x.p.VariableName.Value).Wartosc;
                    x.a.Wartosc = x.a.Typ == SqlDbType.Variant || x.a.Rozmiar == 0 && x.a.Typ == SqlDbType.NVarChar && !(v is string)
                        ? v : Wartosci.NaTyp(v, new TypSql(x.a.Typ, x.a.Rozmiar, x.a.Precyzja, x.a.Skala));
                }
                return w.WartoscPowrotu == null ? 0 : Convert.ToInt32(w.WartoscPowrotu);
            }
            finally
            {
                ZakonczRamke(w);
            }
        }

        Ramka NowaRamka(string modul, Ramka r)
        {
            Ramka w = new Ramka { Modul = modul, Poziom = r.Poziom + 1, Odbiorca = r.Odbiorca, NoCount = r.NoCount, IdentityInsert = r.IdentityInsert };
            BladSql b = r.BladWObsludze();
            if (b != null) w.WejdzDoObslugi(b);
            m_lRamki.Add(w);
            return w;
        }

        /// <summary>Binds arguments (by position, then by name) to a module's parameters as variables;
        /// returns the OUTPUT pairs.</summary>
        List<(ProcedureParameter, ParametrRpc)> Zwiaz(IList<ProcedureParameter> parametry, IList<ParametrRpc> argumenty, Ramka w, string modul)
        {
            List<(ProcedureParameter, ParametrRpc)> wyjscia = new List<(ProcedureParameter, ParametrRpc)>();
            int pozycyjne = argumenty.TakeWhile(a => string.IsNullOrEmpty(a.Nazwa)).Count();
            if (pozycyjne > parametry.Count)
                throw new BladSql(8144, "Procedure or function " + modul + " has too many arguments specified.") { Procedura = modul };
            foreach (ParametrRpc a in argumenty.Skip(pozycyjne))
            {
                if (string.IsNullOrEmpty(a.Nazwa))
                    throw new BladSql(119, "Must pass parameter number " + (pozycyjne + 1) + " and subsequent parameters as '@name = value'. After the form '@name = value' has been used, all subsequent parameters must be passed in the form '@name = value'.", 15);
                if (!parametry.Any(p => p.VariableName.Value.Equals(a.Nazwa, StringComparison.OrdinalIgnoreCase)))
                    throw new BladSql(8145, a.Nazwa + " is not a parameter for procedure " + modul + ".");
            }
            for (int i = 0; i < parametry.Count; i++)
            {
                ProcedureParameter p = parametry[i];
                string nazwa = p.VariableName.Value;
                TypSql typ = TypSql.Z(p.DataType);
                ParametrRpc a = i < pozycyjne ? argumenty[i]
                    : argumenty.Skip(pozycyjne).FirstOrDefault(x => x.Nazwa.Equals(nazwa, StringComparison.OrdinalIgnoreCase));
                object v;
                if (a != null && !(a.Wartosc is DomyslnyArgument)) v = Wartosci.NaTyp(a.Wartosc, typ);
                else if (p.Value != null) v = Wartosci.NaTyp(Wartosc(p.Value, w), typ);
                else if (a != null && a.Wyjsciowy) v = null;
                else throw new BladSql(201, "Procedure or function '" + modul + "' expects parameter '" + nazwa + "', which was not supplied.") { Procedura = modul };
                w.Zmienne[nazwa] = new Zmienna { Nazwa = nazwa, Typ = typ, Wartosc = v };
                // An argument marked OUTPUT for a parameter that is not declared OUTPUT is
                // silently bound as input here, whereas SQL Server rejects that call with error
                // 8162.
                if (a != null && a.Wyjsciowy && p.Modifier == ParameterModifier.Output) wyjscia.Add((p, a));
            }
            return wyjscia;
        }

        /// <summary>sp_executesql: the statement, its parameter declarations, then the values.</summary>
        int WykonajSql(IList<ParametrRpc> argumenty, Ramka r, bool zRpc)
        {
            if (argumenty.Count == 0 || Wartosci.CzyNull(argumenty[0].Wartosc))
                throw new BladSql(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.");
            string tekst = Funkcje.Tekst(argumenty[0].Wartosc);
            IList<ProcedureParameter> parametry = new List<ProcedureParameter>();
            if (argumenty.Count > 1 && !Wartosci.CzyNull(argumenty[1].Wartosc) && Funkcje.Tekst(argumenty[1].Wartosc).Trim().Length > 0)
                parametry = Deklaracje(Funkcje.Tekst(argumenty[1].Wartosc));
            List<ParametrRpc> wartosci = argumenty.Skip(2).ToList();
            foreach (ParametrRpc a in wartosci) if (a.Nazwa.StartsWith("@") == false && a.Nazwa.Length > 0) a.Nazwa = "@" + a.Nazwa;
            TSqlScript skrypt = Parsuj(tekst);
            Ramka w = NowaRamka("", r);
            try
            {
                List<(ProcedureParameter p, ParametrRpc a)> wyjscia = Zwiaz(parametry, wartosci, w, "sp_executesql");
                foreach (TSqlBatch b in skrypt.Batches)
                    if (WykonajListe(b.Statements, w) == Przebieg.Powrot) break;
                foreach (var x in wyjscia)
                {
                    object v = w.Znajdz(x.p.VariableName.Value).Wartosc;
                    x.a.Wartosc = zRpc ? Wartosci.NaTyp(v, new TypSql(x.a.Typ, x.a.Rozmiar, x.a.Precyzja, x.a.Skala)) : v;
                }
            }
            finally
            {
                ZakonczRamke(w);
            }
            return 0;
        }

        /// <summary>A parameter declaration list ("@a int, @b nvarchar(10) OUTPUT") parsed as a procedure's.</summary>
        static IList<ProcedureParameter> Deklaracje(string tekst)
        {
            return m_dDeklaracje.GetOrAdd(tekst, t =>
            {
                TSqlScript s = Parsuj("CREATE PROCEDURE ts_deklaracje " + t + " AS RETURN");
                return ((ProcedureStatementBody)s.Batches[0].Statements[0]).Parameters;
            });
        }

        /// <summary>EXEC('…'): a batch of its own, in a new scope.</summary>
        void WykonajDynamiczny(string tekst, Ramka r)
        {
            TSqlScript skrypt = Parsuj(tekst);
            Ramka w = NowaRamka("", r);
            try
            {
                foreach (TSqlBatch b in skrypt.Batches)
                    if (WykonajListe(b.Statements, w) == Przebieg.Powrot) break;
            }
            finally
            {
                ZakonczRamke(w);
            }
        }

        /// <summary>INSERT … EXEC: the result sets of the EXEC, not sent to the client.</summary>
        List<ZbiorWynikow> WykonajPrzechwytujac(ExecuteSpecification spec, Ramka r)
        {
            Przechwyt p = new Przechwyt(r.Odbiorca);
            IOdbiorca stary = r.Odbiorca;
            r.Odbiorca = p;
            try
            {
                Wykonaj(new ExecuteStatement { ExecuteSpecification = spec }, r);
            }
            finally
            {
                r.Odbiorca = stary;
            }
            return p.Zbiory;
        }

        /// <summary>Collects result sets; messages still go to the client.</summary>
        sealed class Przechwyt : IOdbiorca
        {
            readonly IOdbiorca m_oDalej;
            public readonly List<ZbiorWynikow> Zbiory = new List<ZbiorWynikow>();

            public Przechwyt(IOdbiorca dalej) { m_oDalej = dalej; }
            public void Wynik(ZbiorWynikow zbior) { Zbiory.Add(zbior); }
            public void Gotowe(long ileWierszy) { }
            public void Komunikat(int numer, byte stan, byte klasa, string tekst, string procedura, int linia) { m_oDalej?.Komunikat(numer, stan, klasa, tekst, procedura, linia); }
            public void ZmianaBazy(string stara, string nowa) { m_oDalej?.ZmianaBazy(stara, nowa); }
            public void StatusPowrotu(int wartosc) { }
            public void WartoscWyjsciowa(ParametrRpc parametr) { }
        }

        #endregion

        #region funkcje użytkownika

        /// <summary>A scalar user function called by SQLite (ts_udf(name, arguments…)): runs its body, returns its value.</summary>
        public object WywolajFunkcjeSkalarna(object[] a)
        {
            try
            {
                string nazwa = Funkcje.Tekst(a[0]);
                ModulSql m = Katalog.Modul(this, nazwa);
                FunctionStatementBody cialo = m == null ? null : Modul(m) as FunctionStatementBody;
                if (cialo == null || !(cialo.ReturnType is ScalarFunctionReturnType zwrot))
                    throw new BladSql(4121, "Cannot find either column \"dbo\" or the user-defined function or aggregate \"dbo." + nazwa + "\", or the name is ambiguous.");
                Ramka r = m_lRamki.Count > 0 ? Biezaca : new Ramka();
                if (r.Poziom >= 32) throw new BladSql(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
                Ramka w = NowaRamka(m.Nazwa, r);
                w.Odbiorca = new Przechwyt(null);
                try
                {
                    List<ParametrRpc> arg = a.Skip(1).Select(x => new ParametrRpc { Wartosc = x is DBNull ? null : x }).ToList();
                    // Missing trailing arguments fall back to the parameters' default values
                    // through Zwiaz, whereas SQL Server requires every scalar function argument to
                    // be supplied (DEFAULT must be written out) and raises error 313 otherwise.
                    Zwiaz(cialo.Parameters, arg, w, m.Nazwa);
                    WykonajListe(cialo.StatementList.Statements, w);
                    return Wartosci.DoSqlite(Wartosci.NaTyp(w.WartoscPowrotu, TypSql.Z(zwrot.DataType)));
                }
                finally
                {
                    ZakonczRamke(w);
                }
            }
            catch (BladSql b)
            {
                BladFunkcji = BladFunkcji ?? b;
                throw;
            }
            catch (SqliteException e)
            {
                BladFunkcji = BladFunkcji ?? Bledy.ZSqlite(e, null);
                throw;
            }
        }

        /// <summary>A multi-statement table function: runs it; its table variable, kept, is the result.</summary>
        public string FunkcjaTabelowa(ModulSql m, FunctionStatementBody cialo, List<object> argumenty)
        {
            if (!(cialo.ReturnType is TableValuedFunctionReturnType tv)) throw new BladSql(208, "Invalid object name '" + m.Nazwa + "'.");
            Ramka r = Biezaca;
            // No nesting-level check is made before this frame is opened, unlike the scalar
            // function path above and unlike SQL Server, which stops at level 32.
            Ramka w = NowaRamka(m.Nazwa, r);
            w.Odbiorca = new Przechwyt(null);
            string tabela;
            try
            {
                Zwiaz(cialo.Parameters, argumenty.Select(x => new ParametrRpc { Wartosc = x }).ToList(), w, m.Nazwa);
                DeklarujTabele(tv.DeclareTableVariableBody, w);
                tabela = w.Znajdz(tv.DeclareTableVariableBody.VariableName.Value).Tabela;
                w.Tymczasowe.Remove(tabela);
                r.Tymczasowe.Add(tabela);
                WykonajListe(cialo.StatementList.Statements, w);
            }
            finally
            {
                ZakonczRamke(w);
            }
            return tabela;
        }

        #endregion
    }
}
