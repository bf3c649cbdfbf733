// Stand-in for Microsoft SQL Server: the server's databases and logins. Its data folder holds one SQLite
// file per database and master.sqlite (databases, logins, configuration, traces); the sa password comes
// from the command line. Each session's connection gets master attached and the catalog's functions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerZastepczy
{
    public sealed partial class Serwer
    {
        public readonly string KatalogDanych;
        public readonly string HasloSa;

        /// <summary>Databases by name: the name as created and its file.</summary>
        readonly Dictionary<string, (string nazwa, string plik)> m_dBazy = new Dictionary<string, (string, string)>(StringComparer.OrdinalIgnoreCase);
        readonly List<WeakReference<Sesja>> m_lSesje = new List<WeakReference<Sesja>>();
        readonly object m_oZamek = new object();

        public Serwer(string katalogDanych, string hasloSa)
        {
            KatalogDanych = Path.GetFullPath(katalogDanych);
            HasloSa = hasloSa;
            Directory.CreateDirectory(KatalogDanych);
            using (SqliteConnection c = OtworzMaster())
            {
                Katalog.PrzygotujMaster(c, SciezkaDomyslnegoSladu);
                foreach (object[] w in Katalog.Wiersze(c, "SELECT name, plik FROM __k_bazy"))
                {
                    // A data folder copied elsewhere brings its files along: a file beside master is that database's.
                    string plik = w[1] as string, obok = plik == null ? null : Path.Combine(KatalogDanych, Path.GetFileName(plik));
                    if (obok != null && File.Exists(obok)) plik = obok;
                    if (plik != null && File.Exists(plik)) m_dBazy[(string)w[0]] = ((string)w[0], plik);
                }
            }
            m_dBazy["master"] = ("master", SciezkaMaster);
        }

        internal string SciezkaMaster => Path.Combine(KatalogDanych, "master.sqlite");

        /// <summary>The default trace's path, written the way the code splits it (at the last backslash).</summary>
        internal string SciezkaDomyslnegoSladu => Path.DirectorySeparatorChar == '\\' ? Path.Combine(KatalogDanych, "log.trc") : KatalogDanych + "\\log.trc";

        /// <summary>LOGIN7: login and password (18456), then the database (4060).</summary>
        public Sesja Zaloguj(string login, string haslo, string baza, string aplikacja, string host)
        {
            string domyslna;
            using (SqliteConnection c = OtworzMaster())
            {
                List<object[]> w = Katalog.Wiersze(c, "SELECT name, haslo, default_database_name, is_disabled FROM __k_loginy WHERE name = @p0", login ?? "");
                bool sa = string.Equals(login, "sa", StringComparison.OrdinalIgnoreCase);
                bool dobre = w.Count == 1 && Convert.ToInt64(w[0][3]) == 0 && (sa ? haslo == HasloSa : Skrot(haslo) == (string)w[0][1]);
                if (!dobre) throw new BladSql(18456, "Login failed for user '" + login + "'.", 14);
                login = (string)w[0][0];
                domyslna = w[0][2] as string ?? "master";
            }
            if (string.IsNullOrEmpty(baza)) baza = domyslna;
            if (SciezkaBazy(baza) == null)
                throw new BladSql(4060, "Cannot open database \"" + baza + "\" requested by the login. The login failed.", 11);
            Sesja s = new Sesja(this, login, NazwaBazy(baza), aplikacja, host);
            lock (m_oZamek)
            {
                m_lSesje.RemoveAll(r => !r.TryGetTarget(out Sesja _));
                m_lSesje.Add(new WeakReference<Sesja>(s));
            }
            return s;
        }

        /// <summary>Path of a database's SQLite file, null when there is no such database.</summary>
        public string SciezkaBazy(string baza)
        {
            if (baza == null) return null;
            lock (m_oZamek) return m_dBazy.TryGetValue(baza, out var b) ? b.plik : null;
        }

        /// <summary>A database's name as it was created.</summary>
        internal string NazwaBazy(string baza)
        {
            lock (m_oZamek) return m_dBazy.TryGetValue(baza, out var b) ? b.nazwa : baza;
        }

        public void PrzygotujPolaczenie(SqliteConnection polaczenie, Sesja sesja)
        {
            Katalog.Sql(polaczenie, "PRAGMA busy_timeout = 60000");
            Katalog.Sql(polaczenie, "PRAGMA foreign_keys = ON");
            bool master = string.Equals(Path.GetFullPath(polaczenie.DataSource), SciezkaMaster, StringComparison.Ordinal);
            Katalog.PrzygotujPlik(polaczenie, master ? "master" : sesja?.Baza ?? "", master);
            if (!master && !Katalog.Wiersze(polaczenie, "PRAGMA database_list").Any(w => "master".Equals(w[1] as string, StringComparison.OrdinalIgnoreCase)))
                Katalog.Sql(polaczenie, "ATTACH DATABASE @p0 AS master", SciezkaMaster);
            Katalog.ZarejestrujFunkcje(polaczenie, sesja);
        }

        #region dla katalogu

        /// <summary>A connection of the server's own (not pooled, so a dropped or restored file is let go).</summary>
        internal SqliteConnection Otworz(string sciezka, bool tylkoOdczyt = false)
        {
            SqliteConnection c = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = sciezka,
                Pooling = false,
                Mode = tylkoOdczyt ? SqliteOpenMode.ReadOnly : SqliteOpenMode.ReadWriteCreate,
                DefaultTimeout = 60,
            }.ToString());
            c.Open();
            Katalog.Sql(c, "PRAGMA busy_timeout = 60000");
            return c;
        }

        internal SqliteConnection OtworzMaster() { return Otworz(SciezkaMaster); }

        /// <summary>The file a new database gets: its name in lower case, other characters than letters and digits escaped.</summary>
        internal string NowyPlikBazy(string nazwa)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char z in nazwa.ToLowerInvariant())
                sb.Append(char.IsLetterOrDigit(z) && z < 128 || z == '_' || z == '-' ? z.ToString() : "%" + ((int)z).ToString("X4"));
            return Path.Combine(KatalogDanych, sb + ".sqlite");
        }

        internal void ZarejestrujBaze(string nazwa, string plik)
        {
            lock (m_oZamek) m_dBazy[nazwa] = (nazwa, plik);
        }

        internal void WyrejestrujBaze(string nazwa)
        {
            lock (m_oZamek) m_dBazy.Remove(nazwa);
        }

        /// <summary>Sessions alive (their connection open) that are in the database.</summary>
        internal List<Sesja> SesjeWBazie(string baza)
        {
            List<Sesja> wynik = new List<Sesja>();
            lock (m_oZamek)
                foreach (WeakReference<Sesja> r in m_lSesje)
                    if (r.TryGetTarget(out Sesja s) && string.Equals(s.Baza, baza, StringComparison.OrdinalIgnoreCase)
                        && s.Polaczenie != null && s.Polaczenie.State == System.Data.ConnectionState.Open)
                        wynik.Add(s);
            return wynik;
        }

        internal static string Skrot(string haslo)
        {
            if (haslo == null) return null;
            using (SHA256 sha = SHA256.Create())
                return Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(haslo)));
        }

        /// <summary>A path sent by the client: backslashes stand for the separator here too.</summary>
        internal static string Sciezka(string p)
        {
            if (p == null) return null;
            return Path.DirectorySeparatorChar == '/' ? p.Replace('\\', '/') : p;
        }

        #endregion
    }
}
