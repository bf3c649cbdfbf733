/*
 * Runs the lock code that needs the database, against a server shared by the whole class, and
 * checks the outcome in its tables. In the queue test, a command is added as a row, the worker
 * started by Start sends it to a network encoder, and the test polls the row until it is marked
 * done. The stop test drives the worker's private static fields by reflection to show that Stop
 * ends a worker that is still waiting. Each test changes process-wide statics (TMPDIR, Parametry,
 * DaneStale, the current directory) and restores them in finally or in Dispose.
 */
using System;
using System.Data;
using System.IO;
using Kontrolki;
using KoderCISA;
using Narzedzia;
using Xunit;
using Zamki;

namespace BackEnd.Tests
{
    /// <summary>
    /// 039's database jobs on the SQL Server stand-in (database made by S4HdbStart): ObslugaKoderow's queue of lock
    /// commands (POZ_PoleceniaZamkow) run on the CISA encoder (stubs/KoderCISA), and Orbita's duplicate card, which
    /// takes the card code stored at the room's lock (ZAS_Zasoby.ZAS_NrZamka "building;floor;room").
    /// </summary>
    public class ZamkiBazaTests : IClassFixture<SerwerSqlTestowy>, IDisposable
    {
        /// <summary>
        /// IClassFixture makes xUnit create one SerwerSqlTestowy for this class and pass it to
        /// every test instance. Rows inserted by one test can therefore still be there for the
        /// next.
        /// </summary>
        private readonly SerwerSqlTestowy m_serwer;
        private readonly string m_Katalog = Path.Combine(Path.GetTempPath(), "zamkidb-" + Guid.NewGuid().ToString("N"));
        private readonly string m_TmpDir = Environment.GetEnvironmentVariable("TMPDIR");
        /// <summary>
        /// Undoes the program's connection setting when disposed. Dispose releases it before TMPDIR
        /// is put back.
        /// </summary>
        private readonly IDisposable m_polaczenieProgramu;

        public ZamkiBazaTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
            Directory.CreateDirectory(m_Katalog);
            Environment.SetEnvironmentVariable("TMPDIR", m_Katalog);
            m_polaczenieProgramu = m_serwer.UstawPolaczenieProgramu();
            // The queue's connection is made when the class is first used (another test class may have used it on another server).
            typeof(ObslugaKoderow).GetField("_Polaczenie", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, new SqlPolaczenie());
            // The authorisation code ends up as the last field of the card the queue writes (see
            // the assertion on koder.Karta).
            Parametry.KodAutoryzacjiZamkow = "123456";
            Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek = 0;
            Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaKoniec = 0;
        }

        public void Dispose()
        {
            m_polaczenieProgramu.Dispose();
            Environment.SetEnvironmentVariable("TMPDIR", m_TmpDir);
            Directory.Delete(m_Katalog, true);
        }

        // A desk queues a guest card (ObslugaKoderow.Dodaj); the lock-handling station with the CISA encoder's
        // address runs the queue's worker, which writes the card on the encoder and stores the answer at the command.
        [Fact]
        public void PolecenieZKolejkiPOZWykonaneNaKoderzeCISA()
        {
            using (Koder koder = new Koder(0))
            {
                koder.PolozKarte();
                // The lock kind, the encoder address and the application type are process-wide
                // statics. The finally block resets all three so that no later test inherits a
                // lock-handling station.
                Parametry.ZATID = (byte)EnumRodzajZamka.CISA;
                Parametry.PAR_PortProgramatoraZamkow = koder.Adres;
                DaneStale.RodzajAplikacji = EnumRodzajAplikacji.ObslugaZamkow;
                long id = 0;
                try
                {
                    // Dodaj returns the new row's POZ_ID. POZ_Wykonane stays NULL until the worker
                    // has run the command.
                    id = ObslugaKoderow.Dodaj(EnumRozkazyPOZ.ZapiszKarte, "1|2|15|2025-03-07 14:00|2025-03-09 11:00|0");
                    Assert.Equal(DBNull.Value, Polecenie(id)["POZ_Wykonane"]);

                    ObslugaKoderow.Start();
                    // Polls at most 300 × 100 ms, that is 30 s. The loop ends early once
                    // POZ_Wykonane is set.
                    for (int i = 0; i < 300 && Polecenie(id)["POZ_Wykonane"] == DBNull.Value; i++)
                        System.Threading.Thread.Sleep(100);
                }
                finally
                {
                    // Stop runs in finally so the worker thread does not keep running into later
                    // tests when the wait times out.
                    ObslugaKoderow.Stop();
                    DaneStale.RodzajAplikacji = EnumRodzajAplikacji.Brak;
                    Parametry.ZATID = 0;
                    Parametry.PAR_PortProgramatoraZamkow = "";
                }

                Assert.Equal(new[] { "1", "2", "15", "202503071400", "202503091100", "123456" }, koder.Karta);
                DataRow wiersz = Polecenie(id);
                // POZ_Typ stores the command as a byte, and POZ_Odpowiedz stores the encoder's
                // answer text.
                Assert.Equal(new object[] { (byte)EnumRozkazyPOZ.ZapiszKarte, "OK" }, new[] { wiersz["POZ_Typ"], wiersz["POZ_Odpowiedz"] });
                Assert.NotEqual(DBNull.Value, wiersz["POZ_Wykonane"]);
            }
        }

        // On a station whose application type does not run the queue, Stop ends the waiting worker.
        [Fact]
        public void StopKonczyWatekCzekajacyNaRodzajAplikacji()
        {
            System.Reflection.FieldInfo watek = typeof(ObslugaKoderow).GetField("Watek", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // Cleared so that the thread read back after Start is the one this Start created.
            watek.SetValue(null, null);
            Parametry.ZATID = (byte)EnumRodzajZamka.CISA;
            Parametry.PAR_PortProgramatoraZamkow = "127.0.0.1:1";
            // With no application type, the worker does not take commands. It waits, and
            // CzyAktywny shows when it has started waiting.
            DaneStale.RodzajAplikacji = EnumRodzajAplikacji.Brak;
            ObslugaKoderow.Start();
            System.Threading.Thread thread = (System.Threading.Thread)watek.GetValue(null);
            try
            {
                System.Reflection.FieldInfo aktywny = typeof(ObslugaKoderow).GetField("CzyAktywny", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
                // Waits up to 100 × 100 ms for the worker to report itself active, so that Stop is
                // tested against a worker that is already waiting.
                for (int i = 0; i < 100 && !(bool)aktywny.GetValue(null); i++)
                    System.Threading.Thread.Sleep(100);
                ObslugaKoderow.Stop();
                // Join returns false if the thread is still alive after 3 s, which fails the test.
                Assert.True(thread.Join(3000));
            }
            finally
            {
                // Setting the application type that runs the queue lets a worker still waiting, if
                // Stop did not end it, get past its wait so it can be joined. The type is then set
                // back to none.
                DaneStale.RodzajAplikacji = EnumRodzajAplikacji.ObslugaZamkow;
                thread.Join(10000);
                DaneStale.RodzajAplikacji = EnumRodzajAplikacji.Brak;
                Parametry.ZATID = 0;
                Parametry.PAR_PortProgramatoraZamkow = "";
            }
        }

        private DataRow Polecenie(object p_ID)
        {
            // Rows[0] throws if no command with this ID exists.
            return m_serwer.Sql("select POZ_Typ, POZ_Wykonane, POZ_Odpowiedz from POZ_PoleceniaZamkow where POZ_ID = @0", p_ID).Rows[0];
        }

        // Orbita's first card of a room stores the code the encoder gives in the database; a duplicate card for
        // the same room is written with that code.
        [Fact]
        public void DuplikatKartyOrbitaDostajeKodZBazy()
        {
            // Only the rows a room's lock needs: an interval, a room type, and room 215 whose
            // ZAS_NrZamka "1;2;15" matches building 1, floor 2, room 15 of the card below.
            m_serwer.Sql(@"insert into DIR_DlugoscInterwaluRezerwacji (DIR_ID, DIR_Skrot, DIR_Nazwa, DIR_IloscMinut) values (3, 'D', 'Doba', 1440)
                insert into ROZ_RodzajeZasobow (ROZ_Nr, ROZ_Nazwa, ROZ_StandardowaIloscMiejsc, ROZ_MaksymalnaIloscMiejsc, ROZ_KolejnoscNaGrafiku, ROZ_CzasPrzygotowaniaMinut, ROZ_CzasSprzataniaMinut)
                    values (1, 'Pokoje', 2, 3, 1, 0, 0)
                insert into ZAS_Zasoby (ZAS_Nr, ZAS_Skrot, ZAS_Nazwa, ZAS_ROZID, ZAS_NrZamka) select 215, '215', 'Pokoj 215', ROZ_ID, '1;2;15' from ROZ_RodzajeZasobow");
            string strKarta = Path.Combine(m_Katalog, "OrbitaRf.card");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HotelReaderPack.exe"), Path.Combine(m_Katalog, "HotelReaderPack.exe"));
            // An empty card file is a blank card on the encoder, so the first write is a new card.
            File.WriteAllText(strKarta, "");
            Parametry.PAR_KatalogProgramuSerwisowegoZamkow = "1";
            string strKatalogRoboczy = Environment.CurrentDirectory;
            ZamekKartaInfo karta = new ZamekKartaInfo { RodzajKarty = EnumRodzajKartyZamka.KartaGoscia, Budynek = 1, Pietro = 2, Pokoj = 15, DataOd = new DateTime(2025, 3, 7, 14, 0, 0), DataDo = new DateTime(2025, 3, 9, 11, 0, 0) };
            try
            {
                Environment.CurrentDirectory = m_Katalog;
                ZamekBazowa.Utworz(EnumRodzajZamka.OrbitaRf).ZapiszKarte(karta, 0, 0);
                // The code the encoder gave the first card, now stored with the room matched by
                // its lock number.
                string strKod = (string)m_serwer.Sql("select ZAS_KodKarty from ZAS_Zasoby where ZAS_NrZamka = '1;2;15'").Rows[0][0];
                Assert.EndsWith("|" + strKod, File.ReadAllText(strKarta));

                File.WriteAllText(strKarta, "");
                // With CzyDuplikat set, the code is taken from the database instead of a new one
                // from the encoder. The card text therefore ends with the same code.
                karta.CzyDuplikat = true;
                ZamekBazowa.Utworz(EnumRodzajZamka.OrbitaRf).ZapiszKarte(karta, 0, 0);
                Assert.Equal("1|123456|1|2|15|2025-03-07 14:00:00|2025-03-09 11:00:00|" + strKod, File.ReadAllText(strKarta));
            }
            finally
            {
                Environment.CurrentDirectory = strKatalogRoboczy;
            }
        }
    }
}
