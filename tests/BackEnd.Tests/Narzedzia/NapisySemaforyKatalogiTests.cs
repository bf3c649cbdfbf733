using System;
using System.IO;
using System.Linq;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    public class NapisySemaforyKatalogiTests
    {
        /// <summary>
        /// Runs Napisy/Semafory, and TortaDor's translation of a stored object's text, in an application domain
        /// of its own: each reads its files once and keeps what it read for the life of the domain.
        /// </summary>
        public class WDomenie : MarshalByRefObject
        {
            public string[] Napisz(string[] p_tab_strNapisy) { return p_tab_strNapisy.Select(Napisy.Napis).ToArray(); }

            public string[] Semafory(string[] p_tab_strNazwy, string p_strZBazy, string p_strWartoscZBazy)
            {
                string[] wynik = p_tab_strNazwy.Select(Narzedzia.Semafory._WartoscSemafora).ToArray();
                Narzedzia.Semafory.DodajSemaforZBazy(p_strZBazy, p_strWartoscZBazy);
                return wynik.Concat(new[] { Narzedzia.Semafory._WartoscSemafora(p_strZBazy) }).ToArray();
            }

            public string SqlTworzenia(string p_strTekst) { return new TortaDor.DBStoredObject { _Text = p_strTekst }.GetCreateSQL(); }
        }

        private static T WNowejDomenie<T>(string[] p_tab_strPliki, string[] p_tab_strTresci, Func<WDomenie, T> p_praca)
        {
            string[] sciezki = p_tab_strPliki.Select(p => Path.Combine(Katalogi.Startup, p)).ToArray();
            AppDomain domena = AppDomain.CreateDomain("Narzedzia" + Guid.NewGuid().ToString("N"), null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                for (int i = 0; i < sciezki.Length; i++) File.WriteAllText(sciezki[i], p_tab_strTresci[i]);
                return p_praca((WDomenie)domena.CreateInstanceAndUnwrap(typeof(WDomenie).Assembly.FullName, typeof(WDomenie).FullName));
            }
            finally
            {
                foreach (string s in sciezki) File.Delete(s);
                AppDomain.Unload(domena);
            }
        }

        // With CzytajNapisy.sem beside the program, texts are translated from PLtxt.xml; a [phrase] is kept
        // out of the lookup and put back into the translation; a text with no translation stays as it is.
        [Fact]
        public void NapisyTlumaczoneZPlikuJezyka()
        {
            string strPlik = "<NewDataSet><PL><x>Napis testowy 021</x><y>Test text 021</y><id>1</id><v>false</v></PL>"
                + "<PL><x>Zapłacono [0] zł 021</x><y>Paid [0] PLN 021</y><id>2</id><v>false</v></PL></NewDataSet>";

            string[] wynik = WNowejDomenie(new[] { "CzytajNapisy.sem", "PLtxt.xml" }, new[] { "", strPlik },
                d => d.Napisz(new[] { "Napis testowy 021", "Zapłacono [12,50] zł 021", "Bez tłumaczenia 021" }));

            Assert.Equal(new[] { "Test text 021", "Paid 12,50 PLN 021", "Bez tłumaczenia 021" }, wynik);
        }

        // With CzytajNapisy.sem beside the program, the literal of a dbo.fnNapis call in a stored object's text, its
        // quotes doubled, is looked up in the language file and the translation goes back with its quotes doubled.
        [Fact]
        public void NapisWTekscieObiektuTlumaczonyZApostrofami()
        {
            string strPlik = "<NewDataSet><PL><x>Nie zapisuj 'tego'</x><y>Don't save 'this'</y><id>1</id><v>false</v></PL></NewDataSet>";

            string wynik = WNowejDomenie(new[] { "CzytajNapisy.sem", Path.Combine(TortaDor.Wspolne.DaneAplikacji, "PLtxt.xml") }, new[] { "", strPlik },
                d => d.SqlTworzenia("SELECT dbo.fnNapis('Nie zapisuj ''tego''', 1)"));

            Assert.Equal("SELECT dbo.fnNapis('Don''t save ''this''', 1)", wynik);
        }

        // A ']' before the first '[' is plain text: the text is translated as any other and the next one as well.
        [Fact]
        public void NapisZNawiasemZamykajacymNaPoczatku()
        {
            string strPlik = "<NewDataSet><PL><x>Napis testowy 021</x><y>Test text 021</y><id>1</id><v>false</v></PL></NewDataSet>";

            string[] wynik = WNowejDomenie(new[] { "CzytajNapisy.sem", "PLtxt.xml" }, new[] { "", strPlik },
                d => d.Napisz(new[] { "Stolik 5] [12] 021", "Napis testowy 021" }));

            Assert.Equal(new[] { "Stolik 5] 12 021", "Test text 021" }, wynik);
        }

        // Semafory.ini: comments skipped, names without case and dots, value after '='; a value from the
        // database (DodajSemaforZBazy) overrides the file.
        [Fact]
        public void SemaforyZPlikuIBazy()
        {
            string strPlik = "-- Test021.Komentarz=1\r\n// Test021Inny=2\r\nTest021.Jeden = abc\r\nTEST021DWA=12\r\n";

            string[] wynik = WNowejDomenie(new[] { "Semafory.ini" }, new[] { strPlik },
                d => d.Semafory(new[] { "test021jeden", "Test021.Dwa", "Test021Komentarz", "Test021Brak" }, "Test021Dwa", "34"));

            Assert.Equal(new[] { "abc", "12", "", "", "34" }, wynik);
        }

        // Log and work folders are created under the application data folder on first use; the local
        // configuration name made of the current folder stays a file name in that folder.
        [Fact]
        public void KatalogiTworzoneWDanychAplikacji()
        {
            string strTCPLog = Path.Combine(Katalogi.DaneAplikacji, "TCPLog");
            if (Directory.Exists(strTCPLog)) Directory.Delete(strTCPLog, true);

            Assert.Equal(strTCPLog, Katalogi.TCPLog);
            Assert.True(Directory.Exists(strTCPLog));
            Assert.True(Directory.Exists(Katalogi.Temp));
            Assert.True(Directory.Exists(Katalogi.DebugLog));
            Assert.True(Directory.Exists(Katalogi.GarreTraXmlClient));
            Assert.Equal(Katalogi.DaneAplikacji, Path.GetDirectoryName(Path.Combine(Katalogi.DaneAplikacji, Katalogi.LokalnyKatalog + "configS4H.dat")));
        }
    }
}
