using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using Centralki;
using Narzedzia;
using Slican;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 003 exchange reads into the database (the SQL Server stand-in with a database made by S4HdbStart): OdczytajRozmowy
    /// stores each call in ROT_RozmowyTelefoniczne (SqlKomendy.ZapiszRozmoweTelefoniczna) and each room status keyed
    /// on a room's phone through spZAS_ZapiszZmianeStatusuZCentrali, for Slican (stubs/Slican), Platan (stubs/PlatanHotel)
    /// and Telesis (a drop folder). Room 101 has phone 101; statuses 1, 2 and 3 exist.
    /// </summary>
    public class CentralkiBazaTests : IClassFixture<SerwerSqlTestowy>, IDisposable
    {
        private readonly SerwerSqlTestowy m_serwer;
        /// <summary>
        /// xunit builds a new instance for each test, so each test gets its own Platan state file,
        /// which Dispose deletes.
        /// </summary>
        private readonly string m_strStanPlatana = Path.Combine(Path.GetTempPath(), "platan-" + Guid.NewGuid().ToString("N") + ".stan");

        public CentralkiBazaTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
            // The database outlives a single test through the class fixture, so the room and its
            // dictionaries are inserted only while no room has phone 101.
            if ((int)m_serwer.Sql("select count(*) from ZAS_Zasoby where ZAS_Telefon = '101'").Rows[0][0] == 0)
                m_serwer.Sql(@"insert into DIR_DlugoscInterwaluRezerwacji (DIR_ID, DIR_Skrot, DIR_Nazwa, DIR_IloscMinut) values (3, 'D', 'Doba', 1440)
                    insert into ROZ_RodzajeZasobow (ROZ_Nr, ROZ_Nazwa, ROZ_StandardowaIloscMiejsc, ROZ_MaksymalnaIloscMiejsc, ROZ_KolejnoscNaGrafiku, ROZ_CzasPrzygotowaniaMinut, ROZ_CzasSprzataniaMinut)
                        values (1, 'Pokoje', 2, 3, 1, 0, 0)
                    insert into ZAS_Zasoby (ZAS_Nr, ZAS_Skrot, ZAS_Nazwa, ZAS_ROZID, ZAS_Telefon) select 101, '101', 'Pokoj 101', ROZ_ID, '101' from ROZ_RodzajeZasobow
                    insert into ZST_ZasobyStatusy (ZST_ID, ZST_Skrot, ZST_Nazwa) values (1, 'CZYSTY', 'Posprzątany'), (2, 'KONTROLA', 'Do kontroli'), (3, 'BRUD', 'Do sprzątania')");
            // Clearing ZAS_ZSTID as well as the cleaning records is what lets StanPokoju expect an
            // exact status and list.
            m_serwer.Sql("delete from ROT_RozmowyTelefoniczne; delete from ZSP_ZasobySprzatanie; update ZAS_Zasoby set ZAS_ZSTID = null");
            Environment.SetEnvironmentVariable("PLATAN_STAN", m_strStanPlatana);
            string strKatalog = Path.GetDirectoryName(typeof(CentralaPlatan).Assembly.Location);
            foreach (string strBiblioteka in new[] { "libkernel32.so", "libPlatanHotel.so" })
                if (!File.Exists(Path.Combine(strKatalog, strBiblioteka)))
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strBiblioteka), Path.Combine(strKatalog, strBiblioteka));
        }

        public void Dispose()
        {
            File.Delete(m_strStanPlatana);
        }

        private SqlPolaczenie Polaczenie()
        {
            return new SqlPolaczenie(m_serwer.Serwer, SerwerSqlTestowy.HasloSa, "sa", SerwerSqlTestowy.Baza, true);
        }

        /// <summary>The calls stored: dialled, caller, start, end, impulses, cost.</summary>
        private string[] Rozmowy()
        {
            // The invariant culture keeps the dot in the cost, for example "0221234567 101
            // 2026-03-07 10:03:30 10:05:00 3 1.20". Rows are ordered by start time.
            return m_serwer.Sql("select ROT_NumerWybierany, ROT_NumerDzwoniacy, ROT_RozpoczecieRozmowy, ROT_KoniecRozmowy, ROT_IloscImpulsow, ROT_Koszt from ROT_RozmowyTelefoniczne order by ROT_RozpoczecieRozmowy")
                .Rows.Cast<DataRow>().Select(r => string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:yyyy-MM-dd HH:mm:ss} {3:HH:mm:ss} {4} {5:0.00}", r.ItemArray)).ToArray();
        }

        /// <summary>The room's status and its cleaning records (status, operator, description).</summary>
        private string StanPokoju()
        {
            // A null status prints as nothing before the colon. A status of 3 with one cleaning
            // record gives "3:3 Centrala telefoniczna: 101".
            return m_serwer.Sql("select ZAS_ZSTID from ZAS_Zasoby where ZAS_Telefon = '101'").Rows[0][0] + ":" + string.Join(",",
                m_serwer.Sql("select ZSP_ZSTID, ZSP_Opis from ZSP_ZasobySprzatanie order by ZSP_ID").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]));
        }

        [Fact]
        public void SlicanOdczytRozmowIStatusowDoBazy()
        {
            using (CentralaSlican slican = new CentralaSlican())
            {
                // The time given is the call's end and 90 is its length in seconds, so the stored
                // start is 10:05:00 - 90 s = 10:03:30.
                slican.DodajRozmowe(new DateTime(2026, 3, 7, 10, 5, 0), "101", "0221234567", 3, 90, 1.20m);
                slican.DodajZmianeStatusu(new DateTime(2026, 3, 7, 10, 7, 0), "101", 3, 0);
                // The same rule gives 11:00:00 - 605 s = 10:49:55, so this call sorts second.
                slican.DodajRozmowe(new DateTime(2026, 3, 7, 11, 0, 0), "102", "600100200", 12, 605, 4.85m);
                CentralaSlicanEthernet centrala = new CentralaSlicanEthernet();
                centrala.Ustaw(slican.Adres, "", Polaczenie());

                Assert.True(centrala.OdczytajRozmowy());
                Assert.Equal(new[] { "0221234567 101 2026-03-07 10:03:30 10:05:00 3 1.20", "600100200 102 2026-03-07 10:49:55 11:00:00 12 4.85" }, Rozmowy());
                Assert.Equal("3:3 Centrala telefoniczna: 101", StanPokoju());
                // read once: the exchange's pointer has moved past them
                Assert.True(centrala.OdczytajRozmowy());
                Assert.Equal(2, Rozmowy().Length);
                Assert.Equal("GNC", slican.Zapytania.Last());
            }
        }

        // A call from room 105's phone during its guest's stay: the ROT trigger prices it by the room's tariff (no prices:
        // the exchange's cost stays) and charges it to the reservation's bill (spDSR_OtworzRachunekDoRezerwacji opens one
        // in the sales point's open report, spDSL_DodajDoRachunku adds the phone article, PAR_ARTIDRozmowTelefonicznych).
        [Fact]
        public void RozmowaZPokojuGosciaNaRachunekRezerwacji()
        {
            // The bill setup from the print spooler tests runs first. The seeding below then adds
            // the phone article, the tariff, room 105 and a stay.
            PrintSpoolerBazaTests.DodajRachunek(m_serwer);
            // seeded as the service tools do (application S4HSerwis: the dictionaries' triggers take the rows as given)
            using (SqlConnection polaczenie = new SqlConnection(new SqlConnectionStringBuilder(m_serwer.Polaczenie()) { ApplicationName = "S4HSerwis" }.ConnectionString))
            using (SqlCommand polecenie = new SqlCommand(@"insert into ART_Artykuly (ART_ID, ART_Nr, ART_Skrot, ART_Nazwa, ART_JEMIDZawartosci, ART_JEMIDSprzedazy, ART_VATNr) values (7, 7, 'TEL', 'Rozmowa telefoniczna', 1, 1, 1)
                update PAR_Parametry set PAR_ARTIDRozmowTelefonicznych = 7
                insert into TAR_Taryfy (TAR_ID, TAR_Nazwa, TAR_Narzut) values (1, 'Pokoje', 0)
                insert into ZAS_Zasoby (ZAS_Nr, ZAS_Skrot, ZAS_Nazwa, ZAS_ROZID, ZAS_Telefon, ZAS_TARID) select 105, '105', 'Pokoj 105', ROZ_ID, '105', 1 from ROZ_RodzajeZasobow
                insert into RPH_RodzajePlatnikowHotel (RPH_ID, RPH_Nazwa) values (1, 'Gość')
                insert into RZN_RezerwacjeNaglowki (RZN_ID, RZN_STAID, RZN_OPRIDWykonal, RZN_Nr, RZN_Opis, RZN_Kontakt, RZN_CzyAwaria, RZN_CzyMeldunekHotelowy, RZN_DataWykonania, RZN_CzyWyslane)
                    values (40, 1, 1, 40, '', 'Jan Nowak', 0, 1, '2026-03-01', 0)
                insert into RZL_RezerwacjeLinijki (RZL_ID, RZL_RZNID, RZL_ROZID, RZL_ZASID, RZL_DataPoczatek, RZL_DataKoniec, RZL_CzyWyslane)
                    select 41, 40, ZAS_ROZID, ZAS_ID, '2026-03-06 14:00', '2026-03-09 12:00', 0 from ZAS_Zasoby where ZAS_Telefon = '105'
                insert into RZM_RezerwacjeMeldunki (RZM_ID, RZM_RZLID, RZM_RPHID, RZM_CzyZameldowany, RZM_DataZameldowania, RZM_DataWymeldowania) values (42, 41, 1, 1, '2026-03-06 14:00', '2026-03-09 12:00')", polaczenie))
            {
                polaczenie.Open();
                polecenie.ExecuteNonQuery();
            }
            using (CentralaSlican slican = new CentralaSlican())
            {
                // The call starts at 10:03:30 on 7 March, inside the stay of room 105 (6 March
                // 14:00 to 9 March 12:00).
                slican.DodajRozmowe(new DateTime(2026, 3, 7, 10, 5, 0), "105", "0221234567", 3, 90, 1.20m);
                CentralaSlicanEthernet centrala = new CentralaSlicanEthernet();
                centrala.Ustaw(slican.Adres, "", Polaczenie());

                Assert.True(centrala.OdczytajRozmowy());
            }
            // Joining the call to its bill line and to that line's bill shows where the trigger
            // charged it. Single fails unless exactly one charged call came from phone 105.
            DataRow linijka = m_serwer.Sql(@"select DSR_RZNID, DSL_ARTID, DSL_Ilosc, DSL_CenaSprzedazyBrutto, DSL_VATProcent, ROT_RZMID
                from ROT_RozmowyTelefoniczne join DSL_DokumentySprzedazyLinijki on DSL_ID = ROT_DSLID join DSR_DokumentySprzedazyRachunki on DSR_ID = DSL_DSRID
                where ROT_NumerDzwoniacy = '105'").Rows.Cast<DataRow>().Single();
            // The expected values are reservation 40, article 7, quantity 1, gross price 1.20 (the
            // exchange's cost, since tariff 1 has no prices), VAT 23 and stay 42.
            Assert.Equal("40 7 1.000 1.20 23 42", string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:0.000} {3:0.00} {4:0} {5}", linijka.ItemArray));
        }

        // Platan: the start and duration packed (seconds 5 bits, minutes 6, hours 5, then day 5, month 4, years from 1980 7),
        // the cost in grosze; a room status as service bits: U (bit 0) is status 1, MU (bit 1) status 2, the rest the PIN.
        [Fact]
        public void PlatanOdczytRozmowIStatusowDoBazy()
        {
            // The packed start is (46 << 25) | (3 << 21) | (7 << 16) | (10 << 11) | (3 << 5) | 30,
            // which reads back as 2026-03-07 10:03:30.
            uint uiPoczatek = (uint)((2026 - 1980) << 25 | 3 << 21 | 7 << 16 | 10 << 11 | 3 << 5 | 30);
            // The duration packs 0 hours, 1 minute and 30 seconds, which is 90 s, so the call ends
            // at 10:05:00.
            ushort usCzasTrwania = (ushort)(0 << 11 | 1 << 5 | 30);
            // Each line is one record: R is a call (phone, dialled number, start, duration,
            // impulses 3, cost 120 grosze, giving 1.20) and S is a phone's status.
            File.WriteAllText(m_strStanPlatana, "R|101|0221234567|" + uiPoczatek + "|" + usCzasTrwania + "|3|120\nS|101|2\nS|999|1\n");
            CentralaPlatan centrala = new CentralaPlatan();
            centrala.Ustaw("", "", Polaczenie());

            Assert.True(centrala.OdczytajRozmowy());
            // Zakoncz comes after the read and before the assertions.
            centrala.Zakoncz();
            Assert.Equal(new[] { "0221234567 101 2026-03-07 10:03:30 10:05:00 3 1.20" }, Rozmowy());
            // the phone 999 belongs to no room: nothing stored for it
            Assert.Equal("2:2 Centrala telefoniczna: 101", StanPokoju());
        }

        /// <summary>A Telesis record: fixed columns (A call: date, phone, end time, duration, a positive field at 56, cost, dialled number; K status).</summary>
        private static string RekordTelesis(char p_cTyp, string p_strKoszt, string p_strWybrany)
        {
            // The record starts as 88 spaces and each field is written over it at its offset, up
            // to the last column at 87.
            char[] linia = new string(' ', 88).ToCharArray();
            Action<int, string> wpisz = (p_iOd, p_strPole) => p_strPole.CopyTo(0, linia, p_iOd, p_strPole.Length);
            wpisz(0, p_cTyp.ToString());
            wpisz(2, "26-03-07");
            wpisz(20, "     101");
            wpisz(38, "10:05:00");
            wpisz(47, "00:01:30");
            wpisz(56, "0003");
            wpisz(62, p_strKoszt.PadLeft(8));
            wpisz(71, p_strWybrany.PadRight(16));
            wpisz(87, "1");
            return new string(linia);
        }

        [Fact]
        public void TelesisPrzenosiPlikIZapisujeRozmowy()
        {
            string strKatalog = Path.Combine(Path.GetTempPath(), "telesis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strKatalog);
            try
            {
                // The cost is written in the current culture, so the driver has to read 2.50 back
                // under that same culture. The K record leads to room 101 getting status 2.
                string strTresc = RekordTelesis('A', 2.5m.ToString("0.00", CultureInfo.CurrentCulture), "0221234567") + "\r\n" + RekordTelesis('K', "", "") + "\r\n";
                File.WriteAllText(Path.Combine(strKatalog, "rozmowy.txt"), strTresc);
                CentralaTelesis centrala = new CentralaTelesis();
                centrala.Ustaw(strKatalog, "", Polaczenie());
                // The files present before the read are noted so that the moved file is the only
                // one new to the folder.
                string[] tab_strPrzed = Directory.GetFiles(Katalogi.PlikiZCentralki);

                Assert.True(centrala.OdczytajRozmowy());
                // Reading moves the file out of the drop folder. It is not copied.
                Assert.Empty(Directory.GetFiles(strKatalog));
                string strPrzeniesiony = Directory.GetFiles(Katalogi.PlikiZCentralki).Except(tab_strPrzed).Single();
                Assert.StartsWith("Telesis_", Path.GetFileName(strPrzeniesiony));
                // The moved file keeps the content unchanged. It is deleted so that it does not
                // remain in the shared folder.
                Assert.Equal(strTresc, File.ReadAllText(strPrzeniesiony));
                File.Delete(strPrzeniesiony);
                // The start 10:03:30 is the end 10:05:00 minus 00:01:30. Impulses are stored as 0,
                // not taken from the field at 56.
                Assert.Equal(new[] { "0221234567 101 2026-03-07 10:03:30 10:05:00 0 2.50" }, Rozmowy());
                Assert.Equal("2:2 Centrala telefoniczna: 101", StanPokoju());
            }
            finally
            {
                // This runs even when an assertion fails and removes the temporary drop folder
                // with anything still left in it.
                Directory.Delete(strKatalog, true);
            }
        }
    }
}
