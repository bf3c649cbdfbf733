/*
 * Saves the TorroVex settings to a file and reads them back, through the change-settings window
 * and through text written in an older layout, and checks that a failed read still lets the same
 * object save. TorroVexWPliku points the base class at a file in a per-test temporary folder and
 * can swap the saved text for any raw string. Two tests drive WinForms windows from a timer,
 * because the calls under test block until their window closes. The collection at the end keeps
 * these tests out of parallel runs, since they look through the process-wide
 * Application.OpenForms.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TorroVex;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Application.OpenForms is shared by the whole process, so a window opened by a test running
    /// at the same time could be found and clicked; this collection runs on its own.
    /// </summary>
    [Collection("TorroVex033")]
    public class TorroVexTests : IDisposable
    {
        /// <summary>
        /// Strona wywołująca: konfiguracja serwisu w pliku z katalogu tymczasowego testu.
        /// </summary>
        private class TorroVexWPliku : global::TorroVex.TorroVex
        {
            /// <summary>
            /// The file path goes into the base class's m_strPlik, so every save and read of this
            /// object uses the test's own file.
            /// </summary>
            public TorroVexWPliku(string p_strPlik) { m_strPlik = p_strPlik; }

            /// <summary>Tekst do zapisania zamiast bieżących ustawień (plik starszej wersji).</summary>
            public string Tekst;

            /// <summary>
            /// When Tekst is set, the save writes that raw text in place of the current settings,
            /// so a test can produce a file with keys missing or with bad values.
            /// </summary>
            protected override string mPodajKonfiguracje()
            {
                return Tekst ?? base.mPodajKonfiguracje();
            }
        }

        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own folder and file,
        /// and the constructor and Dispose run once per test.
        /// </summary>
        private readonly string m_strKatalog = Path.Combine(Path.GetTempPath(), "TorroVex_" + Guid.NewGuid().ToString("N"));
        private readonly string m_strPlik;

        public TorroVexTests()
        {
            Directory.CreateDirectory(m_strKatalog);
            m_strPlik = Path.Combine(m_strKatalog, "TorroVex.dat");
        }

        public void Dispose()
        {
            // Deletes recursively, so the settings file and anything else written there go with
            // the folder.
            Directory.Delete(m_strKatalog, true);
        }

        [Fact]
        public void ZapisanaKonfiguracja_OdczytujeSieTakSamo()
        {
            TorroVexWPliku tv = new TorroVexWPliku(m_strPlik);
            tv.SerwerLokalny.TypStanowiska = EnumTypStanowiska.Lokal;
            tv.SerwerLokalny.NrStanowiska = 7;
            tv.SerwerLokalny.Serwer = "localhost\\SQL";
            tv.SerwerLokalny.Uzytkownik = "sa";
            tv.SerwerLokalny.BazaDanych = "Lokal7";
            tv.WysylajDaneTransakcyjne = true;
            tv.SerwerWysylajDaneTransakcyjne.Adres = "127.0.0.1";
            tv.SerwerWysylajDaneTransakcyjne.Port = 8085;
            // Sets the third time slot and the frequency's plain form, while the dictionary server
            // gets the first slot and the "12" frequency, so both naming forms are checked after
            // the round trip.
            tv.SerwerWysylajDaneTransakcyjne.GodzinaKomunikacji3 = DateTime.Today.AddHours(9).AddMinutes(30);
            tv.SerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji = 15;
            tv.SerwerWysylajDaneTransakcyjne.CzyZablokowany = true;
            KonfiguracjaSerwera ks = new KonfiguracjaSerwera();
            ks.Nazwa = "Centrala";
            ks.Klucz = "k1";
            ks.Port = 9000;
            ks.GodzinaKomunikacji = DateTime.Today.AddHours(22);
            ks.CzestotliwoscKomunikacji12 = 60;
            tv.SerweryWysylajDaneSlownikowe.Add(ks);

            Assert.True(tv.ZapiszKonfiguracjeDoPliku());

            // A second, fresh object proves the values came from the file and not from memory.
            TorroVexWPliku odczyt = new TorroVexWPliku(m_strPlik);
            Assert.True(odczyt.CzytajKonfiguracje());
            Assert.Equal(EnumTypStanowiska.Lokal, odczyt.SerwerLokalny.TypStanowiska);
            Assert.Equal(7, odczyt.SerwerLokalny.NrStanowiska);
            Assert.Equal("localhost\\SQL", odczyt.SerwerLokalny.Serwer);
            Assert.Equal("sa", odczyt.SerwerLokalny.Uzytkownik);
            Assert.Equal("Lokal7", odczyt.SerwerLokalny.BazaDanych);
            Assert.True(odczyt.WysylajDaneTransakcyjne);
            Assert.Equal("127.0.0.1", odczyt.SerwerWysylajDaneTransakcyjne.Adres);
            Assert.Equal(8085, odczyt.SerwerWysylajDaneTransakcyjne.Port);
            Assert.Equal(DateTime.Today.AddHours(9).AddMinutes(30), odczyt.SerwerWysylajDaneTransakcyjne.GodzinaKomunikacji3);
            Assert.Equal(15, odczyt.SerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji);
            Assert.True(odczyt.SerwerWysylajDaneTransakcyjne.CzyZablokowany);
            KonfiguracjaSerwera ksOdczyt = Assert.Single(odczyt.SerweryWysylajDaneSlownikowe);
            Assert.Equal("Centrala", ksOdczyt.Nazwa);
            Assert.Equal("k1", ksOdczyt.Klucz);
            Assert.Equal(9000, ksOdczyt.Port);
            Assert.Equal(DateTime.Today.AddHours(22), ksOdczyt.GodzinaKomunikacji);
            Assert.Equal(60, ksOdczyt.CzestotliwoscKomunikacji12);
        }

        [Fact]
        public void ZmienKonfiguracje_OtwieraFrmKonfiguracja_IZapisujePoZatwierdzeniu()
        {
            TorroVexWPliku tv = new TorroVexWPliku(m_strPlik);
            tv.SerwerLokalny.Serwer = "SERWER1";
            tv.SerwerLokalny.Uzytkownik = "uzytkownik1";
            tv.SerwerLokalny.BazaDanych = "BAZA1";
            tv.SerwerLokalny.TypStanowiska = EnumTypStanowiska.StanowiskoSprzedazy;
            tv.SerwerLokalny.NrStanowiska = 3;
            // Filled in by the timer handler while the window is open and checked only after
            // ZmienKonfiguracje returns.
            string strUzytkownikWOknie = null;
            using (Timer tmr = new Timer { Interval = 200 })
            {
                // A WinForms timer ticks only while a message loop runs, so this handler runs
                // inside the loop of the window that ZmienKonfiguracje waits on; until a visible
                // FrmKonfiguracja exists it returns and tries again on the next 200 ms tick.
                tmr.Tick += delegate
                {
                    FrmKonfiguracja frm = Application.OpenForms.OfType<FrmKonfiguracja>().FirstOrDefault(f => f.Visible);
                    if (frm == null) return;
                    tmr.Stop();
                    strUzytkownikWOknie = frm.Uzytkownik;
                    frm.NrStanowiska = 5;
                    // Find searches nested containers as well, and Single fails the test unless
                    // exactly one btnOK button is found; clicking it is what makes the window
                    // save.
                    frm.Controls.Find("btnOK", true).OfType<Button>().Single().PerformClick();
                };
                tmr.Start();
                tv.ZmienKonfiguracje();
            }

            // The window showed the values already held by the object, and only NrStanowiska
            // changed (3 to 5); the other fields must come back as set before.
            Assert.Equal("uzytkownik1", strUzytkownikWOknie);
            TorroVexWPliku odczyt = new TorroVexWPliku(m_strPlik);
            Assert.True(odczyt.CzytajKonfiguracje());
            Assert.Equal("SERWER1", odczyt.SerwerLokalny.Serwer);
            Assert.Equal("BAZA1", odczyt.SerwerLokalny.BazaDanych);
            Assert.Equal(EnumTypStanowiska.StanowiskoSprzedazy, odczyt.SerwerLokalny.TypStanowiska);
            Assert.Equal(5, odczyt.SerwerLokalny.NrStanowiska);
        }

        /// <summary>
        /// The common start of an older file: "key: value; " pairs, with empty values such as the
        /// password; each case adds the remaining keys.
        /// </summary>
        private const string PODSTAWA = "Test: Test; TypStanowiska: 1; NrStanowiska: 2; Serwer: S; Uzytkownik: U; Haslo: ; BazaDanych: B; " +
            "WDT: True; WDTRodzajPolaczenia: 0; WDTSerwer: ; WDTUzytkownik: ; WDTHaslo: ; WDTBazaDanych: ; WDTAdresSerwera: ; " +
            "WDTPortSerwera: 0; WDTKlucz: ; WDTKatalog: ; WDTSprawdzajSchemat: False; ";

        /// <summary>
        /// Pliki bez kluczy dodanych później (blokada, pory 2-12) wczytują się z wartościami
        /// domyślnymi; brak wymaganej pierwszej pory albo liczby serwerów odrzuca cały odczyt.
        /// </summary>
        [Theory]
        [InlineData("WDTGodzina: 570; WDTCzestotliwosc: 30; WDS: False; WDSLiczbaSerwerow: 0; ", true)]
        [InlineData("WDTCzyZablokowany: ; WDTGodzina: 570; WDTCzestotliwosc: 30; WDS: False; WDSLiczbaSerwerow: 0; ", true)]
        [InlineData("WDTGodzina: ; WDTCzestotliwosc: 30; WDS: False; WDSLiczbaSerwerow: 0; ", false)]
        [InlineData("WDTGodzina: 570; WDTCzestotliwosc: 30; WDS: False; WDSLiczbaSerwerow: x; ", false)]
        public void CzytajKonfiguracje_StarszyPlikAlboBrakWymaganegoKlucza(string p_strReszta, bool p_bPoprawny)
        {
            TorroVexWPliku tv = new TorroVexWPliku(m_strPlik);
            // The keys come from the test case and not from the object, but the save still goes
            // through ZapiszKonfiguracjeDoPliku, so the file has the same form as any other save.
            tv.Tekst = PODSTAWA + p_strReszta;
            Assert.True(tv.ZapiszKonfiguracjeDoPliku());

            TorroVexWPliku odczyt = new TorroVexWPliku(m_strPlik);
            Assert.Equal(p_bPoprawny, odczyt.CzytajKonfiguracje());
            // The first two cases are accepted: the second slot defaults to midnight today, the
            // "12" frequency to 0 and the lock flag to false, and an empty WDTCzyZablokowany reads
            // like a missing one. WDTGodzina 570 reads back as 9:30 today (9 × 60 + 30). An empty
            // WDTGodzina or a server count of "x" makes the whole read return false.
            if (p_bPoprawny)
            {
                Assert.Equal(DateTime.Today.AddHours(9).AddMinutes(30), odczyt.SerwerWysylajDaneTransakcyjne.GodzinaKomunikacji);
                Assert.Equal(DateTime.Today, odczyt.SerwerWysylajDaneTransakcyjne.GodzinaKomunikacji2);
                Assert.Equal(0, odczyt.SerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji12);
                Assert.False(odczyt.SerwerWysylajDaneTransakcyjne.CzyZablokowany);
            }
        }

        [Fact]
        public void NieudanyOdczyt_NieBlokujeZapisu()
        {
            // UTF-16 bytes of text that is not in the settings format, so the read fails.
            File.WriteAllBytes(m_strPlik, Encoding.Unicode.GetBytes("uszkodzony"));
            TorroVexWPliku tv = new TorroVexWPliku(m_strPlik);
            bool bOdczyt;
            using (Timer tmr = new Timer { Interval = 200 })
            {
                // komunikat o błędzie odczytu zamyka test
                tmr.Tick += delegate
                {
                    // Closes the last visible form, which lets the blocked CzytajKonfiguracje
                    // return.
                    Form frm = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (frm == null) return;
                    tmr.Stop();
                    frm.Close();
                };
                tmr.Start();
                bOdczyt = tv.CzytajKonfiguracje();
            }
            Assert.False(bOdczyt);

            // The same object that failed to read must still save, and a fresh object must read
            // that file back.
            tv.SerwerLokalny.Serwer = "PO_BLEDZIE";
            Assert.True(tv.ZapiszKonfiguracjeDoPliku());
            TorroVexWPliku odczyt = new TorroVexWPliku(m_strPlik);
            Assert.True(odczyt.CzytajKonfiguracje());
            Assert.Equal("PO_BLEDZIE", odczyt.SerwerLokalny.Serwer);
        }
    }

    [CollectionDefinition("TorroVex033", DisableParallelization = true)]
    public class TorroVex033Kolekcja { }
}
