using System;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>TerminalRenritec.exe run from its start, against the CUSTOMDLL stand-in (stubs/CUSTOMDLL).</summary>
    public class TerminalRenritecTests
    {
        // Runs the exe in a fresh folder holding the card "on the terminal" and gives back its answer file.
        private static string Uruchom(string p_argumenty, string p_karta = "4111110000001111 10000 41")
        {
            string roboczy = Path.Combine(Path.GetTempPath(), "renritec-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(roboczy);
            File.WriteAllText(Path.Combine(roboczy, "CUSTOMDLL.dat"), p_karta);
            ProgramTestowy.Uruchom(Path.Combine(ProgramTestowy.Bin("TerminalRenritec"), "TerminalRenritec.exe"), p_argumenty, roboczy);
            string plik = Path.Combine(roboczy, "TerminalRenritec.out");
            string wynik = File.Exists(plik) ? File.ReadAllText(plik) : null;
            Directory.Delete(roboczy, true);
            return wynik;
        }

        [Fact]
        public void Zakup()
        {
            // RRN, balance, PAN, auth code: output order differs from the reply's field order.
            Assert.Equal("1|000000000042|7500|411111******1111|000042", Uruchom("IpOrPort=3 Amount=2500 TransactionType=0 ReceiptNumber=7 EcrNumber=1"));
        }

        [Fact]
        public void Zwrot()
        {
            Assert.Equal("1|000000000042|10500|411111******1111|000042", Uruchom("iporport=127.0.0.1 amount=500 transactiontype=1"));
        }

        [Theory]
        [InlineData("IpOrPort=3 Amount=25000", "0|Transaction declined. Response code [051]")]
        [InlineData("IpOrPort=0 Amount=100", "0|Failed to connect to device")]
        [InlineData("Amount=100", "0|Missing IP Address or port number of terminal in configuration.")]
        [InlineData("IpOrPort=3 Amount=0", "0|Invalid amount input")]
        public void Odmowa(string p_argumenty, string p_wynik)
        {
            Assert.Equal(p_wynik, Uruchom(p_argumenty));
        }
    }
}
