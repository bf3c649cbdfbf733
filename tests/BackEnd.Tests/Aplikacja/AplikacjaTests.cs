using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;
using KonfiguracjaKDS = Aplikacja.KonfiguracjaPolaczenia;

namespace BackEnd.Tests
{
    /// <summary>
    /// The kitchen display Aplikacja.exe from its start, on the SQL Server stand-in: each run gets its own copy of the
    /// program's folder with the connection file written by the program's own KonfiguracjaPolaczenia and a KDSConf.xml
    /// for the station's kind; two open bills (T#41 Pizza x2, T#42 Zupa) wait in the kitchen.
    /// </summary>
    public class AplikacjaTests : IClassFixture<SerwerSqlTestowy>, IDisposable
    {
        /// <summary>
        /// Shared by every test of the class through IClassFixture; the seeded rows therefore
        /// persist from test to test.
        /// </summary>
        private readonly SerwerSqlTestowy m_serwer;
        /// <summary>
        /// Every folder made by Stanowisko, so that Dispose can delete them whether the test passed
        /// or failed.
        /// </summary>
        private readonly List<string> m_lsKatalogi = new List<string>();
        private const string PIZZA = "D#41 T#41 Sala - pozycji: 1 | 2 x Pizza Margherita: ";

        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor runs before every test
        /// while the fixture stays the same.
        /// </summary>
        public AplikacjaTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
            // count(*) comes back as a boxed int, so Equals(0) is true only on an empty table; the
            // whole seed runs inside one transaction with xact_abort on, so a failing insert
            // leaves no partial data.
            if (m_serwer.Sql("select count(*) from STA_Stanowiska").Rows[0][0].Equals(0))
                m_serwer.SqlCentrali(@"set xact_abort on
                    begin tran
                    insert into LGR_LokaleGrupy (LGR_ID, LGR_Nazwa) values (1, 'Grupa')
                    insert into LOK_Lokale (LOK_ID, LOK_Nr, LOK_Skrot, LOK_Nazwa, LOK_LGRID) values (1, 1, 'LOK1', 'Restauracja', 1)
                    insert into WAL_Waluty (WAL_ID, WAL_Skrot, WAL_Nazwa) values (1, 'PLN', 'Złoty')
                    insert into JEZ_Jezyki (JEZ_ID, JEZ_Skrot, JEZ_Nazwa) values (1, 'PL', 'Polski')
                    insert into VAT_VAT (VAT_ID, VAT_Okres, VAT_Nr, VAT_Symbol, VAT_Procent, VAT_DataOd) values (1, 1, 1, 'A', 23, '2011-01-01')
                    insert into CEN_Cenniki (CEN_ID, CEN_Nr, CEN_Skrot, CEN_Nazwa) values (1, 1, 'CEN1', 'Cennik')
                    insert into SSG_StanowiskaSprzedazyGrupy (SSG_ID, SSG_Nr, SSG_Skrot, SSG_Nazwa, SSG_LOKID) values (1, 1, 'BAR', 'Bar', 1)
                    insert into SST_StanowiskaSprzedazyTypy (SST_ID, SST_Nazwa) values (1, 'POS')
                    insert into SSP_StanowiskaSprzedazy (SSP_ID, SSP_Nr, SSP_Skrot, SSP_Nazwa, SSP_SSGID, SSP_CENID, SSP_SSTID, SSP_OpisPolaczenia) values (5, 5, 'POS5', 'Kasa bar', 1, 1, 1, '')
                    insert into STA_Stanowiska (STA_ID, STA_Nr, STA_Skrot, STA_Nazwa, STA_SSPID) values (1, 1, 'KDS1', 'Kuchnia', 5), (2, 2, 'KDS2', 'Wydawka', 5)
                    insert into OPG_OperatorzyGrupy (OPG_ID, OPG_Nr, OPG_Skrot, OPG_Nazwa) values (1, 1, 'ADM', 'Administratorzy')
                    insert into OPR_Operatorzy (OPR_ID, OPR_OPGID, OPR_Skrot, OPR_Imie, OPR_Nazwisko, OPR_Login, OPR_Haslo) values (1, 1, 'AK', 'Anna', 'Kowalska', 'anna', 'x')
                    insert into JEM_JednostkiMiary (JEM_ID, JEM_Nazwa) values (1, 'szt')
                    insert into ARR_ArtykulyRodzaje (ARR_ID, ARR_Skrot, ARR_Nazwa) values (1, 'T', 'Towar')
                    insert into ATC_ArtykulyTypCeny (ATC_ID, ATC_Skrot, ATC_Nazwa) values (1, 'B', 'Brutto')
                    insert into KRM_KierunkiRozchodowMagazynowych (KRM_ID, KRM_Skrot, KRM_Nazwa) values (1, 'S', 'Sprzedaż')
                    insert into ART_Artykuly (ART_ID, ART_Nr, ART_Skrot, ART_Nazwa, ART_JEMIDZawartosci, ART_JEMIDSprzedazy, ART_VATNr, ART_CenaKatalogowa)
                        values (101, 1, 'PIZZA', 'Pizza Margherita', 1, 1, 1, 25), (102, 2, 'ZUPA', 'Zupa pomidorowa', 1, 1, 1, 12)
                    insert into DOT_DokumentyTypy (DOT_ID, DOT_Skrot, DOT_Nazwa) values (1, 'SP', 'Sprzedaż')
                    insert into DOR_DokumentyRodzaje (DOR_ID, DOR_Skrot, DOR_Nazwa, DOR_DOTID, DOR_MaskaNumeracji) values (1, 'RA', 'Rachunek', 1, '#')
                    insert into DLT_DokumentySprzedazyLinijkiTypyPozycji (DLT_ID, DLT_Skrot, DLT_TypPozycji) values (1, 'T', 'Towar')
                    insert into DLS_DokumentySprzedazyLinijkiStanyZamowienia (DLS_ID, DLS_Skrot, DLS_StanZamowienia) values (1, 'N', 'Niezamówione'),
                        (3, 'Z', 'Zamówione'), (4, 'D', 'Wydrukowane'), (5, 'P', 'W produkcji'), (6, 'W', 'Wyprodukowane'), (7, 'O', 'Do odbioru'),
                        (8, 'ZO', 'Zatwierdzone'), (9, 'WY', 'Wydane'), (10, 'PO', 'Podane'), (11, 'K', 'Zakończone')
                    insert into DSN_DokumentySprzedazyNaglowki (DSN_ID, DSN_SSPID, DSN_OPRID, DSN_DORID, DSN_NrDokumentu, DSN_PelnyNrDokumentu) values (1, 5, 1, 1, 1, 'RA/1')
                    insert into DSR_DokumentySprzedazyRachunki (DSR_ID, DSR_NrRachunku, DSR_NrDzienny, DSR_DSNID, DSR_SSGID, DSR_OPRID, DSR_DataOtwarcia, DSR_Telefon, DSR_Opis)
                        values (11, 41, 41, 1, 1, 1, getdate(), '', 'Sala'), (12, 42, 42, 1, 1, 1, dateadd(minute, -5, getdate()), '', 'Taras')
                    insert into DSL_DokumentySprzedazyLinijki (DSL_ID, DSL_DSNID, DSL_DSRID, DSL_SSPID, DSL_ARTID, DSL_OPRID, DSL_NrPozycji, DSL_DLTID, DSL_DLSID, DSL_CenaSprzedazyNetto,
                        DSL_CenaSprzedazyBrutto, DSL_CenaNominalnaBrutto, DSL_Ilosc, DSL_JEMIDSprzedazy, DSL_VATProcent, DSL_VATSymbol, DSL_DataOperacji)
                        values (111, 1, 11, 5, 101, 1, 1, 1, 4, 20, 25, 25, 2, 1, 23, 'A', getdate()), (121, 1, 12, 5, 102, 1, 1, 1, 4, 10, 12, 12, 1, 1, 23, 'A', getdate())
                    commit tran");
            // Rows are not deleted between tests (a delete is logged under its ID): the lines go back to their state.
            m_serwer.SqlCentrali(@"update DSL_DokumentySprzedazyLinijki set DSL_DLSID = 4, DSL_Ilosc = case DSL_ID when 111 then 2 else 1 end
                update ZMI_Zmienne set ZMI_IloscKDS = 1
                update SEM_Semafor set SEM_ZmianaRachunkowPOSKDS = getdate()");
        }

        /// <summary>
        /// Runs after each test, including failed ones.
        /// </summary>
        public void Dispose()
        {
            // An IOException, e.g. a file still in use, leaves that folder behind instead of
            // failing the test.
            foreach (string katalog in m_lsKatalogi)
                try { Directory.Delete(katalog, true); } catch (IOException) { }
            // the copy in the data folder that the program's own save writes beside the local one
            KonfiguracjaKDS.UsunPlik();
        }

        #region Pomocnicze

        /// <summary>
        /// Reads the DLS state of one sales line, e.g. 4 after the reset, 7 after Gotowe, 9 after
        /// the customer screen calls the bill; Rows[0] throws if the ID does not exist.
        /// </summary>
        private int Stan(long p_lDSLID)
        {
            return Convert.ToInt32(m_serwer.Sql("select DSL_DLSID from DSL_DokumentySprzedazyLinijki where DSL_ID = @0", p_lDSLID).Rows[0][0]);
        }

        /// <summary>
        /// A copy of the program's folder for station p_iNr of kind p_iRodzaj (EnumKDSRodzaje); its connection file is
        /// written by the program's KonfiguracjaPolaczenia (in this process, then moved beside the copy's exe).
        /// </summary>
        private string Stanowisko(int p_iNr, int p_iRodzaj, string p_strHaslo = SerwerSqlTestowy.HasloSa)
        {
            // Eight hex characters of a new Guid give each station its own folder under the temp
            // path.
            string katalog = Path.Combine(Path.GetTempPath(), "kds" + Guid.NewGuid().ToString("N").Substring(0, 8));
            m_lsKatalogi.Add(katalog);
            Directory.CreateDirectory(katalog);
            // The whole build output of the program is copied, so each run starts its own exe with
            // its own config files.
            foreach (string plik in Directory.GetFiles(ProgramTestowy.Bin("Aplikacja")))
                File.Copy(plik, Path.Combine(katalog, Path.GetFileName(plik)));
            // These static properties are set in this test process; ZapiszPlik writes them to
            // configZALTAREN.dat in the startup folder, which is copied into the station folder
            // and then deleted, so the order save, copy, delete must stay.
            KonfiguracjaKDS.NrStanowiska = p_iNr;
            KonfiguracjaKDS.Serwer = m_serwer.Serwer;
            KonfiguracjaKDS.Uzytkownik = "sa";
            KonfiguracjaKDS.Haslo = p_strHaslo;
            KonfiguracjaKDS.BazaDanych = SerwerSqlTestowy.Baza;
            KonfiguracjaKDS.ZapiszPlik();
            File.Copy(Path.Combine(Narzedzia.Katalogi.Startup, "configZALTAREN.dat"), Path.Combine(katalog, "configZALTAREN.dat"));
            KonfiguracjaKDS.UsunPlik();
            // KDSConf.xml is a DataSet XML of rows T with a name P and value V; p_iRodzaj becomes
            // KDSRodzaj, which picks the screen, as Rodzaj_WybieraEkran shows.
            File.WriteAllText(Path.Combine(katalog, "KDSConf.xml"), "<NewDataSet><T><P>KDSRodzaj</P><V>" + p_iRodzaj
                + "</V></T><T><P>KDSTick</P><V>1</V></T><T><P>KDSPokazujCzasKtoryUplynal</P><V>False</V></T></NewDataSet>");
            return katalog;
        }

        private static ProgramNaEkranie Uruchom(string p_strKatalog, string p_strArgumenty = "")
        {
            // The arguments go to the exe unchanged; Konfiguracja passes "/config".
            return new ProgramNaEkranie(Path.Combine(p_strKatalog, "Aplikacja.exe"), p_strArgumenty);
        }

        private static void Czekaj(ProgramNaEkranie p_program, string p_strOkno, int p_nSekund)
        {
            // On timeout the failure message lists every distinct window title seen so far.
            Assert.True(p_program.CzekajNaOkno(p_strOkno, p_nSekund), p_strOkno + " not shown; seen: " + string.Join(" | ", p_program.Widziane.Distinct()));
        }

        /// <summary>
        /// Polls p_warunek every 250 ms; returns true as soon as it holds and false once the
        /// deadline has passed, e.g. 15 seconds allow about 60 polls.
        /// </summary>
        private static bool CzekajNa(Func<bool> p_warunek, int p_nSekund)
        {
            DateTime koniec = DateTime.Now.AddSeconds(p_nSekund);
            while (!p_warunek())
            {
                if (DateTime.Now > koniec) return false;
                Thread.Sleep(250);
            }
            return true;
        }

        /// <summary>The second SMS system's host, answering every message as refused inside a normal 200 answer.</summary>
        private sealed class BramkaSMS : UslugiHttp.SerwerHttp
        {
            /// <summary>
            /// Counts requests so a test can check that exactly one message was sent.
            /// </summary>
            public int Zapytania;

            protected override UslugiHttp.Odpowiedz Obsluz(UslugiHttp.Zadanie p_Zadanie)
            {
                Zapytania++;
                // Status 200 with a body starting with ERROR, so only the body tells that the
                // message was refused.
                return new UslugiHttp.Odpowiedz(200, "text/plain", "ERROR: 101 Invalid password");
            }
        }

        private static bool CzekajNaOknoZaczynajaceSie(ProgramNaEkranie p_program, string p_strPoczatek, int p_nSekund)
        {
            // For titles whose tail is not fixed, such as a bill's item text followed by its
            // state.
            return CzekajNa(() => p_program.Okna().Any(o => o.StartsWith(p_strPoczatek)), p_nSekund);
        }

        #endregion

        #region Klawiatura

        /// <summary>
        /// Xlib calls used by Wpisz; they need libX11 and an X display.
        /// </summary>
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr d);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr d);
        [DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr d, IntPtr w, bool propagate, IntPtr mask, byte[] ev);
        [DllImport("libX11.so.6")] static extern int XFlush(IntPtr d);
        [DllImport("libX11.so.6")] static extern byte XKeysymToKeycode(IntPtr d, IntPtr keysym);
        [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr d, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int n);
        [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr d, IntPtr w, out IntPtr name);
        [DllImport("libX11.so.6")] static extern int XFree(IntPtr p);

        /// <summary>Types p_strTekst ('\r' is Enter) into the program's top-level window named p_strOkno, as a keyboard would.</summary>
        private static void Wpisz(ProgramNaEkranie p_program, string p_strOkno, string p_strTekst)
        {
            // The display name the program was started on is read from ProgramNaEkranie's private
            // field, so that the key events go to the same X server.
            string ekran = (string)typeof(ProgramNaEkranie).GetField("m_strEkran", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_program);
            IntPtr d = XOpenDisplay(ekran);
            try
            {
                IntPtr root, parent, children, okno = IntPtr.Zero; int n;
                // Only the root's direct children are searched; when several windows have the same
                // name, the last one listed wins.
                XQueryTree(d, XDefaultRootWindow(d), out root, out parent, out children, out n);
                for (int i = 0; i < n; i++)
                {
                    IntPtr w = Marshal.ReadIntPtr(children, i * IntPtr.Size), pn;
                    // XFetchName returns 0 when the window has no name; each fetched name and the
                    // child list are freed with XFree.
                    if (XFetchName(d, w, out pn) != 0 && pn != IntPtr.Zero) { if (Marshal.PtrToStringAnsi(pn) == p_strOkno) okno = w; XFree(pn); }
                }
                XFree(children);
                // Fails the test if no top-level window has exactly that name.
                Assert.NotEqual(IntPtr.Zero, okno);
                foreach (char znak in p_strTekst)
                    foreach (int typ in new[] { 2, 3 }) // KeyPress, KeyRelease; the XKeyEvent fields as in ProgramNaEkranie.Kliknij
                    {
                        // An XEvent is 24 longs; the offsets below fill XKeyEvent's type, window,
                        // root, keycode and same_screen fields, with every other field left zero.
                        byte[] ev = new byte[24 * IntPtr.Size];
                        BitConverter.GetBytes(typ).CopyTo(ev, 0);
                        BitConverter.GetBytes(okno.ToInt64()).CopyTo(ev, 4 * IntPtr.Size);
                        BitConverter.GetBytes(XDefaultRootWindow(d).ToInt64()).CopyTo(ev, 5 * IntPtr.Size);
                        // The keysym 0xff0d is Return; any other character's code is passed as its
                        // keysym, which for ASCII digits and letters equals the keysym.
                        BitConverter.GetBytes((int)XKeysymToKeycode(d, new IntPtr(znak == '\r' ? 0xff0d : znak))).CopyTo(ev, 8 * IntPtr.Size + 20);
                        BitConverter.GetBytes(1).CopyTo(ev, 8 * IntPtr.Size + 24);
                        XSendEvent(d, okno, false, IntPtr.Zero, ev);
                        XFlush(d);
                        // A short pause between events gives the program time to handle each key
                        // before the next arrives.
                        Thread.Sleep(50);
                    }
            }
            finally { XCloseDisplay(d); }
        }

        #endregion

        #region Zadania

        [Fact]
        public void Konfiguracja_OknoPolaczeniaIParametryZapisujaPliki()
        {
            // Kind 1 is written but the file is then deleted, so the program must write
            // KDSConf.xml itself when Parametry is saved.
            string katalog = Stanowisko(1, 1);
            File.Delete(Path.Combine(katalog, "KDSConf.xml"));
            // The program's own save also writes a copy of the connection file to the data folder;
            // the assertion below checks that copy.
            string plikDanych = Path.Combine(Narzedzia.Katalogi.DaneAplikacji, Narzedzia.Katalogi.LokalnyKatalog + "configZALTAREN.dat");
            using (ProgramNaEkranie program = Uruchom(katalog, "/config"))
            {
                Czekaj(program, "^Konfiguracja połączenia", 120);
                program.Kliknij("Zatwierdź");
                Czekaj(program, "^Parametry", 60);
                program.Kliknij("Zapisz");
                // the saved connection and kind (the default, Uproszczony) open the kitchen screen
                Czekaj(program, PIZZA + "Wydrukowane", 120);
                Assert.True(File.Exists(plikDanych));
                DataSet konfiguracja = new DataSet();
                konfiguracja.ReadXml(Path.Combine(katalog, "KDSConf.xml"));
                // The saved kind is read back from the same P/V layout that Stanowisko writes.
                Assert.Equal("1", konfiguracja.Tables["T"].Select("P = 'KDSRodzaj'")[0]["V"]);
            }
        }

        [Fact]
        public void Kuchnia_GotowaLinijkaZmieniaStanIZnikaSzczegolyIHistoriaSieOtwieraja()
        {
            using (ProgramNaEkranie program = Uruchom(Stanowisko(1, 1)))
            {
                Czekaj(program, PIZZA + "Wydrukowane", 120);
                // Kind 1 has no production stage, so no "W produkcji" button is shown.
                Assert.DoesNotContain("W produkcji", program.Okna());
                // A click that comes while the screen is still being laid out can be lost: sent again only while nothing changed.
                for (int i = 0; i < 4 && Stan(111) != 7; i++)
                {
                    program.Kliknij("Gotowe");
                    CzekajNa(() => Stan(111) == 7, 15);
                }
                // State 7 is "Do odbioru" in the seeded DLS table.
                Assert.True(Stan(111) == 7, "line 111 state " + Stan(111));
                // Once bill 41 leaves the screen, bill 42 stays with its line still in state 4.
                Assert.True(CzekajNaOknoZaczynajaceSie(program, "D#42 T#42 Taras - pozycji: 1 | 1 x Zupa pomidorowa", 60), string.Join(" | ", program.Widziane.Distinct()));

                program.Kliknij("Szczegóły");
                Czekaj(program, "^Szczegóły zamówienia", 60);
                program.ZamknijOkna("Szczegóły zamówienia");
                // Closing the details window must remove it from the open windows before History
                // is clicked.
                Assert.True(CzekajNa(() => !program.Okna().Contains("^Szczegóły zamówienia"), 60), "details stay open");
                program.Kliknij("Historia");
                Czekaj(program, "^FrmRachunki", 60);
                program.ZamknijOkna("FrmRachunki");
                Assert.True(CzekajNa(() => !program.Okna().Contains("^FrmRachunki"), 60), "history stays open");
                program.ZamknijOkna("KDS");
                // Closing the main KDS window ends the program with exit code 0.
                Assert.Equal(0, program.CzekajNaKoniec(60));
            }
        }

        [Fact]
        public void Przywolywacz_WpisanyNumerIEnterPrzechodziDoWolanych()
        {
            using (ProgramNaEkranie program = Uruchom(Stanowisko(1, 2)))
            {
                // Kind 2 is the customer screen, which lists both bills by number.
                Czekaj(program, "41", 120);
                Czekaj(program, "42", 30);
                Wpisz(program, "FrmPrzywolywacz", "41\r");
                // Typing 41 and Enter moves bill 41's line to state 9 ("Wydane") and leaves bill
                // 42's line in state 4.
                Assert.True(CzekajNa(() => Stan(111) == 9, 60), "line 111 state " + Stan(111));
                Assert.Equal(4, Stan(121));
                // 41 is read again from the database, now among the called ones
                Czekaj(program, "41", 30);
            }
        }

        [Fact]
        public void Licencja_DrugiKDSOdrzuconyAZamkniecieZwalniaMiejsce()
        {
            // The second station's folder is made first; only its launch order matters for the
            // licence count.
            string drugie = Stanowisko(2, 1);
            using (ProgramNaEkranie pierwszy = Uruchom(Stanowisko(1, 1)))
            {
                Czekaj(pierwszy, PIZZA + "Wydrukowane", 120);
                using (ProgramNaEkranie odrzucony = Uruchom(drugie))
                {
                    // With ZMI_IloscKDS at 1 the second station gets the licence window and exits
                    // with 0 instead of opening the kitchen screen.
                    Czekaj(odrzucony, "^Licencja", 120);
                    Assert.Equal(0, odrzucony.CzekajNaKoniec(60));
                }
                pierwszy.ZamknijOkna("KDS");
                Assert.Equal(0, pierwszy.CzekajNaKoniec(60));
            }
            // After the first station has exited, the same second station now takes the freed
            // place.
            using (ProgramNaEkranie program = Uruchom(drugie))
                Czekaj(program, PIZZA + "Wydrukowane", 120);
        }

        [Fact]
        public void ZleHaslo_OknoPolaczeniaWraca()
        {
            // The connection file holds the password "zle", so the first connect fails.
            using (ProgramNaEkranie program = Uruchom(Stanowisko(1, 1, "zle")))
            {
                // "Nie udało się połączyć z bazą", then the connection dialog with the file's values
                Czekaj(program, "^Błąd", 120);
                program.Kliknij("OK");
                Czekaj(program, "^Konfiguracja połączenia", 60);
                program.Kliknij("Zatwierdź");
                // the same wrong password again: the error and the dialog are back
                Czekaj(program, "^Błąd", 60);
                program.Kliknij("OK");
                Czekaj(program, "^Konfiguracja połączenia", 60);
                program.Kliknij("Anuluj");
                // "Błąd odczytu konfiguracji" and the end, without the kitchen screen
                Assert.Equal(0, program.CzekajNaKoniec(60));
                // The kitchen screen never appeared in this run.
                Assert.DoesNotContain("^KDS", program.Widziane);
            }
        }

        #endregion

        #region Reguły

        /// <summary>
        /// spBlokadaZaloz: a slot is held by one session; another is refused it but takes the next; a release frees it.
        /// </summary>
        [Fact]
        public void Sloty_ZajetyOdrzucanyAZwolnionyWolny()
        {
            // Called only to set KonfiguracjaKDS to this server, because SqlPolaczenie connects
            // with those static values; the folder itself is not used.
            Stanowisko(1, 1);
            Aplikacja.SqlPolaczenie p1 = new Aplikacja.SqlPolaczenie(), p2 = new Aplikacja.SqlPolaczenie();
            try
            {
                Assert.True(p1.Open());
                Assert.True(p2.Open());
                // Reads the licence count of 1 that the constructor set.
                Assert.Equal(1, Aplikacja.SqlKomendy.PobierzIloscKDS(p1));
                // A result of 0 or more means the slot was taken; a negative result means another
                // session holds it.
                Assert.True(Aplikacja.SqlKomendy.SQLBlokadaZaloz(p1, "1_KDS") >= 0);
                Assert.True(Aplikacja.SqlKomendy.SQLBlokadaZaloz(p2, "1_KDS") < 0);
                // A refused session can still take another free slot name.
                Assert.True(Aplikacja.SqlKomendy.SQLBlokadaZaloz(p2, "2_KDS") >= 0);
                Aplikacja.SqlKomendy.SQLBlokadaZdejmij(p1, "1_KDS");
                Assert.True(Aplikacja.SqlKomendy.SQLBlokadaZaloz(p2, "1_KDS") >= 0);
            }
            finally
            {
                p1.Close();
                p2.Close();
                // pooled sessions end here, with the slots they hold
                System.Data.SqlClient.SqlConnection.ClearAllPools();
            }
        }

        /// <summary>
        /// The kind in KDSConf.xml picks the screen: the plain kitchen has the production stage (and its click moves the
        /// line to it, the line staying with its new state), the pass closes orders as handed out, Przywolywacz is the
        /// customer screen.
        /// </summary>
        [Theory]
        [InlineData(0, "W produkcji")]
        [InlineData(6, "Wydane")]
        [InlineData(2, "^FrmPrzywolywacz")]
        public void Rodzaj_WybieraEkran(int p_iRodzaj, string p_strOkno)
        {
            using (ProgramNaEkranie program = Uruchom(Stanowisko(1, p_iRodzaj)))
            {
                Czekaj(program, p_strOkno, 120);
                if (p_iRodzaj == 0)
                {
                    program.Kliknij("W produkcji");
                    Assert.True(CzekajNa(() => Stan(111) == 5, 60), "line 111 state " + Stan(111));
                    Czekaj(program, PIZZA + "W produkcji", 30);
                }
            }
        }

        /// <summary>The screen reads again only when SEM_ZmianaRachunkowPOSKDS moves.</summary>
        [Fact]
        public void Semafor_OdswiezaTylkoGdySiePrzesunie()
        {
            using (ProgramNaEkranie program = Uruchom(Stanowisko(1, 1)))
            {
                Czekaj(program, PIZZA + "Wydrukowane", 120);
                // The quantity changes without the semaphore moving, so the screen must keep
                // showing "2 x" after four seconds.
                m_serwer.SqlCentrali("update DSL_DokumentySprzedazyLinijki set DSL_Ilosc = 3 where DSL_ID = 111");
                Thread.Sleep(4000);
                Assert.Contains(PIZZA + "Wydrukowane", program.Okna());
                // Set ahead of now, so the value surely differs from the one the screen last read
                // even within the same second.
                m_serwer.SqlCentrali("update SEM_Semafor set SEM_ZmianaRachunkowPOSKDS = dateadd(second, 5, getdate())");
                Assert.True(CzekajNaOknoZaczynajaceSie(program, "D#41 T#41 Sala - pozycji: 1 | 3 x Pizza Margherita", 60));
            }
        }

        // A query whose connection does not open (the caller takes the error) hands the error on and frees the
        // lock, so the next query runs at once instead of waiting five minutes and failing.
        [Fact]
        public void Sql_NieudaneOtwarcieNieBlokujeKolejnegoZapytania()
        {
            KonfiguracjaKDS.Uzytkownik = "sa";
            KonfiguracjaKDS.Haslo = SerwerSqlTestowy.HasloSa;
            KonfiguracjaKDS.BazaDanych = SerwerSqlTestowy.Baza;
            // This listener accepts the connection but never answers, so opening the SQL
            // connection cannot finish and fails after the short mCzasPolaczenia.
            using (UrzadzenieTestowe serwer = new UrzadzenieTestowe(s => { }))
            {
                KonfiguracjaKDS.Serwer = "127.0.0.1," + serwer.Port;
                Assert.ThrowsAny<Exception>(() => Aplikacja.SqlKomendy.PobierzDataSet(new Aplikacja.SqlPolaczenie { mCzasPolaczenia = 3 }, "select 1", false, false));
            }
            KonfiguracjaKDS.Serwer = m_serwer.Serwer;
            // Runs against the real server right after the failure and must return at once with 1.
            DataSet ds = Aplikacja.SqlKomendy.PobierzDataSet(new Aplikacja.SqlPolaczenie(), "select 1", false, false);
            Assert.Equal(1, Convert.ToInt32(ds.Tables[0].Rows[0][0]));
        }

        // The history labels a takeaway bill whose opening type has no delivery as takeaway only, not as delivered.
        [Fact]
        public void Historia_RachunekNaWynosBezDowozu()
        {
            // Sets KonfiguracjaKDS to this server for the form, which runs in this process.
            Stanowisko(1, 1);
            // Opening type 1 is takeaway (TOR_CzyNaWynos 1) without delivery (TOR_CzyZDostawa 0);
            // bill 13's line is in state 10, "Podane".
            m_serwer.SqlCentrali(@"insert into TOR_TypyOtwarciaRachunku (TOR_ID, TOR_Skrot, TOR_Nazwa, TOR_Kolor, TOR_CzyNaWynos, TOR_CzyZDostawa) values (1, 'WYN', 'Na wynos', 0, 1, 0)
                insert into DSR_DokumentySprzedazyRachunki (DSR_ID, DSR_NrRachunku, DSR_NrDzienny, DSR_NrNaWynos, DSR_TORID, DSR_DSNID, DSR_SSGID, DSR_OPRID, DSR_DataOtwarcia, DSR_Telefon, DSR_Opis)
                    values (13, 43, 43, 7, 1, 1, 1, 1, getdate(), '', 'Wynos')
                insert into DSL_DokumentySprzedazyLinijki (DSL_ID, DSL_DSNID, DSL_DSRID, DSL_SSPID, DSL_ARTID, DSL_OPRID, DSL_NrPozycji, DSL_DLTID, DSL_DLSID, DSL_CenaSprzedazyNetto,
                    DSL_CenaSprzedazyBrutto, DSL_CenaNominalnaBrutto, DSL_Ilosc, DSL_JEMIDSprzedazy, DSL_VATProcent, DSL_VATSymbol, DSL_DataOperacji)
                    values (131, 1, 13, 5, 102, 1, 1, 1, 10, 10, 12, 12, 1, 1, 23, 'A', getdate())");
            try
            {
                using (var frm = new Aplikacja.FrmRachunki())
                {
                    frm.Start();
                    // lOpis is private, so its text is read by reflection after Start has loaded
                    // the history.
                    string opis = ((System.Windows.Forms.Control)typeof(Aplikacja.FrmRachunki).GetField("lOpis", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm)).Text;
                    Assert.Contains("NA WYNOS", opis);
                    Assert.DoesNotContain("Z DOWOZEM", opis);
                }
            }
            finally
            {
                // voided, so the constructor's reset to state 4 does not bring the bill onto the other tests' screens
                m_serwer.SqlCentrali("update DSL_DokumentySprzedazyLinijki set DSL_DataStorna = getdate() where DSL_ID = 131");
            }
        }

        // The second SMS system refuses the message with ERROR in the body of a normal answer: the sending reports false.
        [Fact]
        public void SMS_DrugiSystemZBledemWOdpowiedziZwracaFalse()
        {
            KonfiguracjaKDS.Serwer = m_serwer.Serwer;
            KonfiguracjaKDS.Uzytkownik = "sa";
            KonfiguracjaKDS.Haslo = SerwerSqlTestowy.HasloSa;
            KonfiguracjaKDS.BazaDanych = SerwerSqlTestowy.Baza;
            // The original SMS system kind and password are kept and restored in finally, so other
            // code sees them unchanged.
            Aplikacja.Parametry parametry = Aplikacja.Parametry.Get();
            int iRodzaj = parametry.RodzajSystemuSMS;
            string strHaslo = parametry.SMSAPIHaslo;
            parametry.RodzajSystemuSMS = 2;
            parametry.SMSAPIHaslo = "haslo";
            try
            {
                using (BramkaSMS bramka = new BramkaSMS())
                using (UslugiZewnetrzne uslugi = new UslugiZewnetrzne())
                {
                    // Requests for the second system's host go to the local gateway, which refuses
                    // every message.
                    uslugi.Wskaz("api-server3.com", bramka.Adres);
                    Assert.False(Aplikacja.SMSAPI.Wyslij("48600100200", "Zamówienie gotowe"));
                    // Exactly one request shows that the message was sent once and the false
                    // result comes from the ERROR body.
                    Assert.Equal(1, bramka.Zapytania);
                }
            }
            finally
            {
                parametry.RodzajSystemuSMS = iRodzaj;
                parametry.SMSAPIHaslo = strHaslo;
            }
        }

        #endregion
    }
}
