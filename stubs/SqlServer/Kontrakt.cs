// Stand-in for Microsoft SQL Server (see README, "Stand-ins"): the types that join its three layers.
// Tds/ (the protocol) hands each batch or RPC to a Sesja and writes what it reports to an IOdbiorca;
// Silnik/ (Sesja: T-SQL executed on SQLite) and Katalog/ (Serwer: databases, logins, DDL, catalog,
// backup, trace) do the work. Values travel as: null (NULL), bool, byte, short, int, long, decimal,
// double, float, string, DateTime, Guid, byte[].
using System;
using System.Collections.Generic;
using System.Data;

namespace SqlServerZastepczy
{
    /// <summary>A column of a result set, as COLMETADATA describes it.</summary>
    public sealed class KolumnaWyniku
    {
        public string Nazwa = "";
        public SqlDbType Typ = SqlDbType.NVarChar;
        /// <summary>Characters for (n)(var)char, bytes for (var)binary; -1 for (max).</summary>
        public int Rozmiar = 4000;
        public byte Precyzja;
        public byte Skala;
        public bool Nullable = true;
    }

    /// <summary>One result set: columns and rows (one value per column).</summary>
    public sealed class ZbiorWynikow
    {
        public List<KolumnaWyniku> Kolumny = new List<KolumnaWyniku>();
        public List<object[]> Wiersze = new List<object[]>();
    }

    /// <summary>A parameter of an RPC (sp_executesql or a procedure by name), in and out.</summary>
    public sealed class ParametrRpc
    {
        /// <summary>With its '@', or "" when given by position.</summary>
        public string Nazwa = "";
        public object Wartosc;
        public SqlDbType Typ = SqlDbType.NVarChar;
        public int Rozmiar;
        public byte Precyzja;
        public byte Skala;
        public bool Wyjsciowy;
    }

    /// <summary>What a batch or RPC reports, in order; the TDS layer writes each as its token.</summary>
    public interface IOdbiorca
    {
        /// <summary>COLMETADATA, ROWs and the DONE(IN PROC) with its count.</summary>
        void Wynik(ZbiorWynikow zbior);
        /// <summary>A statement done that affected rows (INSERT/UPDATE/DELETE, not under SET NOCOUNT ON).</summary>
        void Gotowe(long ileWierszy);
        /// <summary>ERROR when klasa &gt; 10, else INFO (PRINT, RAISERROR with a low severity).</summary>
        void Komunikat(int numer, byte stan, byte klasa, string tekst, string procedura, int linia);
        /// <summary>ENVCHANGE database (USE, login).</summary>
        void ZmianaBazy(string stara, string nowa);
        /// <summary>RETURNSTATUS of a procedure called by RPC.</summary>
        void StatusPowrotu(int wartosc);
        /// <summary>RETURNVALUE of an OUTPUT parameter of an RPC.</summary>
        void WartoscWyjsciowa(ParametrRpc parametr);
    }

    /// <summary>A T-SQL error raised while running: the layers throw it and the batch reports it.</summary>
    public sealed class BladSql : Exception
    {
        public readonly int Numer;
        public readonly byte Stan;
        public readonly byte Klasa;
        public string Procedura = "";
        public int Linia;

        public BladSql(int numer, string tekst, byte klasa = 16, byte stan = 1) : base(tekst)
        {
            Numer = numer;
            Klasa = klasa;
            Stan = stan;
        }
    }
}

// The members each layer offers the others. Bodies live in the layer's own folder (partial classes);
// the signatures here are the agreement between them.
namespace SqlServerZastepczy
{
    using Microsoft.Data.Sqlite;
    using Microsoft.SqlServer.TransactSql.ScriptDom;

    /// <summary>A stored procedure, function or trigger as the catalog keeps it.</summary>
    public sealed class ModulSql
    {
        public string Nazwa = "";
        /// <summary>sysobjects xtype: P, FN, IF, TF, TR.</summary>
        public string Typ = "P";
        /// <summary>The whole CREATE text, as sent.</summary>
        public string Tekst = "";
        /// <summary>Trigger: its table, INSTEAD OF or AFTER, and its events (INSERT, UPDATE, DELETE).</summary>
        public string Tabela;
        public bool ZamiastTego;
        public string[] Zdarzenia = new string[0];
    }

    // Katalog/ implements (Serwer.*.cs, Katalog/*.cs).
    public sealed partial class Serwer
    {
        // public Serwer(string katalogDanych, string hasloSa)
        // LOGIN7: checks login and password (BladSql 18456) and the database (BladSql 4060), returns new Sesja(...).
        // public Sesja Zaloguj(string login, string haslo, string baza, string aplikacja, string host)
        // Path of a database's SQLite file, null when there is no such database.
        // public string SciezkaBazy(string baza)
        // On a connection just opened on SciezkaBazy(baza): attaches master as "master", creates the catalog
        // tables if missing, registers the catalog functions (OBJECT_ID, DB_NAME, COLUMNPROPERTY…).
        // public void PrzygotujPolaczenie(SqliteConnection polaczenie, Sesja sesja)
    }

    public static partial class Katalog
    {
        // DDL and server statements (CREATE/ALTER/DROP TABLE, INDEX, VIEW, DATABASE, LOGIN, USER, PROCEDURE,
        // FUNCTION, TRIGGER, BACKUP, RESTORE…): true when handled here.
        // public static bool Wykonaj(TSqlStatement instrukcja, Sesja sesja, IOdbiorca odbiorca)
        // System procedures (sp_rename, sp_addextendedproperty, sp_grantdbaccess, sp_addrolemember, sp_trace_*…):
        // true when handled here; status is its return value.
        // public static bool WykonajProcedureSystemowa(string nazwa, IList<ParametrRpc> argumenty, Sesja sesja, IOdbiorca odbiorca, out int status)
        // SQLite name of a table or view named in T-SQL: dbo.X → X, sys.objects → sys_objects,
        // INFORMATION_SCHEMA.COLUMNS → INFORMATION_SCHEMA_COLUMNS, master.dbo.syslogins → master.syslogins.
        // Temp tables (#x) and table variables are the executor's and never reach here.
        // public static string NazwaSqlite(SchemaObjectName nazwa, Sesja sesja)
        // A system table-valued function in FROM (fn_trace_gettable, fn_listextendedproperty): fills a temp
        // table and returns its name; null when the name isn't one.
        // public static string FunkcjaTabelaryczna(string nazwa, IList<object> argumenty, Sesja sesja)
        // Stored modules of the current database.
        // public static ModulSql Modul(Sesja sesja, string nazwa)
        // public static IList<ModulSql> Triggery(Sesja sesja, string tabela)
        // The identity column of a table (SQLite fills it itself), null when it has none.
        // public static string KolumnaIdentity(Sesja sesja, string tabela)
        // Profiler: every batch and RPC the server runs, with its start and duration.
        // public static void Slad(Sesja sesja, string tekst, DateTime poczatek, TimeSpan trwanie)
    }

    // Silnik/ implements (Sesja*.cs, Silnik/*.cs).
    public sealed partial class Sesja
    {
        // public Sesja(Serwer serwer, string login, string baza, string aplikacja, string host)
        // public Serwer Serwer { get; }  public string Login, Aplikacja, Host { get; }  public string Baza { get; }
        // public SqliteConnection Polaczenie { get; }   (open on the current database, prepared by Serwer.PrzygotujPolaczenie)
        // public void ZmienBaze(string baza, IOdbiorca odbiorca)          USE; ENVCHANGE through odbiorca
        // public void WykonajWsad(string sql, IOdbiorca odbiorca)          SQL batch
        // public void WykonajRpc(string procedura, IList<ParametrRpc> parametry, IOdbiorca odbiorca)
        //                                                                  sp_executesql, sp_prepexec…, or a procedure by name
        // public void Przerwij()                                           attention
        // public void RozpocznijTransakcje(); public void Zatwierdz(); public void Wycofaj();   TDS transaction manager requests
        // public void Zamknij()                                            connection closed
        // For the catalog: a T-SQL expression (default, check, computed column) or query (view) as SQLite text.
        // public string TlumaczWyrazenie(ScalarExpression wyrazenie)
        // public string TlumaczZapytanie(QueryExpression zapytanie)
    }
}
