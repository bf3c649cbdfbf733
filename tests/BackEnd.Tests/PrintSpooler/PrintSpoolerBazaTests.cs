/*
 * Drives the print spooler code against a SQL Server database held by the shared SerwerSqlTestowy
 * fixture. The constructor points the static KonfiguracjaPolaczenia and Parametry.STAID at that
 * server and station 1, so all code under test reads the same global settings. Each test calls
 * DodajRachunek, which seeds only an empty database, and then adds its own rows through
 * SqlSerwisu. The database lives across the class's tests, so rows left behind are seen later;
 * that is why the order test deletes the extra bill lines and the list test rolls back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Narzedzia;
using PrintSpooler;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 026's order spooler with its database (the SQL Server stand-in with a database made by S4HdbStart), started as
    /// StartManager starts it (BuforNew.StartSpooleraZamowien: PrintSpoolerEngineZamowienia.Get().Start()): the
    /// spoolers of station 1 (text files to folders, their template in PLK_Pliki, the articles' category on sales point
    /// 5) find bill 1's lines not yet ordered (fnPSL_Lista), make their order lines (spPSL_Generuj), read them
    /// (spPSL_Zamowienie, as the semaphore PSLviaSP asks), render them through SchematZamowienia, write them to the
    /// folders and clear the lines; the bill's lines are then ordered.
    /// </summary>
    public class PrintSpoolerBazaTests : IClassFixture<SerwerSqlTestowy>
    {
        /// <summary>
        /// Shared by every test in the class through IClassFixture.
        /// </summary>
        private readonly SerwerSqlTestowy m_serwer;

        /// <summary>
        /// xUnit builds the class anew for each test, so these static settings are reapplied before
        /// every test.
        /// </summary>
        public PrintSpoolerBazaTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
            // These settings are static: they hold for all code in the process, not just this
            // instance.
            KonfiguracjaPolaczenia.Serwer = p_serwer.Serwer;
            KonfiguracjaPolaczenia.Uzytkownik = "sa";
            KonfiguracjaPolaczenia.Haslo = SerwerSqlTestowy.HasloSa;
            KonfiguracjaPolaczenia.BazaDanych = SerwerSqlTestowy.Baza;
            // Station 1 is the one the STA row and all PSZ rows are set up for.
            Parametry.STAID = 1;
        }

        private void SqlSerwisu(string p_strSql, params object[] p_tab_objWartosci)
        {
            SqlSerwisu(m_serwer, p_strSql, p_tab_objWartosci);
        }

        /// <summary>Plain SQL as the service tools run it (application S4HSerwis: the sales point's trigger leaves out the button layout).</summary>
        private static void SqlSerwisu(SerwerSqlTestowy p_serwer, string p_strSql, params object[] p_tab_objWartosci)
        {
            // Uses the fixture's connection string with only the application name changed to
            // S4HSerwis.
            using (var polaczenie = new SqlConnection(new SqlConnectionStringBuilder(p_serwer.Polaczenie()) { ApplicationName = "S4HSerwis" }.ConnectionString))
            using (var polecenie = new SqlCommand(p_strSql, polaczenie))
            {
                // Values bind by position as @0, @1 and so on, so the SQL must name them that way.
                for (int i = 0; i < p_tab_objWartosci.Length; i++)
                    polecenie.Parameters.AddWithValue("@" + i, p_tab_objWartosci[i]);
                polaczenie.Open();
                polecenie.ExecuteNonQuery();
            }
        }

        /// <summary>A bill (1) with one line (2 x Kawa latte) on sales point 5; station 1 works for it; the kind of files templates are.</summary>
        private void DodajRachunek()
        {
            DodajRachunek(m_serwer);
        }

        internal static void DodajRachunek(SerwerSqlTestowy p_serwer)
        {
            // Seeds only when there are no bills, so repeated calls across tests insert once.
            // count(*) comes back as a boxed int, which Equals(0) compares by value.
            if (p_serwer.Sql("select count(*) from DSR_DokumentySprzedazyRachunki").Rows[0][0].Equals(0))
                SqlSerwisu(p_serwer, @"set xact_abort on
                begin tran
                insert into LGR_LokaleGrupy (LGR_ID, LGR_Nazwa) values (1, 'Grupa')
                insert into LOK_Lokale (LOK_ID, LOK_Nr, LOK_Skrot, LOK_Nazwa, LOK_LGRID) values (1, 1, 'LOK1', 'Restauracja', 1)
                insert into WAL_Waluty (WAL_ID, WAL_Skrot, WAL_Nazwa) values (1, 'PLN', 'Złoty')
                insert into JEZ_Jezyki (JEZ_ID, JEZ_Skrot, JEZ_Nazwa) values (1, 'PL', 'Polski')
                insert into VAT_VAT (VAT_ID, VAT_Okres, VAT_Nr, VAT_Symbol, VAT_Procent, VAT_DataOd) values (1, 1, 1, 'A', 23, '2011-01-01')
                insert into CEN_Cenniki (CEN_ID, CEN_Nr, CEN_Skrot, CEN_Nazwa) values (1, 1, 'CEN1', 'Cennik')
                insert into SSG_StanowiskaSprzedazyGrupy (SSG_ID, SSG_Nr, SSG_Skrot, SSG_Nazwa, SSG_LOKID) values (1, 1, 'SALA', 'Sala', 1)
                insert into SST_StanowiskaSprzedazyTypy (SST_ID, SST_Nazwa) values (1, 'Kasa')
                insert into SSP_StanowiskaSprzedazy (SSP_ID, SSP_Nr, SSP_Skrot, SSP_Nazwa, SSP_SSGID, SSP_CENID, SSP_SSTID) values (5, 5, 'POS5', 'Kasa sala', 1, 1, 1)
                insert into STA_Stanowiska (STA_ID, STA_Nr, STA_Skrot, STA_Nazwa, STA_SSPID) values (1, 1, 'ST1', 'Stanowisko 1', 5)
                insert into OPG_OperatorzyGrupy (OPG_ID, OPG_Nr, OPG_Skrot, OPG_Nazwa) values (1, 1, 'ADM', 'Administratorzy')
                insert into OPR_Operatorzy (OPR_ID, OPR_OPGID, OPR_Skrot, OPR_Imie, OPR_Nazwisko, OPR_Login, OPR_Haslo) values (1, 1, 'AK', 'Anna', 'Kowalska', 'anna', 'x')
                insert into JEM_JednostkiMiary (JEM_ID, JEM_Nazwa) values (1, 'szt')
                insert into ARR_ArtykulyRodzaje (ARR_ID, ARR_Skrot, ARR_Nazwa) values (1, 'T', 'Towar')
                insert into ATC_ArtykulyTypCeny (ATC_ID, ATC_Skrot, ATC_Nazwa) values (1, 'B', 'Brutto')
                insert into KRM_KierunkiRozchodowMagazynowych (KRM_ID, KRM_Skrot, KRM_Nazwa) values (1, 'S', 'Sprzedaż')
                insert into ART_Artykuly (ART_ID, ART_Nr, ART_Skrot, ART_Nazwa, ART_JEMIDZawartosci, ART_JEMIDSprzedazy, ART_VATNr, ART_CenaKatalogowa) values (101, 1, 'KAWA', 'Kawa latte', 1, 1, 1, 12.50)
                insert into DOT_DokumentyTypy (DOT_ID, DOT_Skrot, DOT_Nazwa) values (1, 'SP', 'Sprzedaż detaliczna')
                insert into DOR_DokumentyRodzaje (DOR_ID, DOR_Skrot, DOR_Nazwa, DOR_DOTID, DOR_MaskaNumeracji) values (11, 'RO', 'Raport sprzedaży', 1, '#')
                insert into DLT_DokumentySprzedazyLinijkiTypyPozycji (DLT_ID, DLT_Skrot, DLT_TypPozycji) values (1, 'T', 'Towar')
                insert into DLS_DokumentySprzedazyLinijkiStanyZamowienia (DLS_ID, DLS_Skrot, DLS_StanZamowienia) values (1, 'Z', 'Zamówione')
                insert into DSN_DokumentySprzedazyNaglowki (DSN_ID, DSN_SSPID, DSN_OPRID, DSN_DORID, DSN_NrDokumentu, DSN_PelnyNrDokumentu, DSN_DataModyfikacji, DSN_DataDokumentu)
                    values (1, 5, 1, 11, 1, 'RO/1', getdate(), getdate())
                insert into DSR_DokumentySprzedazyRachunki (DSR_ID, DSR_NrRachunku, DSR_DSNID, DSR_OPRID, DSR_DataOtwarcia, DSR_Telefon) values (1, 7, 1, 1, getdate(), '')
                insert into DSL_DokumentySprzedazyLinijki (DSL_ID, DSL_DSNID, DSL_DSRID, DSL_SSPID, DSL_ARTID, DSL_OPRID, DSL_NrPozycji, DSL_DLTID, DSL_DLSID, DSL_CenaSprzedazyNetto,
                        DSL_CenaSprzedazyBrutto, DSL_CenaNominalnaBrutto, DSL_CenaBonowaniaNetto, DSL_Ilosc, DSL_JEMIDSprzedazy, DSL_VATProcent, DSL_VATSymbol, DSL_Zawartosc, DSL_Koszt, DSL_KolejnoscPodawania)
                    values (1, 1, 1, 5, 101, 1, 1, 1, 1, 10.16, 12.50, 12.50, 0, 2, 1, 23, 'A', 1, 0, 2)
                insert into PLR_PlikiRodzaje (PLR_ID, PLR_Skrot, PLR_Nazwa) values (3, 'PSZ', 'Schematy wydruków')
                commit tran");
        }

        /// <summary>
        /// A plain line, a set with its main and default component and a line voided after it was ordered, on the
        /// spoolers: within their hours (PSZ 1), taking no voids (PSZ 2); outside their hours (PSZ 3) or taking no local
        /// bills (PSZ 4) nothing.
        /// </summary>
        [Fact]
        public void ZamowienieZBazyDoFolderu()
        {
            // Base path only; the four spoolers get it with 1 to 4 appended as their resource.
            string strFolder = Path.Combine(Path.GetTempPath(), "kuchnia-" + Guid.NewGuid().ToString("N"));
            // Each template line is KEY=expression, with fields in braces taken from the order
            // data. @NL defines the line break used as {@NL}, which the expected output shows as
            // \r\n.
            string strSchemat = "@NL=13+10\r\nNAGLOWEK='ZAMOWIENIE DO RACHUNKU {DSR_NrRachunku} ' + {OPR_Imie} + ' ' + {SSP_Nazwa} + {@NL}\r\nKOLEJNOSC='DANIE {DSL_KolejnoscPodawania}' + {@NL}\r\n" +
                "LINIA_ZWYKLA={ART_Nazwa} + ' {DSL_Ilosc} ' + {JEM_Nazwa} + {@NL}\r\nLINIA_ZWYKLA_STORNO='STORNO ' + {ART_Nazwa} + ' {DSL_Ilosc}' + {@NL}\r\n" +
                "LINIA_ZESTAW='ZESTAW ' + {ART_Nazwa} + ' {DSL_Ilosc}' + {@NL}\r\nLINIA_ZESTAW_SKLADNIK_GLOWNY='GLOWNY ' + {ART_Nazwa} + {@NL}\r\n" +
                "LINIA_ZESTAW_SKLADNIK_DOMYSLNY='DODATEK ' + {ART_Nazwa} + {@NL}\r\nLINIA_ZESTAW_STOPKA='KONIEC ZESTAWU' + {@NL}\r\nSTOPKA='KONIEC' + {@NL}\r\n";
            DodajRachunek();
            SqlSerwisu(@"insert into PLK_Pliki (PLK_ID, PLK_Nazwa, PLK_PLRID, PLK_Tresc) values (70, 'Kuchnia.txt', 3, @0)
                insert into PSK_PrintSpoolerKodowanieZnakow (PSK_ID, PSK_Skrot, PSK_Nazwa) values (2, 'WIN', 'Windows')
                insert into PST_PrintSpoolerTypy (PST_ID, PST_Skrot, PST_Nazwa) values (2, 'TXT', 'Plik tekstowy')
                insert into PSZ_PrintSpoolerZamowienia (PSZ_ID, PSZ_Nazwa, PSZ_PSTID, PSZ_PLKID, PSZ_PSKID, PSZ_STAID, PSZ_Zasob, PSZ_CzyStorna, PSZ_OdGodz, PSZ_DoGodz, PSZ_CzyDlaRachunkowLokalnych)
                    values (1, 'Kuchnia', 2, 70, 2, 1, @1 + '1', 1, dateadd(hour, -1, getdate()), dateadd(hour, 1, getdate()), 1), (2, 'Bar', 2, 70, 2, 1, @1 + '2', 0, null, null, 1),
                        (3, 'Taras', 2, 70, 2, 1, @1 + '3', 1, dateadd(hour, 2, getdate()), dateadd(hour, 3, getdate()), 1), (4, 'Wynos', 2, 70, 2, 1, @1 + '4', 1, null, null, 0)
                insert into KGR_KategorieGrupy (KGR_ID, KGR_Skrot, KGR_Nazwa) values (1, 'OG', 'Ogólne')
                insert into KAT_Kategorie (KAT_ID, KAT_Nr, KAT_Skrot, KAT_Nazwa, KAT_KGRID) values (1, 1, 'NAP', 'Napoje', 1)
                insert into ART_Artykuly (ART_ID, ART_Nr, ART_Skrot, ART_Nazwa, ART_JEMIDZawartosci, ART_JEMIDSprzedazy, ART_VATNr, ART_CenaKatalogowa)
                    values (102, 2, 'ZES', 'Zestaw dnia', 1, 1, 1, 30), (103, 3, 'KOT', 'Kotlet', 1, 1, 1, 0), (104, 4, 'ZUP', 'Zupa', 1, 1, 1, 0), (105, 5, 'PIW', 'Piwo', 1, 1, 1, 9)
                insert into AXK_ArtXKat (AXK_ID, AXK_ARTID, AXK_KATID) values (1, 101, 1), (2, 102, 1), (3, 103, 1), (4, 104, 1), (5, 105, 1)
                insert into PXS_PszXSsp (PXS_ID, PXS_PSZID, PXS_SSPID, PXS_KATID) values (1, 1, 5, 1), (2, 2, 5, 1), (3, 3, 5, 1), (4, 4, 5, 1)
                insert into DLT_DokumentySprzedazyLinijkiTypyPozycji (DLT_ID, DLT_Skrot, DLT_TypPozycji) values (2, 'Z', 'Zestaw'), (4, 'D', 'Domyślny'), (7, 'G', 'Główny')
                insert into DSL_DokumentySprzedazyLinijki (DSL_ID, DSL_DSNID, DSL_DSRID, DSL_SSPID, DSL_ARTID, DSL_OPRID, DSL_NrPozycji, DSL_DLTID, DSL_DLSID, DSL_CenaSprzedazyNetto,
                        DSL_CenaSprzedazyBrutto, DSL_CenaNominalnaBrutto, DSL_CenaBonowaniaNetto, DSL_Ilosc, DSL_JEMIDSprzedazy, DSL_VATProcent, DSL_VATSymbol, DSL_Zawartosc, DSL_Koszt,
                        DSL_DSLIDPowiazana, DSL_DataStorna, DSL_IloscWydrukowanaNaZamowieniu)
                    values (2, 1, 1, 5, 102, 1, 2, 2, 1, 24.39, 30, 30, 0, 1, 1, 23, 'A', 1, 0, null, null, null), (3, 1, 1, 5, 103, 1, 3, 7, 1, 0, 0, 0, 0, 1, 1, 23, 'A', 1, 0, 2, null, null),
                        (4, 1, 1, 5, 104, 1, 4, 4, 1, 0, 0, 0, 0, 1, 1, 23, 'A', 1, 0, 2, null, null), (5, 1, 1, 5, 105, 1, 5, 1, 1, 7.32, 9, 9, 0, 1, 1, 23, 'A', 1, 0, null, getdate(), 1)",
                Encoding.Default.GetBytes(strSchemat), strFolder);
            // The semaphore is added only when its value isn't already 1.
            if (Semafory._WartoscSemafora("PSLviaSP") != "1")
                Semafory.DodajSemaforZBazy("PSLviaSP", "1");
            string[] tab_strPliki = new string[0];
            try
            {
                // Four spoolers are expected, matching the four PSZ rows of station 1.
                Assert.Equal(4, PrintSpoolerEngineZamowienia.Get().Start());
                // Polls up to 300 × 100 ms, that is 30 s, for folder 1's file. The extra second
                // afterwards lets the other spoolers finish writing before they are stopped.
                for (int i = 0; i < 300 && tab_strPliki.Length == 0; i++)
                {
                    Thread.Sleep(100);
                    tab_strPliki = Directory.GetFiles(strFolder + "1");
                }
                Thread.Sleep(1000);
            }
            finally
            {
                // Stopping and cleanup run even when the wait or an assert fails. Deleting lines
                // above 1 leaves only the seeded line for later tests.
                PrintSpoolerEngineZamowienia.Get().Zakoncz();
                SqlSerwisu("delete from DSL_DokumentySprzedazyLinijki where DSL_ID > 1");
            }
            Assert.Equal("", PrintSpoolerEngineZamowienia.Get().OstatniBlad);
            // Shared by spoolers 1 and 2. {0} takes the void line, which only spooler 1 prints,
            // since spooler 2 has PSZ_CzyStorna 0.
            string strZamowienie = "ZAMOWIENIE DO RACHUNKU 7 Anna Kasa sala\r\nDANIE 2\r\nKawa latte 2.000 szt\r\nZESTAW Zestaw dnia 1.000\r\nGLOWNY Kotlet\r\nDODATEK Zupa\r\nKONIEC ZESTAWU\r\n{0}KONIEC\r\n";
            // Single() also checks that exactly one file was written.
            Assert.Equal(string.Format(strZamowienie, "STORNO Piwo 1.000\r\n"), File.ReadAllText(tab_strPliki.Single()));
            Assert.Equal(string.Format(strZamowienie, ""), File.ReadAllText(Directory.GetFiles(strFolder + "2").Single()));
            // Spooler 3's hours begin 2 hours ahead and spooler 4 takes no local bills, so both
            // folders stay empty.
            Assert.Empty(Directory.GetFiles(strFolder + "3"));
            Assert.Empty(Directory.GetFiles(strFolder + "4"));
            for (int i = 1; i <= 4; i++)
                Directory.Delete(strFolder + i, true);
            // The order lines made for the run are cleared once written.
            Assert.Equal(0, m_serwer.Sql("select count(*) from PSL_PrintSpoolerLinijki").Rows[0][0]);
            Assert.Equal(2m, m_serwer.Sql("select DSL_IloscWydrukowanaNaZamowieniu from DSL_DokumentySprzedazyLinijki where DSL_ID = 1").Rows[0][0]);
        }

        /// <summary>
        /// A bill printed through WydrukRachunku to a folder: its template from PLK_Pliki, its data as the three SqlKomendy reads
        /// give it (header fnDSR_NaglowekRachunkuDoWydruku, lines fnDSL_LinijkiRachunkuDoWydruku, balances KOS), joined in one
        /// DataSet, the header first.
        /// </summary>
        [Fact]
        public void RachunekPrzezWydrukRachunku()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "rachunki-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            string strSchemat = "@NL=13+10\r\nNAGLOWEK='RACHUNEK {DSR_NrRachunku} KELNER ' + {OPR_Imie} + {@NL}\r\n" +
                "LINIA_ZWYKLA={ART_Nazwa} + ' {DSL_Ilosc} X {DSL_CenaSprzedazyBrutto} = {DSL_Wartosc} ' + {DSL_VATSymbol} + {@NL}\r\nSTOPKA='RAZEM {DSR_DoZaplaty}' + {@NL}\r\n";
            DodajRachunek();
            // Template 71 is stored as ASCII bytes.
            SqlSerwisu("insert into PLK_Pliki (PLK_ID, PLK_Nazwa, PLK_PLRID, PLK_Tresc) values (71, 'Rachunek.txt', 3, @0)", Encoding.ASCII.GetBytes(strSchemat));
            SqlPolaczenie polaczenie = new SqlPolaczenie();
            DataSet dsRachunek = new DataSet();
            dsRachunek.Merge(SQLDostep.SqlKomendy.NaglowekRachunkuDoWydruku(polaczenie, 1));
            dsRachunek.Merge(SQLDostep.SqlKomendy.LinijkiRachunkuDoWydruku(polaczenie, 1));
            dsRachunek.Merge(SQLDostep.SqlKomendy.fnKOS_ListaSaldBezRachunkuDSS(polaczenie, 0, 0));
            try
            {
                // The trailing backslash turns the folder into a path prefix. Drukuj is asked for
                // bill 1 and must report success.
                Assert.True(new WydrukRachunku(71, strFolder + "\\", EnumTypWynikuSpoolera.KopiujDo).Drukuj(dsRachunek, 1));
                // The line value is 2 × 12.50 = 25.00, which is also the total. Quantities print
                // with three decimals and amounts with two.
                Assert.Equal("RACHUNEK 7 KELNER Anna\r\nKawa latte 2.000 X 12.50 = 25.00 A  \r\nRAZEM 25.00\r\n", File.ReadAllText(Directory.GetFiles(strFolder).Single()));
            }
            finally
            {
                Directory.Delete(strFolder, true);
            }
        }

        /// <summary>A bill template calling a function the template language lacks (#DUZE): loading it gives the code's error, naming the line and the function.</summary>
        [Fact]
        public void SchematZNieznanaFunkcja()
        {
            DodajRachunek();
            SqlSerwisu("insert into PLK_Pliki (PLK_ID, PLK_Nazwa, PLK_PLRID, PLK_Tresc) values (72, 'Zly.txt', 3, @0)", Encoding.ASCII.GetBytes("LINIA_ZWYKLA=#DUZE({ART_Nazwa})\r\n"));
            // The template is parsed in the constructor, so the error comes before any printing.
            // ThrowsAny accepts any exception type.
            Exception blad = Assert.ThrowsAny<Exception>(() => new WydrukRachunku(72, Path.GetTempPath(), EnumTypWynikuSpoolera.KopiujDo));
            // The line key appears lower-cased in the message, though the template writes it in
            // capitals.
            Assert.StartsWith("Błędna definicja linii: linia_zwykla", blad.Message);
            Assert.EndsWith("Nieznana funkcja: DUZE", blad.Message);
        }

        /// <summary>
        /// Which bills fnPSL_Lista gives the spooler: a waiting line to be printed later (PSL_DataCzasWydruku ahead) only when
        /// delayed orders go at once, a hidden bill (DSR_CzyRachunekUkryty) only when hidden ones are not left out. The lines
        /// are inserted and rolled back in one batch.
        /// </summary>
        [Theory]
        [InlineData(false, false, false, true, true)]
        [InlineData(true, false, false, true, false)]
        [InlineData(true, false, true, true, true)]
        [InlineData(false, true, false, true, false)]
        [InlineData(false, true, false, false, true)]
        public void ListaRachunkowDlaSpoolera(bool p_bLiniaNaPozniej, bool p_bRachunekUkryty, bool p_bOpoznioneNatychmiast, bool p_bPomijajUkryte, bool p_bNaLiscie)
        {
            DodajRachunek();
            // Runs as one batch in a transaction that is rolled back, so neither the PSL row nor
            // the hidden flag outlives the test. identity_insert lets the row take PSL_ID 90. No
            // spooler here uses PSZID 7, so the final filter sees only this row, whose print time
            // is 1 hour ahead or behind depending on @0.
            DataTable lista = m_serwer.Sql(@"begin tran
                set identity_insert PSL_PrintSpoolerLinijki on
                insert into PSL_PrintSpoolerLinijki (PSL_ID, PSL_Status, PSL_NrWydruku, PSL_PSZID, PSL_SSPID, PSL_OPRID, PSL_DSRID, PSL_DSLID, PSL_DataCzasWydruku, PSL_LiniaZwykla,
                        PSL_KwotaRachunku, PSL_KosztDostawy, PSL_WartoscNapiwku)
                    values (90, 0, 1, 7, 5, 1, 1, 1, dateadd(hour, @0, getdate()), 1, 25, 0, 0)
                set identity_insert PSL_PrintSpoolerLinijki off
                update DSR_DokumentySprzedazyRachunki set DSR_CzyRachunekUkryty = @1 where DSR_ID = 1
                select * from fnPSL_Lista(@2, @3) where PSZID = 7
                rollback tran", p_bLiniaNaPozniej ? 1 : -1, p_bRachunekUkryty, p_bOpoznioneNatychmiast, p_bPomijajUkryte);
            // An empty result gives an empty string; a listed bill is a single row whose values
            // join to "1 7 False False".
            Assert.Equal(p_bNaLiscie ? "1 7 False False" : "", string.Join(",", lista.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray))));
        }
    }
}
