using System;
using System.IO;
using System.Linq;
using System.Threading;
using KoderCISA;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The background processes the launcher's start runs (POS, operator ANNA signed in at station 1 as in
    /// StartNaSerwerzeTests): the lock-encoder queue (039 ObslugaKoderow) and the VTECH accounting feed (008 PetlaMuchy).
    /// </summary>
    public class ProcesyStartuTests : IClassFixture<SerwerSqlTestowy>
    {
        private readonly SerwerSqlTestowy m_serwer;

        public ProcesyStartuTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
            new StartNaSerwerzeTests(p_serwer);
        }

        // With the CISA lock type and the encoder's address, a guest card another station queued in POZ is
        // written on the encoder and the command marked done; without the lock type it stays queued.
        [Fact]
        public void KolejkaKoderowCISAZapisujeKarteZPOZ()
        {
            using (Koder koder = new Koder(0))
            {
                koder.PolozKarte();
                object id = m_serwer.Sql(@"declare @ID bigint exec dbo.spPodajIDDlaTabeli 'POZ_PoleceniaZamkow', @ID output
                    insert into POZ_PoleceniaZamkow (POZ_ID, POZ_Typ, POZ_Dane) values (@ID, @0, '1|2|15|2025-03-07 14:00|2025-03-09 11:00|0') select @ID",
                    (byte)EnumRozkazyPOZ.ZapiszKarte).Rows[0][0];
                try
                {
                    StartPos(() => Thread.Sleep(3000));
                    Assert.Empty(koder.Polecenia);

                    m_serwer.Sql(@"insert into ZAT_ZamkiTypy (ZAT_ID, ZAT_Nazwa) values (23, 'CISA')
                        update PAR_Parametry set PAR_ZATID = 23, PAR_PortProgramatoraZamkowHotelowych = @0", koder.Adres);
                    StartPos(() =>
                    {
                        for (int i = 0; i < 240 && m_serwer.Sql("select POZ_Wykonane from POZ_PoleceniaZamkow where POZ_ID = @0", id).Rows[0][0] == DBNull.Value; i++)
                            Thread.Sleep(250);
                    });
                }
                finally
                {
                    m_serwer.Sql("update PAR_Parametry set PAR_ZATID = null, PAR_PortProgramatoraZamkowHotelowych = null");
                }
                Assert.Equal(new[] { "1", "2", "15" }, koder.Karta.Take(3));
                Assert.Equal("OK", m_serwer.Sql("select POZ_Odpowiedz from POZ_PoleceniaZamkow where POZ_ID = @0 and POZ_Wykonane is not null", id).Rows[0][0]);
            }
        }

        // With the semaphore VTECHFK (minutes|days) the feed writes the invoices of the last days to VFK_VtechFK;
        // without it the log says "Brak semafora".
        [Fact]
        public void PetlaMuchyZapisujeDaneVtechAlboBrakSemafora()
        {
            string strLog = Path.Combine(Katalogi.DaneAplikacji, "DebugLog", "LOG" + DateTime.Now.ToString("yyyyMM") + ".TXT");
            long lPoczatekLogu = File.Exists(strLog) ? new FileInfo(strLog).Length : 0;
            // The feed reads its semaphore once the start has read the semaphores from the database: wait for it.
            StartPos(() =>
            {
                for (int i = 0; i < 240 && !StartNaSerwerzeTests.NowyLog(strLog, lPoczatekLogu).Contains("Brak semafora VTECHFK"); i++)
                    Thread.Sleep(250);
            });
            Assert.Contains("Brak semafora VTECHFK", StartNaSerwerzeTests.NowyLog(strLog, lPoczatekLogu));

            m_serwer.Sql(@"insert into KNF_Konfiguracja (KNF_ID, KNF_Nazwa, KNF_Wartosc) values (1, 'VTECHFK', '10|7')
                insert into KOT_KontrahenciTypy (KOT_ID, KOT_Skrot, KOT_Nazwa) values (1, 'F', 'Firma')
                insert into KOG_KontrahenciGrupy (KOG_ID, KOG_Skrot, KOG_Nazwa) values (1, 'KOG', 'Firmy')
                insert into KON_Kontrahenci (KON_ID, KON_Skrot, KON_KOTID, KON_KOGID, KON_Nazwa1) values (1, 'ABC', 1, 1, 'Hotel Pod Lipą')
                insert into KDD_KontrahenciDoDokumentow (KDD_ID, KDD_KONID, KDD_Nazwa1) values (1, 1, 'Hotel Pod Lipą')
                insert into FVT_FakturyVATRejestryTypy (FVT_ID, FVT_Skrot, FVT_Nazwa) values (1, 'S', 'Sprzedaż')
                insert into FVR_FakturyVATRejestry (FVR_ID, FVR_Skrot, FVR_Nazwa, FVR_FVTID, FVR_MaskaNumeracji) values (1, 'FVS', 'Sprzedaż', 1, 'FVS #/RRRR')
                insert into DOT_DokumentyTypy (DOT_ID, DOT_Skrot, DOT_Nazwa) values (2, 'S', 'Sprzedaż')
                insert into DOR_DokumentyRodzaje (DOR_ID, DOR_Skrot, DOR_Nazwa, DOR_DOTID, DOR_MaskaNumeracji) values (201, 'FVS', 'Faktura VAT sprzedaży', 2, '#')
                insert into FVN_FakturyVATNaglowki (FVN_ID, FVN_FVRID, FVN_KONID, FVN_KDDID, FVN_OPRID, FVN_SSPID, FVN_NrDokumentu, FVN_PelnyNrDokumentu, FVN_KursWaluty, FVN_Waluta,
                    FVN_DataUtworzenia, FVN_DataModyfikacji, FVN_DataDokumentu, FVN_DataSprzedazy, FVN_TerminPlatnosci)
                    values (7, 1, 1, 1, 1, 1, 1, 'FVS 1', 1, 'PLN', @0, @0, @0, @0, @0)
                insert into FVL_FakturyVATLinijki (FVL_ID, FVL_FVNID, FVL_NrPozycji, FVL_VATSymbol, FVL_VATProcent, FVL_Ilosc, FVL_JMM, FVL_CenaNettoJMM, FVL_CenaBruttoJMM, FVL_NazwaArtykulu)
                    values (1, 7, 1, 'A', 23, 2, 'szt', 50.00, 61.50, 'Obiad')", DateTime.Today.AddDays(-3));
            try
            {
                StartPos(() =>
                {
                    for (int i = 0; i < 240 && m_serwer.Sql("select count(*) from VFK_VtechFK").Rows[0][0].Equals(0); i++)
                        Thread.Sleep(250);
                });
                Assert.Equal(new object[] { "FVS 1", 123.00m }, m_serwer.Sql("select VFK_PelnyNrDokumentu, VFK_KwotaBruttoA from VFK_VtechFK").Rows[0].ItemArray);
            }
            finally
            {
                m_serwer.Sql("delete from KNF_Konfiguracja where KNF_ID = 1");
            }
        }

        /// <summary>Starts POS signed in, runs p_akcja while the module's box is shown, then ends the program (code 10).</summary>
        private void StartPos(Action p_akcja)
        {
            string katalog = StartZALTARENGastronomiaTests.KatalogTymczasowy();
            try
            {
                Assert.Equal(10, StartTestowy.Uruchom(m_serwer.Serwer, SerwerSqlTestowy.Baza, SerwerSqlTestowy.HasloSa, "POS L:anna/H:tajne", katalog, program =>
                {
                    StartNaSerwerzeTests.DoModulu(program);
                    if (p_akcja != null) p_akcja();
                }));
            }
            finally
            {
                Directory.Delete(katalog, true);
            }
        }
    }
}
