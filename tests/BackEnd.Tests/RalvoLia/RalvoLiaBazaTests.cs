using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ISAK;
using Narzedzia;
using RalvoLia.S4HISAK;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 031 with the program's database on the SQL Server stand-in. ISAK loyalty cards in SQL mode (Parametry.ISAKInstancja
    /// "ISAK2.0SQL"): the ISAK server is its database (stubs/ISAK, made by BazaISAK on the same stand-in), reached at the
    /// address the setting names (server.database) with the ISAK login and password; terminal 7 logs in with the same
    /// password (spLogin, its MD5), then reads cards (spCzytajKarte) and saves, confirms and cancels transactions. Card
    /// K1001 is JAN's, with 120 points and two transactions confirmed today (one three days ago); K2002 EWA's, with 50.
    /// The online balances site is stubs/SaldaOnline.
    /// </summary>
    public class RalvoLiaBazaTests : IClassFixture<SerwerSqlTestowy>
    {
        private static SerwerSqlTestowy s_serwerZBazaISAK;
        private readonly SerwerSqlTestowy m_serwer;

        public RalvoLiaBazaTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
            if (s_serwerZBazaISAK != p_serwer)
            {
                BazaISAK.Utworz(p_serwer.Polaczenie(), "ISAK");
                p_serwer.SqlNa("ISAK", @"insert into SYS_Systemy (SYS_ID, SYS_Nazwa, SYS_CzySaldaPunktowe) values (1, 'Klub', 1)
                    insert into LOK_Lokale (LOK_ID, LOK_SYSID, LOK_Nazwa, LOK_UmowaWaznaDoDnia) values (1, 1, 'Restauracja', dateadd(year, 1, getdate()))
                    insert into TER_Terminale (TER_ID, TER_LOKID, TER_Haslo) values (7, 1, @0)
                    insert into UZY_Uzytkownicy (UZY_ID, UZY_SYSID, UZY_Kod, UZY_Karta, UZY_DataWaznosciOd, UZY_DataWaznosciDo)
                        values (1, 1, 'JAN', 'K1001', dateadd(year, -1, getdate()), dateadd(year, 1, getdate()))
                    insert into UZY_Uzytkownicy (UZY_ID, UZY_SYSID, UZY_Kod, UZY_Karta, UZY_DataWaznosciOd, UZY_DataWaznosciDo)
                        values (2, 1, 'EWA', 'K2002', dateadd(year, -1, getdate()), dateadd(year, 1, getdate()))
                    insert into SPU_SaldaPunktowe (SPU_UZYID, SPU_Saldo) values (1, 100), (1, 20), (2, 50)
                    insert into RAN_Rachunki (RAN_UZYID, RAN_TERID, RAN_Data, RAN_NrRachunku, RAN_Wartosc, RAN_Punkty, RAN_Status)
                        values (1, 7, getdate(), '12', 40, 8, 1), (1, 7, getdate(), '13', 15, 3, 1), (1, 7, dateadd(day, -3, getdate()), '9', 99, 9, 1)", new ObiektyJson.HashHasla().Zahashowane(SerwerSqlTestowy.HasloSa));
                s_serwerZBazaISAK = p_serwer;
            }
            KonfiguracjaPolaczenia.Serwer = p_serwer.Serwer;
            KonfiguracjaPolaczenia.Uzytkownik = "sa";
            KonfiguracjaPolaczenia.Haslo = SerwerSqlTestowy.HasloSa;
            KonfiguracjaPolaczenia.BazaDanych = SerwerSqlTestowy.Baza;
            Parametry.STAID = 1;
            Parametry.ISAKInstancja = "ISAK2.0SQL";
            Parametry.ISAKADRESSerwera = p_serwer.Serwer + ".ISAK";
            Parametry.ISAKIDStanowiska = 7;
            Parametry.ISAKLogin = "sa";
            Parametry.ISAKHaslo = SerwerSqlTestowy.HasloSa;
        }

        [Fact]
        public void OdczytKartyISAK()
        {
            ISAKnew isak = new ISAKnew();
            string strOpis = isak._PodajPelnyOpisKarty("K1001");
            Assert.StartsWith("ISAK ver. 2.0\r\nUżytkownik JAN - aktywny\r\nKarta ważna od ", strOpis);
            Assert.EndsWith("\r\nZebrane punkty 120.000\r\n", strOpis);
            Assert.Equal(120m, isak._IlePunktowWISAK("K1001"));
        }

        [Fact]
        public void NieznanaKartaISAK()
        {
            Assert.StartsWith("ISAK ver. 2.0\r\nKarta nie jest zarejestrowana w ISAK\r\nUżytkownik  - nieistniejący\r\n", new ISAKnew()._PodajPelnyOpisKarty("K9999"));
        }

        /// <summary>The points of card K2002 (its ledger SPU) and the states of its transactions (RAN: 0 saved, 1 confirmed, 2 cancelled).</summary>
        private string StanKarty()
        {
            return m_serwer.SqlNa("ISAK", "select sum(SPU_Saldo) from SPU_SaldaPunktowe where SPU_UZYID = 2").Rows[0][0] + ":" + string.Join(",",
                m_serwer.SqlNa("ISAK", "select RAN_NrRachunku, RAN_Punkty, RAN_Status from RAN_Rachunki where RAN_UZYID = 2 order by RAN_ID").Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
        }

        // Bill 7 (2 x Kawa latte, 2 points an article): saved for card K2002 (its customer written as a contractor, the
        // transaction's id on the bill), confirmed (its points on the card), saved again (the previous transaction
        // cancelled, its points off) and the new one cancelled.
        [Fact]
        public void TransakcjaPunktowRachunkuZatwierdzonaIAnulowana()
        {
            PrintSpoolerBazaTests.DodajRachunek(m_serwer);
            m_serwer.Sql(@"update ART_Artykuly set ART_PunktyPlus = 2 where ART_ID = 101
                if not exists (select 1 from KOG_KontrahenciGrupy) insert into KOG_KontrahenciGrupy (KOG_ID, KOG_Skrot, KOG_Nazwa) values (1, 'ISAK', 'Karty ISAK')
                if not exists (select 1 from KOT_KontrahenciTypy) insert into KOT_KontrahenciTypy (KOT_ID, KOT_Skrot, KOT_Nazwa) values (1, 'OS', 'Osoba')");
            ISAKnew isak = new ISAKnew();
            string strTransakcja = string.Empty;
            isak._ZapiszTransakcje("K2002", 0, 1, 0, ref strTransakcja);
            Assert.StartsWith("ISAK.K2002.", strTransakcja);
            Assert.Equal("50.000:7 4.000 0", StanKarty());
            Assert.Equal(strTransakcja, m_serwer.Sql("select DSR_IdentyfikatorTransakcji from DSR_DokumentySprzedazyRachunki where DSR_ID = 1").Rows[0][0]);
            Assert.Equal("EWA", m_serwer.Sql("select KON_Skrot from KON_Kontrahenci where KON_ZapisNaKarcie = 'K2002'").Rows[0][0]);

            Assert.Equal(0, isak._ZatwierdzTransakcje(strTransakcja));
            Assert.Equal("54.000:7 4.000 1", StanKarty());
            string strPierwsza = strTransakcja;
            isak._ZapiszTransakcje("K2002", 0, 1, 0, ref strTransakcja);
            Assert.NotEqual(strPierwsza, strTransakcja);
            Assert.Equal(0, isak._AnulujTransakcje(strTransakcja));
            Assert.Equal("50.000:7 4.000 2,7 4.000 2", StanKarty());
        }

        // A payment alone (no bill, DKB 9: KP 4 of 35.00) saved for card K1001: the ISAK transaction carries its number
        // and amount, with no points.
        [Fact]
        public void TransakcjaSamejWplaty()
        {
            PrintSpoolerBazaTests.DodajRachunek(m_serwer);
            m_serwer.Sql(@"if not exists (select 1 from KOG_KontrahenciGrupy) insert into KOG_KontrahenciGrupy (KOG_ID, KOG_Skrot, KOG_Nazwa) values (1, 'ISAK', 'Karty ISAK')
                if not exists (select 1 from KOT_KontrahenciTypy) insert into KOT_KontrahenciTypy (KOT_ID, KOT_Skrot, KOT_Nazwa) values (1, 'OS', 'Osoba')
                insert into DOR_DokumentyRodzaje (DOR_ID, DOR_Skrot, DOR_Nazwa, DOR_DOTID, DOR_MaskaNumeracji) values (101, 'KP', 'Kasa przyjmie', 1, '#')
                insert into FPT_FormyPlatnosciTypy (FPT_ID, FPT_Skrot, FPT_Nazwa) values (1, 'G', 'Gotówka')
                insert into FPL_FormyPlatnosci (FPL_ID, FPL_Nr, FPL_Skrot, FPL_Nazwa, FPL_FPTID, FPL_TerminPlatnosciDni) values (1, 1, 'GOT', 'Gotówka', 1, 0)
                insert into DKB_DokumentyKasowoBankowe (DKB_ID, DKB_DataDokumentu, DKB_SSPID, DKB_DORID, DKB_Kwota, DKB_NrDokumentu, DKB_PelnyNrDokumentu, DKB_DataZalozenia, DKB_OPRID, DKB_FPLID)
                    values (9, getdate(), 5, 101, 35.00, 4, 'KP 4', getdate(), 1, 1)");
            string strTransakcja = string.Empty;
            new ISAKnew()._ZapiszTransakcje("K1001", 0, 0, 9, ref strTransakcja);
            Assert.Equal("4 35.00 0.000 0", string.Join(" ", m_serwer.SqlNa("ISAK", "select RAN_NrRachunku, RAN_Wartosc, RAN_Punkty, RAN_Status from RAN_Rachunki where RAN_ID = "
                + strTransakcja.Substring(strTransakcja.LastIndexOf('.') + 1)).Rows[0].ItemArray));
        }

        // Balances both ways with the online site (stubs/SaldaOnline, its address, site and key from the settings): a
        // payment made on the site for contractor 501 goes onto his balance (spKOS_ZmienSaldo), his account with that
        // balance goes to the site (fnKON_KontaSaldaOnline, update_users), and so does a change made here, 10.00 paid in
        // at the till (fnKON_TransakcjeSaldaOnline, add_transactions); the site's own payment is not sent back.
        [Fact]
        public void SaldaOnlineWObieStrony()
        {
            m_serwer.Sql(@"if not exists (select 1 from KOG_KontrahenciGrupy) insert into KOG_KontrahenciGrupy (KOG_ID, KOG_Skrot, KOG_Nazwa) values (1, 'ISAK', 'Karty ISAK')
                if not exists (select 1 from KOT_KontrahenciTypy) insert into KOT_KontrahenciTypy (KOT_ID, KOT_Skrot, KOT_Nazwa) values (1, 'OS', 'Osoba')
                if not exists (select 1 from KGR_KategorieGrupy) insert into KGR_KategorieGrupy (KGR_ID, KGR_Skrot, KGR_Nazwa, KGR_CzyRozdzielna, KGR_CzyKonieczna) values (1, 'OG', 'Ogólne', 0, 0)
                if not exists (select 1 from KAT_Kategorie where KAT_ID = 1) insert into KAT_Kategorie (KAT_ID, KAT_Nr, KAT_Skrot, KAT_Nazwa, KAT_KGRID) values (1, 1, 'OG', 'Ogólna', 1)
                insert into KON_Kontrahenci (KON_ID, KON_Skrot, KON_KOTID, KON_KOGID, KON_Nazwa1, KON_Email, KON_CzyUsuniety) values (501, 'NOWAK', 1, 1, 'Adam Nowak', 'adam@example.com', 0)");
            Assert.True(SQLDostep.SqlKomendy.spKOS_ZmienSaldo(new SqlPolaczenie(), SQLDostep.SqlKomendy.TrybKonta.Kontrola, 501, 0, 0, 0, 1, 10m, "Wplata w kasie", true) > 0);
            using (WplatyOnline.SerwisSaldOnline serwis = new WplatyOnline.SerwisSaldOnline("klub", "klucz5"))
            {
                Parametry.PAR_SaldaOnlineAdres = serwis.Adres;
                Parametry.PAR_SaldaOnlineIdentyfikator = "klub";
                Parametry.PAR_SaldaOnlineKlucz = "klucz5";
                serwis.DodajWplate("501@klub", 2550, "T-77", "Doladowanie");

                Assert.True(new RalvoLia.SaldaOnline().Start(false, DateTime.Today, DateTime.Today.AddDays(1)));
                Assert.Equal(35.50m, m_serwer.Sql("select sum(KOS_Saldo) from KOS_KontrahenciSalda where KOS_KONID = 501").Rows[0][0]);
                string strKonta = serwis.Konta.Single();
                Assert.Contains("<UserId>501@klub</UserId>", strKonta);
                Assert.Contains("<Balance>35.50</Balance>", strKonta);
                string strTransakcje = serwis.Transakcje.Single();
                Assert.Contains("<Amount>10.00</Amount>", strTransakcje);
                Assert.Contains("<Description>Wplata w kasie</Description>", strTransakcje);
                Assert.DoesNotContain("PAYU", strTransakcje);
            }
        }

        // The summary report goes through the ISAK web API (stubs/ISAK WebApiISAK over the same database), its address
        // in the setting with the web instance "ISAK2.0": today's confirmed transactions summed a card.
        [Fact]
        public void RaportPodsumowaniaISAK()
        {
            using (WebApiISAK api = new WebApiISAK(new SqlConnectionStringBuilder(m_serwer.Polaczenie()) { InitialCatalog = "ISAK" }.ConnectionString))
            {
                Parametry.ISAKInstancja = "ISAK2.0";
                Parametry.ISAKADRESSerwera = api.Adres;
                DataSet dsRaport = new ISAKnew()._SummaryReport(DateTime.Today, DateTime.Today, "", false);
                Assert.Equal("K1001 JAN 2 55 11", string.Join(",", dsRaport.Tables[0].Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray))));
            }
        }
    }
}
