using System;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>TerminalPepAPI.exe run as the main application runs it, against the PosBridge stand-in (stubs/PosBridge).</summary>
    public class TerminalPepAPITests
    {
        // Runs the exe in a fresh folder and gives back its answer file (null when none was written).
        private static string Uruchom(string p_argumenty)
        {
            string roboczy = Path.Combine(Path.GetTempPath(), "pep-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(roboczy);
            ProgramTestowy.Uruchom(Path.Combine(ProgramTestowy.Bin("TerminalPepAPI"), "TerminalPepAPI.exe"), p_argumenty, roboczy);
            string plik = Path.Combine(roboczy, "TerminalPepAPI.out");
            string wynik = File.Exists(plik) ? File.ReadAllText(plik) : null;
            Directory.Delete(roboczy, true);
            return wynik;
        }

        [Fact]
        public void SprzedazZatwierdzona()
        {
            Assert.Equal("1|OK", Uruchom("tid=T0000001 typ=1 kwota=1250"));
        }

        [Fact]
        public void OdczytKarty()
        {
            Assert.Equal("1|OK", Uruchom("tid=T0000001 typ=60"));
        }

        [Fact]
        public void BezParametrowKonczyPoCichu()
        {
            Assert.Null(Uruchom(""));
        }

        [Theory]
        [InlineData("TID=T0000001 Typ=5 KWOTA=-700", "1|OK|000001|1")]            // keys in any case; only a preauth reports code and STAN
        [InlineData("tid=T0000001 typ=99 kwota=100", "0|Nie podano typu transakcji")]
        [InlineData("tid=T00000012 typ=1 kwota=100", "0|Initialization INCORRECT_PARAMS")]  // status name without "PB_FR_"
        public void WynikTransakcji(string p_argumenty, string p_wynik)
        {
            Assert.Equal(p_wynik, Uruchom(p_argumenty));
        }
    }
}
