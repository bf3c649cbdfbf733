using System;
using System.Data;
using System.IO;
using System.Linq;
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

        // Job 4: with five arguments (server, login, password, database, folder) the built-in report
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

                ProgramTestowy.Uruchom(Path.Combine(ProgramTestowy.Bin("011_InstallHelper"), "InstallHelper.exe"),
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
    }
}
