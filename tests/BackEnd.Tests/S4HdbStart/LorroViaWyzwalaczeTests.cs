/*
 * Exercises database triggers through multi-row inserts, updates and deletes sent with
 * m_serwer.Sql, then reads the affected tables back and asserts on counts, distinct IDs or joined
 * values. One fixture instance serves every test in the class, so the database outlives each test,
 * and each test uses its own key values so rows left by other tests do not collide. The article
 * cases first call DodajArtykuly, which seeds shared articles and dictionaries once. One case
 * opens its own SqlConnection instead of m_serwer.Sql so it can set the application name the
 * server sees.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// LorroVia's triggers on the database S4HdbStart created (the SQL Server stand-in): a
    /// multi-row insert and delete as the back office sends them.
    /// </summary>
    public class LorroViaWyzwalaczeTests : IClassFixture<SerwerSqlTestowy>
    {
        /// <summary>
        /// The fixture xUnit builds once for this class and hands to each test's constructor.
        /// </summary>
        private readonly SerwerSqlTestowy m_serwer;

        public LorroViaWyzwalaczeTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
        }

        // One insert of two features without an ID: the insert trigger gives each its own ID.
        [Fact]
        public void WstawienieDwochCechBezIdNadajeKazdejWlasneId()
        {
            // Both rows go in one statement, so the trigger gets them together in one inserted set
            // rather than one at a time.
            m_serwer.Sql("insert into ARC_ArtykulyCechy (ARC_Nr, ARC_Skrot, ARC_Nazwa) values (901, 'C901', 'Cecha 901'), (902, 'C902', 'Cecha 902')");
            DataTable wiersze = m_serwer.Sql("select ARC_ID from ARC_ArtykulyCechy where ARC_Nr in (901, 902)");
            Assert.Equal(2, wiersze.Rows.Count);
            // Convert.ToInt64 reads the ID whatever integer type the column has; if both rows got
            // the same ID, Distinct would leave 1 and the assert would fail.
            Assert.Equal(2, wiersze.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[0])).Distinct().Count());
        }

        // One delete of two features, one of them already queued: the other one is queued too.
        [Fact]
        public void UsuniecieDwochCechKolejkujeTeJeszczeNiezakolejkowane()
        {
            // Explicit IDs are given so the queue rows below can name them.
            m_serwer.Sql("insert into ARC_ArtykulyCechy (ARC_ID, ARC_Nr, ARC_Skrot, ARC_Nazwa) values (9101, 911, 'C911', 'Cecha 911'), (9102, 912, 'C912', 'Cecha 912')");
            // Pre-queues only 9101, so the delete below meets one queued and one unqueued row in
            // the same statement.
            m_serwer.Sql("insert into URE_UsunieteRekordy (URE_TabelaNazwa, URE_TabelaID, URE_CzyWyslane) values ('ARC_ArtykulyCechy', 9101, 0)");
            m_serwer.Sql("delete from ARC_ArtykulyCechy where ARC_ID in (9101, 9102)");
            // Exactly one queue row for 9102 is required; the row for 9101 is not checked here.
            Assert.Equal(1, m_serwer.Sql("select count(*) from URE_UsunieteRekordy where URE_TabelaNazwa = 'ARC_ArtykulyCechy' and URE_TabelaID = 9102").Rows[0][0]);
        }

        // One update of the links of two contractors: both contractors are flagged for sending.
        [Fact]
        public void ZmianaPowiazanDwochKontrahentowOznaczaObuDoWysylki()
        {
            // The type and group rows exist because the contractors below refer to KOT_ID 93 and
            // KOG_ID 9301.
            m_serwer.Sql("insert into KOT_KontrahenciTypy (KOT_ID, KOT_Skrot, KOT_Nazwa) values (93, 'F93', 'Firma')");
            m_serwer.Sql("insert into KOG_KontrahenciGrupy (KOG_ID, KOG_Skrot, KOG_Nazwa) values (9301, 'G9301', 'Grupa')");
            m_serwer.Sql("insert into KON_Kontrahenci (KON_ID, KON_Skrot, KON_KOTID, KON_KOGID, KON_Nazwa1) values (9301, 'K9301', 93, 9301, 'Kontrahent 9301'), (9302, 'K9302', 93, 9301, 'Kontrahent 9302')");
            m_serwer.Sql("insert into BRS_BramkiStrefy (BRS_ID, BRS_Nazwa) values (9331, 'Strefa 9331')");
            // The link rows start without KXS_BRSID; the update below is what sets it.
            m_serwer.Sql("insert into KXS_KonXBrs (KXS_ID, KXS_KONID) values (9311, 9301), (9312, 9302)");
            // Clears the flag first, so a 1 in the final assert can only come from the link
            // update.
            m_serwer.Sql("update KON_Kontrahenci set KON_CzyWysylac = 0 where KON_ID in (9301, 9302)");
            // One update touches both link rows, one per contractor, so each contractor must be
            // flagged from the same statement.
            m_serwer.Sql("update KXS_KonXBrs set KXS_BRSID = 9331 where KXS_ID in (9311, 9312)");
            Assert.Equal(2, m_serwer.Sql("select count(*) from KON_Kontrahenci where KON_ID in (9301, 9302) and KON_CzyWysylac = 1").Rows[0][0]);
        }

        // One delete of two sets, one of them already listed for external systems: the other one is listed too.
        [Fact]
        public void UsuniecieDwochZestawowZapisujeTenJeszczeNiezapisany()
        {
            m_serwer.Sql("insert into ZGM_ZestawyGrupyModyfikacji (ZGM_ID, ZGM_Skrot, ZGM_Nazwa, ZGM_MinIloscDoWybrania, ZGM_MaxIloscDoWybrania) values (9321, 'Z9321', 'Zestaw 9321', 0, 1), (9322, 'Z9322', 'Zestaw 9322', 0, 1)");
            // Records 9321 as already listed, with UDS_StanWysylki 1, before the two-row delete.
            m_serwer.Sql("insert into UDS_UsunieteDlaSystemowZewnetrznych (UDS_TabelaNazwa, UDS_TabelaID, UDS_StanWysylki) values ('ZGM_ZestawyGrupyModyfikacji', 9321, 1)");
            m_serwer.Sql("delete from ZGM_ZestawyGrupyModyfikacji where ZGM_ID in (9321, 9322)");
            // Counts only 9322; the count must be exactly 1.
            Assert.Equal(1, m_serwer.Sql("select count(*) from UDS_UsunieteDlaSystemowZewnetrznych where UDS_TabelaNazwa = 'ZGM_ZestawyGrupyModyfikacji' and UDS_TabelaID = 9322").Rows[0][0]);
        }

        // The service changes the key of one denomination: the row moves to the new key.
        [Fact]
        public void SerwisZmieniaKluczNominalu()
        {
            // Appending Application Name to the fixture's connection string makes the session
            // report S4HSerwis to the server for this batch.
            using (var polaczenie = new SqlConnection(m_serwer.Polaczenie() + ";Application Name=S4HSerwis"))
            using (var polecenie = new SqlCommand(@"insert into FPT_FormyPlatnosciTypy (FPT_ID, FPT_Skrot, FPT_Nazwa) values (1, 'G', 'Gotówka')
                insert into FPL_FormyPlatnosci (FPL_ID, FPL_Nr, FPL_Skrot, FPL_Nazwa, FPL_FPTID, FPL_TerminPlatnosciDni) values (1, 1, 'GOT', 'Gotówka', 1, 0)
                insert into FPN_FormyPlatnosciNominaly (FPN_ID, FPN_FPLID, FPN_Nominal) values (9201, 1, 50)
                update FPN_FormyPlatnosciNominaly set FPN_ID = 9202 where FPN_ID = 9201", polaczenie))
            {
                polaczenie.Open();
                // All four statements run as one batch; a SqlException from any of them fails the
                // test here.
                polecenie.ExecuteNonQuery();
            }
            // The select has no filter, so it yields "9202" only if the row under 9201 is gone and
            // the table holds no other denomination row.
            Assert.Equal("9202", string.Join(",", m_serwer.Sql("select FPN_ID from FPN_FormyPlatnosciNominaly").Rows.Cast<DataRow>().Select(r => r[0])));
        }

        // One insert of two phones without an ID, one number already saved: that one is skipped, the other is inserted.
        [Fact]
        public void WstawienieTelefonowBezIdPomijaZapisanyNumer()
        {
            // Saves '111' for contractor 9601 with an explicit TEL_ID before the ID-less insert.
            m_serwer.Sql(@"insert into KOT_KontrahenciTypy (KOT_ID, KOT_Skrot, KOT_Nazwa) values (96, 'F96', 'Firma')
                insert into KOG_KontrahenciGrupy (KOG_ID, KOG_Skrot, KOG_Nazwa) values (9601, 'G9601', 'Grupa')
                insert into KON_Kontrahenci (KON_ID, KON_Skrot, KON_KOTID, KON_KOGID, KON_Nazwa1) values (9601, 'K9601', 96, 9601, 'Kontrahent')
                insert into TEL_Telefony (TEL_ID, TEL_KONID, TEL_Numer) values (9611, 9601, '111')");
            m_serwer.Sql("insert into TEL_Telefony (TEL_KONID, TEL_Numer) values (9601, '111'), (9601, '222')");
            // A duplicated '111' would make this "111,111,222"; a missing '222' would leave "111".
            Assert.Equal("111,222", string.Join(",", m_serwer.Sql("select TEL_Numer from TEL_Telefony where TEL_KONID = 9601 order by TEL_Numer").Rows.Cast<DataRow>().Select(r => r[0])));
        }

        // Two calls in one insert, the second with no price in the tariff: it does not take the first call's price.
        [Fact]
        public void RozmowaBezCenyTaryfyNieBierzeCenyPoprzedniej()
        {
            // The room resource with phone '9401' uses tariff 94, whose only price row covers
            // dialled numbers beginning with '0' at 0.5 per 60-second impulse.
            m_serwer.Sql(@"insert into TAR_Taryfy (TAR_ID, TAR_Nazwa, TAR_Narzut) values (94, 'Taryfa', 0)
                insert into TAC_TaryfyCeny (TAC_ID, TAC_TARID, TAC_PoczatekNumeruWybieranego, TAC_OdGodziny, TAC_DoGodziny, TAC_Koszt1Impulsu, TAC_ImpulsCoSekund) values (9401, 94, '0', 0, 0, 0.5, 60)
                insert into DIR_DlugoscInterwaluRezerwacji (DIR_ID, DIR_Skrot, DIR_Nazwa, DIR_IloscMinut) values (9401, 'D9401', 'Doba', 1440)
                insert into ROZ_RodzajeZasobow (ROZ_ID, ROZ_Nr, ROZ_Nazwa, ROZ_DIRID, ROZ_StandardowaIloscMiejsc, ROZ_MaksymalnaIloscMiejsc, ROZ_KolejnoscNaGrafiku, ROZ_CzasPrzygotowaniaMinut, ROZ_CzasSprzataniaMinut) values (9401, 9401, 'Pokoje', 9401, 1, 1, 1, 0, 0)
                insert into ZAS_Zasoby (ZAS_ID, ZAS_Nr, ZAS_Skrot, ZAS_Nazwa, ZAS_ROZID, ZAS_TARID, ZAS_Telefon) values (9401, 9401, 'P9401', 'Pokoj', 9401, 94, '9401')");
            // Both calls come from '9401', last two minutes each and share one statement; only the
            // first dialled number begins with '0'.
            m_serwer.Sql(@"insert into ROT_RozmowyTelefoniczne (ROT_ID, ROT_NumerWybierany, ROT_NumerDzwoniacy, ROT_RozpoczecieRozmowy, ROT_KoniecRozmowy, ROT_CzyWyslane)
                values (0, '0221234567', '9401', '2026-03-02 10:00', '2026-03-02 10:02', 0), (0, '5551234', '9401', '2026-03-02 11:00', '2026-03-02 11:02', 0)");
            // The expected 1.00 agrees with two 60-second impulses at 0.5 over the 120-second
            // call; the second call, matched by no price row, must stay at 0.00 rather than repeat
            // 1.00.
            Assert.Equal("0221234567 1.00,5551234 0.00", string.Join(",", m_serwer.Sql("select ROT_NumerWybierany, ROT_Koszt from ROT_RozmowyTelefoniczne where ROT_NumerDzwoniacy = '9401' order by ROT_NumerWybierany").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1])));
        }

        // An article put into a second base category: the error comes and the row does not stay.
        [Fact]
        public void ArtykulWDrugiejKategoriiPodstawowejNieZostaje()
        {
            // Article 9301 and the category group with KGR_ID 1 come from DodajArtykuly.
            DodajArtykuly();
            // Both categories belong to group 1, so linking one article to both puts it in two
            // categories of the same group.
            m_serwer.Sql("insert into KAT_Kategorie (KAT_ID, KAT_Nr, KAT_Skrot, KAT_Nazwa, KAT_KGRID) values (9311, 9311, 'K9311', 'Napoje', 1), (9312, 9312, 'K9312', 'Desery', 1)");
            m_serwer.Sql("insert into AXK_ArtXKat (AXK_ID, AXK_ARTID, AXK_KATID) values (9301, 9301, 9311)");
            // The second link of article 9301 must raise an error.
            Assert.Throws<SqlException>(() => m_serwer.Sql("insert into AXK_ArtXKat (AXK_ID, AXK_ARTID, AXK_KATID) values (9302, 9301, 9312)"));
            // A count of 1 shows the failed insert left no row behind, not merely that it raised
            // an error.
            Assert.Equal(1, m_serwer.Sql("select count(*) from AXK_ArtXKat where AXK_ARTID = 9301").Rows[0][0]);
        }

        // Two articles of one name, each in its own base category: a category can still be changed.
        [Fact]
        public void KategoriaZmieniaSieGdyDwaArtykulyMajaTeSamaNazwe()
        {
            // Articles 9401 and 9402 are both named 'Kawa' by DodajArtykuly.
            DodajArtykuly();
            m_serwer.Sql("insert into KAT_Kategorie (KAT_ID, KAT_Nr, KAT_Skrot, KAT_Nazwa, KAT_KGRID) values (9411, 9411, 'K9411', 'Kawy', 1), (9412, 9412, 'K9412', 'Kawy mrożone', 1)");
            m_serwer.Sql("insert into AXK_ArtXKat (AXK_ID, AXK_ARTID, AXK_KATID) values (9401, 9401, 9411), (9402, 9402, 9412)");
            // Renaming a category that one of the same-named articles is linked to must not raise
            // an error.
            m_serwer.Sql("update KAT_Kategorie set KAT_Nazwa = 'Kawy gorące' where KAT_ID = 9411");
            Assert.Equal("Kawy gorące", m_serwer.Sql("select KAT_Nazwa from KAT_Kategorie where KAT_ID = 9411").Rows[0][0]);
        }

        // A price barcode (type 4) with the first seven characters of another article's weight barcode (type 3) is refused.
        [Fact]
        public void KodCenowyZTymSamymPoczatkiemCoKodWagowyJestOdrzucany()
        {
            // Seeds articles 9501 and 9502 and the barcode types 3 and 4.
            DodajArtykuly();
            m_serwer.Sql("insert into AKK_ArtykulyKodyKreskowe (AKK_ID, AKK_ARTID, AKK_AKTID, AKK_Zawartosc, AKK_Kod, AKK_WagaOpakowania) values (9501, 9501, 3, 1, '2095010000000', 0)");
            // Type 4 for a second article, sharing the first seven characters of the type-3 code
            // above.
            Assert.Throws<SqlException>(() => m_serwer.Sql("insert into AKK_ArtykulyKodyKreskowe (AKK_ID, AKK_ARTID, AKK_AKTID, AKK_Zawartosc, AKK_Kod, AKK_WagaOpakowania) values (9502, 9502, 4, 1, '2095010123456', 0)"));
            // Zero rows show the rejected insert did not stay.
            Assert.Equal(0, m_serwer.Sql("select count(*) from AKK_ArtykulyKodyKreskowe where AKK_ID = 9502").Rows[0][0]);
        }

        /// <summary>The articles of the cases above and the dictionaries they need, written once as the service writes them.</summary>
        private void DodajArtykuly()
        {
            // The batch returns at once when article 9301 exists, so only the first caller in the
            // shared database inserts the articles; a second run would otherwise hit duplicate
            // keys. Each dictionary is filled only while its table is empty, which keeps rows
            // other tests may already have written.
            m_serwer.SqlCentrali(@"if exists (select 1 from ART_Artykuly where ART_ID = 9301) return
                if not exists (select 1 from JEM_JednostkiMiary) insert into JEM_JednostkiMiary (JEM_ID, JEM_Nazwa) values (1, 'szt')
                if not exists (select 1 from ARR_ArtykulyRodzaje) insert into ARR_ArtykulyRodzaje (ARR_ID, ARR_Skrot, ARR_Nazwa) values (1, 'T', 'Towar')
                if not exists (select 1 from ATC_ArtykulyTypCeny) insert into ATC_ArtykulyTypCeny (ATC_ID, ATC_Skrot, ATC_Nazwa) values (1, 'B', 'Brutto')
                if not exists (select 1 from KRM_KierunkiRozchodowMagazynowych) insert into KRM_KierunkiRozchodowMagazynowych (KRM_ID, KRM_Skrot, KRM_Nazwa) values (1, 'K', 'Kuchnia')
                if not exists (select 1 from KGR_KategorieGrupy) insert into KGR_KategorieGrupy (KGR_ID, KGR_Skrot, KGR_Nazwa) values (1, 'P', 'Podstawowe')
                if not exists (select 1 from AKT_ArtykulyKodyKreskoweTypy) insert into AKT_ArtykulyKodyKreskoweTypy (AKT_ID, AKT_Skrot, AKT_Nazwa) values (1, 'E', 'EAN'), (3, 'W', 'Wagowy'), (4, 'C', 'Cenowy')
                insert into ART_Artykuly (ART_ID, ART_Nr, ART_Skrot, ART_Nazwa, ART_JEMIDZawartosci, ART_JEMIDSprzedazy) values (9301, 9301, 'A9301', 'Herbata', 1, 1),
                    (9401, 9401, 'A9401', 'Kawa', 1, 1), (9402, 9402, 'A9402', 'Kawa', 1, 1), (9501, 9501, 'A9501', 'Ser', 1, 1), (9502, 9502, 'A9502', 'Szynka', 1, 1)");
        }
    }
}
