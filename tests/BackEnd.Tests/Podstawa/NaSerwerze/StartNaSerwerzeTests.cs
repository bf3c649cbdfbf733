using System.Data.SqlClient;
using System.IO;
using InstallHelper;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The launcher from its start on a database S4HdbStart made on the SQL Server stand-in, with station 1
    /// and an operator: the station lock, the sign-in and the module, and the update from PLK_Pliki.
    /// </summary>
    public class StartNaSerwerzeTests : IClassFixture<SerwerSqlTestowy>
    {
        private readonly SerwerSqlTestowy m_serwer;

        public StartNaSerwerzeTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
            // As the central database sends them (its triggers skip the sales tree, spTAN_Buduj).
            if (m_serwer.Sql("select count(*) from LGR_LokaleGrupy").Rows[0][0].Equals(0))
                m_serwer.SqlCentrali(@"set xact_abort on
                    begin tran
                    insert into LGR_LokaleGrupy (LGR_ID, LGR_Nazwa) values (1, 'Grupa')
                    insert into LOK_Lokale (LOK_ID, LOK_Nr, LOK_Skrot, LOK_Nazwa, LOK_LGRID, LOK_Serwer, LOK_Uzytkownik, LOK_Haslo, LOK_BazaDanych)
                        values (1, 1, 'LOK1', 'Restauracja', 1, '', '', '', '')
                    insert into WAL_Waluty (WAL_ID, WAL_Skrot, WAL_Nazwa, WAL_KursZaIloscJednostek) values (1, 'PLN', 'Złoty', 1)
                    insert into CEN_Cenniki (CEN_ID, CEN_Nr, CEN_Skrot, CEN_Nazwa) values (1, 1, 'CEN1', 'Cennik')
                    insert into SSG_StanowiskaSprzedazyGrupy (SSG_ID, SSG_Nr, SSG_Skrot, SSG_Nazwa, SSG_LOKID) values (1, 1, 'SALA', 'Sala', 1)
                    insert into SST_StanowiskaSprzedazyTypy (SST_ID, SST_Nazwa) values (1, 'POS')
                    insert into SSP_StanowiskaSprzedazy (SSP_ID, SSP_Nr, SSP_Skrot, SSP_Nazwa, SSP_SSGID, SSP_CENID) values (1, 1, 'POS1', 'Kasa sala', 1, 1)
                    insert into STA_Stanowiska (STA_ID, STA_Nr, STA_Skrot, STA_Nazwa, STA_SSPID) values (1, 1, 'STA1', 'Stanowisko 1', 1)
                    insert into JEZ_Jezyki (JEZ_ID, JEZ_Skrot, JEZ_Nazwa) values (1, 'PL', 'Polski')
                    insert into OPG_OperatorzyGrupy (OPG_ID, OPG_Nr, OPG_Skrot, OPG_Nazwa) values (1, 1, 'KIER', 'Kierownicy')
                    insert into OPR_Operatorzy (OPR_ID, OPR_OPGID, OPR_Skrot, OPR_Imie, OPR_Nazwisko, OPR_Login, OPR_Haslo, OPR_CzyNowyTrybLogowania)
                        values (1, 1, 'AK', 'Anna', 'Kowalska', 'ANNA', 'TAJNE', 1)
                    commit");
        }

        // CONFIG opens the connection dialog with the saved connection; confirmed (the station is on the
        // database's list), it saves the connection file again and the start goes on: the station lock is taken.
        [Fact]
        public void KonfigZapisujePlikPolaczeniaIStartTrwaDalej()
        {
            string katalog = StartZALTARENGastronomiaTests.KatalogTymczasowy();
            try
            {
                StartTestowy.Uruchom(m_serwer.Serwer, SerwerSqlTestowy.Baza, SerwerSqlTestowy.HasloSa, "CONFIG", katalog, program =>
                {
                    Assert.True(program.CzekajNaOkno("^Konfiguracja połączenia", 60));
                    KonfiguracjaPolaczenia.UsunPlik();
                    program.Kliknij("Zatwierdź");
                    for (int i = 0; i < 240 && ZalozBlokade() >= 0; i++)
                        System.Threading.Thread.Sleep(250);
                    Assert.True(File.Exists(Path.Combine(Katalogi.DaneAplikacji, "configS4H.dat")));
                    Assert.True(ZalozBlokade() < 0);
                });
            }
            finally
            {
                Directory.Delete(katalog, true);
            }
        }

        // POS signs the operator in from L:login/H:password and reaches the module (its window is not
        // in this tree: the box "Start aplikacji" says so), holding station 1's lock, so a second start of the
        // station is refused (its days of grace are over); on exit the lock is released. A wrong password is
        // refused before the module.
        [Fact]
        public void PosLogujeOperatoraIBlokujeStanowisko()
        {
            string katalog = StartZALTARENGastronomiaTests.KatalogTymczasowy();
            string drugi = StartZALTARENGastronomiaTests.KatalogTymczasowy();
            string strLog = Path.Combine(Katalogi.DaneAplikacji, "DebugLog", "LOG" + System.DateTime.Now.ToString("yyyyMM") + ".TXT");
            long lPoczatekLogu = File.Exists(strLog) ? new FileInfo(strLog).Length : 0;
            try
            {
                int kod = StartTestowy.Uruchom(m_serwer.Serwer, SerwerSqlTestowy.Baza, SerwerSqlTestowy.HasloSa, "POS L:anna/H:tajne", katalog, program =>
                {
                    DoModulu(program);
                    Assert.True(ZalozBlokade() < 0);
                    File.WriteAllText(Path.Combine(drugi, "v9142629.txt"), string.Empty);
                    File.SetLastWriteTime(Path.Combine(drugi, "v9142629.txt"), System.DateTime.Now.AddDays(-15));
                    Assert.Equal(255, StartTestowy.Uruchom(m_serwer.Serwer, SerwerSqlTestowy.Baza, SerwerSqlTestowy.HasloSa, "POS", drugi, null));
                });
                Assert.Equal(10, kod);
                Assert.True(ZalozBlokade() >= 0);
                Assert.Contains("Zalogowany operator 1", NowyLog(strLog, lPoczatekLogu));

                lPoczatekLogu = new FileInfo(strLog).Length;
                Assert.Equal(10, StartTestowy.Uruchom(m_serwer.Serwer, SerwerSqlTestowy.Baza, SerwerSqlTestowy.HasloSa, "POS L:anna/H:zle", katalog, null));
                Assert.Contains("Operator nie zalogowany", NowyLog(strLog, lPoczatekLogu));
            }
            finally
            {
                Directory.Delete(katalog, true);
                Directory.Delete(drugi, true);
            }
        }

        /// <summary>
        /// Waits for the module's box "Start aplikacji"; the version checks of the files and the database warn first (this
        /// build has no Aplikacja.dll and carries version 0.0.0.0): the boxes are acknowledged.
        /// </summary>
        internal static void DoModulu(ProgramNaEkranie program)
        {
            for (int i = 0; i < 720 && !program.Okna().Contains("^Start aplikacji"); i++)
            {
                program.ZamknijOkna("");
                program.ZamknijOkna("Kontrola spójności programu");
                System.Threading.Thread.Sleep(250);
            }
            Assert.Contains("^Start aplikacji", program.Okna());
        }

        internal static string NowyLog(string p_strLog, long p_lOd)
        {
            using (var strumien = new FileStream(p_strLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                strumien.Seek(p_lOd, SeekOrigin.Begin);
                return new StreamReader(strumien).ReadToEnd();
            }
        }

        // Files stored in PLK_Pliki that the program's folder lacks (one in a subfolder) are offered; once
        // accepted they are downloaded into the upgrade folder and the program starts anew (processes that end
        // meanwhile don't stop it), puts them in its folder and goes on to the sign-in without asking again; one the
        // folder holds with the same checksum is left alone.
        [Fact]
        public void AktualizacjaPobieraPlikZBazyDoKataloguUpgrade()
        {
            string katalog = StartZALTARENGastronomiaTests.KatalogTymczasowy();
            string strProgram = Path.GetDirectoryName(StartTestowy.Exe);
            string strPlik = Path.Combine(strProgram, "NowyPlikTestowy.txt");
            string strDrugi = Path.Combine("PodkatalogTestowy", "Drugi.txt");
            string strTakiSam = Path.GetFileName(StartTestowy.Exe) + ".config";
            string strSkrot = GeneratorSkrotuPlikow.PobierzSkrotPliku(Path.Combine(strProgram, strTakiSam));
            File.Delete(strPlik);
            try
            {
                m_serwer.Sql("exec spPLK_UsunTymczasowePlikiAktualizacji");
                m_serwer.Sql("exec spPLK_EdytujPlik 0, @0, 4, @1, @2, @3", strTakiSam, new byte[] { 1 }, strSkrot, strSkrot);
                m_serwer.Sql("exec spPLK_EdytujPlik 0, @0, 4, @1, @2, @3", "NowyPlikTestowy.txt", new byte[] { 65, 66, 67 }, "198", "198");
                m_serwer.Sql("exec spPLK_EdytujPlik 0, @0, 4, @1, @2, @3", strDrugi, new byte[] { 68 }, "68", "68");
                m_serwer.Sql("exec spPLK_ZatwierdzPlikiTymczasoweAktualizacji");

                int kod = StartTestowy.Uruchom(m_serwer.Serwer, SerwerSqlTestowy.Baza, SerwerSqlTestowy.HasloSa, "POS", katalog, program =>
                {
                    Assert.True(program.CzekajNaOkno("Yes", 120));
                    // A busy machine: processes that end while the update goes through the process list.
                    bool bPobrane = false;
                    var krotkie = new System.Threading.Thread(() => { while (!bPobrane) using (var p = System.Diagnostics.Process.Start("sleep", "0.02")) p.WaitForExit(); });
                    krotkie.Start();
                    program.Kliknij("Yes");
                    for (int i = 0; i < 240 && !File.Exists(strPlik); i++)
                        System.Threading.Thread.Sleep(250);
                    bPobrane = true;
                    krotkie.Join();
                    // The program started anew (Application.Restart), the files in its folder, goes on to the
                    // sign-in without asking again: the test ends it (it holds the first one's output open).
                    for (int i = 0; i < 720 && !program.Okna().Contains("^Logowanie"); i++)
                    {
                        Assert.DoesNotContain("Yes", program.Okna());
                        program.ZamknijOkna("");
                        program.ZamknijOkna("Kontrola spójności programu");
                        System.Threading.Thread.Sleep(250);
                    }
                    Assert.Contains("^Logowanie", program.Okna());
                    StartTestowy.ZakonczUruchomione(katalog);
                });

                Assert.Equal(0, kod);
                Assert.Equal(new byte[] { 65, 66, 67 }, File.ReadAllBytes(strPlik));
                Assert.Equal(new byte[] { 68 }, File.ReadAllBytes(Path.Combine(strProgram, strDrugi)));
                Assert.Equal(strSkrot, GeneratorSkrotuPlikow.PobierzSkrotPliku(Path.Combine(strProgram, strTakiSam)));
                Assert.Empty(Directory.GetFiles(Path.Combine(Katalogi.DaneAplikacji, "upgrade"), "*", SearchOption.AllDirectories));
            }
            finally
            {
                m_serwer.Sql("delete from PLK_Pliki where PLK_Nazwa in (@0, @1, @2)", "NowyPlikTestowy.txt", strTakiSam, strDrugi);
                File.Delete(strPlik);
                File.Delete(Path.Combine(Katalogi.DaneAplikacji, "upgrade", "NowyPlikTestowy.txt"));
                File.Delete(Path.Combine(Katalogi.DaneAplikacji, "upgrade", strDrugi));
                if (Directory.Exists(Path.Combine(strProgram, "PodkatalogTestowy"))) Directory.Delete(Path.Combine(strProgram, "PodkatalogTestowy"), true);
                Directory.Delete(katalog, true);
            }
        }

        // NOUPGRADE with a file in PLK_Pliki that the program's folder lacks: nothing is offered or downloaded and the
        // program does not start anew, it goes on to the sign-in on the files it has.
        [Fact]
        public void BezAktualizacjiStartTrwaNaObecnychPlikach()
        {
            string katalog = StartZALTARENGastronomiaTests.KatalogTymczasowy();
            string strPlik = Path.Combine(Path.GetDirectoryName(StartTestowy.Exe), "PlikBezAktualizacji.txt");
            string strTakiSam = Path.GetFileName(StartTestowy.Exe) + ".config";
            string strSkrot = GeneratorSkrotuPlikow.PobierzSkrotPliku(Path.Combine(Path.GetDirectoryName(StartTestowy.Exe), strTakiSam));
            File.Delete(strPlik);
            try
            {
                m_serwer.Sql("exec spPLK_UsunTymczasowePlikiAktualizacji");
                m_serwer.Sql("exec spPLK_EdytujPlik 0, @0, 4, @1, @2, @3", strTakiSam, new byte[] { 1 }, strSkrot, strSkrot);
                m_serwer.Sql("exec spPLK_EdytujPlik 0, @0, 4, @1, @2, @3", "PlikBezAktualizacji.txt", new byte[] { 65, 66, 67 }, "198", "198");
                m_serwer.Sql("exec spPLK_ZatwierdzPlikiTymczasoweAktualizacji");

                StartTestowy.Uruchom(m_serwer.Serwer, SerwerSqlTestowy.Baza, SerwerSqlTestowy.HasloSa, "NOUPGRADE", katalog, program =>
                {
                    for (int i = 0; i < 480 && !program.Okna().Contains("^Logowanie"); i++)
                    {
                        program.ZamknijOkna("");
                        program.ZamknijOkna("Kontrola spójności programu");
                        System.Threading.Thread.Sleep(250);
                    }
                    Assert.Contains("^Logowanie", program.Okna());
                    StartTestowy.ZakonczUruchomione(katalog);
                });

                Assert.False(File.Exists(strPlik));
            }
            finally
            {
                StartTestowy.ZakonczUruchomione(katalog);
                m_serwer.Sql("delete from PLK_Pliki where PLK_Nazwa in (@0, @1)", "PlikBezAktualizacji.txt", strTakiSam);
                File.Delete(strPlik);
                Directory.Delete(katalog, true);
            }
        }

        private int ZalozBlokade()
        {
            using (var polaczenie = new SqlConnection(m_serwer.Polaczenie()))
            using (var polecenie = new SqlCommand("declare @i int exec @i = spBlokadaZaloz @0 select @i", polaczenie))
            {
                polaczenie.Open();
                polecenie.Parameters.AddWithValue("@0", "1_" + EnumTypBlokadySQL.Stanowisko);
                return (int)polecenie.ExecuteScalar();
            }
        }
    }
}
