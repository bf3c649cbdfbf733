using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ExportDoFK;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The accounting export screens of 008 on the SQL Server stand-in (database made by S4HdbStart): FrmExportFK,
    /// FrmJednolityPlikKontrolny and FrmListaPlikowJPK with two sales invoices the test inserts, FVS 1/2024 of 5 March
    /// 2024 (2 x 50.00 net at 23% and 50.00 net at 8%: net 150.00, VAT 27.00, gross 177.00) and FVS 2/2024 of 10 April
    /// 2024, and the posting scheme of the invoice kind (gross to 200-01 debit, net to 730 and VAT to 222 credit).
    /// </summary>
    public class ExportDoFKBazaTests : IClassFixture<SerwerSqlTestowy>, IDisposable
    {
        private readonly SerwerSqlTestowy m_serwer;
        private readonly string m_Katalog = Path.Combine(Path.GetTempPath(), "fkdb-" + Guid.NewGuid().ToString("N"));
        private readonly IDisposable m_polaczenieProgramu;
        private readonly int m_iTSFID = Parametry.TSFID;
        private readonly string m_strParametrFK = Parametry.DodatkowyParametrFK;

        public ExportDoFKBazaTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
            Directory.CreateDirectory(m_Katalog);
            m_polaczenieProgramu = m_serwer.UstawPolaczenieProgramu();
            KasyECRBazaTests.OdswiezDanePobrane();

            if (m_serwer.Sql("select count(*) from FVN_FakturyVATNaglowki").Rows[0][0].Equals(0))
                m_serwer.SqlCentrali(@"set xact_abort on
                    begin tran
                    insert into LGR_LokaleGrupy (LGR_ID, LGR_Nazwa) values (1, 'Grupa')
                    insert into LOK_Lokale (LOK_ID, LOK_Nr, LOK_Skrot, LOK_Nazwa, LOK_LGRID) values (1, 1, 'LOK1', 'Restauracja', 1)
                    insert into WAL_Waluty (WAL_ID, WAL_Skrot, WAL_Nazwa) values (1, 'PLN', 'Złoty')
                    insert into JEZ_Jezyki (JEZ_ID, JEZ_Skrot, JEZ_Nazwa) values (1, 'PL', 'Polski')
                    insert into CEN_Cenniki (CEN_ID, CEN_Nr, CEN_Skrot, CEN_Nazwa) values (1, 1, 'CEN1', 'Cennik')
                    insert into SSG_StanowiskaSprzedazyGrupy (SSG_ID, SSG_Nr, SSG_Skrot, SSG_Nazwa, SSG_LOKID) values (1, 1, 'SALA', 'Sala', 1)
                    insert into SST_StanowiskaSprzedazyTypy (SST_ID, SST_Nazwa) values (1, 'POS')
                    insert into SSP_StanowiskaSprzedazy (SSP_ID, SSP_Nr, SSP_Skrot, SSP_Nazwa, SSP_SSGID, SSP_CENID) values (1, 1, 'K1', 'Kasa 1', 1, 1)
                    insert into KOT_KontrahenciTypy (KOT_ID, KOT_Skrot, KOT_Nazwa) values (1, 'F', 'Firma')
                    insert into KOG_KontrahenciGrupy (KOG_ID, KOG_Skrot, KOG_Nazwa) values (1, 'KOG', 'Firmy')
                    insert into KON_Kontrahenci (KON_ID, KON_Skrot, KON_KOTID, KON_KOGID, KON_Nazwa1, KON_NIP, KON_Adres1, KON_Miasto, KON_KodPocztowy)
                        values (1, 'ABC', 1, 1, 'Hotel Pod Lipą', '526-000-00-00', 'Lipowa 1', 'Kraków', '30-001')
                    insert into KDD_KontrahenciDoDokumentow (KDD_ID, KDD_KONID, KDD_Nazwa1) values (1, 1, 'Hotel Pod Lipą')
                    insert into OPG_OperatorzyGrupy (OPG_ID, OPG_Nr, OPG_Skrot, OPG_Nazwa) values (1, 1, 'ADM', 'Administratorzy')
                    insert into OPR_Operatorzy (OPR_ID, OPR_OPGID, OPR_Skrot, OPR_Imie, OPR_Nazwisko, OPR_Login, OPR_Haslo) values (1, 1, 'AK', 'Anna', 'Kowalska', 'anna', 'x')
                    insert into FVT_FakturyVATRejestryTypy (FVT_ID, FVT_Skrot, FVT_Nazwa) values (1, 'S', 'Sprzedaż')
                    insert into FVR_FakturyVATRejestry (FVR_ID, FVR_Skrot, FVR_Nazwa, FVR_FVTID, FVR_MaskaNumeracji) values (1, 'FVS', 'Sprzedaż', 1, 'FVS #/RRRR')
                    insert into DOT_DokumentyTypy (DOT_ID, DOT_Skrot, DOT_Nazwa) values (2, 'S', 'Sprzedaż')
                    insert into DOR_DokumentyRodzaje (DOR_ID, DOR_Skrot, DOR_Nazwa, DOR_DOTID, DOR_MaskaNumeracji) values (201, 'FVS', 'Faktura VAT sprzedaży', 2, '#')
                    insert into VAT_VAT (VAT_ID, VAT_Okres, VAT_Nr, VAT_Symbol, VAT_Procent, VAT_DataOd) values (1, 1, 1, 'A', 23, '2011-01-01'), (2, 1, 2, 'B', 8, '2011-01-01')
                    insert into TWK_TypyWartosciKsiegowych (TWK_ID, TWK_Nazwa) values (1, 'Brutto'), (2, 'Netto'), (3, 'VAT')
                    insert into SCK_SchematyDekretacjiKontaKsiegowe (SCK_ID, SCK_DORID, SCK_TWKID, SCK_KontoKsiegowe, SCK_CzyStronaWinien, SCK_CzyStronaMa)
                        values (1, 201, 1, '200-01', 1, 0), (2, 201, 2, '730', 0, 1), (3, 201, 3, '222', 0, 1)
                    insert into FVN_FakturyVATNaglowki (FVN_ID, FVN_FVRID, FVN_KONID, FVN_KDDID, FVN_OPRID, FVN_SSPID, FVN_NrDokumentu, FVN_PelnyNrDokumentu, FVN_KursWaluty, FVN_Waluta,
                        FVN_DataUtworzenia, FVN_DataModyfikacji, FVN_DataDokumentu, FVN_DataSprzedazy, FVN_TerminPlatnosci)
                        values (7, 1, 1, 1, 1, 1, 1, 'FVS 1/2024', 1, 'PLN', '2024-03-05', '2024-03-05', '2024-03-05', '2024-03-05', '2024-03-19'),
                               (8, 1, 1, 1, 1, 1, 2, 'FVS 2/2024', 1, 'PLN', '2024-04-10', '2024-04-10', '2024-04-10', '2024-04-10', '2024-04-24')
                    insert into FVL_FakturyVATLinijki (FVL_ID, FVL_FVNID, FVL_NrPozycji, FVL_VATSymbol, FVL_VATProcent, FVL_Ilosc, FVL_JMM, FVL_CenaNettoJMM, FVL_CenaBruttoJMM, FVL_NazwaArtykulu)
                        values (1, 7, 1, 'A', 23, 2, 'szt', 50.00, 61.50, 'Obiad'), (2, 7, 2, 'B', 8, 1, 'szt', 50.00, 54.00, 'Nocleg'), (3, 8, 1, 'A', 23, 1, 'szt', 80.00, 98.40, 'Kolacja')
                    commit tran");
            m_serwer.Sql("delete from JPK_JednolitePlikiKontrolne");
        }

        public void Dispose()
        {
            m_polaczenieProgramu.Dispose();
            Parametry.TSFID = m_iTSFID;
            Parametry.DodatkowyParametrFK = m_strParametrFK;
            KasyECRBazaTests.OdswiezDanePobrane();
            Directory.Delete(m_Katalog, true);
            // the screens join folder and name with '\\': without MONO_IOMAP the file lands beside the folder
            foreach (string plik in Directory.GetFiles(Path.GetDirectoryName(m_Katalog), Path.GetFileName(m_Katalog) + "*"))
                File.Delete(plik);
        }

        #region Okna
        private static object Pole(object p_Obiekt, string p_strPole)
        {
            return p_Obiekt.GetType().GetField(p_strPole, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_Obiekt);
        }

        private static void Wywolaj(object p_Obiekt, string p_strMetoda)
        {
            p_Obiekt.GetType().GetMethod(p_strMetoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p_Obiekt, new object[] { null, EventArgs.Empty });
        }

        /// <summary>The text a window carries: its title, its controls' texts and its text fields (a message box's message).</summary>
        private static string TekstOkna(Form p_frm)
        {
            List<string> teksty = new List<string> { p_frm.Text };
            teksty.AddRange(p_frm.Controls.Cast<Control>().Select(c => c.Text));
            for (Type t = p_frm.GetType(); t != null && t != typeof(Form); t = t.BaseType)
                teksty.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(p => p.FieldType == typeof(string)).Select(p => (string)p.GetValue(p_frm)));
            return string.Join(" | ", teksty.Where(s => !string.IsNullOrEmpty(s)));
        }

        /// <summary>
        /// Runs p_akcja (which may show modal windows) while every window other than the screens open before it is answered:
        /// the JPK preview with Zapisz, a question with Yes, anything else closed. Returns the texts of the windows answered.
        /// </summary>
        private static List<string> ZOknami(Action p_akcja)
        {
            HashSet<Form> ekrany = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            List<string> okna = new List<string>();
            using (System.Windows.Forms.Timer zegar = new System.Windows.Forms.Timer { Interval = 200 })
            {
                zegar.Tick += delegate
                {
                    foreach (Form frm in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !ekrany.Contains(f)).ToList())
                    {
                        ekrany.Add(frm);
                        okna.Add(TekstOkna(frm));
                        DialogResult odpowiedz = frm is FrmPodgladJPK ? DialogResult.OK : frm.Controls.Cast<Control>().Any(c => c.Text == "Yes") ? DialogResult.Yes : DialogResult.Cancel;
                        // a message box of the export's worker thread is answered on its own thread
                        frm.BeginInvoke(new Action(() => frm.DialogResult = odpowiedz));
                    }
                };
                zegar.Start();
                p_akcja();
                zegar.Stop();
            }
            return okna;
        }
        #endregion

        #region Eksport
        /// <summary>FrmExportFK of the program with p_iTSFID: the export module its factory chose.</summary>
        private static FrmExportFK EkranEksportu(int p_iTSFID, string p_strParametr = "")
        {
            Parametry.TSFID = p_iTSFID;
            Parametry.DodatkowyParametrFK = p_strParametr;
            return new FrmExportFK();
        }

        /// <summary>
        /// The export of March 2024 from FrmExportFK into p_strPlik: the button starts the screen's worker, whose message
        /// ("Transmisja OK") is answered; returns the windows shown.
        /// </summary>
        private static List<string> Eksport(int p_iTSFID, string p_strPlik)
        {
            using (FrmExportFK frm = EkranEksportu(p_iTSFID))
            {
                frm.Show();
                DanePobrane.WyborDat daty = (DanePobrane.WyborDat)Pole(frm, "wyborDat1");
                daty._DataOd = new DateTime(2024, 3, 1);
                daty._DataDo = new DateTime(2024, 3, 31);
                ((Control)Pole(frm, "tbLokalizacja")).Text = p_strPlik;
                BackgroundWorker praca = (BackgroundWorker)Pole(frm, "_worker");
                // The worker's completion comes back through the window, on this thread (as in the program's own loop):
                // Mono's WindowsFormsSynchronizationContext posts to the thread that first made one, maybe another test's.
                SynchronizationContext kontekst = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(new BramkiBazaTests.KontekstOkna(frm));
                try
                {
                    List<string> okna = ZOknami(() =>
                    {
                        Wywolaj(frm, "btnPobierzDane_Click_1");
                        DateTime koniec = DateTime.Now.AddSeconds(120);
                        while (praca.IsBusy && DateTime.Now < koniec)
                        {
                            Application.DoEvents();
                            Thread.Sleep(50);
                        }
                    });
                    frm.Close();
                    return okna;
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(kontekst);
                }
            }
        }

        /// <summary>
        /// Export to three accounting formats of different kinds for March 2024: the ';' file for Xcel (TSFID 1), the
        /// Symfonia 3 text file (TSFID 3, written as file 1 of the name) and the XML of the postings (TSFID 5). Each holds
        /// the March invoice's postings (gross 177.00 debit 200-01, net 100.00 and 50.00 to 730, VAT 23.00 and 4.00 to
        /// 222), not the April one.
        /// </summary>
        [Fact]
        public void EksportTrzechFormatowZaZakresDat()
        {
            string[] dekretacja = { "200-01 177.00", "730 A 100.00", "730 B 50.00", "222 A 23.00", "222 B 4.00" };

            Assert.Contains("Transmisja OK", string.Join("\n", Eksport(1, Path.Combine(m_Katalog, "xcel.csv"))));
            string[] linie = File.ReadAllLines(Path.Combine(m_Katalog, "xcel.csv"));
            string[] naglowek = linie[0].Split(';');
            Func<string[], string, string> kolumna = (w, n) => w[Array.IndexOf(naglowek, n)].Trim();
            string[][] wiersze = linie.Skip(1).Select(l => l.Split(';')).ToArray();
            Assert.All(wiersze, w => Assert.Equal("FVS 1/2024", kolumna(w, "PelnyNrDokumentu")));
            Assert.Equal(dekretacja, wiersze.Select(w => (kolumna(w, "Konto") + " " + kolumna(w, "VATSymbol") + " " + kolumna(w, "Kwota")).Replace("  ", " ")));

            Eksport(3, Path.Combine(m_Katalog, "symfonia.txt"));
            string symfonia = File.ReadAllText(Path.Combine(m_Katalog, "symfonia1.txt"));
            Assert.Contains("kod =FVS 1/2024", symfonia);
            Assert.DoesNotContain("FVS 2/2024", symfonia);
            Assert.Equal(new[] { "WN 177 200-01", "MA 100 730", "MA 50 730", "MA 23 222", "MA 4 222" },
                System.Text.RegularExpressions.Regex.Matches(symfonia, @"Zapis\{\s*strona =(\w+)\s*kwota =([\d.]+)\s*konto =([\w-]+)").Cast<System.Text.RegularExpressions.Match>()
                    .Select(m => m.Groups[1].Value + " " + m.Groups[2].Value + " " + m.Groups[3].Value));
            Assert.Contains("ABC =B", symfonia);

            Eksport(5, Path.Combine(m_Katalog, "fk.xml"));
            DataSet xml = new DataSet();
            xml.ReadXml(Path.Combine(m_Katalog, "fk.xml"));
            Assert.Equal(dekretacja, xml.Tables["spFKPrzygotujDane"].Rows.Cast<DataRow>()
                .Select(r => (Convert.ToString(r["Konto"]).Trim() + " " + Convert.ToString(r["VATSymbol"]).Trim() + " " + Convert.ToString(r["Kwota"], System.Globalization.CultureInfo.InvariantCulture)).Replace("  ", " ")));
            Assert.All(xml.Tables["spFKPrzygotujDane"].Rows.Cast<DataRow>(), r => Assert.Equal("FVS 1/2024", r["PelnyNrDokumentu"]));
        }

        /// <summary>The ATC file (TSFID 8): a line a document, its last fields the net E amount and the quoted description.</summary>
        [Fact]
        public void EksportATCOddzielaOpisOdKwoty()
        {
            Assert.Contains("Transmisja OK", string.Join("\n", Eksport(8, Path.Combine(m_Katalog, "atc.csv"))));
            string linia = File.ReadAllLines(Path.Combine(m_Katalog, "atc.csv")).Single();
            Assert.Matches(",-?[0-9.]+,\"[^\"]*\",$", linia);
        }

        /// <summary>
        /// With ZamknijOkresPoWysylceDoFK on, an export whose file cannot be written (its folder is missing) reports the
        /// error and closes no period: the March invoice stays unsent.
        /// </summary>
        [Fact]
        public void NieudanyEksportNieZamykaOkresu()
        {
            Semafory.DodajSemaforZBazy("ZamknijOkresPoWysylceDoFK", "1");
            try
            {
                List<string> okna = Eksport(1, Path.Combine(m_Katalog, "brak", "xcel.csv"));
                Assert.DoesNotContain("Transmisja OK", string.Join("\n", okna));
                Assert.Equal(false, m_serwer.Sql("select FVN_CzyWyslane from FVN_FakturyVATNaglowki where FVN_ID = 7").Rows[0][0]);
            }
            finally
            {
                Semafory.WyczyscOdczytane();
                m_serwer.SqlCentrali("update FVN_FakturyVATNaglowki set FVN_CzyWyslane = 0");
            }
        }

        /// <summary>The export module FrmExportFK takes for the accounting system set in the parameters (TSFID, and for 40 the extra parameter).</summary>
        [Theory]
        [InlineData(16, "", typeof(ExportFKInsert))]
        [InlineData(17, "", typeof(ExportFKXMLBezSchematu))]
        [InlineData(28, "", typeof(ExportFKCDNXL))]
        [InlineData(33, "", typeof(ExportFKSAPValrivex))]
        [InlineData(40, "skp", typeof(ExportFKSKP))]
        [InlineData(40, "PROFINN", typeof(ExportFKProFinn))]
        [InlineData(40, "", typeof(ExportFKXcel))]
        [InlineData(45, "", typeof(ExportFKPriteno2012))]
        [InlineData(99, "", typeof(ExportFKXcel))]
        public void ModulEksportuWedlugSystemuFK(int p_iTSFID, string p_strParametr, Type p_Modul)
        {
            using (FrmExportFK frm = EkranEksportu(p_iTSFID, p_strParametr))
                Assert.Equal(p_Modul, Pole(frm, "ModulExportu").GetType());
        }
        #endregion

        #region JPK
        private static FrmJednolityPlikKontrolny EkranJPK(DateTime p_datOd, DateTime p_datDo, string p_strKatalog)
        {
            Parametry.FirmaNazwa1 = "Gościniec Sp. z o.o.";
            Parametry.FirmaAdres = "Polna Dolna 12/3a";
            Parametry.FirmaNIP = "123-456-32-18";
            Parametry.FirmaREGON = "123456785";
            Parametry.PAR_FirmaMailDoFirmy = "biuro@gosciniec.pl";
            FrmJednolityPlikKontrolny frm = new FrmJednolityPlikKontrolny();
            frm.Show();
            DanePobrane.WyborDat daty = (DanePobrane.WyborDat)Pole(frm, "ZakresDat");
            daty._DataOd = p_datOd;
            daty._DataDo = p_datDo;
            ((Control)Pole(frm, "tbKodUrzedu")).Text = "1206";
            ((Control)Pole(frm, "tbLokalizacja")).Text = p_strKatalog;
            return frm;
        }

        /// <summary>
        /// The JPK VAT file for March 2024 in the layout stored in the database (semaphore JPK.StaraWersja, rav_test.sem in
        /// the working folder): the preview is confirmed, the file holds the March invoice (net 100.00 + 23.00 VAT at 23%,
        /// 50.00 + 4.00 at 8%, due VAT 27.00 over one row); FrmListaPlikowJPK lists it for 2024 and deletes it.
        /// </summary>
        [Fact]
        public void JPKZaMiesiacZapisanyNaLiscieIUsuniety()
        {
            Semafory.DodajSemaforZBazy("JPK.StaraWersja", "1");
            File.WriteAllText("rav_test.sem", string.Empty);
            try
            {
                List<string> okna;
                using (FrmJednolityPlikKontrolny frm = EkranJPK(new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), m_Katalog))
                {
                    okna = ZOknami(() => Wywolaj(frm, "btnPobierzDane_Click"));
                    frm.Close();
                }
                Assert.Equal(2, okna.Count);
                Assert.StartsWith("Podgląd pliku JPK_V7M", okna[0]);
                Assert.Contains("Dane zostały zapisane w pliku", okna[1]);
                // folder and name joined with '\\': the file is in the folder, or beside it without MONO_IOMAP
                string plik = Directory.GetFiles(m_Katalog, "JPK_VAT*.XML").Concat(Directory.GetFiles(Path.GetDirectoryName(m_Katalog), Path.GetFileName(m_Katalog) + "?JPK_VAT*.XML")).Single();
                string nazwa = plik.Substring(plik.LastIndexOfAny(new[] { '/', '\\' }) + 1);
                System.Xml.Linq.XDocument jpk = System.Xml.Linq.XDocument.Parse(File.ReadAllText(plik));
                System.Xml.Linq.XNamespace ns = jpk.Root.Name.Namespace;
                Func<string, string> pole = n => jpk.Root.Descendants(ns + n).Single().Value;
                Assert.Equal("2024-03-01 2024-03-31 1234563218", pole("DataOd") + " " + pole("DataDo") + " " + pole("NIP"));
                Assert.Equal("FVS 1/2024 5260000000 100.00 23.00 50.00 4.00", string.Join(" ", new[] { "DowodSprzedazy", "NrKontrahenta", "K_19", "K_20", "K_17", "K_18" }.Select(pole)));
                Assert.Equal("1 27.00", pole("LiczbaWierszySprzedazy") + " " + pole("PodatekNalezny"));

                using (FrmListaPlikowJPK lista = new FrmListaPlikowJPK())
                {
                    lista.Show();
                    ((Kontrolki.CbComboBox)Pole(lista, "cbRok")).Wartosc = 2024;
                    DataTable pliki = ((DataSet)Pole(lista, "dsLista")).Tables["T"];
                    Assert.Equal(new[] { nazwa }, pliki.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["JPK_Nazwa"]).Trim()));
                    Assert.Contains("<DowodSprzedazy>FVS 1/2024</DowodSprzedazy>", System.Text.Encoding.UTF8.GetString((byte[])pliki.Rows[0]["JPK_Tresc"]));

                    List<string> pytania = ZOknami(() => Wywolaj(lista, "repositoryUsun_Click"));
                    Assert.Contains("Czy na pewno chcesz usunąć wybrany plik?", pytania.Single());
                    Assert.Empty(pliki.Rows);
                    lista.Close();
                }
                Assert.Equal(0, m_serwer.Sql("select count(*) from JPK_JednolitePlikiKontrolne").Rows[0][0]);
            }
            finally
            {
                File.Delete("rav_test.sem");
                Semafory.WyczyscOdczytane();
            }
        }

        /// <summary>The files of kind p_iRodzaj (2 JPK_FA, 3 JPK_MAG) the window writes for the period, previews confirmed; taken away after reading.</summary>
        private System.Xml.Linq.XElement[] PlikiJPK(int p_iRodzaj, DateTime p_datOd, DateTime p_datDo)
        {
            using (FrmJednolityPlikKontrolny frm = EkranJPK(p_datOd, p_datDo, m_Katalog))
            {
                ((Kontrolki.CbComboBox)Pole(frm, "cbRodzajPliku")).Wartosc = p_iRodzaj;
                ZOknami(() => Wywolaj(frm, "btnPobierzDane_Click"));
                frm.Close();
            }
            string[] pliki = Directory.GetFiles(m_Katalog, "JPK_*.XML").Concat(Directory.GetFiles(Path.GetDirectoryName(m_Katalog), Path.GetFileName(m_Katalog) + "?JPK_*.XML")).ToArray();
            System.Xml.Linq.XElement[] jpk = pliki.Select(p => System.Xml.Linq.XDocument.Parse(File.ReadAllText(p)).Root).ToArray();
            Array.ForEach(pliki, File.Delete);
            return jpk;
        }

        private static string Pola(System.Xml.Linq.XElement p_Element, params string[] p_Nazwy)
        {
            return string.Join(" ", p_Nazwy.SelectMany(n => p_Element.Descendants(p_Element.Name.Namespace + n)).Select(e => e.Value));
        }

        /// <summary>
        /// JPK_FA goes by date of issue: for March and April 2024 it holds both invoices with their amounts per rate (FVS 1/2024
        /// at 23% and 8%), FVS 3/2024 issued on 1 March for a sale of 29 February, and their four lines; FVS 4/2024, issued on
        /// 2 May for a sale of 30 April, is May's only invoice. The last two are inserted and deleted by the test.
        /// </summary>
        [Fact]
        public void JPKFakturZaOkres()
        {
            m_serwer.SqlCentrali(@"insert into FVN_FakturyVATNaglowki (FVN_ID, FVN_FVRID, FVN_KONID, FVN_KDDID, FVN_OPRID, FVN_SSPID, FVN_NrDokumentu, FVN_PelnyNrDokumentu, FVN_KursWaluty,
                    FVN_Waluta, FVN_DataUtworzenia, FVN_DataModyfikacji, FVN_DataDokumentu, FVN_DataSprzedazy, FVN_TerminPlatnosci)
                    values (9, 1, 1, 1, 1, 1, 3, 'FVS 3/2024', 1, 'PLN', '2024-03-01', '2024-03-01', '2024-03-01', '2024-02-29', '2024-03-15'),
                           (10, 1, 1, 1, 1, 1, 4, 'FVS 4/2024', 1, 'PLN', '2024-05-02', '2024-05-02', '2024-05-02', '2024-04-30', '2024-05-16')
                insert into FVL_FakturyVATLinijki (FVL_ID, FVL_FVNID, FVL_NrPozycji, FVL_VATSymbol, FVL_VATProcent, FVL_Ilosc, FVL_JMM, FVL_CenaNettoJMM, FVL_CenaBruttoJMM, FVL_NazwaArtykulu)
                    values (4, 9, 1, 'A', 23, 1, 'szt', 10.00, 12.30, 'Śniadanie'), (5, 10, 1, 'A', 23, 1, 'szt', 20.00, 24.60, 'Parking')");
            try
            {
                System.Xml.Linq.XElement jpk = PlikiJPK(2, new DateTime(2024, 3, 1), new DateTime(2024, 4, 30)).Single();
                Assert.Equal(new[] { "FVS 3/2024 10.00 2.30 0.00 0.00 12.30", "FVS 1/2024 100.00 23.00 50.00 4.00 177.00", "FVS 2/2024 80.00 18.40 0.00 0.00 98.40" },
                    jpk.Elements(jpk.Name.Namespace + "Faktura").Select(f => Pola(f, "P_2A", "P_13_1", "P_14_1", "P_13_2", "P_14_2", "P_15")));
                Assert.Equal("Obiad Nocleg Kolacja Śniadanie 100.00 50.00 80.00 10.00 23 8 23 23", Pola(jpk, "P_7", "P_11", "P_12"));
                Assert.Equal("3 287.70 4 240.00", Pola(jpk, "LiczbaFaktur", "WartoscFaktur", "LiczbaWierszyFaktur", "WartoscWierszyFaktur"));
                Assert.Equal("FVS 4/2024 1 24.60 1", Pola(PlikiJPK(2, new DateTime(2024, 5, 1), new DateTime(2024, 5, 31)).Single(), "P_2A", "LiczbaFaktur", "WartoscFaktur", "LiczbaWierszyFaktur"));
            }
            finally
            {
                m_serwer.SqlCentrali("delete from FVL_FakturyVATLinijki where FVL_FVNID in (9, 10) delete from FVN_FakturyVATNaglowki where FVN_ID in (9, 10)");
            }
        }

        /// <summary>
        /// JPK_MAG of the kitchen for March 2024: receipt PZ 1/2024 from the hotel (invoice FZ 77/2024, 10 kg flour at 2.50
        /// and 5 kg sugar at 4.00) and issue RW 1/2024 of 4 kg flour; April, with no document, gives a file with none.
        /// </summary>
        [Fact]
        public void JPKMagazynuZaMiesiac()
        {
            m_serwer.Sql(@"insert into MAG_Magazyny (MAG_ID, MAG_Nr, MAG_Skrot, MAG_Nazwa, MAG_LOKID, MAG_SSPID) values (1, 1, 'KUCH', 'Kuchnia', 1, 1)
                insert into DOT_DokumentyTypy (DOT_ID, DOT_Skrot, DOT_Nazwa) values (1, 'MAG', 'Magazynowe')
                insert into DOR_DokumentyRodzaje (DOR_ID, DOR_Skrot, DOR_Nazwa, DOR_DOTID, DOR_MaskaNumeracji) values (1, 'PZ', 'Przyjęcie zewnętrzne', 1, '#'), (5, 'RW', 'Rozchód wewnętrzny', 1, '#')
                insert into JEM_JednostkiMiary (JEM_ID, JEM_Nazwa) values (1, 'kg')
                insert into ARR_ArtykulyRodzaje (ARR_ID, ARR_Skrot, ARR_Nazwa) values (1, 'T', 'Towar')
                insert into ATC_ArtykulyTypCeny (ATC_ID, ATC_Skrot, ATC_Nazwa) values (1, 'B', 'Brutto')
                insert into KRM_KierunkiRozchodowMagazynowych (KRM_ID, KRM_Skrot, KRM_Nazwa) values (1, 'S', 'Sprzedaż')
                insert into ART_Artykuly (ART_ID, ART_Nr, ART_Skrot, ART_Nazwa, ART_JEMIDZawartosci, ART_JEMIDSprzedazy, ART_VATNr) values (1, 11, 'MAKA', 'Mąka', 1, 1, 2), (2, 12, 'CUKIER', 'Cukier', 1, 1, 2)
                insert into PTM_PartieTowarowMagazynowych (PTM_ID, PTM_ARTID, PTM_IloscJMZ, PTM_Zawartosc, PTM_JMZ, PTM_JMM, PTM_CenaNettoJMM, PTM_VATSymbol, PTM_VATProcent, PTM_DataWaznosci)
                    values (1, 1, 10, 1, 'kg', 'kg', 2.50, 'B', 8, '2025-01-01'), (2, 2, 5, 1, 'kg', 'kg', 4.00, 'B', 8, '2025-01-01')
                insert into DMN_DokumentyMagazynoweNaglowki (DMN_ID, DMN_MAGID, DMN_KONID, DMN_KDDID, DMN_OPRID, DMN_DORID, DMN_NrDokumentu, DMN_PelnyNrDokumentu, DMN_NumerDokumentuObcego,
                    DMN_DataDokumentuObcego, DMN_DataUtworzenia, DMN_DataDokumentu) values (1, 1, 1, 1, 1, 1, 1, 'PZ 1/2024', 'FZ 77/2024', '2024-03-04', '2024-03-04', '2024-03-04'),
                    (2, 1, null, null, 1, 5, 1, 'RW 1/2024', null, null, '2024-03-06', '2024-03-06')
                insert into DML_DokumentyMagazynoweLinijki (DML_ID, DML_DMNID, DML_PTMID, DML_IloscJMZ, DML_CzyZmieniloStan) values (1, 1, 1, 10, 1), (2, 1, 2, 5, 1), (3, 2, 1, -4, 1)");
            System.Xml.Linq.XElement jpk = PlikiJPK(3, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31)).Single();
            Assert.Equal("Kuchnia PZ 1/2024 45.00 Hotel Pod Lipą FZ 77/2024 2024-03-04", Pola(jpk, "Magazyn", "NumerPZ", "WartoscPZ", "Dostawca", "NumerFaPZ", "DataFaPZ"));
            Assert.Equal("Mąka Cukier 10.000 5.000 25.00 20.00 1 45.00", Pola(jpk, "NazwaTowaruPZ", "IloscPrzyjetaPZ", "WartoscPozycjiPZ", "LiczbaPZ", "SumaPZ"));
            Assert.Equal("RW 1/2024 10.00 Kuchnia Mąka 4.000 2.50 10.00", Pola(jpk, "NumerRW", "WartoscRW", "SkadRW", "NazwaTowaruRW", "IloscWydanaRW", "CenaJednRW", "WartoscPozycjiRW"));
            Assert.Empty(PlikiJPK(3, new DateTime(2024, 4, 1), new DateTime(2024, 4, 30)).Single().Elements(jpk.Name.Namespace + "PZ"));
        }

        /// <summary>A JPK over the turn of the year is refused with the screen's message; no file is made.</summary>
        [Fact]
        public void JPKPrzezPrzelomRokuOdrzucony()
        {
            List<string> okna;
            using (FrmJednolityPlikKontrolny frm = EkranJPK(new DateTime(2023, 12, 1), new DateTime(2024, 1, 31), m_Katalog))
            {
                okna = ZOknami(() => Wywolaj(frm, "btnPobierzDane_Click"));
                frm.Close();
            }
            Assert.Contains("Nie można wygenerować plików z przełomu roku", okna.Single());
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(m_Katalog), Path.GetFileName(m_Katalog) + "?*"));
            Assert.Empty(Directory.GetFiles(m_Katalog));
        }
        #endregion
    }
}
