// Stand-in for Microsoft SQL Server (part of the T-SQL executor): the interpreter of T-SQL statements:
// variables, control of flow, TRY…CATCH, RAISERROR/THROW/PRINT, cursors, transactions, SELECT.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    public sealed partial class Sesja
    {
        const string Wersja = "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64) \n\tSep 24 2019 13:48:23 \n\tCopyright (C) 2019 Microsoft Corporation\n\tDeveloper Edition (64-bit) on Linux (SQL Server stand-in on SQLite) <X64>";

        static readonly ConcurrentDictionary<string, TSqlScript> m_dSkrypty = new ConcurrentDictionary<string, TSqlScript>();

        readonly List<Ramka> m_lRamki = new List<Ramka>();
        readonly Dictionary<string, Kursor> m_dKursoryGlobalne = new Dictionary<string, Kursor>(StringComparer.OrdinalIgnoreCase);
        bool m_bNoCount;
        string m_strIdentityInsert;
        /// <summary>SET XACT_ABORT ON: an error that ends a batch also rolls its transaction back.</summary>
        bool m_bXactAbort;
        int m_iTry;
        int m_iLicznikTabel;
        /// <summary>The statement that runs, whose kind an SQLite error of its SQL names.</summary>
        TSqlStatement m_biezacaInstrukcja;

        public long Rowcount;
        public int Error;
        public int FetchStatus = -1;
        public object Identity;
        public int PierwszyDzien = 7;
        /// <summary>A T-SQL error raised inside a registered function, kept since SQLite carries only its text.</summary>
        public BladSql BladFunkcji;

        Ramka Biezaca => m_lRamki[m_lRamki.Count - 1];

        #region parsowanie

        /// <summary>T-SQL text parsed (QUOTED_IDENTIFIER ON, as SqlClient sessions have it); syntax errors are error 102.</summary>
        public static TSqlScript Parsuj(string sql)
        {
            if (m_dSkrypty.TryGetValue(sql, out TSqlScript s)) return s;
            TSql160Parser parser = new TSql160Parser(true);
            TSqlFragment f = parser.Parse(new StringReader(sql), out IList<ParseError> bledy);
            if (bledy.Count > 0)
            {
                ParseError b = bledy[0];
                // Every parse error becomes error 102 with the parser's own message here; SQL
                // Server also uses other numbers, such as 156 for incorrect syntax near a keyword,
                // and words its messages its own way.
                throw new BladSql(102, b.Message, 15) { Linia = b.Line };
            }
            s = (TSqlScript)f;
            if (m_dSkrypty.Count > 5000) m_dSkrypty.Clear();
            m_dSkrypty[sql] = s;
            return s;
        }

        #endregion

        #region lista instrukcji

        public Przebieg WykonajListe(IList<TSqlStatement> lista, Ramka r)
        {
            foreach (TSqlStatement s in lista)
            {
                Przebieg p = WykonajInstrukcje(s, r);
                if (p != Przebieg.Dalej) return p;
            }
            return Przebieg.Dalej;
        }

        Przebieg WykonajInstrukcje(TSqlStatement s, Ramka r)
        {
            if (m_bPrzerwij) throw new BladSql(3617, "Query was canceled by the user.", 11) { Procedura = r.Modul };
            TSqlStatement poprzednia = m_biezacaInstrukcja;
            m_biezacaInstrukcja = s;
            try
            {
                return Instrukcja(s, r);
            }
            catch (BladSql b)
            {
                if (b.Linia == 0) b.Linia = s.StartLine;
                if (string.IsNullOrEmpty(b.Procedura)) b.Procedura = r.Modul;
                throw;
            }
            catch (SqliteException e)
            {
                throw Mapuj(e, s, r);
            }
            catch (Exception e) when (!(e is BladSql))
            {
                throw new BladSql(50000, "Stand-in: internal error in " + Tlumacz.Tekst(s) + ": " + e.GetType().Name + ": " + e.Message) { Linia = s.StartLine, Procedura = r.Modul };
            }
            finally
            {
                m_biezacaInstrukcja = poprzednia;
            }
        }

        /// <summary>An SQLite error as the SQL Server error the code expects.</summary>
        BladSql Mapuj(SqliteException e, TSqlStatement s, Ramka r)
        {
            BladSql b = BladFunkcji;
            BladFunkcji = null;
            if (b == null) b = Bledy.ZSqlite(e, s ?? m_biezacaInstrukcja);
            if (b.Linia == 0) b.Linia = s?.StartLine ?? 0;
            if (string.IsNullOrEmpty(b.Procedura)) b.Procedura = r?.Modul ?? "";
            return b;
        }

        Przebieg Instrukcja(TSqlStatement s, Ramka r)
        {
            switch (s)
            {
                case BeginEndBlockStatement b: return WykonajListe(b.StatementList.Statements, r);
                case DeclareVariableStatement d: Deklaruj(d, r); return Przebieg.Dalej;
                case SetVariableStatement sv: Ustaw(sv, r); return Przebieg.Dalej;
                case IfStatement i:
                    if (Warunek(i.Predicate, r)) return WykonajInstrukcje(i.ThenStatement, r);
                    return i.ElseStatement != null ? WykonajInstrukcje(i.ElseStatement, r) : Przebieg.Dalej;
                case WhileStatement w:
                    while (Warunek(w.Predicate, r))
                    {
                        Przebieg p = WykonajInstrukcje(w.Statement, r);
                        if (p == Przebieg.Przerwij) break;
                        if (p == Przebieg.Powrot) return p;
                    }
                    return Przebieg.Dalej;
                case BreakStatement _: return Przebieg.Przerwij;
                case ContinueStatement _: return Przebieg.Kontynuuj;
                case ReturnStatement ret:
                    if (ret.Expression != null) r.WartoscPowrotu = Wartosc(ret.Expression, r);
                    return Przebieg.Powrot;
                case TryCatchStatement t: return ProbujLap(t, r);
                case RaiseErrorStatement re: Raiserror(re, r); return Przebieg.Dalej;
                case ThrowStatement th: Rzuc(th, r); return Przebieg.Dalej;
                case PrintStatement pr:
                    r.Odbiorca.Komunikat(0, 1, 0, Funkcje.Tekst(Wartosc(pr.Expression, r) ?? ""), r.Modul, pr.StartLine);
                    Rowcount = 0;
                    return Przebieg.Dalej;
                case LabelStatement _: return Przebieg.Dalej;
                case DeclareCursorStatement dc: DeklarujKursor(dc.Name.Value, dc.CursorDefinition, r); return Przebieg.Dalej;
                case OpenCursorStatement oc: OtworzKursor(oc.Cursor, r); return Przebieg.Dalej;
                case FetchCursorStatement fc: Pobierz(fc, r); return Przebieg.Dalej;
                case CloseCursorStatement cc:
                    {
                        Kursor k = ZnajdzKursor(cc.Cursor, r);
                        if (k.Wiersze == null) throw new BladSql(16917, "Cursor is not open.");
                        k.Wiersze = null;
                        Rowcount = 0;
                        return Przebieg.Dalej;
                    }
                case DeallocateCursorStatement dl:
                    {
                        ZnajdzKursor(dl.Cursor, r);
                        string n = dl.Cursor.Name.Value;
                        if (!r.Kursory.Remove(n)) m_dKursoryGlobalne.Remove(n);
                        Rowcount = 0;
                        return Przebieg.Dalej;
                    }
                case BeginTransactionStatement _: RozpocznijTran(); Rowcount = 0; return Przebieg.Dalej;
                case CommitTransactionStatement _: ZatwierdzTran(); Rowcount = 0; return Przebieg.Dalej;
                case RollbackTransactionStatement rt: WycofajTran(rt.Name?.Value); Rowcount = 0; return Przebieg.Dalej;
                case SaveTransactionStatement st: ZapiszTran(st.Name?.Value); return Przebieg.Dalej;
                case DeclareTableVariableStatement dt: DeklarujTabele(dt.Body, r); return Przebieg.Dalej;
                case UseStatement u: ZmienBaze(u.DatabaseName.Value, r.Odbiorca); return Przebieg.Dalej;
                case PredicateSetStatement ps:
                    if ((ps.Options & SetOptions.NoCount) != 0) r.NoCount = ps.IsOn;
                    if ((ps.Options & SetOptions.XactAbort) != 0) m_bXactAbort = ps.IsOn;
                    Rowcount = 0;
                    return Przebieg.Dalej;
                case SetCommandStatement sc:
                    // Only DATEFIRST is applied. Other general SET commands, such as LANGUAGE or
                    // DATEFORMAT, are accepted and ignored here, whereas SQL Server changes the
                    // session setting.
                    foreach (SetCommand c in sc.Commands)
                        if (c is GeneralSetCommand g && g.CommandType == GeneralSetCommandType.DateFirst)
                            PierwszyDzien = Convert.ToInt32(Wartosc(g.Parameter, r));
                    return Przebieg.Dalej;
                case SetIdentityInsertStatement si: UstawIdentityInsert(si, r); return Przebieg.Dalej;
                // These SET statements are accepted and have no effect in this stub, whereas SQL
                // Server changes the session's isolation level, statistics output, text size and
                // the like.
                case SetTransactionIsolationLevelStatement _: case SetStatisticsStatement _:
                case SetTextSizeStatement _: case SetOffsetsStatement _: case SetErrorLevelStatement _:
                    return Przebieg.Dalej;
                case SetRowCountStatement rc:
                    // A non-zero SET ROWCOUNT is refused as unsupported here, while SQL Server
                    // limits the rows that later statements affect.
                    if (Convert.ToInt64(Wartosc(rc.NumberRows, r) ?? 0L) != 0) throw Tlumacz.Nieobslugiwane(rc, "SET ROWCOUNT");
                    return Przebieg.Dalej;
                case WaitForStatement wf: Czekaj(wf, r); return Przebieg.Dalej;
                // RECONFIGURE and CHECKPOINT do nothing here, while SQL Server applies
                // configuration changes and writes dirty pages to disk.
                case ReconfigureStatement _: case CheckpointStatement _: return Przebieg.Dalej;
                // GOTO is refused as unsupported and labels are skipped, while SQL Server jumps to
                // the label.
                case GoToStatement _: throw Tlumacz.Nieobslugiwane(s, "statement");
            }

            // Statements with temp tables are the executor's; the rest go to the catalog first (DDL, server statements).
            if (s is CreateTableStatement ct && ct.SchemaObjectName.BaseIdentifier.Value.StartsWith("#"))
            {
                UtworzTymczasowa(ct, r);
                return Przebieg.Dalej;
            }
            if (s is DropTableStatement dr && dr.Objects.All(o => o.BaseIdentifier.Value.StartsWith("#")))
            {
                foreach (SchemaObjectName o in dr.Objects) UsunTymczasowa(o.BaseIdentifier.Value, dr.IsIfExists);
                return Przebieg.Dalej;
            }
            if (!(s is SelectStatement) && !(s is InsertStatement) && !(s is UpdateStatement) && !(s is DeleteStatement)
                && !(s is ExecuteStatement) && Katalog.Wykonaj(s, this, r.Odbiorca))
            {
                m_dKolumny.Clear();
                Rowcount = 0;
                return Przebieg.Dalej;
            }

            switch (s)
            {
                case SelectStatement sel: Wybierz(sel, r); return Przebieg.Dalej;
                case InsertStatement ins: Wstaw(ins, r); return Przebieg.Dalej;
                case UpdateStatement upd: Aktualizuj(upd, r); return Przebieg.Dalej;
                case DeleteStatement del: Usun(del, r); return Przebieg.Dalej;
                case TruncateTableStatement tr: Obetnij(tr, r); return Przebieg.Dalej;
                case ExecuteStatement ex: Wykonaj(ex, r); return Przebieg.Dalej;
            }
            throw new BladSql(50000, "Stand-in: unsupported statement " + s.GetType().Name.Replace("Statement", "") + ": " + Tlumacz.Tekst(s));
        }

        #endregion

        #region zmienne

        void Deklaruj(DeclareVariableStatement d, Ramka r)
        {
            foreach (DeclareVariableElement e in d.Declarations)
            {
                string nazwa = e.VariableName.Value;
                if (e is ProcedureParameter) continue;
                // Cursor variables are refused here, while SQL Server allows DECLARE @c CURSOR.
                if (e.DataType is SqlDataTypeReference sdt && sdt.SqlDataTypeOption == SqlDataTypeOption.Cursor)
                    throw Tlumacz.Nieobslugiwane(e, "cursor variable");
                TypSql typ = TypSql.Z(e.DataType);
                Zmienna z = r.Znajdz(nazwa);
                if (z == null)
                {
                    z = new Zmienna { Nazwa = nazwa, Typ = typ };
                    r.Zmienne[nazwa] = z;
                }
                if (e.Value != null) z.Wartosc = Wartosci.NaTyp(Wartosc(e.Value, r), typ);
            }
        }

        Zmienna ZmiennaDoZapisu(string nazwa, Ramka r)
        {
            Zmienna z = r.Znajdz(nazwa);
            if (z == null || z.Tabela != null) throw new BladSql(137, "Must declare the scalar variable \"" + nazwa + "\".", 15);
            return z;
        }

        void Ustaw(SetVariableStatement sv, Ramka r)
        {
            if (sv.CursorDefinition != null) throw Tlumacz.Nieobslugiwane(sv, "cursor variable");
            Zmienna z = ZmiennaDoZapisu(sv.Variable.Name, r);
            object w = Wartosc(Zlozenie(sv.Variable, sv.AssignmentKind, sv.Expression), r);
            z.Wartosc = Wartosci.NaTyp(w, z.Typ);
            Rowcount = 1;
        }

        /// <summary>SET @x += e and the like become SET @x = @x + e.</summary>
        public static ScalarExpression Zlozenie(ScalarExpression cel, AssignmentKind rodzaj, ScalarExpression e)
        {
            BinaryExpressionType op;
            switch (rodzaj)
            {
                case AssignmentKind.AddEquals: op = BinaryExpressionType.Add; break;
                case AssignmentKind.SubtractEquals: op = BinaryExpressionType.Subtract; break;
                case AssignmentKind.MultiplyEquals: op = BinaryExpressionType.Multiply; break;
                case AssignmentKind.DivideEquals: op = BinaryExpressionType.Divide; break;
                case AssignmentKind.ModEquals: op = BinaryExpressionType.Modulo; break;
                case AssignmentKind.BitwiseAndEquals: op = BinaryExpressionType.BitwiseAnd; break;
                case AssignmentKind.BitwiseOrEquals: op = BinaryExpressionType.BitwiseOr; break;
                case AssignmentKind.BitwiseXorEquals: op = BinaryExpressionType.BitwiseXor; break;
                default: return e;
            }
            return new BinaryExpression { FirstExpression = cel, SecondExpression = e, BinaryExpressionType = op };
        }

        /// <summary>The value of an expression (as SQLite gives it: long, double, string, byte[] or null).</summary>
        public object Wartosc(ScalarExpression e, Ramka r)
        {
            return Wartosc(e, r, out TypSql _);
        }

        public object Wartosc(ScalarExpression e, Ramka r, out TypSql typ)
        {
            typ = null;
            switch (e)
            {
                case null: return null;
                case NullLiteral _: return null;
                case VariableReference v:
                    {
                        Zmienna z = r?.Znajdz(v.Name);
                        if (z == null || z.Tabela != null) throw new BladSql(137, "Must declare the scalar variable \"" + v.Name + "\".", 15);
                        typ = z.Typ;
                        return z.Wartosc;
                    }
                case StringLiteral s: typ = new TypSql(s.IsNational ? SqlDbType.NVarChar : SqlDbType.VarChar, Math.Max(1, s.Value.Length)); return s.Value;
                case IntegerLiteral i when long.TryParse(i.Value, out long l): typ = TypSql.Int; return l;
            }
            Tlumacz t = new Tlumacz(this, r);
            string sql = t.Wyrazenie(e, out typ);
            object w = Skalar("SELECT " + sql, t.Parametry);
            return typ != null && !Wartosci.CzyNull(w) ? Wartosci.NaTyp(w, typ) : w;
        }

        bool Warunek(BooleanExpression b, Ramka r)
        {
            Tlumacz t = new Tlumacz(this, r);
            string sql = t.Warunek(b);
            object w = Skalar("SELECT CASE WHEN " + sql + " THEN 1 ELSE 0 END", t.Parametry);
            return w is long l && l == 1;
        }

        /// <summary>@@ variables.</summary>
        public object ZmiennaGlobalna(string nazwa, Ramka r, out TypSql typ)
        {
            typ = TypSql.Int;
            switch (nazwa.ToUpperInvariant())
            {
                case "@@ROWCOUNT": return (int)Rowcount;
                case "@@ERROR": return Error;
                case "@@FETCH_STATUS": return FetchStatus;
                case "@@TRANCOUNT": return TrancountWidoczny;
                case "@@IDENTITY": typ = new TypSql(SqlDbType.Decimal, 0, 38, 0); return Identity;
                case "@@SPID": typ = new TypSql(SqlDbType.SmallInt); return (short)Spid;
                case "@@NESTLEVEL": return r?.Poziom ?? 0;
                case "@@DATEFIRST": typ = new TypSql(SqlDbType.TinyInt); return (byte)PierwszyDzien;
                case "@@VERSION": typ = new TypSql(SqlDbType.NVarChar, 300); return Wersja;
                case "@@SERVERNAME": typ = TypSql.NVarChar128; return Environment.MachineName;
                case "@@SERVICENAME": typ = TypSql.NVarChar128; return "MSSQLSERVER";
                case "@@LANGUAGE": typ = TypSql.NVarChar128; return "us_english";
                case "@@MAX_PRECISION": typ = new TypSql(SqlDbType.TinyInt); return (byte)38;
                case "@@LOCK_TIMEOUT": return -1;
                // @@OPTIONS is a fixed number here and does not follow SET NOCOUNT, XACT_ABORT or
                // other SET options, unlike SQL Server, where it reflects the session's settings.
                case "@@OPTIONS": return 5496;
                // @@PROCID always gives 0 here, even inside a procedure, while SQL Server returns
                // the object ID of the running module.
                case "@@PROCID": return 0;
                case "@@MICROSOFTVERSION": return 251658240;
                // @@CONNECTIONS returns the session's Spid here, while SQL Server counts
                // connection attempts since the server started.
                case "@@CONNECTIONS": return Spid;
                // @@TEXTSIZE stays fixed in this stub and ignores SET TEXTSIZE, unlike SQL Server.
                case "@@TEXTSIZE": return 2147483647;
                case "@@MAX_CONNECTIONS": return 32767;
                default: throw new BladSql(137, "Must declare the scalar variable \"" + nazwa + "\".", 15);
            }
        }

        #endregion

        #region błędy

        Przebieg ProbujLap(TryCatchStatement t, Ramka r)
        {
            BladSql blad;
            int poziomRamek = m_lRamki.Count;
            m_iTry++;
            try
            {
                return WykonajListe(t.TryStatements.Statements, r);
            }
            catch (BladSql b) when (b.Klasa < 20)
            {
                blad = b;
            }
            finally
            {
                m_iTry--;
            }
            while (m_lRamki.Count > poziomRamek) ZakonczRamke(m_lRamki[m_lRamki.Count - 1]);
            Error = blad.Numer;
            r.WejdzDoObslugi(blad);
            try
            {
                return WykonajListe(t.CatchStatements.Statements, r);
            }
            finally
            {
                r.WyjdzZObslugi();
            }
        }

        /// <summary>An error raised by RAISERROR: outside TRY it goes to the client and the batch goes on (as in SQL Server).</summary>
        void Zglos(BladSql b, Ramka r)
        {
            if (string.IsNullOrEmpty(b.Procedura)) b.Procedura = r.Modul;
            if (b.Klasa <= 10)
            {
                r.Odbiorca.Komunikat(b.Numer, b.Stan, b.Klasa, b.Message, b.Procedura, b.Linia);
                return;
            }
            Error = b.Numer;
            if (m_iTry > 0 || b.Klasa >= 20) throw b;
            r.Odbiorca.Komunikat(b.Numer, b.Stan, b.Klasa, b.Message, b.Procedura, b.Linia);
        }

        void Raiserror(RaiseErrorStatement re, Ramka r)
        {
            object pierwszy = Wartosc(re.FirstParameter, r);
            int klasa = Convert.ToInt32(Wartosc(re.SecondParameter, r) ?? 16L);
            int stan = Convert.ToInt32(Wartosc(re.ThirdParameter, r) ?? 1L);
            List<object> argumenty = re.OptionalParameters.Select(p => Wartosc(p, r)).ToList();
            int numer = 50000;
            string tekst;
            if (pierwszy is long n)
            {
                numer = (int)n;
                // A numeric message ID is never looked up in sys.messages here, so messages added
                // with sp_addmessage are not used, unlike SQL Server.
                tekst = "Error " + n + ", severity " + klasa + ", state " + stan + " was raised, but no message with that error number was found in sys.messages.";
            }
            else tekst = FormatujKomunikat(Funkcje.Tekst(pierwszy ?? ""), argumenty);
            // Any severity from 0 to 25 is raised without checking WITH LOG or sysadmin rights,
            // which SQL Server requires for severities above 18.
            klasa = Math.Max(0, Math.Min(25, klasa));
            Rowcount = 0;
            Zglos(new BladSql(numer, tekst, (byte)klasa, (byte)Math.Max(0, Math.Min(255, stan))) { Linia = re.StartLine }, r);
        }

        /// <summary>RAISERROR's printf-like message: %s, %d, %i, %u, %x, %%.</summary>
        static string FormatujKomunikat(string wzor, List<object> argumenty)
        {
            StringBuilder sb = new StringBuilder();
            int a = 0;
            for (int i = 0; i < wzor.Length; i++)
            {
                char c = wzor[i];
                if (c != '%' || i + 1 >= wzor.Length) { sb.Append(c); continue; }
                if (wzor[i + 1] == '%') { sb.Append('%'); i++; continue; }
                int j = i + 1;
                while (j < wzor.Length && "-+ #0123456789.*lhI".IndexOf(wzor[j]) >= 0) j++;
                if (j >= wzor.Length) { sb.Append(c); continue; }
                char typ = wzor[j];
                object v = a < argumenty.Count ? argumenty[a++] : null;
                switch (typ)
                {
                    case 's': case 'd': case 'i': case 'u': sb.Append(v == null ? "(null)" : Funkcje.Tekst(v)); break;
                    case 'x': case 'X': sb.Append(v == null ? "(null)" : Convert.ToInt64(v).ToString(typ == 'x' ? "x" : "X")); break;
                    case 'o': sb.Append(v == null ? "(null)" : Convert.ToString(Convert.ToInt64(v), 8)); break;
                    default: sb.Append(wzor, i, j - i + 1); break;
                }
                i = j;
            }
            return sb.ToString();
        }

        void Rzuc(ThrowStatement th, Ramka r)
        {
            if (th.ErrorNumber == null)
            {
                BladSql b = r.BladWObsludze();
                if (b == null) throw new BladSql(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.", 15);
                throw b;
            }
            int numer = Convert.ToInt32(Wartosc(th.ErrorNumber, r));
            string tekst = Funkcje.Tekst(Wartosc(th.Message, r) ?? "");
            int stan = Convert.ToInt32(Wartosc(th.State, r) ?? 1L);
            Error = numer;
            throw new BladSql(numer, tekst, 16, (byte)stan) { Linia = th.StartLine, Procedura = r.Modul };
        }

        void Czekaj(WaitForStatement wf, Ramka r)
        {
            object w = Wartosc(wf.Parameter, r);
            // Only WAITFOR DELAY runs; WAITFOR TIME, which SQL Server supports, is refused as
            // unsupported.
            if (wf.WaitForOption != WaitForOption.Delay) throw Tlumacz.Nieobslugiwane(wf, "WAITFOR");
            TimeSpan t = Wartosci.Data(w).TimeOfDay;
            DateTime koniec = DateTime.Now + t;
            while (DateTime.Now < koniec && !m_bPrzerwij) System.Threading.Thread.Sleep(Math.Max(1, Math.Min(100, (int)(koniec - DateTime.Now).TotalMilliseconds)));
        }

        #endregion

        #region kursory

        void DeklarujKursor(string nazwa, CursorDefinition def, Ramka r)
        {
            bool lokalny = def.Options.Any(o => o.OptionKind == CursorOptionKind.Local);
            Dictionary<string, Kursor> gdzie = lokalny ? r.Kursory : m_dKursoryGlobalne;
            if (gdzie.ContainsKey(nazwa)) throw new BladSql(16915, "A cursor with the name '" + nazwa + "' already exists.");
            gdzie[nazwa] = new Kursor { Nazwa = nazwa, Zapytanie = def.Select };
        }

        Kursor ZnajdzKursor(CursorId id, Ramka r)
        {
            string nazwa = id.Name.Value;
            if (id.Name.ValueExpression != null) throw Tlumacz.Nieobslugiwane(id, "cursor variable");
            if (!id.IsGlobal && r.Kursory.TryGetValue(nazwa, out Kursor k)) return k;
            if (m_dKursoryGlobalne.TryGetValue(nazwa, out k)) return k;
            throw new BladSql(16916, "A cursor with the name '" + nazwa + "' does not exist.");
        }

        void OtworzKursor(CursorId id, Ramka r)
        {
            Kursor k = ZnajdzKursor(id, r);
            if (k.Wiersze != null) throw new BladSql(16905, "The cursor is already open.");
            Tlumacz t = new Tlumacz(this, r);
            ZapytanieSql z = t.Zapytanie(k.Zapytanie.QueryExpression, k.Zapytanie.WithCtesAndXmlNamespaces);
            ZbiorWynikow zb = Zapytaj(z, t.Parametry);
            // The rows are read once at OPEN, so later changes to the tables are not seen whatever
            // the cursor options are, unlike SQL Server's dynamic cursors.
            k.Wiersze = zb.Wiersze;
            k.Typy = zb.Kolumny.Select(c => new TypSql(c.Typ, c.Rozmiar, c.Precyzja, c.Skala)).ToList();
            k.Pozycja = -1;
            Rowcount = 0;
        }

        void Pobierz(FetchCursorStatement f, Ramka r)
        {
            Kursor k = ZnajdzKursor(f.Cursor, r);
            if (k.Wiersze == null) throw new BladSql(16917, "Cursor is not open.");
            int nowa = k.Pozycja;
            FetchOrientation o = f.FetchType?.Orientation ?? FetchOrientation.Next;
            // Any orientation is accepted whether or not the cursor was declared SCROLL, while SQL
            // Server allows only NEXT on a forward-only cursor.
            switch (o)
            {
                case FetchOrientation.Next: case FetchOrientation.None: nowa = k.Pozycja + 1; break;
                case FetchOrientation.Prior: nowa = k.Pozycja - 1; break;
                case FetchOrientation.First: nowa = 0; break;
                case FetchOrientation.Last: nowa = k.Wiersze.Count - 1; break;
                case FetchOrientation.Absolute:
                    {
                        int n = Convert.ToInt32(Wartosc(f.FetchType.RowOffset, r));
                        nowa = n >= 0 ? n - 1 : k.Wiersze.Count + n;
                        break;
                    }
                case FetchOrientation.Relative: nowa = k.Pozycja + Convert.ToInt32(Wartosc(f.FetchType.RowOffset, r)); break;
            }
            k.Pozycja = Math.Max(-1, Math.Min(k.Wiersze.Count, nowa));
            if (k.Pozycja < 0 || k.Pozycja >= k.Wiersze.Count)
            {
                FetchStatus = -1;
                Rowcount = 0;
                return;
            }
            object[] w = k.Wiersze[k.Pozycja];
            if (f.IntoVariables.Count > 0)
            {
                if (f.IntoVariables.Count != w.Length)
                    throw new BladSql(16924, "Cursorfetch: The number of variables declared in the INTO list must match that of selected columns.");
                for (int i = 0; i < w.Length; i++)
                {
                    Zmienna z = ZmiennaDoZapisu(f.IntoVariables[i].Name, r);
                    z.Wartosc = Wartosci.NaTyp(w[i], z.Typ);
                }
            }
            else
            {
                ZbiorWynikow zb = new ZbiorWynikow();
                for (int i = 0; i < w.Length; i++) zb.Kolumny.Add(k.Typy[i].Kolumna(""));
                zb.Wiersze.Add(w);
                r.Odbiorca.Wynik(zb);
            }
            FetchStatus = 0;
            Rowcount = 1;
        }

        #endregion

        #region SELECT

        void Wybierz(SelectStatement sel, Ramka r)
        {
            if (sel.Into != null)
            {
                WybierzDo(sel, r);
                return;
            }
            if (sel.ComputeClauses.Count > 0 || sel.OptimizerHints.Count > 0 && sel.OptimizerHints.Any(h => h.HintKind == OptimizerHintKind.Unspecified))
                throw Tlumacz.Nieobslugiwane(sel, "SELECT option");
            Tlumacz t = new Tlumacz(this, r);
            ZapytanieSql z = t.Zapytanie(sel.QueryExpression, sel.WithCtesAndXmlNamespaces);
            List<SelectSetVariable> przypisania = (sel.QueryExpression as QuerySpecification)?.SelectElements.OfType<SelectSetVariable>().ToList();
            if (przypisania != null && przypisania.Count > 0 && przypisania.Any(p => Odwoluje(p.Expression, przypisania)))
            {
                WybierzNarastajaco((QuerySpecification)sel.QueryExpression, przypisania, r);
                return;
            }
            if (przypisania != null && przypisania.Count > 0)
            {
                List<Zmienna> zmienne = przypisania.Select(p => ZmiennaDoZapisu(p.Variable.Name, r)).ToList();
                long n = 0;
                foreach (object[] w in Czytaj(z.Sql, t.Parametry))
                {
                    for (int i = 0; i < zmienne.Count; i++)
                    {
                        object v = w[i];
                        if (przypisania[i].AssignmentKind != AssignmentKind.Equals)
                            throw Tlumacz.Nieobslugiwane(przypisania[i], "compound assignment in SELECT");
                        TypSql tz = z.Kolumny[i].Typ;
                        zmienne[i].Wartosc = Wartosci.NaTyp(tz != null ? Wartosci.NaTyp(v, tz) : v, zmienne[i].Typ);
                    }
                    n++;
                }
                Rowcount = n;
                return;
            }
            ZbiorWynikow zb = Zapytaj(z, t.Parametry);
            Rowcount = zb.Wiersze.Count;
            r.Odbiorca.Wynik(zb);
        }

        sealed class ZbieraczZmiennych : TSqlFragmentVisitor
        {
            public readonly HashSet<string> Nazwy = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            public override void Visit(VariableReference node) { Nazwy.Add(node.Name); }
        }

        static bool Odwoluje(ScalarExpression e, List<SelectSetVariable> przypisania)
        {
            ZbieraczZmiennych z = new ZbieraczZmiennych();
            e.Accept(z);
            return przypisania.Any(p => z.Nazwy.Contains(p.Variable.Name));
        }

        /// <summary>The expression without its leftmost operand when that is the variable (or ISNULL(variable, x)):
        /// @s + a + b gives a + b. Null when the expression is not of that form.</summary>
        static ScalarExpression Reszta(ScalarExpression e, string zmienna, ref ScalarExpression domyslna)
        {
            while (e is ParenthesisExpression p) e = p.Expression;
            if (!(e is BinaryExpression b) || b.BinaryExpressionType != BinaryExpressionType.Add) return null;
            ScalarExpression lewa = b.FirstExpression;
            while (lewa is ParenthesisExpression p2) lewa = p2.Expression;
            if (lewa is VariableReference v && v.Name.Equals(zmienna, StringComparison.OrdinalIgnoreCase)) return b.SecondExpression;
            if (lewa is FunctionCall f && f.FunctionName.Value.Equals("ISNULL", StringComparison.OrdinalIgnoreCase) && f.Parameters.Count == 2
                && f.Parameters[0] is VariableReference fv && fv.Name.Equals(zmienna, StringComparison.OrdinalIgnoreCase))
            {
                domyslna = f.Parameters[1];
                return b.SecondExpression;
            }
            ScalarExpression r = Reszta(lewa, zmienna, ref domyslna);
            return r == null ? null : new BinaryExpression { FirstExpression = r, SecondExpression = b.SecondExpression, BinaryExpressionType = BinaryExpressionType.Add };
        }

        /// <summary>SELECT @s = @s + x FROM …: the variable grows row by row (string concatenation or a sum).</summary>
        void WybierzNarastajaco(QuerySpecification s, List<SelectSetVariable> przypisania, Ramka r)
        {
            QuerySpecification q = new QuerySpecification
            {
                FromClause = s.FromClause, WhereClause = s.WhereClause, GroupByClause = s.GroupByClause, HavingClause = s.HavingClause,
                OrderByClause = s.OrderByClause, TopRowFilter = s.TopRowFilter, UniqueRowFilter = s.UniqueRowFilter,
            };
            List<bool> narastajace = new List<bool>();
            List<ScalarExpression> domyslne = new List<ScalarExpression>();
            foreach (SelectSetVariable p in przypisania)
            {
                if (p.AssignmentKind != AssignmentKind.Equals) throw Tlumacz.Nieobslugiwane(p, "compound assignment in SELECT");
                ScalarExpression domyslna = null;
                ScalarExpression reszta = Reszta(p.Expression, p.Variable.Name, ref domyslna);
                if (reszta != null && !Odwoluje(reszta, przypisania)) { narastajace.Add(true); domyslne.Add(domyslna); }
                else if (!Odwoluje(p.Expression, przypisania)) { narastajace.Add(false); domyslne.Add(null); reszta = p.Expression; }
                else throw Tlumacz.Nieobslugiwane(p, "assignment in SELECT");
                q.SelectElements.Add(new SelectScalarExpression { Expression = reszta });
            }
            Tlumacz t = new Tlumacz(this, r);
            ZapytanieSql z = t.Zapytanie(q);
            List<Zmienna> zmienne = przypisania.Select(p => ZmiennaDoZapisu(p.Variable.Name, r)).ToList();
            long n = 0;
            foreach (object[] w in Czytaj(z.Sql, t.Parametry))
            {
                for (int i = 0; i < zmienne.Count; i++)
                {
                    object v = z.Kolumny[i].Typ != null ? Wartosci.NaTyp(w[i], z.Kolumny[i].Typ) : w[i];
                    if (!narastajace[i]) { zmienne[i].Wartosc = Wartosci.NaTyp(v, zmienne[i].Typ); continue; }
                    object biezaca = zmienne[i].Wartosc;
                    if (biezaca == null && domyslne[i] != null) biezaca = Wartosci.NaTyp(Wartosc(domyslne[i], r), zmienne[i].Typ);
                    if (biezaca == null || v == null) zmienne[i].Wartosc = null;
                    else if (zmienne[i].Typ.CzyTekst) zmienne[i].Wartosc = Wartosci.NaTyp(Funkcje.Tekst(biezaca) + Funkcje.Tekst(v), zmienne[i].Typ);
                    else zmienne[i].Wartosc = Wartosci.NaTyp(Wartosci.Liczba(biezaca) + Wartosci.Liczba(v), zmienne[i].Typ);
                }
                n++;
            }
            Rowcount = n;
        }

        /// <summary>SELECT … INTO #x (or a new table): the table is made from the query.</summary>
        void WybierzDo(SelectStatement sel, Ramka r)
        {
            Tlumacz t = new Tlumacz(this, r);
            ZapytanieSql z = t.Zapytanie(sel.QueryExpression, sel.WithCtesAndXmlNamespaces);
            string baza = sel.Into.BaseIdentifier.Value;
            (string schemat, string tabela) cel;
            if (baza.StartsWith("#"))
            {
                cel = ("temp", NowaTymczasowa(baza));
            }
            else cel = t.NazwaTabeli(sel.Into);
            if (KolumnyTabeli(cel.schemat, cel.tabela) != null)
                throw new BladSql(2714, "There is already an object named '" + baza + "' in the database.");
            List<KolumnaZapytania> kolumny = new List<KolumnaZapytania>();
            foreach (KolumnaZapytania k in z.Kolumny)
            {
                if (!k.CzyGwiazdka) kolumny.Add(k);
                else if (k.Gwiazdka != null) kolumny.AddRange(k.Gwiazdka);
                else throw Tlumacz.Nieobslugiwane(sel, "SELECT * INTO");
            }
            if (kolumny.Any(k => k.Nazwa.Length == 0)) throw new BladSql(1038, "An object or column name is missing or empty.");
            string definicja = string.Join(", ", kolumny.Select(k => Tlumacz.Cytuj(k.Nazwa) + " " + DeklaracjaTypu(k.Typ)));
            PunktInstrukcji(() =>
            {
                Wykonaj("CREATE " + (cel.schemat == "temp" ? "TEMP " : "") + "TABLE " + Tlumacz.NazwaSql(cel) + " (" + definicja + ")", null);
                long n = Wykonaj("INSERT INTO " + Tlumacz.NazwaSql(cel) + " " + z.Sql, t.Parametry);
                Rowcount = n;
                if (!r.NoCount) r.Odbiorca.Gotowe(n);
            });
            m_dKolumny.Clear();
        }

        /// <summary>A column type as a SQLite declaration (T-SQL text; text compares without case).</summary>
        public static string DeklaracjaTypu(TypSql t)
        {
            if (t == null) return "";
            // SQLite takes no "(max)" in a declaration: "(-1)" stands for it, as the catalog writes it.
            return t.Tekst.Replace("(max)", "(-1)") + (t.CzyTekst ? " COLLATE NOCASE" : "");
        }

        #endregion
    }
}
