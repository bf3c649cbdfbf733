using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using InstallHelper;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>InstallHelper.exe from its start on a database S4HdbStart made on the SQL Server stand-in.</summary>
    public class InstallHelperNaSerwerzeTests : IClassFixture<SerwerSqlTestowy>
    {
        private readonly SerwerSqlTestowy m_serwer;

        public InstallHelperNaSerwerzeTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
        }

        // With five arguments (server, login, password, database, folder) the built-in report
        // layouts of the database and its application files that carry a version go to Raporty.dat in the
        // folder, with the program's version.
        [Fact]
        public void PiecArgumentowZapisujeRaportyWbudowaneIWersjePlikow()
        {
            string katalog = Path.Combine(Path.GetTempPath(), "ih" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(katalog);
            try
            {
                m_serwer.Sql("exec spRAD_EdytujRaportDevEx @0, @1, @2, 1, 1, 0, 0, 0, 0", "Rachunek", "Wbudowany", new byte[] { 1, 2, 3 });
                m_serwer.Sql("exec spRAD_EdytujRaportDevEx @0, @1, @2, 0, 0, 0, 0, 0, 0", "Rachunek", "Własny", new byte[] { 4 });
                m_serwer.Sql("exec spPLK_EdytujPlik 0, @0, 1, @1, @2, @3", "Aplikacja.dll", new byte[] { 5, 6 }, "11", "2.0.0.1");
                m_serwer.Sql("exec spPLK_EdytujPlik 0, @0, 1, @1, @2, @3", "Dane.txt", new byte[] { 7 }, "7", "");

                ProgramTestowy.Uruchom(Path.Combine(ProgramTestowy.Bin("InstallHelper"), "InstallHelper.exe"),
                    m_serwer.Serwer + " sa " + SerwerSqlTestowy.HasloSa + " " + SerwerSqlTestowy.Baza + " \"" + katalog + Path.DirectorySeparatorChar + "\"", null);

                var ds = new DSRaporty();
                ds.ReadXml(Path.Combine(katalog, StaleAktualizacji.NAZWA_PLIKU_DEFINICJE_RAPORTOW));
                DSRaporty.RAD_RaportyDevExRow raport = Assert.Single(ds.RAD_RaportyDevEx);
                Assert.Equal("Wbudowany", raport.RAD_Nazwa);
                Assert.Equal(new byte[] { 1, 2, 3 }, raport.RAD_Plik);
                DataRow plik = Assert.Single(ds.PLK_Pliki.Rows.Cast<DataRow>());
                Assert.Equal("Aplikacja.dll", plik["PLK_Nazwa"]);
                Assert.Equal("2.0.0.1", plik["PLK_Wersja"]);
                Assert.Single(ds.Wersja.Rows.Cast<DataRow>());
            }
            finally
            {
                m_serwer.Sql("delete from RAD_RaportyDevEx where RAD_NazwaRaportu = @0", "Rachunek");
                m_serwer.Sql("delete from PLK_Pliki where PLK_Nazwa in (@0, @1)", "Aplikacja.dll", "Dane.txt");
                Directory.Delete(katalog, true);
            }
        }

        // The update's first step on the database (FrmAktualizacjaBinariow: remove the unused
        // temporary files) on a database without the update's procedures ends in the server's
        // error, and the update does not go on as if it had succeeded.
        [Fact]
        public void UsuniecieTymczasowychPlikowBezProceduryKonczySieBledem()
        {
            try
            {
                KonfiguracjaPolaczeniaInstallHelpera.Serwer = m_serwer.Serwer;
                KonfiguracjaPolaczeniaInstallHelpera.Uzytkownik = "sa";
                KonfiguracjaPolaczeniaInstallHelpera.Haslo = SerwerSqlTestowy.HasloSa;
                KonfiguracjaPolaczeniaInstallHelpera.BazaDanych = "master";
                IUmieszczaniePliku umieszczanie = MaperUmieszczaniaPliku.MapujUmieszczaniePliku(EnumSposobUmieszczaniaPlikow.BazaDanych);
                Assert.Throws<System.Data.SqlClient.SqlException>(() => umieszczanie.UsunNieuzytePliki());
            }
            finally
            {
                KonfiguracjaPolaczeniaInstallHelpera.Serwer = KonfiguracjaPolaczeniaInstallHelpera.Uzytkownik = KonfiguracjaPolaczeniaInstallHelpera.Haslo = KonfiguracjaPolaczeniaInstallHelpera.BazaDanych = "";
            }
        }

        // The installer's window (InstallHelper.exe with no arguments) on the server and login an
        // earlier installation saved, kind "Baza nowa": S4HdbStart.exe beside the program creates the
        // database, spStartBazyDanych puts in its first rows, and the files of bin beside the program go
        // into PLK_Pliki through FrmAktualizacjaBinariow, committed as application files.
        [Fact]
        public void OknoInstalacjiTworzyBazeIUmieszczaWNiejPlikiAplikacji()
        {
            const string baza = "NOWAIH";
            string katalog = Path.Combine(Path.GetTempPath(), "ih" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(Path.Combine(katalog, "bin"));
            foreach (string plik in Directory.GetFiles(ProgramTestowy.Bin("InstallHelper")))
                File.Copy(plik, Path.Combine(katalog, Path.GetFileName(plik)));
            File.WriteAllBytes(Path.Combine(katalog, "bin", "Aplikacja.dll"), new byte[] { 1, 2, 3 });
            File.WriteAllBytes(Path.Combine(katalog, "bin", "Dane.txt"), new byte[] { 4 });
            string strPath = Environment.GetEnvironmentVariable("PATH");
            try
            {
                KonfiguracjaPolaczeniaInstallHelpera.Serwer = m_serwer.Serwer;
                KonfiguracjaPolaczeniaInstallHelpera.Uzytkownik = "sa";
                KonfiguracjaPolaczeniaInstallHelpera.Haslo = SerwerSqlTestowy.HasloSa;
                KonfiguracjaPolaczeniaInstallHelpera.BazaDanych = baza;
                KonfiguracjaPolaczeniaInstallHelpera.ZapiszPlik();
                // net start of the SQL Server service: stubs/WindowsNet.
                Environment.SetEnvironmentVariable("PATH", ProgramTestowy.Sciezka("stubs", "WindowsNet") + Path.PathSeparator + strPath);
                ProgramNaEkranie program;
                try
                {
                    program = new ProgramNaEkranie(Path.Combine(katalog, "InstallHelper.exe"), "");
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", strPath);
                }
                using (program)
                {
                    Assert.True(program.CzekajNaOkno("^Instalacja", 60));
                    string strLog = Path.Combine(TortaDor.Wspolne.LogFolder, "dbLOG" + DateTime.Now.ToString("yyyyMM") + ".TXT");
                    long lOd = File.Exists(strLog) ? new FileInfo(strLog).Length : 0;
                    bool bUtworzona = false;
                    program.Kliknij("Instaluj");
                    // S4HdbStart's log stays open until the user closes it, once it tells the end of the creation
                    // (closed while S4HdbStart starts, Mono's X errors in the closing window can end the program);
                    // the end of the installation is told in a box with the window's caption.
                    DateTime koniec = DateTime.Now.AddSeconds(1800);
                    while (program.Okna().Count(n => n == "^Instalacja") < 2 && DateTime.Now < koniec)
                    {
                        if (!bUtworzona && File.Exists(strLog))
                        {
                            long lDo = new FileInfo(strLog).Length;
                            bUtworzona = StartNaSerwerzeTests.NowyLog(strLog, lOd).Contains("Database updating - finished");
                            lOd = lDo;
                        }
                        if (bUtworzona) program.ZamknijOkna("S4H Database log");
                        Thread.Sleep(1000);
                    }
                    Assert.Equal(0, program.CzekajNaKoniec(60));
                }

                var tabele = m_serwer.SqlNa(baza, "select name from sysobjects where xtype = 'U'").Rows.Cast<DataRow>().Select(r => (string)r[0]);
                Assert.Empty(GarleVia.DBCreator.LoadTables().Values.Select(t => t._Name).Except(tabele, StringComparer.OrdinalIgnoreCase));
                Assert.Equal(1, m_serwer.SqlNa(baza, "select count(*) from SEM_Semafor").Rows[0][0]);
                Assert.Equal(2, m_serwer.SqlNa(baza, "select count(*) from PLR_PlikiRodzaje where PLR_ID in (1, 4)").Rows[0][0]);
                DataTable pliki = m_serwer.SqlNa(baza, "select PLK_Nazwa, PLK_Tresc from PLK_Pliki where PLK_PLRID = 1 order by PLK_Nazwa");
                Assert.Equal(new[] { "Aplikacja.dll", "Dane.txt" }, pliki.Rows.Cast<DataRow>().Select(r => (string)r[0]));
                Assert.Equal(new byte[] { 1, 2, 3 }, pliki.Rows[0][1]);
            }
            finally
            {
                KonfiguracjaPolaczeniaInstallHelpera.UsunPlik();
                KonfiguracjaPolaczeniaInstallHelpera.Serwer = KonfiguracjaPolaczeniaInstallHelpera.Uzytkownik = KonfiguracjaPolaczeniaInstallHelpera.Haslo = KonfiguracjaPolaczeniaInstallHelpera.BazaDanych = "";
                // The connection file the program saved for its own folder.
                File.Delete(Path.Combine(Wspolne.DaneAplikacji, katalog.Replace('/', '_').Replace('.', '_').ToUpper() + "configZALTAREN.dat"));
                Directory.Delete(katalog, true);
            }
        }
    }
}
