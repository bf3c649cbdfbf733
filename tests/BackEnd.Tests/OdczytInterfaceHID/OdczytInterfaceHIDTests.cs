using System;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>OdczytInterfaceHID.exe run from its start with a simulated USB scale (stubs/UsbHid): its reports in a file, the weight read back from ODWHID.TXT.</summary>
    public class OdczytInterfaceHIDTests
    {
        // Plugs in scale 0006:0001 with the given reports, runs the exe and gives back ODWHID.TXT (null when none was written).
        private static string Zwaz(params string[] p_Raporty)
        {
            string roboczy = Path.Combine(Path.GetTempPath(), "waga-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(roboczy);
            File.WriteAllLines(Path.Combine(roboczy, "0006_0001"), p_Raporty);
            ProgramTestowy.Uruchom(Path.Combine(ProgramTestowy.Bin("OdczytInterfaceHID"), "OdczytInterfaceHID.exe"), "0006 0001", null,
                "USBHID_KATALOG=" + roboczy, "TMPDIR=" + roboczy, "LC_ALL=C");
            string plik = Path.Combine(roboczy, "ODWHID.TXT");
            string wynik = File.Exists(plik) ? File.ReadAllText(plik) : null;
            Directory.Delete(roboczy, true);
            return wynik;
        }

        [Fact]
        public void WagaZRaportu()
        {
            Assert.Equal("1.000000", Zwaz("03 00 00 00 10 27"));
        }

        [Theory]
        [InlineData("6.553500", new[] { "03 00 00 00 FF FF" })]                        // low byte 4, high byte 5, / 10000
        [InlineData("0.500000", new[] { "01 00 00 00 10 27", "03 00 00 00 10", "03 00 00 00 88 13" })] // other report ids and lengths skipped
        public void WagaZBajtow(string p_Waga, string[] p_Raporty)
        {
            Assert.Equal(p_Waga, Zwaz(p_Raporty));
        }
    }
}
