using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DanePobrane;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The jobs of 004 DanePobrane on the SQL Server stand-in (database made by S4HdbStart, no licence in it): station 1
    /// (sale point 1 of group 1 in the site Restauracja; a second site Hotel), operator Anna Kowalska (login anna, password
    /// tajne) whose group has the rights 11 in full, 10 with approval and 16 not, warehouses Kuchnia (hers) and Bar, two
    /// document kinds, currencies PLN and EUR (4.20 on 1 March 2024, 4.30 yesterday, 9.99 tomorrow) and HUF (per 100),
    /// VAT rates A 23% and B 8% from 2011, B 7% until the end of 2010, contractors Jan Nowak (group Stali, the only group
    /// of her operator group) and Firma (group Firmy), two price analyses of hers and one of another operator.
    /// </summary>
    public class DanePobraneBazaTests : IClassFixture<SerwerSqlTestowy>, IDisposable
    {
        private readonly SerwerSqlTestowy m_serwer;
        private readonly IDisposable m_polaczenieProgramu;
        private readonly int m_iNrStanowiska = KonfiguracjaPolaczenia.NrStanowiska;

        public DanePobraneBazaTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
            m_polaczenieProgramu = m_serwer.UstawPolaczenieProgramu();
            KonfiguracjaPolaczenia.NrStanowiska = 1;
            KasyECRBazaTests.OdswiezDanePobrane();

            if (m_serwer.Sql("select count(*) from OPR_Operatorzy").Rows[0][0].Equals(0))
                m_serwer.SqlCentrali(@"set xact_abort on
                    begin tran
                    insert into LGR_LokaleGrupy (LGR_ID, LGR_Nazwa) values (1, 'Grupa')
                    insert into LOK_Lokale (LOK_ID, LOK_Nr, LOK_Skrot, LOK_Nazwa, LOK_LGRID) values (1, 1, 'LOK1', 'Restauracja', 1), (2, 2, 'LOK2', 'Hotel', 1)
                    insert into WAL_Waluty (WAL_ID, WAL_Skrot, WAL_Nazwa, WAL_KursZaIloscJednostek) values (1, 'PLN', 'Złoty', 1), (2, 'EUR', 'Euro', 1), (3, 'HUF', 'Forint', 100)
                    insert into CEN_Cenniki (CEN_ID, CEN_Nr, CEN_Skrot, CEN_Nazwa) values (1, 1, 'CEN1', 'Cennik')
                    insert into SSG_StanowiskaSprzedazyGrupy (SSG_ID, SSG_Nr, SSG_Skrot, SSG_Nazwa, SSG_LOKID) values (1, 1, 'SALA', 'Sala', 1)
                    insert into SST_StanowiskaSprzedazyTypy (SST_ID, SST_Nazwa) values (1, 'POS')
                    insert into SSP_StanowiskaSprzedazy (SSP_ID, SSP_Nr, SSP_Skrot, SSP_Nazwa, SSP_SSGID, SSP_CENID) values (1, 1, 'POS1', 'Kasa sala', 1, 1)
                    insert into STA_Stanowiska (STA_ID, STA_Nr, STA_Skrot, STA_Nazwa, STA_SSPID) values (1, 1, 'STA1', 'Stanowisko 1', 1)
                    insert into JEZ_Jezyki (JEZ_ID, JEZ_Skrot, JEZ_Nazwa) values (1, 'PL', 'Polski')
                    insert into OPG_OperatorzyGrupy (OPG_ID, OPG_Nr, OPG_Skrot, OPG_Nazwa) values (1, 1, 'KIER', 'Kierownicy')
                    insert into OPR_Operatorzy (OPR_ID, OPR_OPGID, OPR_JEZID, OPR_Skrot, OPR_Imie, OPR_Nazwisko, OPR_Login, OPR_Haslo) values (1, 1, 1, 'AK', 'Anna', 'Kowalska', 'anna', 'tajne')
                    insert into OMU_OperatorzyMocUprawnien (OMU_ID, OMU_Skrot, OMU_Nazwa) values (1, 'B', 'Brak'), (2, 'A', 'Autoryzacja'), (3, 'P', 'Posiada'), (4, 'S', 'Autoryzuje')
                    insert into OPU_OperatorzyUprawnienia (OPU_ID, OPU_Nr, OPU_Skrot, OPU_Nazwa) values (1, 10, 'ECR', 'Kasy ECR'), (2, 11, 'FK', 'Eksport FK'), (3, 16, 'WIA', 'Wiadomości')
                    insert into OXO_OpgXOpu (OXO_ID, OXO_OPGID, OXO_OPUID, OXO_OMUID) values (1, 1, 1, 2), (2, 1, 2, 3), (3, 1, 3, 1)
                    insert into MAG_Magazyny (MAG_ID, MAG_Nr, MAG_Skrot, MAG_Nazwa, MAG_LOKID, MAG_SSPID) values (1, 1, 'KUCH', 'Kuchnia', 1, 1), (2, 2, 'BAR', 'Bar', 1, 1)
                    insert into OXM_OprXMag (OXM_ID, OXM_OPRID, OXM_MAGID) values (1, 1, 1)
                    insert into DOT_DokumentyTypy (DOT_ID, DOT_Skrot, DOT_Nazwa) values (1, 'MAG', 'Magazynowe')
                    insert into DOR_DokumentyRodzaje (DOR_ID, DOR_Skrot, DOR_Nazwa, DOR_DOTID, DOR_MaskaNumeracji) values (1, 'PZ', 'Przyjęcie zewnętrzne', 1, '#'), (2, 'WZ', 'Wydanie zewnętrzne', 1, '#')
                    insert into VAT_VAT (VAT_ID, VAT_Okres, VAT_Nr, VAT_Symbol, VAT_Procent, VAT_DataOd, VAT_DataDo)
                        values (1, 2, 1, 'A', 23, '2011-01-01', null), (2, 2, 2, 'B', 8, '2011-01-01', null), (3, 1, 2, 'B', 7, '2000-01-01', '2010-12-31')
                    insert into KNF_Konfiguracja (KNF_ID, KNF_Nazwa, KNF_Wartosc) values (1, 'SEMSleep', '200'), (2, 'TestKonfiguracji', 'z bazy')
                    insert into KOT_KontrahenciTypy (KOT_ID, KOT_Skrot, KOT_Nazwa) values (1, 'OS', 'Osoba')
                    insert into KOG_KontrahenciGrupy (KOG_ID, KOG_Skrot, KOG_Nazwa) values (1, 'STALI', 'Stali'), (2, 'FIRMY', 'Firmy')
                    insert into KGO_KontrahenciGrupyXOperatorzyGrupy (KGO_ID, KGO_KOGID, KGO_OPGID) values (1, 1, 1)
                    insert into KON_Kontrahenci (KON_ID, KON_Skrot, KON_KOTID, KON_KOGID, KON_Nazwa1) values (1, 'NOWAK', 1, 1, 'Jan Nowak'), (2, 'FIRMA', 1, 2, 'Firma')
                    insert into ACN_AnalizaCenNaglowki (ACN_ID, ACN_STAID, ACN_OPRID, ACN_CENID, ACN_SSPID, ACN_Czas)
                        values (1, 1, 1, 1, 1, '2024-03-01 10:00'), (2, 1, 1, 1, 1, '2024-03-02 11:30'), (3, 1, 7, 1, 1, '2024-03-03 12:00')
                    commit tran");
            m_serwer.Sql("delete from WAK_WalutyKursy; insert into WAK_WalutyKursy (WAK_ID, WAK_WALID, WAK_Kurs, WAK_DataKursu) values "
                + "(1, 2, 4.20, '2024-03-01'), (2, 2, 4.30, @0), (3, 2, 9.99, @1), (4, 3, 1.10, @0)", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1));
        }

        public void Dispose()
        {
            m_polaczenieProgramu.Dispose();
            KonfiguracjaPolaczenia.NrStanowiska = m_iNrStanowiska;
            ZalogowanyUzytkownik.IDPracownika = -1;
            ZalogowanyUzytkownik.ListaUprawnien = new ListaUprawnien();
            Semafory.WyczyscOdczytane();
            KasyECRBazaTests.OdswiezDanePobrane();
        }

        #region Okna
        private static void UstawPole(Type p_typ, object p_Obiekt, string p_strPole, object p_Wartosc)
        {
            p_typ.GetField(p_strPole, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).SetValue(p_Obiekt, p_Wartosc);
        }

        /// <summary>The text a window carries: its title, its controls' texts, nested ones too, and its text fields (a message box's message).</summary>
        private static string TekstOkna(Control p_ctl)
        {
            List<string> teksty = new List<string> { p_ctl.Text };
            teksty.AddRange(p_ctl.Controls.Cast<Control>().Select(TekstOkna));
            if (p_ctl is Form)
                for (Type t = p_ctl.GetType(); t != null && t != typeof(Form); t = t.BaseType)
                    teksty.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(p => p.FieldType == typeof(string)).Select(p => (string)p.GetValue(p_ctl)));
            return string.Join(" | ", teksty.Where(s => !string.IsNullOrEmpty(s)));
        }

        /// <summary>
        /// Runs p_akcja while every window it opens (a message box, the no-licence screen) is closed; returns the texts of
        /// the windows closed.
        /// </summary>
        internal static List<string> ZOknami(Action p_akcja)
        {
            return ZOknami(p_akcja, null);
        }

        private static IEnumerable<Control> Kontrolki(Control p_ctl)
        {
            return p_ctl.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Kontrolki(c)));
        }

        /// <summary>As ZOknami; a file dialog (Mono's: an editable name box and an Open button) is answered with p_strPlik.</summary>
        private static List<string> ZOknami(Action p_akcja, string p_strPlik)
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
                        ComboBox cbNazwa = Kontrolki(frm).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                        Button btnOtworz = Kontrolki(frm).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Open");
                        if (p_strPlik != null && cbNazwa != null && btnOtworz != null)
                        {
                            frm.BeginInvoke(new Action(() => { cbNazwa.Text = p_strPlik; btnOtworz.PerformClick(); }));
                            continue;
                        }
                        okna.Add(TekstOkna(frm));
                        frm.BeginInvoke(new Action(() => { frm.DialogResult = DialogResult.Cancel; frm.Hide(); }));
                    }
                };
                zegar.Start();
                p_akcja();
                zegar.Stop();
            }
            return okna;
        }
        #endregion

        // The start-up load on a new database with no licence: the dictionaries come in, and the code's own grace
        // period applies (30 days from the first start of the system, ZMI_US); no key is written.
        [Fact]
        public void PobierzNaNowejBazieBezLicencjiDzialaWOkresieProbnym()
        {
            bool bWynik;
            List<string> okna = Pobierz(out bWynik);

            Assert.True(bWynik);
            Assert.Contains(okna, o => o.Contains("Program nie ma licencji") && o.Contains("Będzie pracował jeszcze 4 dni"));
            Assert.Equal(new[] { "Restauracja", "Hotel" }, DanePobraneKlasa.Lokale.LOK_Lokale.Select(l => l.LOK_Nazwa).ToArray());
            Assert.Equal(3, DanePobraneKlasa.VAT.VAT_VAT.Count);
            Assert.Equal(0, m_serwer.Sql("select count(*) from LIC_Licencje").Rows[0][0]);
        }

        /// <summary>The start-up load on day 26 of the grace period, its windows closed; returns their texts.</summary>
        private List<string> Pobierz(out bool p_bWynik)
        {
            m_serwer.Sql("update ZMI_Zmienne set ZMI_US = @0", DateTime.Now.AddDays(-26));
            UstawPole(typeof(DanePobraneKlasa), null, "m_bCzyPierwszyRaz", true);
            Assert.True(new OdczytKonfiguracji().Odczytaj());
            bool bWynik = false;
            // the computer's UUID for the licence registration: "cmd /c wmic csproduct get UUID" (stubs/WindowsCmd)
            string strPath = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", ProgramTestowy.Sciezka("stubs", "WindowsCmd") + System.IO.Path.PathSeparator + strPath);
            try
            {
                return ZOknami(() => bWynik = DanePobraneKlasa.Pobierz());
            }
            finally
            {
                p_bWynik = bWynik;
                Environment.SetEnvironmentVariable("PATH", strPath);
            }
        }

        // The start-up's housekeeping: the duplicates listed for merging (AZA articles, KZK contractors, UZU
        // streets) are merged into the replacing ones, a KZK contractor with no replacement loses his personal data, a
        // payment form authorized through TORVADOR (system 49) is noticed; with translations kept in the database the
        // station's language file gives its new texts as candidates and is rewritten with the stored translations.
        [Fact]
        public void PobierzScalaDuplikatyITlumaczenia()
        {
            m_serwer.SqlCentrali(@"set xact_abort on
                begin tran
                insert into JEM_JednostkiMiary (JEM_ID, JEM_Nazwa) values (1, 'szt')
                if not exists (select 1 from ARR_ArtykulyRodzaje where ARR_ID = 1) insert into ARR_ArtykulyRodzaje (ARR_ID, ARR_Skrot, ARR_Nazwa) values (1, 'TOW', 'Towar')
                if not exists (select 1 from ATC_ArtykulyTypCeny where ATC_ID = 1) insert into ATC_ArtykulyTypCeny (ATC_ID, ATC_Skrot, ATC_Nazwa) values (1, 'BRU', 'Brutto')
                if not exists (select 1 from KRM_KierunkiRozchodowMagazynowych where KRM_ID = 1) insert into KRM_KierunkiRozchodowMagazynowych (KRM_ID, KRM_Skrot, KRM_Nazwa) values (1, 'SPR', 'Sprzedaż')
                insert into ART_Artykuly (ART_ID, ART_Nr, ART_Skrot, ART_JEMIDZawartosci, ART_JEMIDSprzedazy) values (1, 1, 'KAWA', 1, 1), (2, 2, 'KAWA2', 1, 1)
                insert into AKT_ArtykulyKodyKreskoweTypy (AKT_ID, AKT_Skrot, AKT_Nazwa) values (1, 'EAN', 'EAN')
                insert into AKK_ArtykulyKodyKreskowe (AKK_ID, AKK_ARTID, AKK_AKTID, AKK_Zawartosc, AKK_Kod, AKK_WagaOpakowania) values (1, 2, 1, 1, '5900000000002', 0)
                insert into KON_Kontrahenci (KON_ID, KON_Skrot, KON_KOTID, KON_KOGID, KON_Nazwa1, KON_NIP) values (20, 'KOWAL', 1, 2, 'Kowal', null), (21, 'KOWAL2', 1, 2, 'Kowal bis', null), (22, 'ZIEL', 1, 2, 'Jan Zieliński', '1234563218')
                insert into MIA_Miasta (MIA_ID, MIA_Skrot, MIA_Nazwa, MIA_Kod) values (1, 'KRK', 'Kraków', '30-001')
                insert into OBS_Obszary (OBS_ID, OBS_Skrot, OBS_Nazwa, OBS_MIAID) values (1, 'CEN', 'Centrum', 1)
                insert into ULI_Ulice (ULI_ID, ULI_Skrot, ULI_Nazwa, ULI_OBSID) values (1, 'FLOR', 'Floriańska', 1), (2, 'FLOR2', 'Florianska', 1)
                insert into ADR_Adresy (ADR_ID, ADR_KONID, ADR_ULIID, ADR_NumerDomuLokalu) values (1, 21, 2, '5')
                insert into AZA_ArtykulyZamianaArtykulow (AZA_ID, AZA_ARTIDUsuwany, AZA_ARTIDZastepujacy) values (1, 2, 1)
                insert into KZK_KontrahenciZamianaKontrahentow (KZK_ID, KZK_KONIDUsuwany, KZK_KONIDZastepujacy) values (1, 21, 20), (2, 22, 0)
                insert into UZU_UliceZamianaUlic (UZU_ID, UZU_ULIIDUsuwany, UZU_ULIIDZastepujacy) values (1, 2, 1)
                insert into SAT_SystemyAutoryzacjiTransakcji (SAT_ID, SAT_Skrot, SAT_Nazwa) values (49, 'TORV', 'TORVADOR')
                insert into SAU_SposobyAutoryzacjiTransakcji (SAU_ID, SAU_Nazwa, SAU_SATID) values (1, 'Karta', 49)
                insert into FPT_FormyPlatnosciTypy (FPT_ID, FPT_Skrot, FPT_Nazwa) values (1, 'KARTA', 'Karta')
                insert into FPL_FormyPlatnosci (FPL_ID, FPL_Nr, FPL_Skrot, FPL_Nazwa, FPL_FPTID, FPL_TerminPlatnosciDni, FPL_SAUID) values (1, 1, 'KARTA', 'Karta', 1, 0, 1)
                insert into JEZ_Jezyki (JEZ_ID, JEZ_Skrot, JEZ_Nazwa) values (2, 'XQ', 'Testowy')
                insert into NAT_NapisyTlumaczenia (NAT_ID, NAT_Oryginalny, NAT_Jezyk, NAT_Tlumaczony) values (1, 'Anuluj', 'XQ', 'Cancel')
                commit tran");
            string strPlik = System.IO.Path.Combine(Katalogi.DaneAplikacji, "XQtxt.xml");
            DataTable plik = new DataTable("PL");
            plik.Columns.Add("x");
            plik.Columns.Add("y");
            plik.Columns.Add("id", typeof(int));
            plik.Columns.Add("v", typeof(bool));
            plik.Rows.Add("Tak", "Yes", 1, false);
            plik.Rows.Add("Nie", "", 2, false);
            plik.Rows.Add("Anuluj", "Anuluj!", 3, true);
            plik.WriteXml(strPlik);
            string[] tab_strFlagi = { "m_bCzyCzytacNapisy", "m_bCzySprawdzalCzyCzytacNapisy", "m_bCzyZapisujNapisy", "m_bCzySprawdzalCzyZapisywacNapisy" };
            foreach (string strFlaga in tab_strFlagi)
                UstawPole(typeof(Napisy), null, strFlaga, true);
            try
            {
                bool bWynik;
                Pobierz(out bWynik);
                Assert.True(bWynik);
            }
            finally
            {
                foreach (string strFlaga in tab_strFlagi)
                    UstawPole(typeof(Napisy), null, strFlaga, false);
                System.IO.File.Delete(System.IO.Path.Combine(Katalogi.Startup, "PLtxt.xml"));
            }

            Assert.Equal(1, m_serwer.Sql("select AKK_ARTID from AKK_ArtykulyKodyKreskowe").Rows[0][0]);
            Assert.Equal(true, m_serwer.Sql("select ART_CzyUsuniety from ART_Artykuly where ART_ID = 2").Rows[0][0]);
            Assert.Equal(new object[] { 20, 1 }, m_serwer.Sql("select ADR_KONID, ADR_ULIID from ADR_Adresy").Rows[0].ItemArray);
            Assert.Equal(true, m_serwer.Sql("select KON_CzyUsuniety from KON_Kontrahenci where KON_ID = 21").Rows[0][0]);
            Assert.Equal(0, m_serwer.Sql("select count(*) from ULI_Ulice where ULI_ID = 2").Rows[0][0]);
            Assert.Equal(new object[] { "Anonim", DBNull.Value, true }, m_serwer.Sql("select KON_Nazwa1, KON_NIP, KON_CzyAnonim from KON_Kontrahenci where KON_ID = 22").Rows[0].ItemArray);
            Assert.True(Parametry.CzyMamyAutoryzacjeTORVADOR);
            Parametry.CzyMamyAutoryzacjeTORVADOR = false;

            Assert.Equal(new[] { "Nie=", "Tak=Yes" }, m_serwer.Sql("select NAK_Oryginalny + '=' + isnull(NAK_Tlumaczony, '') from NAK_NapisyKandydaci where NAK_Jezyk = 'XQ' order by NAK_Oryginalny")
                .Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray());
            DataSet dsPlik = new DataSet();
            dsPlik.ReadXml(strPlik);
            System.IO.File.Delete(strPlik);
            Assert.Equal(new[] { "Anuluj=Cancel=true" }, dsPlik.Tables[0].Rows.Cast<DataRow>().Select(r => r["x"] + "=" + r["y"] + "=" + r["v"]).ToArray());
        }

        // Past the grace period: the program's start (the launcher, POS station 1) shows the licence screen and
        // then ends; no key is written.
        [Fact]
        public void PoOkresieProbnymStartProgramuJestOdmowiony()
        {
            m_serwer.Sql("update ZMI_Zmienne set ZMI_US = @0", DateTime.Now.AddDays(-40));
            // the operators are in the new sign-in mode already (else the start first asks to convert them)
            m_serwer.Sql("update OPR_Operatorzy set OPR_CzyNowyTrybLogowania = 1");
            string katalog = StartZALTARENGastronomiaTests.KatalogTymczasowy();
            string strPath = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", ProgramTestowy.Sciezka("stubs", "WindowsCmd") + System.IO.Path.PathSeparator + strPath);
            try
            {
                bool bLicencja = false;
                List<string> widziane = null;
                int kod = StartTestowy.Uruchom(m_serwer.Serwer, SerwerSqlTestowy.Baza, SerwerSqlTestowy.HasloSa, "POS", katalog, program =>
                {
                    // the windows before it (the start's own questions) are answered as a user would
                    for (int i = 0; i < 200 && !(bLicencja = program.Okna().Contains("^Pobranie licencji")); i++)
                    {
                        if (program.Okna().Contains("No")) program.Kliknij("No");
                        else program.ZamknijOkna();
                        Thread.Sleep(500);
                    }
                    widziane = program.Widziane;
                });
                Assert.True(bLicencja, string.Join(" / ", widziane.Distinct()));
                Assert.Equal(0, kod);
                Assert.Equal(0, m_serwer.Sql("select count(*) from LIC_Licencje").Rows[0][0]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", strPath);
                m_serwer.Sql("update OPR_Operatorzy set OPR_CzyNowyTrybLogowania = 0");
                StartTestowy.ZakonczUruchomione(katalog);
                System.IO.Directory.Delete(katalog, true);
            }
        }

        // A .lic file whose signature isn't the producer's, picked on the licence screen, is refused with the code's
        // message; saving then writes nothing (the licence check stays in force).
        [Fact]
        public void InstalacjaLicencjiOdrzucaPlikBezPoprawnegoPodpisu()
        {
            string plik = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lic" + Guid.NewGuid().ToString("N") + ".lic");
            System.IO.File.WriteAllText(plik, "Numer=77\r\nNazwa=Restauracja\r\nNIP=123-456-32-18\r\nWaznaDo=2099-12-31\r\nPodpis=QUJDRA==");
            try
            {
                using (FrmInstalacjaLicencji frm = new FrmInstalacjaLicencji())
                {
                    frm.Show();
                    List<string> okna = ZOknami(() => Wywolaj(frm, "btnButton1_Click"), plik);
                    Assert.Contains(okna, o => o.Contains("Błąd odczytu licencji") && o.Contains("Nieprawidłowy podpis licencji"));
                    Assert.Empty(ZOknami(() => Wywolaj(frm, "btnZapisz_Click")));
                }
                Assert.Equal(0, m_serwer.Sql("select count(*) from LIC_Licencje").Rows[0][0]);
            }
            finally
            {
                System.IO.File.Delete(plik);
            }
        }

        private static void Wywolaj(object p_Obiekt, string p_strMetoda)
        {
            p_Obiekt.GetType().GetMethod(p_strMetoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p_Obiekt, new object[] { null, EventArgs.Empty });
        }

        // A wrong password is refused (the sign-in screen's check with the code's message); the operator signs in
        // with the right one and gets their rights and the contractors of her groups; signing out clears the operator.
        [Fact]
        public void OperatorLogujeSieZUprawnieniamiAZleHasloJestOdrzucone()
        {
            using (FrmLogowanie frm = new FrmLogowanie(EnumTrybLogowania.Logowanie, "Logowanie", null, null, 0, string.Empty, string.Empty))
            {
                bool bZle = true;
                List<string> okna = ZOknami(() => bZle = frm.Zatwierdz("anna", "zle", string.Empty));
                Assert.False(bZle);
                Assert.Contains(okna, o => o.Contains("Nieprawidłowy login lub hasło"));

            }
            Assert.Equal(-1, LogowanieOperatora.Get().Zaloguj("anna", "zle", string.Empty, 0));
            Assert.Equal(1, LogowanieOperatora.Get().Zaloguj("anna", "tajne", string.Empty, 0));
            Assert.Equal(1, ZalogowanyUzytkownik.IDPracownika);
            Assert.Equal("Kowalska", ZalogowanyUzytkownik.Nazwisko);
            Assert.Equal(EnumMocUprawnien.ePelny, ZalogowanyUzytkownik.ListaUprawnien.JakaMocUprawnienia(EnumUprawnienia.TransmisjaZFK));
            Assert.True(DanePobraneKlasa._CzyPokazywacGospodarkeMagazynowa);
            Assert.Equal(new[] { "Jan Nowak" }, ZalogowanyUzytkownik.ListaKontrahentowDlaOperatora.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["KON_Nazwa1"]).ToArray());

            LogowanieOperatora.Get().Wyloguj();
            Assert.Equal(-1, ZalogowanyUzytkownik.IDPracownika);
            Assert.Equal(EnumMocUprawnien.brak, ZalogowanyUzytkownik.ListaUprawnien.JakaMocUprawnienia(EnumUprawnienia.TransmisjaZFK));
        }

        // A contractor added to the operator's stored list (the shared buffer, filled with a filter that left him out)
        // is in that list afterwards.
        [Fact]
        public void DopisanyKontrahentJestWZapamietanejLiscieOperatora()
        {
            ZalogowanyUzytkownik.IDPracownika = 1;
            ZalogowanyUzytkownik.WpiszListeKontrahentowDlaOperatora("Firma", 0);
            Assert.Equal(0, SQLDostep.Bufor.KON_Kontrahenci_Dla_Operatora.Tables[0].Rows.Count);
            Assert.True(ZalogowanyUzytkownik.DopiszKontrahentaDoListyKontrahentowDlaOperatora(1));
            Assert.Equal(new[] { "Jan Nowak" }, SQLDostep.Bufor.KON_Kontrahenci_Dla_Operatora.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["KON_Nazwa1"]).ToArray());
        }

        // The sign-in in the API mode: an operator not assigned to this sales station is refused with the code's message, and
        // nobody stays signed in.
        [Fact]
        public void OperatorBezStanowiskaWTrybieApiNieZostajeZalogowany()
        {
            global::Kontrolki.EnumRodzajAplikacji rodzaj = DaneStale.RodzajAplikacjiPoPrzelaczeniu;
            DaneStale.RodzajAplikacjiPoPrzelaczeniu = global::Kontrolki.EnumRodzajAplikacji.API;
            try
            {
                int iWynik = 0;
                List<string> okna = ZOknami(() => iWynik = LogowanieOperatora.Get().Zaloguj("anna", "tajne", string.Empty, 0));
                Assert.Equal(-1, iWynik);
                Assert.Contains(okna, o => o.Contains("Operator nie jest przypisany do tego stanowiska sprzedaży"));
                Assert.Equal(-1, ZalogowanyUzytkownik.IDPracownika);
            }
            finally
            {
                DaneStale.RodzajAplikacjiPoPrzelaczeniu = rodzaj;
            }
        }

        // Rights: full strength passes, approval needed passes only once approved for the operator, none and a right the
        // group lacks don't, a blocked one never; approval (Autoryzacja) asks for the approving strength, not the full one.
        [Fact]
        public void UprawnieniaWedlugMocy()
        {
            Assert.Equal(1, LogowanieOperatora.Get().Zaloguj("anna", "tajne", string.Empty, 0));
            LogowanieOperatora logowanie = LogowanieOperatora.Get();
            Assert.True(logowanie.CzyMozeSkorzystacZUprawnienia(EnumUprawnienia.TransmisjaZFK, "FK", false));
            Assert.False(logowanie.CzyMozeSkorzystacZUprawnienia(EnumUprawnienia.TransmisjaZKasamiECR, "ECR", false));
            LogowanieOperatora.DopiszUprawnienie(1, EnumUprawnienia.TransmisjaZKasamiECR);
            Assert.True(logowanie.CzyMozeSkorzystacZUprawnienia(EnumUprawnienia.TransmisjaZKasamiECR, "ECR", false));
            Assert.False(logowanie.CzyMozeSkorzystacZUprawnienia(EnumUprawnienia.OdbieranieWiadomosci, "WIA", false));
            Assert.False(logowanie.CzyMozeSkorzystacZUprawnienia(EnumUprawnienia.TransmisjaZInwentaryzatorami, "INW", false));
            Assert.Equal(EnumMocUprawnien.Blokada, ZalogowanyUzytkownik.ListaUprawnien.JakaMocUprawnienia(EnumUprawnienia.ZeroWartosc));

            using (FrmLogowanie frm = new FrmLogowanie(EnumTrybLogowania.Autoryzacja, "Eksport", new List<EnumUprawnienia> { EnumUprawnienia.TransmisjaZFK }, null, 0, string.Empty, string.Empty))
            {
                bool bWynik = true;
                List<string> okna = ZOknami(() => bWynik = frm.Zatwierdz("anna", "tajne", string.Empty));
                Assert.False(bWynik);
                Assert.Contains(okna, o => o.Contains("Operator nie posiada wymaganych uprawnień"));
            }
        }

        // The station's configuration: KNF switches come into Semafory and the station's place into Parametry.
        [Fact]
        public void OdczytKonfiguracjiWypelniaParametryStanowiska()
        {
            Parametry.LOKID = 0;
            Parametry.SSPID = 0;
            Assert.True(new OdczytKonfiguracji().Odczytaj());
            Assert.Equal("z bazy", Semafory._WartoscSemafora("TestKonfiguracji"));
            Assert.Equal(1, Parametry.STAID);
            Assert.Equal(1, Parametry.SSPID);
            Assert.Equal(1, Parametry.LOKID);
        }

        // The rule of semaphore changes: after the start-up pass a change of the prices' marker raises the
        // prices' event once, and not the event of an area that didn't change.
        [Fact]
        public void ZmianaSemaforaWywolujeZdarzenie()
        {
            Semafory.WyczyscOdczytane();
            Semafory.DodajSemaforZBazy("SEMSleep", "200");
            int iCeny = 0, iArtykuly = 0;
            EventHandler ceny = (s, e) => Interlocked.Increment(ref iCeny);
            EventHandler artykuly = (s, e) => Interlocked.Increment(ref iArtykuly);
            m_serwer.Sql("update SEM_Semafor set SEM_ZmianaCen = @0, SEM_ZmianaArtykulow = @0", DateTime.Now.AddMinutes(-5));
            ObslugaSemafora.eventZmianaCen += ceny;
            ObslugaSemafora.eventZmianaArtykulow += artykuly;
            ObslugaSemafora.Start();
            try
            {
                Assert.True(Czekaj(() => iCeny > 0 && iArtykuly > 0, 15));
                Thread.Sleep(1500);
                iCeny = 0;
                iArtykuly = 0;
                m_serwer.Sql("update SEM_Semafor set SEM_ZmianaCen = @0", DateTime.Now);
                Assert.True(Czekaj(() => iCeny > 0, 15));
                Thread.Sleep(1500);
                Assert.Equal(1, iCeny);
                Assert.Equal(0, iArtykuly);
            }
            finally
            {
                ObslugaSemafora.Stop();
                ObslugaSemafora.eventZmianaCen -= ceny;
                ObslugaSemafora.eventZmianaArtykulow -= artykuly;
            }
        }

        private static bool Czekaj(Func<bool> p_warunek, int p_iSekund)
        {
            for (int i = 0; i < p_iSekund * 10 && !p_warunek(); i++)
                Thread.Sleep(100);
            return p_warunek();
        }

        // The pick lists list the database's rows (the operator's warehouses and price analyses only) and give the
        // chosen IDs; with nothing chosen every ID counts. WyborDat's month covers its first to its last day (February of
        // a leap year).
        [Fact]
        public void ListyWyboruIWyborDat()
        {
            ZalogowanyUzytkownik.IDPracownika = 1;
            using (Form frm = new Form())
            {
                ListaWyboruLokali lokale = new ListaWyboruLokali();
                ListaWyboruMagazynow magazyny = new ListaWyboruMagazynow();
                ListaWyboruRodzajuDokumentu rodzaje = new ListaWyboruRodzajuDokumentu();
                ListaWyboruACN analizy = new ListaWyboruACN();
                WyborDat daty = new WyborDat();
                frm.Controls.AddRange(new Control[] { lokale, magazyny, rodzaje, analizy, daty });
                frm.Show();
                lokale.Start(new SqlPolaczenie());
                magazyny.Start(new SqlPolaczenie());
                rodzaje.Start(new SqlPolaczenie());
                analizy.Start(new SqlPolaczenie());

                Assert.Equal(new List<int> { 2, 1 }, lokale.WybraneIDLista);
                lokale.ZaznaczWybrane("1");
                Assert.Equal(new List<int> { 1 }, lokale.WybraneIDLista);
                Assert.Equal(new List<int> { 1 }, magazyny.WybraneIDLista);
                Assert.False(magazyny.Enabled);
                rodzaje.ZaznaczWybrane(new List<int> { 2 });
                Assert.Equal(new List<int> { 2 }, rodzaje.WybraneIDLista);
                Assert.Equal("Wydanie zewnętrzne", rodzaje.WybraneNazwy.Trim().TrimEnd(',', ';').Trim());
                Assert.Equal(new List<long> { 1, 2 }, analizy.WybraneIDLista);
                analizy.ZaznaczWybrane("2");
                Assert.Equal("2024-03-02 11:30 Cennik;", analizy.WybraneNazwy);

                daty.CzyWidoczneTylkoMiesice = true;
                Wartosc(daty, "cbRok", 2024);
                Wartosc(daty, "cbMiesiac", 2);
                Assert.Equal(new DateTime(2024, 2, 1), daty._DataOd.Date);
                Assert.Equal(new DateTime(2024, 2, 29), daty._DataDo.Date);
            }
        }

        private static void Wartosc(WyborDat p_daty, string p_strPole, int p_iWartosc)
        {
            Kontrolki.CbComboBox cb = (Kontrolki.CbComboBox)typeof(WyborDat).GetField(p_strPole, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_daty);
            cb.Wartosc = p_iWartosc;
        }

        // The rule of currency conversion: the rate of the latest day not after today (not tomorrow's, not an
        // older one), per the currency's unit count, rounded to the grosz; the base currency stays as it is.
        [Fact]
        public void WalutyPrzeliczajaKursemDnia()
        {
            Waluty waluty = new Waluty();
            Assert.Equal(4.30m, waluty.dsWaluty().WAK_ListaKursowWalut.FindByWAL_ID(2).WAK_Kurs);
            Assert.Equal(430.00m, waluty.PrzeliczKwoteZWaluty(100m, 2));
            Assert.Equal(100.00m, waluty.PrzeliczKwoteWWalucie(430m, 2));
            Assert.Equal(11.00m, waluty.PrzeliczKwoteZWaluty(1000m, 3));
            Assert.Equal(12.34m, waluty.PrzeliczKwoteZWaluty(12.34m, 1));
        }

        // The rule of VAT date ranges: the row valid on the date (B is 8% from 2011, 7% until its last day of
        // 2010, that day included at any hour); a date before every rate finds none.
        [Fact]
        public void WyszukiwarkaVatZnajdujeStawkeNaDzien()
        {
            Assert.Equal(8m, WyszukiwarkaVat.WyszukajVat((byte)2, new DateTime(2024, 5, 1)).VAT_Procent);
            Assert.Equal(7m, WyszukiwarkaVat.WyszukajVat((byte)2, new DateTime(2010, 12, 31, 18, 0, 0)).VAT_Procent);
            Assert.Equal(1, WyszukiwarkaVat.WyszukajVat(23m, "A", new DateTime(2024, 5, 1)).VAT_ID);
            Assert.Null(WyszukiwarkaVat.WyszukajVat(23m, "A", new DateTime(2010, 6, 1)));
            Assert.Null(WyszukiwarkaVat.WyszukajVat((byte)2, new DateTime(1999, 1, 1)));
        }

        // The rule of a price promotion's hours (a row as the day's promotions come from the database, in minutes since
        // midnight): its start counts and its end doesn't, a window past midnight too.
        [Fact]
        public void PromocjaCenowaObowiazujeOdPoczatkuOkna()
        {
            DataTable prc = new DataTable();
            prc.Columns.Add("PRC_OdGodz", typeof(short));
            prc.Columns.Add("PRC_DoGodz", typeof(short));
            foreach (string kolumna in new[] { "PRC_CenaSprzedazy", "PRC_ProcentRabatu", "PRC_KwotaRabatu" })
                prc.Columns.Add(kolumna, typeof(decimal));
            PromocjaCenowaKlasa dzienna = new PromocjaCenowaKlasa(prc.Rows.Add(480, 960, 9.99m, 0m, 0m));
            PromocjaCenowaKlasa nocna = new PromocjaCenowaKlasa(prc.Rows.Add(1320, 120, 9.99m, 0m, 0m));
            Assert.True(dzienna.CzyPasuje(480));
            Assert.False(dzienna.CzyPasuje(960));
            Assert.True(nocna.CzyPasuje(1320));
        }
    }
}
