using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DrukarkaFiskalna;
using PrintSpooler;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The spooler's outputs that need no database: an order to a printer resource goes through Narzedzia.PrintDirect to
    /// the winspool.drv stand-in (stubs/Winspool, printers = folders of WINSPOOL_KATALOG), a non-fiscal printout goes
    /// into the fiscal queue (GlownaPetla.WrzucRozkaz, local store Baza). GlownaPetla's printing loop needs the
    /// database, so the queued command is taken from Baza and given to printer 1 (the POSNET stand-in,
    /// stubs/DrukarkaFiskalnaTCP) as the loop does with an order.
    /// </summary>
    public class PrintSpoolerTests
    {
        [Fact]
        public void ZamowienieNaDrukarkePrzezPrintDirect()
        {
            string katalog = Path.Combine(Path.GetTempPath(), "winspool-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(katalog, "Kuchnia"));
            string poprzedni = Environment.GetEnvironmentVariable("WINSPOOL_KATALOG");
            Environment.SetEnvironmentVariable("WINSPOOL_KATALOG", katalog);
            // The runner loads Narzedzia.dll (PrintDirect's imports) from a shadow copy: the native stand-in goes next to it, where Mono looks.
            string bin = Path.GetDirectoryName(typeof(Narzedzia.PrintDirect).Assembly.Location);
            foreach (string biblioteka in new[] { "libwinspool.drv.so", "winspool.Drv" })
                if (!File.Exists(Path.Combine(bin, biblioteka)))
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, biblioteka), Path.Combine(bin, biblioteka));
            try
            {
                string tresc = "ZAMOWIENIE 12\r\nStolik 5\r\n2 x Kawa latte\r\n";
                Assert.True(PrintSpoolerWykonanie.DrukujDoZasobu("Kuchnia", tresc, 0));
                string[] zadania = Directory.GetFiles(Path.Combine(katalog, "Kuchnia")).OrderBy(f => f).ToArray();
                // on an idle queue a test line goes first (no NOTESTLINE.sem beside the program)
                Assert.Equal(2, zadania.Length);
                Assert.EndsWith("0001_TESTLINE.prn", zadania[0]);
                Assert.Equal("\n", File.ReadAllText(zadania[0]));
                Assert.Matches(@"0002_PRINTJOB_\d{4}_\d\d_\d\d_\d\d_\d\d_\d\d_\d{3}_0\.prn$", zadania[1]);
                Assert.Equal(tresc, File.ReadAllText(zadania[1]));

                Exception blad = Assert.ThrowsAny<Exception>(() => PrintSpoolerWykonanie.DrukujDoZasobu("Bar", tresc, 0));
                Assert.Contains("Niedostępna drukarka: Bar", blad.Message);
            }
            finally
            {
                Environment.SetEnvironmentVariable("WINSPOOL_KATALOG", poprzedni);
                Directory.Delete(katalog, true);
            }
        }

        [Fact]
        public void WydrukNiefiskalnyPrzezKolejkeDrukarkiFiskalnej()
        {
            string znacznik = "ZAMOWIENIE " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.True(PrintSpoolerWykonanie.DrukujNaDF("1", znacznik + "\r\nStolik 5\r\n2 x Kawa latte", 1, 0));
            bool blad;
            RozkazDF rozkaz = Baza.Singleton.ListaRozkazow(out blad).Single(r => r.Linijki.Count > 0 && r.Linijki[0].NazwaTowaruBezNormalizacji == znacznik);
            Baza.Singleton.Usun(rozkaz);
            Assert.Equal(EnumRodzajOperacji.Zamowienie, rozkaz.Rozkaz);

            string zapis = Path.Combine(Path.GetTempPath(), "df-" + Guid.NewGuid().ToString("N") + ".txt");
            string exe = ProgramTestowy.Sciezka("stubs", "DrukarkaFiskalnaTCP", "bin", "Debug", "net48", "DrukarkaFiskalnaTCP.exe");
            using (Process posnet = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" posnet 0 \"" + zapis + "\"")
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true }))
            {
                string port = posnet.StandardOutput.ReadLine();
                GlownaPetla.UstawPlikLogu();
                DF drukarka = new DFPosnetNowyProtokolEthernet();
                drukarka.DFTID = (int)EnumRodzajDrukarki.POSNETEthernet;
                drukarka.Start();
                drukarka.UstawKomunikacje("127.0.0.1:" + port, 5);
                rozkaz.OdbierzPoZapisie();
                Assert.True(drukarka.WykonajRozkaz(rozkaz), drukarka.OdczytajKomunikatBledu);
                posnet.StandardInput.Close();
                if (!posnet.WaitForExit(5000)) posnet.Kill();
            }
            string[] wydruk = File.ReadAllLines(zapis);
            File.Delete(zapis);
            Assert.Equal(new[] { "WYDRUK NIEFISKALNY", "LINIA\t" + znacznik, "LINIA\tStolik 5", "LINIA\t2 x Kawa latte", "KONIEC" }, wydruk);
        }
    }
}
