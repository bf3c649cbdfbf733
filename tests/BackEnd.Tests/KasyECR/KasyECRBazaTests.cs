using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using KasyECR;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// FrmTransmisjaECR on the SQL Server stand-in (database made by S4HdbStart) with POSNET Bingo HS registers on TCP
    /// (stubs/KasaECR): stations 5, 6 and 7 of type 11 in group 1, goods Kawa latte (ARTID 101, A, 13.00 in the station's
    /// price list), Sernik (102, B, 18.90) and Herbata (103, B, 9.00); station 5 sells 101 and 102 as PLU 1 and 2,
    /// station 6 101 and 103 as PLU 1 and 3. The dictionaries are put in as the central database sends them
    /// (application SQLRemoting, whose rows the triggers take as given).
    /// </summary>
    public class KasyECRBazaTests : IClassFixture<SerwerSqlTestowy>, IDisposable
    {
        private readonly SerwerSqlTestowy m_serwer;
        private readonly string m_Katalog = Path.Combine(Path.GetTempPath(), "ecrdb-" + Guid.NewGuid().ToString("N"));
        private readonly IDisposable m_polaczenieProgramu;
        private readonly string m_strNipLicencji = DanePobrane.DanePobraneKlasa.PobranaLicencja.NIP;

        public KasyECRBazaTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
            Directory.CreateDirectory(m_Katalog);
            m_polaczenieProgramu = m_serwer.UstawPolaczenieProgramu();
            // the NIP the Bingo HS stand-in reports
            DanePobrane.DanePobraneKlasa.PobranaLicencja.NIP = "123-456-32-18";

            if (m_serwer.Sql("select count(*) from SSP_StanowiskaSprzedazy").Rows[0][0].Equals(0))
                m_serwer.SqlCentrali(@"set xact_abort on
                    begin tran
                    insert into LGR_LokaleGrupy (LGR_ID, LGR_Nazwa) values (1, 'Grupa')
                    insert into LOK_Lokale (LOK_ID, LOK_Nr, LOK_Skrot, LOK_Nazwa, LOK_LGRID) values (1, 1, 'LOK1', 'Restauracja', 1)
                    insert into WAL_Waluty (WAL_ID, WAL_Skrot, WAL_Nazwa) values (1, 'PLN', 'Złoty')
                    insert into JEZ_Jezyki (JEZ_ID, JEZ_Skrot, JEZ_Nazwa) values (1, 'PL', 'Polski')
                    insert into CEN_Cenniki (CEN_ID, CEN_Nr, CEN_Skrot, CEN_Nazwa) values (1, 1, 'CEN1', 'Cennik')
                    insert into SSG_StanowiskaSprzedazyGrupy (SSG_ID, SSG_Nr, SSG_Skrot, SSG_Nazwa, SSG_LOKID) values (1, 1, 'BAR', 'Bar', 1)
                    insert into SST_StanowiskaSprzedazyTypy (SST_ID, SST_Nazwa) values (11, 'POSNET Bingo HS')
                    insert into SSP_StanowiskaSprzedazy (SSP_ID, SSP_Nr, SSP_Skrot, SSP_Nazwa, SSP_SSGID, SSP_CENID, SSP_SSTID, SSP_OpisPolaczenia)
                        values (5, 5, 'ECR5', 'Kasa bar', 1, 1, 11, ''), (6, 6, 'ECR6', 'Kasa taras', 1, 1, 11, ''), (7, 7, 'ECR7', 'Kasa ogród', 1, 1, 11, '')
                    insert into OPG_OperatorzyGrupy (OPG_ID, OPG_Nr, OPG_Skrot, OPG_Nazwa) values (1, 1, 'ADM', 'Administratorzy')
                    insert into OPR_Operatorzy (OPR_ID, OPR_OPGID, OPR_Skrot, OPR_Imie, OPR_Nazwisko, OPR_Login, OPR_Haslo) values (1, 1, 'AK', 'Anna', 'Kowalska', 'anna', 'x')
                    insert into JEM_JednostkiMiary (JEM_ID, JEM_Nazwa) values (1, 'szt')
                    insert into ARR_ArtykulyRodzaje (ARR_ID, ARR_Skrot, ARR_Nazwa) values (1, 'T', 'Towar')
                    insert into ATC_ArtykulyTypCeny (ATC_ID, ATC_Skrot, ATC_Nazwa) values (1, 'B', 'Brutto')
                    insert into KRM_KierunkiRozchodowMagazynowych (KRM_ID, KRM_Skrot, KRM_Nazwa) values (1, 'S', 'Sprzedaż')
                    insert into ART_Artykuly (ART_ID, ART_Nr, ART_Skrot, ART_Nazwa, ART_JEMIDZawartosci, ART_JEMIDSprzedazy, ART_VATNr, ART_CenaKatalogowa)
                        values (101, 1, 'KAWA', 'Kawa latte', 1, 1, 1, 12.50), (102, 2, 'SERNIK', 'Sernik z owocami', 1, 1, 2, 18.90), (103, 3, 'HERBATA', 'Herbata żółta', 1, 1, 2, 9.00)
                    insert into CEL_CennikiLinijki (CEL_ID, CEL_CENID, CEL_ARTID, CEL_Zawartosc, CEL_Cena) values (1, 1, 101, 1, 13.00)
                    insert into AXS_ArtXSsp (AXS_ID, AXS_ARTID, AXS_SSPID, AXS_Numer, AXS_NumerKlawisza, AXS_PoziomMenu)
                        values (1, 101, 5, 1, 1, 0), (2, 102, 5, 2, 2, 0), (3, 101, 6, 1, 1, 0), (4, 103, 6, 3, 3, 0)
                    insert into VAT_VAT (VAT_ID, VAT_Okres, VAT_Nr, VAT_Symbol, VAT_Procent, VAT_DataOd) values (1, 1, 1, 'A', 23, '2011-01-01'), (2, 1, 2, 'B', 8, '2011-01-01')
                    insert into FPT_FormyPlatnosciTypy (FPT_ID, FPT_Skrot, FPT_Nazwa) values (1, 'G', 'Gotówka')
                    insert into FPL_FormyPlatnosci (FPL_ID, FPL_Nr, FPL_Skrot, FPL_Nazwa, FPL_FPTID, FPL_TerminPlatnosciDni) values (1, 1, 'GOT', 'Gotówka', 1, 0)
                    insert into DOT_DokumentyTypy (DOT_ID, DOT_Skrot, DOT_Nazwa) values (1, 'SP', 'Sprzedaż detaliczna')
                    insert into DOR_DokumentyRodzaje (DOR_ID, DOR_Skrot, DOR_Nazwa, DOR_DOTID, DOR_MaskaNumeracji) values (11, 'RO', 'Raport sprzedaży', 1, '#')
                    insert into DLT_DokumentySprzedazyLinijkiTypyPozycji (DLT_ID, DLT_Skrot, DLT_TypPozycji) values (1, 'T', 'Towar')
                    insert into DLS_DokumentySprzedazyLinijkiStanyZamowienia (DLS_ID, DLS_Skrot, DLS_StanZamowienia) values (1, 'Z', 'Zamówione')
                    insert into LOT_LogTypy (LOT_ID, LOT_TypLogu) values (16, 'Regulacje ECR')
                    commit tran");
            m_serwer.Sql("delete from DSL_DokumentySprzedazyLinijki; delete from DSR_DokumentySprzedazyRachunki; delete from DSN_DokumentySprzedazyNaglowki; delete from DKE_DaneKasECR; delete from LOG_Log");
        }

        public void Dispose()
        {
            m_polaczenieProgramu.Dispose();
            DanePobrane.DanePobraneKlasa.PobranaLicencja.NIP = m_strNipLicencji;
            OdswiezDanePobrane();
            Directory.Delete(m_Katalog, true);
        }

        /// <summary>
        /// The dictionaries DanePobraneKlasa keeps in memory (the stations among them) and its connection are dropped, so
        /// the form reads them from this test's server.
        /// </summary>
        internal static void OdswiezDanePobrane()
        {
            Type klasa = typeof(DanePobrane.DanePobraneKlasa);
            BindingFlags pola = BindingFlags.NonPublic | BindingFlags.Static;
            klasa.GetField("m_polaczenie", pola).SetValue(null, null);
            ((System.Collections.IDictionary)klasa.GetField("m_dicSlownikDS", pola).GetValue(null)).Clear();
            ((System.Collections.IDictionary)klasa.GetField("m_dicSlownikDatyOdczytuDS", pola).GetValue(null)).Clear();
        }

        /// <summary>
        /// Runs the screen's operation on one station whose register listens on p_strPort; returns the messages of the
        /// screen's grid.
        /// </summary>
        private List<string> Transmisja(int p_iSSPID, string p_strPort, bool p_bCzyPelna)
        {
            // as the central database sends it: the station's trigger rebuilds the sales tree (spTAN_Buduj, not written yet)
            m_serwer.SqlCentrali("update SSP_StanowiskaSprzedazy set SSP_OpisPolaczenia = 'IP 127.0.0.1:" + int.Parse(p_strPort) + "' where SSP_ID = " + p_iSSPID);
            OdswiezDanePobrane();
            using (FrmTransmisjaECR frm = new FrmTransmisjaECR())
            {
                frm.Show();
                frm.IDOperatoraWykonujacegoZadanie = 1;
                if (p_bCzyPelna)
                    frm.KomunikacjaZKasami(new List<int> { p_iSSPID });
                else
                    frm.KomunikacjaZKasamiBezZerowania(new List<int> { p_iSSPID });
                DataSet komunikaty = (DataSet)typeof(FrmTransmisjaECR).GetField("dSKomunikaty", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                List<string> wynik = komunikaty.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToList();
                frm.Close();
                return wynik;
            }
        }

        private static string[] Wiersze(DataTable p_Tabela)
        {
            return p_Tabela.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(v => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture).Trim()))).ToArray();
        }

        /// <summary>
        /// A read of the Bingo HS register: its day's sales become a closed register shift (RO) with one receipt paid by
        /// cash and a line per good, the grid says "Odczyt kasy OK" and every message is in the log; the register keeps its
        /// sales (no zeroing).
        /// </summary>
        [Fact]
        public void OdczytKasyZapisujeSprzedazWBazie()
        {
            using (KasyECRTests.Kasa kasa = new KasyECRTests.Kasa("bingohs", Path.Combine(m_Katalog, "hs5.txt"), KasyECRTests.Sprzedaz))
            {
                List<string> komunikaty = Transmisja(5, kasa.Adres, false);

                Assert.Equal("Start operacji z kasą POSNET BINGO/MOBILE HS Kasa bar", komunikaty[0]);
                Assert.Contains("Odczyt kasy OK", komunikaty);
                Assert.DoesNotContain("NIP na kasie niezgodny z licencją w programie", komunikaty);
                Assert.Equal(new[] { "5 11 1" }, Wiersze(m_serwer.Sql("select DSN_SSPID, DSN_DORID, case when DSN_DataZamkniecia is null then 0 else 1 end from DSN_DokumentySprzedazyNaglowki")));
                Assert.Equal(new[] { "5 1 1 1" }, Wiersze(m_serwer.Sql("select DSR_SSPID, DSR_OPRID, DSR_FPLIDWymuszona, cast(DSR_CzyZaplacony as int) from DSR_DokumentySprzedazyRachunki")));
                Assert.Equal(new[] { "101 2.000 12.50 A", "102 1.000 18.90 B" },
                    Wiersze(m_serwer.Sql("select DSL_ARTID, DSL_Ilosc, DSL_CenaSprzedazyBrutto, DSL_VATSymbol from DSL_DokumentySprzedazyLinijki order by DSL_NrPozycji")));
                Assert.Equal(komunikaty.Count, m_serwer.Sql("select count(*) from LOG_Log where LOG_LOTID = 16").Rows[0][0]);
                Assert.Equal("2.000", kasa.Towary()[1][3]);
            }
        }

        /// <summary>
        /// The full transmission: the read is saved, the register zeroed, then the station's two goods programmed (Kawa at
        /// the price list's 13.00, Herbata as a new PLU 3), which the register then holds and DKE_DaneKasECR records.
        /// </summary>
        [Fact]
        public void PelnaKomunikacjaZerujeIProgramujeDwaTowary()
        {
            using (KasyECRTests.Kasa kasa = new KasyECRTests.Kasa("bingohs", Path.Combine(m_Katalog, "hs6.txt"), KasyECRTests.Sprzedaz[0], "PLATNOSC\t1\t25.00"))
            {
                List<string> komunikaty = Transmisja(6, kasa.Adres, true);

                Assert.Contains("Pełna komunikacja OK", komunikaty);
                Assert.Contains("Programowanie nowego artykułu Herbata żółta", komunikaty);
                Assert.Equal(new[] { "101 2.000 12.50" }, Wiersze(m_serwer.Sql("select DSL_ARTID, DSL_Ilosc, DSL_CenaSprzedazyBrutto from DSL_DokumentySprzedazyLinijki")));
                Dictionary<int, string[]> towary = kasa.Towary();
                Assert.Equal(new[] { 1, 3 }, towary.Keys.OrderBy(k => k));
                Assert.Equal(new[] { "Kawa latte", "13.00", "0", "0.00", "0.00" }, towary[1]);
                Assert.Equal(new[] { "Herbata żółta", "9.00", "1" }, towary[3].Take(3));
                Assert.Equal(new[] { "6 101 1 13.00", "6 103 3 9.00" },
                    Wiersze(m_serwer.Sql("select DKE_SSPID, DKE_ARTID, DKE_Numer, DKE_CenaSprzedazy from DKE_DaneKasECR order by DKE_Numer")));
            }
        }

        /// <summary>A register switched off: the driver's message and the screen's "Błąd odczytu kasy"; nothing is written.</summary>
        [Fact]
        public void KasaKtoraNieOdpowiadaDajeKomunikat()
        {
            string port;
            using (KasyECRTests.Kasa kasa = new KasyECRTests.Kasa("bingohs", Path.Combine(m_Katalog, "hs7.txt")))
                port = kasa.Adres;

            List<string> komunikaty = Transmisja(7, port, false);

            Assert.Contains(komunikaty, k => k.StartsWith("Brak połączenia z kasą 127.0.0.1:" + port));
            Assert.Equal("Błąd odczytu kasy", komunikaty.Last());
            Assert.Equal(0, m_serwer.Sql("select count(*) from DSN_DokumentySprzedazyNaglowki").Rows[0][0]);
        }
    }
}
