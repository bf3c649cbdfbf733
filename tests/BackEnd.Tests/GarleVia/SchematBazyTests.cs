/*
 * Tests the schema tooling and the database it builds. DBCreator's model of tables, views and
 * stored objects, and the T-SQL it generates, is checked in memory. DBReader reads a table and a
 * procedure back from a live server. The VBAL_ views are queried over rows inserted by hand.
 * Create and update are run against a port where no server answers. The type and column-prefix
 * helpers get small table-driven cases. Every database test uses the one SerwerSqlTestowy fixture,
 * and the two view tests seed each shared dictionary table with different key values, so their
 * inserts do not collide if both land in one database.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GarleVia;
using Microsoft.CSharp;
using TortaDor;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// xUnit builds the SerwerSqlTestowy fixture once and hands the same instance to every test in
    /// this class through the constructor.
    /// </summary>
    public class SchematBazyTests : IClassFixture<SerwerSqlTestowy>
    {
        /// <summary>
        /// The shared fixture; its Sql, SqlCentrali and Polaczenie calls are how the tests reach
        /// the server.
        /// </summary>
        private readonly SerwerSqlTestowy m_serwer;

        public SchematBazyTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
        }

        // The schema model loads and gives the T-SQL that create/update run.
        [Fact]
        public void ModelBazyLadujeTabeleWidokiTriggeryISkrypty()
        {
            // The three lists are keyed by name, so lookups such as tabele["ADR"] and
            // widoki["VPSL_Zamowienia"] below go straight to the entry.
            SortedList<string, DBTable> tabele = DBCreator.LoadTables();
            SortedList<string, DBView> widoki = DBCreator.LoadViews();
            SortedList<string, DBStoredObject> obiekty = DBCreator.LoadStoredObjects();

            // These counts are fixed numbers, so adding or removing a table, view or trigger in
            // the model means updating them. Only triggers are counted among the stored objects;
            // procedures and functions are not.
            Assert.Equal(623, tabele.Count);
            Assert.Equal(86, widoki.Count);
            Assert.Equal(1575, obiekty.Values.Count(o => o._Typ == DBStoredObjectTypes.TR));
            // For each stored object, its key must equal its _Name. Its create script must contain
            // the statement for its type, compared without case: TR gives CREATE TRIGGER, P gives
            // CREATE PROCEDURE, and any other type is expected to give CREATE FUNCTION.
            Assert.All(obiekty, o =>
            {
                Assert.Equal(o.Key, o.Value._Name);
                Assert.Contains(o.Value._Typ == DBStoredObjectTypes.TR ? "CREATE TRIGGER" : o.Value._Typ == DBStoredObjectTypes.P ? "CREATE PROCEDURE" : "CREATE FUNCTION", o.Value.GetCreateSQL(), StringComparison.OrdinalIgnoreCase);
            });

            // The model keys the table by its prefix "ADR", while the SQL creates it under its
            // full name ADR_Adresy.
            DBTable adr = tabele["ADR"];
            string sql = adr.GetSQLCreateTable();
            Assert.Contains("CREATE TABLE [dbo].[ADR_Adresy]", sql);
            // Every column of the model must appear in the create script as its bracketed name.
            foreach (DBColumn kolumna in adr.GetColumnsList().Values)
                Assert.Contains("[" + kolumna._name + "]", sql);
            // The primary key is not part of the CREATE TABLE text; it comes from
            // GetSQLCreateObjects, and foreign keys come separately from GetSQLCreateFKs.
            Assert.Contains(adr.GetSQLCreateObjects().Values, s => s.Contains("PRIMARY KEY"));
            Assert.NotEmpty(tabele["DSL"].GetSQLCreateFKs());

            string widok = widoki["VPSL_Zamowienia"].GetSQLCreateView();
            Assert.Contains("PSL_CzyStorno", widok);
            Assert.Contains("DSL_KolejnoscPodawania", widok);
        }

        // On the database the program created: a correction of kind 203 points at the docID of
        // the invoice it corrects, kind 201 (a register of type 1).
        [Fact]
        public void KorektaFakturyWVBAL_DocumentHeadingWskazujeDocIDFakturyKorygowanej()
        {
            // Seeds the dictionaries the invoice headers refer to. Kinds 201 and 203 both belong
            // to document type 2.
            m_serwer.SqlCentrali(@"insert into LGR_LokaleGrupy (LGR_ID, LGR_Nazwa) values (1, 'Grupa')
                insert into LOK_Lokale (LOK_ID, LOK_Nr, LOK_Skrot, LOK_Nazwa, LOK_LGRID) values (1, 1, 'LOK1', 'Restauracja', 1)
                insert into WAL_Waluty (WAL_ID, WAL_Skrot, WAL_Nazwa) values (1, 'PLN', 'Złoty')
                insert into CEN_Cenniki (CEN_ID, CEN_Nr, CEN_Skrot, CEN_Nazwa) values (1, 1, 'CEN1', 'Cennik')
                insert into SSG_StanowiskaSprzedazyGrupy (SSG_ID, SSG_Nr, SSG_Skrot, SSG_Nazwa, SSG_LOKID) values (1, 1, 'SALA', 'Sala', 1)
                insert into SST_StanowiskaSprzedazyTypy (SST_ID, SST_Nazwa) values (1, 'POS')
                insert into SSP_StanowiskaSprzedazy (SSP_ID, SSP_Nr, SSP_Skrot, SSP_Nazwa, SSP_SSGID, SSP_CENID) values (1, 1, 'K1', 'Kasa 1', 1, 1)
                insert into KOT_KontrahenciTypy (KOT_ID, KOT_Skrot, KOT_Nazwa) values (1, 'F', 'Firma')
                insert into KOG_KontrahenciGrupy (KOG_ID, KOG_Skrot, KOG_Nazwa) values (1, 'KOG', 'Firmy')
                insert into KON_Kontrahenci (KON_ID, KON_Skrot, KON_KOTID, KON_KOGID, KON_Nazwa1) values (1, 'ABC', 1, 1, 'Hotel Pod Lipą')
                insert into KDD_KontrahenciDoDokumentow (KDD_ID, KDD_KONID, KDD_Nazwa1) values (1, 1, 'Hotel Pod Lipą')
                insert into JEZ_Jezyki (JEZ_ID, JEZ_Skrot, JEZ_Nazwa) values (1, 'PL', 'Polski')
                insert into OPG_OperatorzyGrupy (OPG_ID, OPG_Nr, OPG_Skrot, OPG_Nazwa) values (1, 1, 'ADM', 'Administratorzy')
                insert into OPR_Operatorzy (OPR_ID, OPR_OPGID, OPR_Skrot, OPR_Imie, OPR_Nazwisko, OPR_Login, OPR_Haslo) values (1, 1, 'AK', 'Anna', 'Kowalska', 'anna', 'x')
                insert into FVT_FakturyVATRejestryTypy (FVT_ID, FVT_Skrot, FVT_Nazwa) values (1, 'S', 'Sprzedaż')
                insert into FVR_FakturyVATRejestry (FVR_ID, FVR_Skrot, FVR_Nazwa, FVR_FVTID, FVR_MaskaNumeracji) values (1, 'FVS', 'Sprzedaż', 1, 'FVS #/RRRR')
                insert into DOT_DokumentyTypy (DOT_ID, DOT_Skrot, DOT_Nazwa) values (2, 'S', 'Sprzedaż')
                insert into DOR_DokumentyRodzaje (DOR_ID, DOR_Skrot, DOR_Nazwa, DOR_DOTID, DOR_MaskaNumeracji)
                    values (201, 'FVS', 'Faktura VAT sprzedaży', 2, '#'), (203, 'KFS', 'Korekta faktury VAT sprzedaży', 2, '#')");
            // Two headers: ID 7 is the invoice, and ID 8 is the correction whose
            // FVN_FVNIDKorygowanej points at 7. The parameters bind by position: @0=7, @1=8, @2
            // and @3 the numbers, @4 every date.
            m_serwer.Sql(@"insert into FVN_FakturyVATNaglowki (FVN_ID, FVN_FVNIDKorygowanej, FVN_FVRID, FVN_KONID, FVN_KDDID, FVN_OPRID, FVN_SSPID, FVN_NrDokumentu,
                    FVN_PelnyNrDokumentu, FVN_KursWaluty, FVN_Waluta, FVN_DataUtworzenia, FVN_DataModyfikacji, FVN_DataDokumentu, FVN_DataSprzedazy, FVN_TerminPlatnosci)
                values (@0, null, 1, 1, 1, 1, 1, 1, @2, 1, 'PLN', @4, @4, @4, @4, @4), (@1, @0, 1, 1, 1, 1, 1, 2, @3, 1, 'PLN', @4, @4, @4, @4, @4)",
                7L, 8L, "FVS 1/2024", "KFVS 1/2024", new DateTime(2024, 3, 5));

            // The expected IDs follow kind × 10^15 + FVN_ID. The correction 8 of kind 203 is
            // 203000000000000008, and the invoice 7 of kind 201 is 201000000000000007.
            object korygowana = m_serwer.Sql("select correctedDocId from VBAL_DocumentHeading where docID = @0", 203000000000000008L).Rows[0][0];
            Assert.Equal(201000000000000007L, Convert.ToInt64(korygowana));
        }

        // A receipt paid 50 cash on one line's first payment form and 50 cash on another line's
        // second payment form gives 100 cash in VBAL_ReceiptPayments.
        [Fact]
        public void GotowkaZObuFormPlatnosciRachunkuSumujeSieWVBAL_ReceiptPayments()
        {
            m_serwer.SqlCentrali(@"insert into LGR_LokaleGrupy (LGR_ID, LGR_Skrot, LGR_Nazwa) values (2, 'G2', 'Grupa 2')
                insert into LOK_Lokale (LOK_ID, LOK_Nr, LOK_Skrot, LOK_Nazwa, LOK_LGRID) values (2, 2, 'LOK2', 'Kawiarnia', 2)
                insert into WAL_Waluty (WAL_ID, WAL_Skrot, WAL_Nazwa) values (2, 'EUR', 'Euro')
                insert into CEN_Cenniki (CEN_ID, CEN_Nr, CEN_Skrot, CEN_Nazwa, CEN_WALID) values (2, 2, 'CEN2', 'Cennik 2', 2)
                insert into SSG_StanowiskaSprzedazyGrupy (SSG_ID, SSG_Nr, SSG_Skrot, SSG_Nazwa, SSG_LOKID) values (2, 2, 'BAR', 'Bar', 2)
                insert into SST_StanowiskaSprzedazyTypy (SST_ID, SST_Nazwa) values (2, 'Kasa')
                insert into SSP_StanowiskaSprzedazy (SSP_ID, SSP_Nr, SSP_Skrot, SSP_Nazwa, SSP_SSGID, SSP_CENID, SSP_SSTID) values (2, 2, 'K2', 'Kasa 2', 2, 2, 2)
                insert into JEZ_Jezyki (JEZ_ID, JEZ_Skrot, JEZ_Nazwa) values (2, 'EN', 'Angielski')
                insert into OPG_OperatorzyGrupy (OPG_ID, OPG_Nr, OPG_Skrot, OPG_Nazwa) values (2, 2, 'KEL', 'Kelnerzy')
                insert into OPR_Operatorzy (OPR_ID, OPR_OPGID, OPR_JEZID, OPR_Skrot, OPR_Imie, OPR_Nazwisko, OPR_Login, OPR_Haslo) values (2, 2, 2, 'JN', 'Jan', 'Nowak', 'jan', 'x')
                insert into JEM_JednostkiMiary (JEM_ID, JEM_Nazwa) values (1, 'szt')
                insert into ARR_ArtykulyRodzaje (ARR_ID, ARR_Skrot, ARR_Nazwa) values (1, 'T', 'Towar')
                insert into ATC_ArtykulyTypCeny (ATC_ID, ATC_Skrot, ATC_Nazwa) values (1, 'B', 'Brutto')
                insert into KRM_KierunkiRozchodowMagazynowych (KRM_ID, KRM_Skrot, KRM_Nazwa) values (1, 'S', 'Sprzedaż')
                insert into ART_Artykuly (ART_ID, ART_Nr, ART_Skrot, ART_Nazwa, ART_JEMIDZawartosci, ART_JEMIDSprzedazy) values (1, 1, 'KAWA', 'Kawa', 1, 1)
                insert into DOT_DokumentyTypy (DOT_ID, DOT_Skrot, DOT_Nazwa) values (1, 'SP', 'Sprzedaż detaliczna')
                insert into DOR_DokumentyRodzaje (DOR_ID, DOR_Skrot, DOR_Nazwa, DOR_DOTID, DOR_MaskaNumeracji) values (11, 'RO', 'Raport sprzedaży', 1, '#')
                insert into DLT_DokumentySprzedazyLinijkiTypyPozycji (DLT_ID, DLT_Skrot, DLT_TypPozycji) values (1, 'T', 'Towar')
                insert into DLS_DokumentySprzedazyLinijkiStanyZamowienia (DLS_ID, DLS_Skrot, DLS_StanZamowienia) values (1, 'Z', 'Zamówione')
                insert into FPT_FormyPlatnosciTypy (FPT_ID, FPT_Skrot, FPT_Nazwa) values (1, 'G', 'Gotówka')
                insert into FPL_FormyPlatnosci (FPL_ID, FPL_Nr, FPL_Skrot, FPL_Nazwa, FPL_FPTID, FPL_TerminPlatnosciDni, FPL_WALID)
                    values (1, 1, 'GOT', 'Gotówka', 1, 0, 2), (2, 2, 'KARTA', 'Karta', 1, 0, 2)
                insert into DSN_DokumentySprzedazyNaglowki (DSN_ID, DSN_SSPID, DSN_OPRID, DSN_DORID, DSN_NrDokumentu, DSN_PelnyNrDokumentu) values (1, 2, 2, 11, 1, 'RO/1')
                insert into DSR_DokumentySprzedazyRachunki (DSR_ID, DSR_NrRachunku, DSR_DSNID, DSR_SSPID, DSR_OPRID, DSR_DataOtwarcia, DSR_Telefon) values (1, 1, 1, 2, 2, getdate(), '')
                insert into DSL_DokumentySprzedazyLinijki (DSL_ID, DSL_DSNID, DSL_DSRID, DSL_SSPID, DSL_ARTID, DSL_OPRID, DSL_NrPozycji, DSL_DLTID, DSL_DLSID, DSL_CenaSprzedazyNetto,
                        DSL_CenaSprzedazyBrutto, DSL_CenaNominalnaBrutto, DSL_Ilosc, DSL_JEMIDSprzedazy, DSL_VATProcent, DSL_VATSymbol, DSL_FPLID1, DSL_KwotaFP1, DSL_FPLID2, DSL_KwotaFP2)
                    values (1, 1, 1, 2, 1, 2, 1, 1, 1, 40.65, 50, 50, 1, 1, 23, 'A', 1, 50, null, null),
                        (2, 1, 1, 2, 1, 2, 2, 1, 1, 56.91, 70, 70, 1, 1, 23, 'A', 2, 20, 1, 50)");

            // Summing PaymentCode 1 for receipt 1 must give 50 + 50 = 100. The 20 paid with form 2
            // stays out, so a sum by payment type, which would reach 120, fails this test.
            object gotowka = m_serwer.Sql("select sum(value) from VBAL_ReceiptPayments where receiptId = @0 and PaymentCode = @1", 1L, 1).Rows[0][0];
            Assert.Equal(100m, Convert.ToDecimal(gotowka));
        }

        // A column with a second extended property beside its MS_Description is read once, with
        // that description.
        [Fact]
        public void KolumnaZDrugaWlasciwosciaRozszerzonaCzytanaRaz()
        {
            // Adds MS_Description and a second property, Uwagi, to the same column. The
            // description value holds two parts separated by ';'.
            m_serwer.Sql(@"create table XYZ_Opisy (XYZ_ID int not null, XYZ_Nazwa nvarchar(50) null)
                exec sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Nazwa;Nazwa pozycji', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'XYZ_Opisy', @level2type=N'COLUMN', @level2name=N'XYZ_Nazwa'
                exec sys.sp_addextendedproperty @name=N'Uwagi', @value=N'Inna', @level0type=N'SCHEMA', @level0name=N'dbo', @level1type=N'TABLE', @level1name=N'XYZ_Opisy', @level2type=N'COLUMN', @level2name=N'XYZ_Nazwa'");
            using (var polaczenie = new SqlConnection(m_serwer.Polaczenie()))
            {
                polaczenie.Open();
                // Two columns means the second property did not make the reader list XYZ_Nazwa
                // twice. The description read is the part after the ';', "Nazwa pozycji".
                DBTable tabela = new DBReader().ReadTable("XYZ_Opisy", polaczenie, false);
                Assert.Equal(2, tabela.GetColumnsList().Count);
                Assert.Equal("Nazwa pozycji", tabela.GetColumnsList()["XYZ_Nazwa"]._description);
            }
        }

        // A procedure with a quoted identifier, read back from the database as FrmGetTable's Read
        // does, gives a C# script that compiles and gives the same text back.
        [Fact]
        public void SkryptCSProceduryZCudzyslowemKompilujeSieIOddajeJejTekst()
        {
            // The double-quoted identifier is the case under test, because the generated C# script
            // has to carry those quotes inside a string literal.
            string tekst = "CREATE PROCEDURE spCudzyslow AS SELECT 1 AS \"Kolumna\"";
            m_serwer.Sql(tekst);
            DBStoredObject obiekt;
            using (var polaczenie = new SqlConnection(m_serwer.Polaczenie()))
            {
                polaczenie.Open();
                // object_id gives the numeric ID that ReadObject takes along with the name.
                obiekt = new DBReader().ReadObject(Convert.ToInt64(m_serwer.Sql("select object_id('spCudzyslow')").Rows[0][0]), "spCudzyslow", polaczenie);
            }
            // The DBStoredObject assembly is referenced so the generated script's use of the model
            // types compiles.
            var parametry = new CompilerParameters(new[] { "System.dll", "System.Core.dll", "System.Data.dll", typeof(DBStoredObject).Assembly.Location });
            CompilerResults wynik = new CSharpCodeProvider().CompileAssemblyFromSource(parametry, obiekt.GetCSScript());
            Assert.Empty(wynik.Errors);
            // The script defines S4HdbProcedures.spCudzyslow with a static CreateStoredObject.
            // Invoking it must rebuild an object whose _Text equals the original procedure text
            // exactly.
            Assert.Equal(tekst, ((DBStoredObject)wynik.CompiledAssembly.GetType("S4HdbProcedures.spCudzyslow").GetMethod("CreateStoredObject").Invoke(null, null))._Text);
        }

        // Engine side: no SQL server answers on the port (a loopback socket that closes
        // at once; a port where nothing listens gives the same failure after the code's fixed
        // 30 s Connect Timeout), so create and update log the failure and return false.
        [Fact]
        public void CreateIUpdateDatabaseBezSerweraZapisujaBladIZwracajaFalse()
        {
            // Port 0 makes the system pick a free port, read back on the next line.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            // Each accepted connection is closed at once, so the client fails quickly instead of
            // waiting out its timeout. l.Stop in the finally makes AcceptTcpClient throw
            // SocketException, which ends the loop.
            Thread nasluch = new Thread(() => { try { while (true) l.AcceptTcpClient().Close(); } catch (SocketException) { } });
            nasluch.IsBackground = true;
            nasluch.Start();

            List<string> log = new List<string>();
            // The lock is there because UpdateDatabase runs on another thread and may log while
            // the test reads the list.
            Log.OnInfo zbierz = (s, e) => { lock (log) log.Add(Convert.ToString(s)); };
            Log.Get().eventOnInfo += zbierz;
            try
            {
                // "host,port" is the SQL Server data source form for a fixed TCP port.
                string serwer = "127.0.0.1," + port;
                Assert.False(DBCreator.CreateDatabase(serwer, "u", "p", "TestDb", "sa", "x", Path.GetTempPath()));
                lock (log)
                    Assert.Contains(log, s => s.Contains("Database creation failed"));

                // UpdateDatabase ends its failure with a modal "Update failed" message box; it is
                // closed here once the failure is logged.
                bool? wynik = null;
                // UpdateDatabase runs off the test thread because it blocks on its modal message
                // box until that box is closed.
                Thread aktualizacja = new Thread(() => wynik = DBCreator.UpdateDatabase(serwer, "sa", "x", "TestDb"));
                aktualizacja.IsBackground = true;
                aktualizacja.Start();
                // The loop polls every 100 ms. Each round asks every open form to close on its own
                // UI thread through BeginInvoke, which lets UpdateDatabase return. If it never
                // assigns wynik, the null fails Assert.False.
                while (!aktualizacja.Join(100))
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.IsHandleCreated) f.BeginInvoke((Action)f.Close);
                }
                Assert.False(wynik);
                lock (log)
                    Assert.Contains(log, s => s.Contains("Database update failed"));
            }
            finally
            {
                // Unsubscribing in finally stops this collector from receiving later tests' log
                // entries. l.Stop also ends the accept thread.
                Log.Get().eventOnInfo -= zbierz;
                l.Stop();
            }
        }

        /// <summary>
        /// Maps each enum value to the column type text used in CREATE TABLE. DECIMAL_9_0_ gives
        /// decimal(9) with no scale, and VARBINARY gives varbinary(max).
        /// </summary>
        [Theory]
        [InlineData(DBTypes.INT, "int")]
        [InlineData(DBTypes.DECIMAL_19_6_, "decimal(19,6)")]
        [InlineData(DBTypes.DECIMAL_9_0_, "decimal(9)")]
        [InlineData(DBTypes.NVARCHAR_MAX_, "nvarchar(max)")]
        [InlineData(DBTypes.VARBINARY, "varbinary(max)")]
        public void TypKolumnySQL(DBTypes typ, string oczekiwany)
        {
            Assert.Equal(oczekiwany, DBTypeHelper.GetSQLColumnType(typ));
        }

        /// <summary>
        /// The name is matched regardless of case ("decimal" and "BIGINT"). Precision and scale
        /// choose among decimal variants, and they are 0 for bigint.
        /// </summary>
        [Theory]
        [InlineData("decimal", 19, 6, DBTypes.DECIMAL_19_6_)]
        [InlineData("BIGINT", 0, 0, DBTypes.BIGINT)]
        public void TypZOpisuBazy(string nazwa, int precyzja, int skala, DBTypes oczekiwany)
        {
            Assert.Equal(oczekiwany, DBTypeHelper.GetDBTypeByNameAndParameters("X_Kol", nazwa, precyzja, skala, true));
        }

        /// <summary>
        /// The lookup runs both ways. Lower-case "r" maps to READ_ONLY, and the reverse gives "R",
        /// so the symbol returned is upper case.
        /// </summary>
        [Theory]
        [InlineData("H", DBColumnPrefixes.HIDE)]
        [InlineData("r", DBColumnPrefixes.READ_ONLY)]
        [InlineData("-", DBColumnPrefixes.NEGATIVE_VALUE)]
        [InlineData("P", DBColumnPrefixes.PASSWORD)]
        [InlineData("T", DBColumnPrefixes.TIME)]
        public void PrzedrostekKolumnyISymbol(string symbol, DBColumnPrefixes przedrostek)
        {
            Assert.Equal(przedrostek, DBColumnPrefixesHelper.GetDBColumnPrefixesBySymbol(symbol));
            Assert.Equal(symbol.ToUpper(), DBColumnPrefixesHelper.GetDBSymbolByColumnPrefix(przedrostek));
        }

        /// <summary>
        /// An unknown symbol throws exactly System.Exception, since Assert.Throws does not accept
        /// derived types.
        /// </summary>
        [Fact]
        public void NieznanySymbolPrzedrostkaRzucaWyjatek()
        {
            Assert.Throws<Exception>(() => DBColumnPrefixesHelper.GetDBColumnPrefixesBySymbol("Q"));
        }

        /// <summary>
        /// Builds a table entirely in memory: a key, two indexes, a check and a foreign key. It
        /// then checks the SQL that each produces.
        /// </summary>
        [Fact]
        public void AddFieldKluczIIncludedOrazSkryptyIndeksuFKICheck()
        {
            DBTable t = new DBTable();
            t._Name = "XYZ_Test";
            DBColumn c = new DBColumn();
            c._name = "XYZ_ID";
            c._type = DBTypes.INT;
            t.AddColumn(c);

            DBIndex pk = new DBIndex();
            pk._name = "PK_XYZ_Test";
            pk._is_primary_key = true;
            pk._is_clustered = true;
            pk.AddField(1, "XYZ_ID");
            t.AddIndex(pk);

            DBIndex ix = new DBIndex();
            ix._name = "IX_XYZ_Data";
            ix.AddField(DBIndexColumnType.ASC, "XYZ_Data", false, false);
            ix.AddField(DBIndexColumnType.ASC, "XYZ_Nr", false, false);
            // An INCLUDED field goes into the index fields after the key columns, in order of
            // adding, with _is_included_column set. Only that field is flagged.
            ix.AddField(DBIndexColumnType.INCLUDED, "XYZ_ID", false, false);
            t.AddIndex(ix);
            Assert.Equal(new[] { "XYZ_Data", "XYZ_Nr", "XYZ_ID" }, ix.GetIndexFields().Values.Select(f => f._column));
            Assert.Equal(new[] { false, false, true }, ix.GetIndexFields().Values.Select(f => f._is_included_column));

            DBIndex ix2 = new DBIndex();
            ix2._name = "IX_XYZ_Nr";
            // The one-argument AddField numbers fields from 1 in the order added.
            ix2.AddField("XYZ_Nr");
            ix2.AddField("XYZ_Data");
            Assert.Equal(new[] { 1, 2 }, ix2.GetIndexFields().Keys);

            DBCheckConstraint ck = new DBCheckConstraint();
            ck._name = "CK_XYZ_Nr";
            ck._text = "([XYZ_Nr]>(0))";
            t.AddCheckConstraint(ck);

            DBForeignKey fk = new DBForeignKey();
            fk._name = "FK_XYZ_ABC";
            fk._parent_column = "XYZ_ABCID";
            fk._referenced_object = "ABC_Test";
            fk._referenced_column = "ABC_ID";
            fk._delete_referential_action = DBFKActions.CASCADE;
            t.AddForeignKey(fk);

            // The objects are keyed as "table.object", e.g. "XYZ_Test.PK_XYZ_Test".
            Dictionary<string, string> obiekty = t.GetSQLCreateObjects();
            Assert.Contains("ADD CONSTRAINT [PK_XYZ_Test] PRIMARY KEY CLUSTERED", obiekty["XYZ_Test.PK_XYZ_Test"]);
            string sqlIx = obiekty["XYZ_Test.IX_XYZ_Data"];
            Assert.Contains("XYZ_Data ASC", sqlIx);
            Assert.Contains("XYZ_Nr ASC", sqlIx);
            // \s* lets the INCLUDE list carry whitespace before the column name.
            Assert.Matches(@"INCLUDE \(\s*XYZ_ID\)", sqlIx);
            Assert.Contains("CHECK ([XYZ_Nr]>(0))", obiekty["XYZ_Test.CK_XYZ_Nr"]);

            // Single fails unless exactly one foreign-key script is produced. The ON DELETE clause
            // comes from _delete_referential_action.
            string sqlFk = t.GetSQLCreateFKs().Values.Single();
            Assert.Contains("FOREIGN KEY (XYZ_ABCID)", sqlFk);
            Assert.Contains("REFERENCES [dbo].[ABC_Test] (ABC_ID)", sqlFk);
            Assert.Contains("ON DELETE CASCADE", sqlFk);
        }
    }
}
