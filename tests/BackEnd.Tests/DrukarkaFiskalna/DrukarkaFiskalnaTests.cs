using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DrukarkaFiskalna;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The fiscal printers of 006 against their stand-ins: a printer on TCP speaking the new POSNET protocol or Novitus
    /// XML (stubs/DrukarkaFiskalnaTCP), the HTTP service of DFWirtualnaKasaFiskalna (stubs/KasaFiskalnaHTTP) and an RFID
    /// card reader on a pseudo-terminal (stubs/CzytnikKartRS). GlownaPetla.Start needs the database (server time, VAT
    /// rates, spLOG_Zapisz, ZapiszInformacjeOParagonie), so a printer is set up and given its commands here as
    /// GlownaPetla.DrukowanieParagonow does it (UstawPlikLogu, DFTID, StawkiVAT, Start, WyslanieKomunikatu,
    /// UstawKomunikacje, UstawienieStartowe, OdczytajInformacje, CzyZyje, WykonajRozkaz); the card reader runs
    /// GlownaPetla's own reader loop (OdczytCzytnikowRS), which needs no database.
    /// </summary>
    public class DrukarkaFiskalnaTests : IDisposable
    {
        //records of the stand-ins
        private readonly string m_Katalog = Path.Combine(Path.GetTempPath(), "df-" + Guid.NewGuid().ToString("N"));

        public DrukarkaFiskalnaTests()
        {
            Directory.CreateDirectory(m_Katalog);
        }

        public void Dispose()
        {
            Directory.Delete(m_Katalog, true);
        }

        #region Stand-ins
        /// <summary>A stand-in program: started under mono, its first output line is its address; ends when its input closes.</summary>
        private sealed class Urzadzenie : IDisposable
        {
            private readonly Process m_Proces;
            public readonly string Adres;

            public Urzadzenie(string p_strStub, string p_strExe, string p_strArgumenty)
            {
                string exe = Path.Combine(ProgramTestowy.Sciezka("stubs", p_strStub, "bin", "Debug", "net48"), p_strExe);
                m_Proces = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + p_strArgumenty)
                    { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
                Adres = m_Proces.StandardOutput.ReadLine();
            }

            public void Wyslij(string p_strLinia)
            {
                m_Proces.StandardInput.WriteLine(p_strLinia);
                m_Proces.StandardInput.Flush();
            }

            public void Dispose()
            {
                try
                {
                    m_Proces.StandardInput.Close();
                    if (!m_Proces.WaitForExit(5000)) m_Proces.Kill();
                }
                catch (Exception) { }
                m_Proces.Dispose();
            }
        }

        private string NowyZapis()
        {
            return Path.Combine(m_Katalog, Guid.NewGuid().ToString("N") + ".txt");
        }

        private static string[] Zapis(string p_strPlik)
        {
            return File.Exists(p_strPlik) ? File.ReadAllLines(p_strPlik) : new string[0];
        }
        #endregion

        #region Drukarka i paragon
        /// <summary>Rates as the VAT_VAT rows give them: A 23, B 8, C 5, D 0, E exempt, F 0 (a rate the printers have not programmed).</summary>
        private static List<OpisStawkiVAT> Stawki()
        {
            return new List<OpisStawkiVAT>
            {
                new OpisStawkiVAT(1, 1, 1, "A", 23, false, false), new OpisStawkiVAT(2, 1, 2, "B", 8, false, false),
                new OpisStawkiVAT(3, 1, 3, "C", 5, false, false), new OpisStawkiVAT(4, 1, 4, "D", 0, false, false),
                new OpisStawkiVAT(5, 1, 5, "E", 0, true, false), new OpisStawkiVAT(6, 1, 6, "F", 0, false, false)
            };
        }

        /// <summary>The printer set up as GlownaPetla.DrukowanieParagonow sets up printer 1; its messages go to p_Komunikaty.</summary>
        private static DF Drukarka(DF p_Drukarka, EnumRodzajDrukarki p_Rodzaj, string p_strPolaczenie, List<string> p_Komunikaty)
        {
            GlownaPetla.UstawPlikLogu();
            p_Drukarka.DFTID = (int)p_Rodzaj;
            p_Drukarka.StawkiVAT = Stawki();
            p_Drukarka.UstawListePrawidlowychStawek();
            p_Drukarka.Start();
            p_Drukarka.WyslanieKomunikatu += (s, e) => p_Komunikaty.Add(Convert.ToString(s));
            p_Drukarka.UstawKomunikacje(p_strPolaczenie, 5);
            p_Drukarka.UstawienieStartowe();
            p_Drukarka.OdczytajInformacje();
            return p_Drukarka;
        }

        /// <summary>Two lines in two rates: 2 x 12.50 at A (23%), 1 x 18.90 at B (8%).</summary>
        private static RozkazDF Paragon()
        {
            RozkazDF paragon = new RozkazDF(EnumRodzajOperacji.Paragon) { NumerRachunku = "R/13/1", Operator = "Anna", FormaPlatnosci = "Gotowka" };
            paragon.Linijki.Add(new RozkazDFLinijka("Kawa latte", "", 2, 12.50m, 12.50m, EnumNumerDrukarkiFiskalnej.Jedynka, 1, false));
            paragon.Linijki.Add(new RozkazDFLinijka("Sernik z owocami", "", 1, 18.90m, 18.90m, EnumNumerDrukarkiFiskalnej.Jedynka, 2, false));
            return paragon;
        }

        /// <summary>The receipt of Paragon() as the stand-in records it (the name field only has to end with the product's name).</summary>
        private static void SprawdzParagon(string[] p_Zapis, string p_strNumerSystemowy)
        {
            Assert.Equal(6, p_Zapis.Length);
            Assert.Equal("PARAGON\t1\t" + p_strNumerSystemowy, p_Zapis[0]);
            string[] kawa = p_Zapis[1].Split('\t'), sernik = p_Zapis[2].Split('\t');
            Assert.Equal("POZYCJA", kawa[0]);
            Assert.EndsWith("Kawa latte", kawa[1]);
            Assert.Equal(new[] { "2", "12.50", "A", "25.00" }, kawa.Skip(2));
            Assert.EndsWith("Sernik z owocami", sernik[1]);
            Assert.Equal(new[] { "1", "18.90", "B", "18.90" }, sernik.Skip(2));
            Assert.Equal(new[] { "PTU\tA\t23\t25.00\t4.67", "PTU\tB\t8\t18.90\t1.40", "SUMA\t43.90\t6.07" }, p_Zapis.Skip(3));
        }
        #endregion

        [Fact]
        public void ParagonDrukowanyPrzezPosnet()
        {
            string zapis = NowyZapis();
            using (Urzadzenie posnet = new Urzadzenie("DrukarkaFiskalnaTCP", "DrukarkaFiskalnaTCP.exe", "posnet 0 \"" + zapis + "\""))
            {
                List<string> komunikaty = new List<string>();
                DF drukarka = Drukarka(new DFPosnetNowyProtokolEthernet(), EnumRodzajDrukarki.POSNETEthernet, "127.0.0.1:" + posnet.Adres, komunikaty);
                Assert.True(drukarka.CzyZyje());
                Assert.True(drukarka.WykonajRozkaz(Paragon()), drukarka.OdczytajKomunikatBledu);
                Assert.Equal(1, drukarka.NumerParagonu);
                Assert.Empty(komunikaty);
            }
            SprawdzParagon(Zapis(zapis), "");
        }

        [Fact]
        public void ParagonDrukowanyPrzezNovitusXml()
        {
            string zapis = NowyZapis();
            using (Urzadzenie novitus = new Urzadzenie("DrukarkaFiskalnaTCP", "DrukarkaFiskalnaTCP.exe", "novitus 0 \"" + zapis + "\""))
            {
                List<string> komunikaty = new List<string>();
                DF drukarka = Drukarka(new DFNovitusHDeXML(), EnumRodzajDrukarki.NOVITUSHDeXML, "127.0.0.1:" + novitus.Adres, komunikaty);
                Assert.True(drukarka.CzyZyje());
                Assert.True(drukarka.WykonajRozkaz(Paragon()), drukarka.OdczytajKomunikatBledu);
                Assert.Equal(1, drukarka.NumerParagonu);
                Assert.Empty(komunikaty);
            }
            SprawdzParagon(Zapis(zapis), "R/13/1");
        }

        /// <summary>A product name with "&amp;" reaches the printer as XML escapes it, and the receipt prints.</summary>
        [Fact]
        public void NazwaZAmpersandemPrzezNovitusXml()
        {
            string zapis = NowyZapis();
            using (Urzadzenie novitus = new Urzadzenie("DrukarkaFiskalnaTCP", "DrukarkaFiskalnaTCP.exe", "novitus 0 \"" + zapis + "\""))
            {
                DF drukarka = Drukarka(new DFNovitusHDeXML(), EnumRodzajDrukarki.NOVITUSHDeXML, "127.0.0.1:" + novitus.Adres, new List<string>());
                RozkazDF paragon = new RozkazDF(EnumRodzajOperacji.Paragon) { NumerRachunku = "R/13/2", Operator = "Anna", FormaPlatnosci = "Gotowka" };
                paragon.Linijki.Add(new RozkazDFLinijka("Kawa & sernik", "", 1, 20m, 20m, EnumNumerDrukarkiFiskalnej.Jedynka, 1, false));
                Assert.True(drukarka.WykonajRozkaz(paragon), drukarka.OdczytajKomunikatBledu);
            }
            Assert.EndsWith("Kawa & sernik", Zapis(zapis)[1].Split('\t')[1]);
        }

        /// <summary>The unique number as 004 reads it (NumeryUnikatowe, printer type and connection from Parametry), then the day's report.</summary>
        [Fact]
        public void RaportDobowyINumerUnikatowyNovitusXml()
        {
            string zapis = NowyZapis();
            using (Urzadzenie novitus = new Urzadzenie("DrukarkaFiskalnaTCP", "DrukarkaFiskalnaTCP.exe", "novitus 0 \"" + zapis + "\" NOV12345678"))
            {
                Parametry.DFTID1 = (short)EnumRodzajDrukarki.NOVITUSHDeXML;
                Parametry.DF1Polaczenie = "127.0.0.1:" + novitus.Adres;
                Assert.Equal("NOV12345678", NumeryUnikatowe.NumerUnikatowyDF1);

                DF drukarka = Drukarka(new DFNovitusHDeXML(), EnumRodzajDrukarki.NOVITUSHDeXML, "127.0.0.1:" + novitus.Adres, new List<string>());
                Assert.True(drukarka.WykonajRozkaz(Paragon()), drukarka.OdczytajKomunikatBledu);
                Assert.True(drukarka.WykonajRozkaz(new RozkazDF(EnumRodzajOperacji.RaportDobowy)), drukarka.OdczytajKomunikatBledu);
            }
            Assert.Equal(new[] { "RAPORT DOBOWY\t" + DateTime.Today.ToString("yyyy-MM-dd") + "\t1", "PTU\tA\t23\t25.00\t4.67", "PTU\tB\t8\t18.90\t1.40", "SUMA\t43.90\t6.07" },
                Zapis(zapis).Skip(6));
        }

        /// <summary>A printer switched off: no connection, and the driver's message goes out through WyslanieKomunikatu, which GlownaPetla passes on as _onKomunikatOdDrukarki1.</summary>
        [Fact]
        public void DrukarkaKtoraNieOdpowiada()
        {
            string port;
            string zapis = NowyZapis();
            using (Urzadzenie posnet = new Urzadzenie("DrukarkaFiskalnaTCP", "DrukarkaFiskalnaTCP.exe", "posnet 0 \"" + zapis + "\""))
                port = posnet.Adres;
            List<string> komunikaty = new List<string>();
            DF drukarka = Drukarka(new DFPosnetNowyProtokolEthernet(), EnumRodzajDrukarki.POSNETEthernet, "127.0.0.1:" + port, komunikaty);
            Assert.False(drukarka.CzyZyje());
            Assert.False(drukarka.WykonajRozkaz(Paragon()));
            Assert.StartsWith("Brak połączenia z drukarką 127.0.0.1:" + port, komunikaty[0]);
            Assert.Contains(drukarka.OdczytajKomunikatBledu, komunikaty);
            Assert.Empty(Zapis(zapis));
        }

        [Fact]
        public void ParagonPrzezWirtualnaKaseFiskalna()
        {
            string zapis = NowyZapis();
            using (Urzadzenie serwis = new Urzadzenie("KasaFiskalnaHTTP", "KasaFiskalnaHTTP.exe", "0 \"" + zapis + "\" WKF00000042"))
            {
                List<string> komunikaty = new List<string>();
                DF drukarka = Drukarka(new DFWirtualnaKasaFiskalna(), EnumRodzajDrukarki.WirtualnaKasaFiskalna, "127.0.0.1:" + serwis.Adres + "/API/print", komunikaty);
                Assert.True(drukarka.CzyZyje());
                Assert.Equal("WKF00000042", drukarka.NumerUnikatowy);
                Assert.True(drukarka.WykonajRozkaz(Paragon()), drukarka.OdczytajKomunikatBledu);
                Assert.Empty(komunikaty);
            }
            SprawdzParagon(Zapis(zapis), "R/13/1");
        }

        /// <summary>The day's report on a virtual register whose service doesn't answer fails, as a receipt does.</summary>
        [Fact]
        public void RaportDobowyWirtualnejKasyBezSerwisu()
        {
            string port;
            using (Urzadzenie serwis = new Urzadzenie("KasaFiskalnaHTTP", "KasaFiskalnaHTTP.exe", "0 \"" + NowyZapis() + "\""))
                port = serwis.Adres;
            DF drukarka = Drukarka(new DFWirtualnaKasaFiskalna(), EnumRodzajDrukarki.WirtualnaKasaFiskalna, "127.0.0.1:" + port + "/API/print", new List<string>());
            Assert.False(drukarka.WykonajRozkaz(new RozkazDF(EnumRodzajOperacji.RaportDobowy)));
        }

        /// <summary>
        /// GlownaPetla's reader loop in its own process: the port (a pty) is opened there with stubs/PaxTerminal's
        /// libliniemodemu.so preloaded, as Mono's SerialPort sets modem lines a pty doesn't have.
        /// </summary>
        [Fact]
        public void OdczytKartyNaCzytnikuRS()
        {
            string bin = ProgramTestowy.Bin("DrukarkaFiskalna");
            string skrypt = Path.Combine(Path.GetTempPath(), "czytnik-" + Guid.NewGuid().ToString("N") + ".csx");
            using (Urzadzenie czytnik = new Urzadzenie("CzytnikKartRS", "CzytnikKartRS.exe", ""))
            {
                File.WriteAllText(skrypt,
                    "DrukarkaFiskalna.GlownaPetla.UstawPlikLogu();\n" +
                    "Narzedzia.Parametry.RodzajCzytnikaKart = DrukarkaFiskalna.EnumRodzajCzytnikaRSKart.RFIDR11C;\n" +
                    "Narzedzia.Parametry.PolaczenieCzytnikaKart = \"" + czytnik.Adres + ",9600\";\n" +
                    "DrukarkaFiskalna.GlownaPetla._onOdebranoCzytnikRS += (s, e) => { Console.WriteLine(s); Console.Out.Flush(); Environment.Exit(0); };\n" +
                    "new System.Threading.Thread(DrukarkaFiskalna.GlownaPetla.OdczytCzytnikowRS).Start();\n");
                var start = new ProcessStartInfo("csharp", "-r:\"" + Path.Combine(bin, "DrukarkaFiskalna.dll") + "\" -r:\"" + Path.Combine(bin, "Narzedzia.dll") + "\" \"" + skrypt + "\"")
                    { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
                start.EnvironmentVariables["LD_PRELOAD"] = ProgramTestowy.Sciezka("stubs", "PaxTerminal", "bin", "Debug", "net48", "libliniemodemu.so");
                try
                {
                    using (Process host = Process.Start(start))
                    {
                        host.StandardInput.Close();
                        czytnik.Wyslij("12345");
                        bool koniec = host.WaitForExit(30000);
                        if (!koniec) host.Kill();
                        Assert.Equal("00003039", host.StandardOutput.ReadToEnd().Trim());
                        Assert.True(koniec);
                    }
                }
                finally
                {
                    File.Delete(skrypt);
                }
            }
        }

        #region Reguły
        /// <summary>
        /// The new POSNET protocol's frame checksum: CRC-16 (polynomial 0x1021, start 0) as 4 hex digits; "CEED" is the
        /// checksum the driver keeps for its ready-made status frame "!sprn". The XOR sums of SumaKontrolna (016's card
        /// readers and registers) start from 0xFF (CC) or from 0 (CC8).
        /// </summary>
        [Theory]
        [InlineData("!sprn\t", "CEED")]
        [InlineData("123456789", "31C3")]
        [InlineData("trinit\tbmT\t", "8FCB")]
        [InlineData("", "0000")]
        public void SumaKontrolnaRamkiPosnet(string p_strTekst, string p_strCrc)
        {
            Assert.Equal(p_strCrc, System.Text.Encoding.ASCII.GetString(Crc16.ObliczCRC(System.Text.Encoding.ASCII.GetBytes(p_strTekst))));
        }

        [Theory]
        [InlineData(new byte[0], "FF", 0x00)]
        [InlineData(new byte[] { 0x01 }, "FE", 0x01)]
        [InlineData(new byte[] { 0x12, 0x34, 0x0F }, "D6", 0x29)]
        public void SumyXorSumyKontrolnej(byte[] p_Dane, string p_strCC, int p_iCC8)
        {
            Assert.Equal(p_strCC, SumaKontrolna.CC(p_Dane));
            Assert.Equal((byte)p_iCC8, SumaKontrolna.CC8(p_Dane));
        }

        /// <summary>
        /// WrzucRozkaz cuts a receipt longer than MaksymalnaDlugoscParagonu (the shorter printer's limit) into parts of at
        /// most that many lines, each with the receipt's header, in the local command store (Baza).
        /// </summary>
        [Theory]
        [InlineData(25, 10, new[] { 10, 10, 5 })]
        [InlineData(10, 10, new[] { 10 })]
        [InlineData(11, 5, new[] { 5, 5, 1 })]
        public void PodzialDlugiegoParagonu(int p_iLinijek, int p_iMaksimum, int[] p_tab_iCzesci)
        {
            string rachunek = "R/" + Guid.NewGuid().ToString("N").Substring(0, 8);
            RozkazDF paragon = new RozkazDF(EnumRodzajOperacji.Paragon) { NumerRachunku = rachunek, DSRID = 77 };
            for (int i = 1; i <= p_iLinijek; i++)
                paragon.Linijki.Add(new RozkazDFLinijka("Towar numer " + i, "", 1, i, i, EnumNumerDrukarkiFiskalnej.Jedynka, 1, false));
            int maksimum = GlownaPetla.MaksymalnaDlugoscParagonu;
            GlownaPetla.MaksymalnaDlugoscParagonu = p_iMaksimum;
            List<RozkazDF> czesci = new List<RozkazDF>();
            try
            {
                Assert.True(GlownaPetla.WrzucRozkaz(paragon));
                bool blad;
                czesci = Baza.Singleton.ListaRozkazow(out blad).Where(r => r.NumerRachunku == rachunek).OrderBy(r => r.ID).ToList();
            }
            finally
            {
                GlownaPetla.MaksymalnaDlugoscParagonu = maksimum;
                foreach (RozkazDF czesc in czesci) Baza.Singleton.Usun(czesc);
            }
            Assert.Equal(p_tab_iCzesci, czesci.Select(r => r.Linijki.Count));
            Assert.All(czesci, r => Assert.Equal(77, r.DSRID));
            Assert.Equal(paragon.Linijki.Select(l => l.NazwaTowaru), czesci.SelectMany(r => r.Linijki).Select(l => l.NazwaTowaru));
        }

        /// <summary>A line in a rate outside the rates read from the database is a critical error: nothing is sent, the command leaves the queue.</summary>
        [Fact]
        public void StawkaSpozaListyToBladKrytyczny()
        {
            string zapis = NowyZapis();
            using (Urzadzenie posnet = new Urzadzenie("DrukarkaFiskalnaTCP", "DrukarkaFiskalnaTCP.exe", "posnet 0 \"" + zapis + "\""))
            {
                List<string> komunikaty = new List<string>();
                DF drukarka = Drukarka(new DFPosnetNowyProtokolEthernet(), EnumRodzajDrukarki.POSNETEthernet, "127.0.0.1:" + posnet.Adres, komunikaty);
                RozkazDF paragon = Paragon();
                paragon.Linijki.Add(new RozkazDFLinijka("Woda", "", 1, 3m, 3m, EnumNumerDrukarkiFiskalnej.Jedynka, 7, false));
                Assert.False(drukarka.WykonajRozkaz(paragon));
                Assert.True(paragon.CzyBladKrytyczny);
                Assert.True(paragon.CzyUsunacRozkazZKolejki);
                Assert.Equal(new[] { "Nieprawidłowa stawka VAT 7 towaru " + paragon.Linijki[2].NazwaTowaru }, komunikaty);
            }
            Assert.Empty(Zapis(zapis));
        }

        /// <summary>
        /// A rate the printer doesn't have active (F: in the database's list, not programmed in the printer): POSNET refuses
        /// the line (error 2102), Novitus leaves the sale out of its totals, which the driver checks after closing; either
        /// way the driver fails the receipt and cancels it on the printer.
        /// </summary>
        [Theory]
        [InlineData("posnet")]
        [InlineData("novitus")]
        public void StawkaNieaktywnaWDrukarceAnulujeParagon(string p_strProtokol)
        {
            string zapis = NowyZapis();
            using (Urzadzenie urzadzenie = new Urzadzenie("DrukarkaFiskalnaTCP", "DrukarkaFiskalnaTCP.exe", p_strProtokol + " 0 \"" + zapis + "\""))
            {
                List<string> komunikaty = new List<string>();
                DF drukarka = p_strProtokol == "posnet"
                    ? Drukarka(new DFPosnetNowyProtokolEthernet(), EnumRodzajDrukarki.POSNETEthernet, "127.0.0.1:" + urzadzenie.Adres, komunikaty)
                    : Drukarka(new DFNovitusHDeXML(), EnumRodzajDrukarki.NOVITUSHDeXML, "127.0.0.1:" + urzadzenie.Adres, komunikaty);
                RozkazDF paragon = Paragon();
                paragon.Linijki.Add(new RozkazDFLinijka("Woda", "", 1, 3m, 3m, EnumNumerDrukarkiFiskalnej.Jedynka, 6, false));
                Assert.False(drukarka.WykonajRozkaz(paragon));
                Assert.False(paragon.CzyBladKrytyczny);
                if (p_strProtokol == "posnet") Assert.Contains("Błąd wydruku linijki paragonu 2102", komunikaty);
            }
            Assert.Equal("ANULOWANY", Zapis(zapis).Single().Split('\t')[0]);
        }
        #endregion
    }
}
