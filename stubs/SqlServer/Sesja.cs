// Stand-in for Microsoft SQL Server: one client connection and the T-SQL it runs. The statements run on
// SQLite through the executor in Silnik/ (parts of this class); the catalog (Katalog/) takes DDL first.
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    public sealed partial class Sesja
    {
        /// <summary>
        /// Holds one client session: a SQLite connection for each database it has used, with USE
        /// switching the current one. The batch and RPC entry points each open a frame, run the
        /// statements and close the frame, roll back under XACT_ABORT on error and always record a
        /// trace entry.
        /// </summary>
        static int m_iOstatniSpid = 50;

        public Serwer Serwer { get; }
        public string Login { get; }
        public string Aplikacja { get; }
        public string Host { get; }
        public string Baza { get; private set; }
        public SqliteConnection Polaczenie { get; private set; }
        public int Spid { get; }

        /// <summary>Connections opened in this session, one per database (USE switches between them).</summary>
        readonly Dictionary<string, SqliteConnection> m_dPolaczenia = new Dictionary<string, SqliteConnection>(StringComparer.OrdinalIgnoreCase);
        volatile bool m_bPrzerwij;

        public Sesja(Serwer serwer, string login, string baza, string aplikacja, string host)
        {
            Serwer = serwer;
            Login = login;
            Aplikacja = aplikacja ?? "";
            Host = host ?? "";
            Baza = baza;
            // Ids come from one static counter shared by every server instance and are never
            // handed out again, unlike SQL Server, which reuses the ids of closed sessions.
            Spid = Interlocked.Increment(ref m_iOstatniSpid);
            Polaczenie = Otworz(baza);
        }

        SqliteConnection Otworz(string baza)
        {
            if (m_dPolaczenia.TryGetValue(baza, out SqliteConnection p)) return p;
            string sciezka = Serwer.SciezkaBazy(baza);
            if (sciezka == null)
                throw new BladSql(911, "Database '" + baza + "' does not exist. Make sure that the name is entered correctly.");
            p = new SqliteConnection("Data Source=" + sciezka);
            p.Open();
            p.DefaultTimeout = 60;
            Funkcje.Zarejestruj(p, this);
            Serwer.PrzygotujPolaczenie(p, this);
            m_dPolaczenia[baza] = p;
            return p;
        }

        /// <summary>USE: the session goes on in another database.</summary>
        public void ZmienBaze(string baza, IOdbiorca odbiorca)
        {
            if (string.Equals(baza, Baza, StringComparison.OrdinalIgnoreCase)) return;
            // SQL Server allows USE inside an open transaction; this stub refuses it.
            if (Trancount > 0 || m_lPunkty.Count > 0)
                throw new BladSql(50000, "Stand-in: USE inside an open transaction is not supported.");
            SqliteConnection p = Otworz(baza);
            string stara = Baza;
            Baza = NazwaBazy(baza);
            Polaczenie = p;
            m_dKolumny.Clear();
            odbiorca?.ZmianaBazy(stara, Baza);
        }

        /// <summary>The name of a database as the catalog keeps it (its case), else as given.</summary>
        string NazwaBazy(string baza)
        {
            try
            {
                using (SqliteCommand k = Polaczenie.CreateCommand())
                {
                    k.CommandText = "SELECT name FROM master.sys_databases WHERE name = @n COLLATE NOCASE";
                    k.Parameters.AddWithValue("@n", baza);
                    return k.ExecuteScalar() as string ?? baza;
                }
            }
            catch (SqliteException)
            {
                return baza;
            }
        }

        /// <summary>An SQL batch: runs statement by statement; results go to the odbiorca, an error ends it (thrown).</summary>
        public void WykonajWsad(string sql, IOdbiorca odbiorca)
        {
            DateTime poczatek = DateTime.Now;
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                TSqlScript skrypt = Parsuj(sql);
                Ramka r = NowaRamkaWsadu(odbiorca);
                try
                {
                    foreach (TSqlBatch wsad in skrypt.Batches)
                        if (WykonajListe(wsad.Statements, r) == Przebieg.Powrot) break;
                }
                finally
                {
                    ZakonczRamkeWsadu(r);
                }
            }
            catch (BladSql)
            {
                PoBledzie();
                throw;
            }
            finally
            {
                Slad(sql, poczatek, sw.Elapsed);
            }
        }

        /// <summary>An RPC: sp_executesql (statement, parameter declarations, values), or a procedure by name.</summary>
        public void WykonajRpc(string procedura, IList<ParametrRpc> parametry, IOdbiorca odbiorca)
        {
            DateTime poczatek = DateTime.Now;
            Stopwatch sw = Stopwatch.StartNew();
            string tekstSladu = procedura;
            try
            {
                Ramka r = NowaRamkaWsadu(odbiorca);
                try
                {
                    string nazwa = procedura.Trim();
                    string krotka = nazwa.Substring(nazwa.LastIndexOf('.') + 1).Trim('[', ']');
                    if (krotka.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    {
                        tekstSladu = parametry.Count > 0 ? Convert.ToString(parametry[0].Wartosc) : "";
                        int status = WykonajSql(parametry, r, true);
                        odbiorca.StatusPowrotu(status);
                        foreach (ParametrRpc p in parametry.Skip(2))
                            if (p.Wyjsciowy) odbiorca.WartoscWyjsciowa(p);
                    }
                    else
                    {
                        tekstSladu = "exec " + procedura + " " + string.Join(", ", parametry.Select(p => (p.Nazwa.Length > 0 ? p.Nazwa + "=" : "") + Convert.ToString(p.Wartosc)));
                        int status = WywolajProcedure(nazwa, parametry, r, NazwaSchematu(nazwa));
                        odbiorca.StatusPowrotu(status);
                        foreach (ParametrRpc p in parametry)
                            if (p.Wyjsciowy) odbiorca.WartoscWyjsciowa(p);
                    }
                }
                finally
                {
                    ZakonczRamkeWsadu(r);
                }
            }
            catch (BladSql)
            {
                PoBledzie();
                throw;
            }
            finally
            {
                Slad(tekstSladu, poczatek, sw.Elapsed);
            }
        }

        static SchemaObjectName NazwaSchematu(string nazwa)
        {
            SchemaObjectName n = new SchemaObjectName();
            foreach (string czesc in nazwa.Split('.'))
                n.Identifiers.Add(new Identifier { Value = czesc.Trim().Trim('[', ']', '"') });
            return n;
        }

        void Slad(string tekst, DateTime poczatek, TimeSpan trwanie)
        {
            try
            {
                Katalog.Slad(this, tekst, poczatek, trwanie);
            }
            catch (Exception)
            {
                // The profiler's trace never breaks the statement it records.
            }
        }

        Ramka NowaRamkaWsadu(IOdbiorca odbiorca)
        {
            m_bPrzerwij = false;
            m_hWycofane.Clear();
            SprawdzSchemat();
            Ramka r = new Ramka { Odbiorca = odbiorca, NoCount = m_bNoCount, IdentityInsert = m_strIdentityInsert, Poziom = 0 };
            m_lRamki.Add(r);
            return r;
        }

        /// <summary>A batch or RPC ended with an error: under XACT_ABORT ON its transaction goes too.</summary>
        void PoBledzie()
        {
            if (m_bXactAbort && Trancount > 0)
            {
                try { WycofajTran(null); } catch (BladSql) { }
            }
        }

        void ZakonczRamkeWsadu(Ramka r)
        {
            m_bNoCount = r.NoCount;
            m_strIdentityInsert = r.IdentityInsert;
            ZakonczRamke(r);
            m_hWycofane.Clear();
        }

        /// <summary>Attention: the running batch stops at its next statement.</summary>
        public void Przerwij() { m_bPrzerwij = true; }

        public void RozpocznijTransakcje() { RozpocznijTran(); }

        public void Zatwierdz() { ZatwierdzTran(); }

        public void Wycofaj() { if (Trancount > 0) WycofajTran(null); }

        public void Zamknij()
        {
            try
            {
                if (Trancount > 0) WycofajTran(null);
            }
            catch (Exception)
            {
                // The connection goes anyway.
            }
            ZwolnijBlokady(false);
            foreach (SqliteConnection p in m_dPolaczenia.Values) p.Dispose();
            m_dPolaczenia.Clear();
        }

        /// <summary>For the catalog: a default, check or computed-column expression as SQLite text (columns as plain quoted names).</summary>
        public string TlumaczWyrazenie(ScalarExpression wyrazenie)
        {
            Tlumacz t = new Tlumacz(this, null, true);
            return t.Wyrazenie(wyrazenie);
        }

        /// <summary>For the catalog: a view's SELECT as SQLite text.</summary>
        public string TlumaczZapytanie(QueryExpression zapytanie)
        {
            Tlumacz t = new Tlumacz(this, null, true);
            return t.Zapytanie(zapytanie).Sql;
        }
    }
}
