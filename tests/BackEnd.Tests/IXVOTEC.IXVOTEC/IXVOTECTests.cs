using System;
using System.Diagnostics;
using System.IO;
using IXVOTEC.IXVOTEC;
using Microsoft.VisualBasic;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The PAX driver against the terminal stand-in (stubs/PaxTerminal) on a pseudo-terminal. Its settings are set first
    /// with SaveSetting. The port is opened in a host process (csharp) that preloads the stand-in's modem lines.
    /// </summary>
    public class IXVOTECTests
    {
        /// <summary>
        /// These settings must be saved before a new ePOS reads them. Both timeouts are 5, so a
        /// terminal that never answers still fails quickly.
        /// </summary>
        private static void Ustawienia(string p_Port)
        {
            Interaction.SaveSetting("ePOSDLL.Ini", "SYSTEM", "Port", p_Port);
            Interaction.SaveSetting("ePOSDLL.Ini", "SYSTEM", "TraceLog", "0");
            Interaction.SaveSetting("ePOSDLL.Ini", "SYSTEM", "AckTimeout", "5");
            Interaction.SaveSetting("ePOSDLL.Ini", "SYSTEM", "TxnTimout", "5");
        }

        [Fact]
        public void InicjalizacjaISprzedazPrzezTerminal()
        {
            string terminale = ProgramTestowy.Sciezka("stubs", "PaxTerminal", "bin", "Debug", "net48");
            var startTerminala = new ProcessStartInfo("mono", "\"" + Path.Combine(terminale, "PaxTerminal.exe") + "\" T0000042")
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            string skrypt = Path.Combine(Path.GetTempPath(), "pax-" + Guid.NewGuid().ToString("N") + ".csx");
            // The script prints the initialisation result with variables 10 and 24. It then sets
            // invoice (1) and amount (2), runs a sale, and prints variables 10, 11, 12, 2 and 1,
            // joined by "|".
            File.WriteAllText(skrypt,
                "var e = new IXVOTEC.IXVOTEC.ePOS();\n" +
                "Console.WriteLine(e.PAX_Initialisation() + \"|\" + e.GetVariable(10) + \"|\" + e.GetVariable(24));\n" +
                "var faktura = e.SetVariable(1, \"INV77\"); var kwota = e.SetVariable(2, \"12.50\");\n" +
                "Console.WriteLine(e.PAX_Sale() + \"|\" + e.GetVariable(10) + \"|\" + e.GetVariable(11) + \"|\" + e.GetVariable(12) + \"|\" + e.GetVariable(2) + \"|\" + e.GetVariable(1));\n");
            using (Process terminal = Process.Start(startTerminala))
            {
                try
                {
                    Ustawienia(terminal.StandardOutput.ReadLine());
                    var start = new ProcessStartInfo("csharp", "-r:\"" + ProgramTestowy.Sciezka("IXVOTEC.IXVOTEC", "bin", "Debug", "net48", "IXVOTEC.IXVOTEC.dll") + "\" \"" + skrypt + "\"")
                        { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
                    start.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(terminale, "libliniemodemu.so");
                    using (Process host = Process.Start(start))
                    {
                        // Closing stdin stops csharp from waiting for interactive input after the
                        // script ends.
                        host.StandardInput.Close();
                        bool koniec = host.WaitForExit(60000);
                        if (!koniec) host.Kill();
                        // "12.50" comes back in variable 2 as "1250", so the amount is converted
                        // to minor units during the sale.
                        Assert.Equal(new[] { "True|1|T0000042", "True|1|APPROVED|000001|1250|INV77" },
                            host.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
                        // The output is compared before the exit check, so a hung host still shows
                        // what it printed.
                        Assert.True(koniec);
                    }
                }
                finally
                {
                    terminal.Kill();
                    File.Delete(skrypt);
                }
            }
        }

        [Fact]
        public void InicjalizacjaBezPortu()
        {
            // The port path does not exist, so initialisation fails with code "2".
            Ustawienia("/nonexistent/ttyPAX");
            ePOS e = new ePOS();
            Assert.False(e.PAX_Initialisation());
            Assert.Equal("2", e.GetVariable(10));
        }

        [Theory]
        [InlineData("", "12.50", "ePosInvoice Number Missing")]
        [InlineData("INV1", "", "Transaction Amount Missing")]
        [InlineData("INV1", "12,5x", "Invalid Transaction Amount")]
        [InlineData("INV1", "0.00", "Invalid Transaction Amount")]
        public void SprzedazOdrzucanaPrzedTerminalem(string p_Faktura, string p_Kwota, string p_Komunikat)
        {
            // No port is configured here, and each sale is rejected by its own checks on invoice
            // and amount.
            ePOS e = new ePOS();
            e.SetVariable(1, p_Faktura);
            e.SetVariable(2, p_Kwota);
            Assert.False(e.PAX_Sale());
            Assert.Equal("2", e.GetVariable(10));
            Assert.Equal(p_Komunikat, e.GetVariable(11));
        }

        // An amount in whole units goes to the terminal in minor units: 12 as 1200.
        [Fact]
        public void SprzedazKwotaWGroszach()
        {
            Ustawienia("/nonexistent/ttyPAX");
            ePOS e = new ePOS();
            e.SetVariable(1, "INV1");
            e.SetVariable(2, "12");
            Assert.False(e.PAX_Sale());
            // The amount is converted before the port fails to open, so variable 2 already holds
            // "1200" even though the sale returns false.
            Assert.Equal("1200", e.GetVariable(2));
        }
    }
}
