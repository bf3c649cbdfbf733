// Stand-in for Microsoft SQL Server (part of the T-SQL executor): the scope a batch, procedure, function
// or trigger runs in: its variables, table variables, local cursors and trigger tables.
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    /// <summary>A T-SQL variable; a table variable keeps the name of its SQLite temp table.</summary>
    public sealed class Zmienna
    {
        public string Nazwa;
        public TypSql Typ;
        public object Wartosc;
        public string Tabela;
    }

    /// <summary>What a trigger sees: its inserted/deleted tables and the columns the UPDATE set.</summary>
    public sealed class KontekstWyzwalacza
    {
        public string Nazwa;
        public string Inserted;
        public string Deleted;
        /// <summary>Columns in the UPDATE's SET list; null for INSERT (all columns count as updated).</summary>
        public HashSet<string> ZmienioneKolumny;
    }

    /// <summary>A cursor: its query, and its rows once opened (a static snapshot).</summary>
    public sealed class Kursor
    {
        public string Nazwa;
        public SelectStatement Zapytanie;
        public List<object[]> Wiersze;
        public List<TypSql> Typy;
        public int Pozycja = -1;
    }

    public enum Przebieg { Dalej, Przerwij, Kontynuuj, Powrot }

    public sealed class Ramka
    {
        public readonly Dictionary<string, Zmienna> Zmienne = new Dictionary<string, Zmienna>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, Kursor> Kursory = new Dictionary<string, Kursor>(StringComparer.OrdinalIgnoreCase);
        /// <summary>SQLite temp tables made for this scope (table variables, #tables, inserted/deleted), dropped at its end.</summary>
        public readonly List<string> Tymczasowe = new List<string>();
        public KontekstWyzwalacza Wyzwalacz;
        /// <summary>Procedure, function or trigger name ("" for a batch).</summary>
        public string Modul = "";
        public int Poziom;
        public object ScopeIdentity;
        public bool NoCount;
        /// <summary>The table SET IDENTITY_INSERT … ON named ("database.dbo.table"); null for none.</summary>
        public string IdentityInsert;
        public IOdbiorca Odbiorca;
        public object WartoscPowrotu;
        readonly Stack<BladSql> m_sBledy = new Stack<BladSql>();

        public Zmienna Znajdz(string nazwa)
        {
            Zmienne.TryGetValue(nazwa, out Zmienna z);
            return z;
        }

        public void WejdzDoObslugi(BladSql b) { m_sBledy.Push(b); }
        public void WyjdzZObslugi() { m_sBledy.Pop(); }
        public BladSql BladWObsludze() { return m_sBledy.Count > 0 ? m_sBledy.Peek() : null; }
    }
}
