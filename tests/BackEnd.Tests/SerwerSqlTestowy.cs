using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Test helper: the SQL Server stand-in (stubs/SqlServer) on a free loopback port with a data
    /// folder of its own, holding a database made by S4HdbStart (-a CREATE) as the program makes it,
    /// and plain SqlClient calls for the rows a test inserts and reads. One per test class (a fixture):
    /// the first one creates the database, the others start on a copy of its data folder.
    /// </summary>
    public sealed class SerwerSqlTestowy : IDisposable
    {
        public const string HasloSa = "Test#1234";
        public const string Baza = "S4HTEST";
        public readonly string KatalogDanych = NowyKatalog();
        public readonly int Port;
        private readonly Process m_serwer;
        private static string s_strWzorzec;

        public SerwerSqlTestowy()
        {
            lock (typeof(SerwerSqlTestowy))
                if (s_strWzorzec == null) s_strWzorzec = UtworzWzorzec();
            foreach (string plik in Directory.GetFiles(s_strWzorzec))
                File.Copy(plik, Path.Combine(KatalogDanych, Path.GetFileName(plik)));
            m_serwer = Uruchom(KatalogDanych, out Port);
        }

        private static string NowyKatalog()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "sqlzast" + Guid.NewGuid().ToString("N").Substring(0, 8))).FullName;
        }

        /// <summary>The data folder of a server on which S4HdbStart created the database, its server stopped.</summary>
        private static string UtworzWzorzec()
        {
            string katalog = NowyKatalog();
            int port;
            Process serwer = Uruchom(katalog, out port);
            try
            {
                using (var program = new ProgramNaEkranie("-s 127.0.0.1," + port + " -u sa -p " + HasloSa + " -d " + Baza + " -a CREATE"))
                    Assert.Equal(0, program.CzekajNaKoniec(1800));
            }
            finally
            {
                serwer.Kill();
                serwer.WaitForExit();
            }
            return katalog;
        }

        private static Process Uruchom(string p_strKatalog, out int p_nPort)
        {
            string dll = ProgramTestowy.Sciezka("stubs", "SqlServer", "bin", "Debug", "net10.0", "SqlServer.dll");
            var start = new ProcessStartInfo("dotnet", "\"" + dll + "\" 0 \"" + p_strKatalog + "\" " + HasloSa) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            Process serwer = Process.Start(start);
            // Mono can't mix a first synchronous read with the asynchronous drain, so the port line is caught by the drain.
            var port = new System.Threading.ManualResetEventSlim();
            Match m = Match.Empty;
            serwer.OutputDataReceived += (s, e) => { if (!port.IsSet && e.Data != null) { m = Regex.Match(e.Data, @"127\.0\.0\.1:(\d+)"); port.Set(); } };
            serwer.ErrorDataReceived += (s, e) => { };
            serwer.BeginOutputReadLine();
            serwer.BeginErrorReadLine();
            port.Wait(60000);
            Assert.True(m.Success, "the SQL Server stand-in did not start");
            p_nPort = int.Parse(m.Groups[1].Value);
            return serwer;
        }

        /// <summary>The -s value and the data source the code's settings name.</summary>
        public string Serwer { get { return "127.0.0.1," + Port; } }

        public string Polaczenie(string p_strBaza = Baza, string p_strHaslo = HasloSa)
        {
            return "Data Source=" + Serwer + ";Initial Catalog=" + p_strBaza + ";User ID=sa;Password=" + p_strHaslo + ";Pooling=false";
        }

        /// <summary>
        /// Points the program's connection settings (KonfiguracjaPolaczenia) at this server's database as sa, as the
        /// connection file would; disposing the result puts back the settings it found.
        /// </summary>
        public IDisposable UstawPolaczenieProgramu()
        {
            return new PolaczenieProgramu(this);
        }

        private sealed class PolaczenieProgramu : IDisposable
        {
            private readonly string[] m_tab_strPoprzednie = { KonfiguracjaPolaczenia.Serwer, KonfiguracjaPolaczenia.BazaDanych, KonfiguracjaPolaczenia.Uzytkownik, KonfiguracjaPolaczenia.Haslo };

            public PolaczenieProgramu(SerwerSqlTestowy p_serwer)
            {
                KonfiguracjaPolaczenia.Serwer = p_serwer.Serwer;
                KonfiguracjaPolaczenia.BazaDanych = Baza;
                KonfiguracjaPolaczenia.Uzytkownik = "sa";
                KonfiguracjaPolaczenia.Haslo = HasloSa;
            }

            public void Dispose()
            {
                KonfiguracjaPolaczenia.Serwer = m_tab_strPoprzednie[0];
                KonfiguracjaPolaczenia.BazaDanych = m_tab_strPoprzednie[1];
                KonfiguracjaPolaczenia.Uzytkownik = m_tab_strPoprzednie[2];
                KonfiguracjaPolaczenia.Haslo = m_tab_strPoprzednie[3];
            }
        }

        /// <summary>Runs S4HdbStart.exe as sa on a database of this server to its end; returns its exit code (0..255).</summary>
        public int S4HdbStart(string p_strArgumenty, string p_strBaza = Baza, int p_nSekund = 900)
        {
            using (var program = new ProgramNaEkranie("-s " + Serwer + " -u sa -p " + HasloSa + " -d " + p_strBaza + " " + p_strArgumenty))
                return program.CzekajNaKoniec(p_nSekund);
        }

        /// <summary>Runs plain SQL with @0, @1… as its values; returns the first result as a table.</summary>
        public DataTable Sql(string p_strSql, params object[] p_tab_objWartosci)
        {
            return SqlNa(Baza, p_strSql, p_tab_objWartosci);
        }

        /// <summary>Runs plain SQL as the central database's service sends it (Application Name=SQLRemoting).</summary>
        public void SqlCentrali(string p_strSql)
        {
            using (var polaczenie = new SqlConnection(Polaczenie() + ";Application Name=SQLRemoting"))
            using (var polecenie = new SqlCommand(p_strSql, polaczenie))
            {
                polaczenie.Open();
                polecenie.ExecuteNonQuery();
            }
        }

        public DataTable SqlNa(string p_strBaza, string p_strSql, params object[] p_tab_objWartosci)
        {
            using (var polaczenie = new SqlConnection(Polaczenie(p_strBaza)))
            using (var polecenie = new SqlCommand(p_strSql, polaczenie))
            {
                for (int i = 0; i < p_tab_objWartosci.Length; i++)
                    polecenie.Parameters.AddWithValue("@" + i, p_tab_objWartosci[i] ?? DBNull.Value);
                polaczenie.Open();
                var tabela = new DataTable();
                using (SqlDataReader czytnik = polecenie.ExecuteReader())
                    tabela.Load(czytnik);
                return tabela;
            }
        }

        public void Dispose()
        {
            try { if (!m_serwer.HasExited) m_serwer.Kill(); m_serwer.WaitForExit(5000); } catch (InvalidOperationException) { }
            try { Directory.Delete(KatalogDanych, true); } catch (IOException) { }
        }
    }
}
