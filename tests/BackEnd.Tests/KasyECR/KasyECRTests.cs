using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Aplikacja.DataSety;
using KasyECR;
using Narzedzia;
using Xunit;
using Zestawienia.DataSety;

namespace BackEnd.Tests
{
    /// <summary>
    /// The cash registers of 016 read, zeroed and programmed through the code's register classes against the register
    /// stand-in (stubs/KasaECR): POSNET Bingo HS on TCP here, POSNET Bingo and EMAR on a pseudo-terminal in a process of
    /// their own (the port is opened with stubs/PaxTerminal's libliniemodemu.so preloaded, as Mono's SerialPort sets modem
    /// lines a pty doesn't have). No database: a register is described by the in-memory list of sales stations
    /// (DanePobraneKlasa.StanowiskaSprzedazy) and its programming data (DaneProgramowania) is given, as
    /// PobierzDaneDoProgramowaniaKasy would read it; the database server named is a closed port.
    /// </summary>
    public class KasyECRTests : IDisposable
    {
        private readonly string m_Katalog = Path.Combine(Path.GetTempPath(), "ecr-" + Guid.NewGuid().ToString("N"));
        private readonly string m_strSerwer;

        public KasyECRTests()
        {
            Directory.CreateDirectory(m_Katalog);
            m_strSerwer = KonfiguracjaPolaczenia.Serwer;
            KonfiguracjaPolaczenia.Serwer = "127.0.0.1,1";
        }

        public void Dispose()
        {
            KonfiguracjaPolaczenia.Serwer = m_strSerwer;
            Directory.Delete(m_Katalog, true);
        }

        #region Stand-in i kasa
        /// <summary>The register stand-in: its first output line is its address; ends when its input closes.</summary>
        internal sealed class Kasa : IDisposable
        {
            private readonly Process m_Proces;
            public readonly string Adres;
            public readonly string Pamiec;

            public Kasa(string p_strProtokol, string p_strPamiec, params string[] p_tab_strTowary)
            {
                Pamiec = p_strPamiec;
                File.WriteAllLines(Pamiec, p_tab_strTowary);
                string exe = Path.Combine(ProgramTestowy.Sciezka("stubs", "KasaECR", "bin", "Debug", "net48"), "KasaECR.exe");
                m_Proces = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + p_strProtokol + " \"" + Pamiec + "\"")
                    { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
                Adres = m_Proces.StandardOutput.ReadLine();
            }

            /// <summary>What the register holds: number → (name, price, VAT 0 = A, quantity sold, value sold).</summary>
            public Dictionary<int, string[]> Towary()
            {
                return File.ReadAllLines(Pamiec).Select(l => l.Split('\t')).Where(p => p[0] == "TOWAR").ToDictionary(p => int.Parse(p[1]), p => new[] { p[2], p[4], p[5], p[6], p[7] });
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

        /// <summary>Goods the register sold: Kawa latte (PLU 1) 2 x 12.50 at A, Sernik (PLU 2) 1 x 18.90 at B; paid 43.90 by form 1.</summary>
        internal static readonly string[] Sprzedaz =
        {
            "TOWAR\t1\tKawa latte\t\t12.50\t0\t2.000\t25.00\t1", "TOWAR\t2\tSernik z owocami\t5901234123457\t18.90\t1\t1.000\t18.90\t1", "PLATNOSC\t1\t43.90"
        };

        /// <summary>A sales station of the in-memory list (SSP_ID, type, connection), as FrmTransmisjaECR finds the register.</summary>
        private static void Stanowisko(int p_iSSPID, EnumTypyKas p_Typ, string p_strPolaczenie)
        {
            DSPunktySprzedazy.SSP_StanowiskaSprzedazyDataTable tabela = DanePobrane.DanePobraneKlasa.StanowiskaSprzedazy.SSP_StanowiskaSprzedazy;
            DSPunktySprzedazy.SSP_StanowiskaSprzedazyRow wiersz = tabela.FindBySSP_ID(p_iSSPID);
            if (wiersz == null)
            {
                wiersz = (DSPunktySprzedazy.SSP_StanowiskaSprzedazyRow)tabela.NewRow();
                wiersz.SSP_ID = p_iSSPID;
                tabela.Rows.Add(wiersz);
            }
            wiersz["SSP_Nazwa"] = "Kasa " + p_iSSPID;
            wiersz["SSP_Nr"] = p_iSSPID;
            wiersz["SSP_SSGID"] = (short)1;
            wiersz["SSP_SSTID"] = (byte)p_Typ;
            wiersz["SSP_OpisTypu"] = string.Empty;
            wiersz["SSP_OpisPolaczenia"] = p_strPolaczenie;
        }

        /// <summary>Goods of the database for the register: ARTID 101 Kawa latte (PLU 1, A), 102 Sernik (PLU 2, B), 103 Herbata (PLU 3, B).</summary>
        private static void DaneDoKasy(DaneDoKas p_Dane, bool p_bCzyZSernikiem)
        {
            p_Dane.Towary.AddTowaryRow(101, 1, "Kawa latte", "", 12.50m, 1, 1, 0, "szt", 0, 1, false, false, false, false, false);
            if (p_bCzyZSernikiem)
                p_Dane.Towary.AddTowaryRow(102, 2, "Sernik z owocami", "5901234123457", 18.90m, 2, 1, 0, "szt", 0, 1, false, false, false, false, false);
            p_Dane.Towary.AddTowaryRow(103, 3, "Herbata żółta", "", 9.00m, 2, 1, 0, "szt", 0, 1, false, false, false, false, false);
            p_Dane.FormyPlatnosci.AddFormyPlatnosciRow(1, "Gotówka", 1);
        }

        /// <summary>ECRBingoHS with what it read open to the test.</summary>
        private class KasaBingoHS : ECRBingoHS
        {
            public readonly List<string> Komunikaty = new List<string>();

            public KasaBingoHS(int p_iSSPID) : base(p_iSSPID)
            {
                Komunikat += (s, e) => Komunikaty.Add(Convert.ToString(s));
            }

            public DSOdczytKasy Odczytane { get { return DaneOdczytane; } }
        }

        /// <summary>
        /// ELZAB DELTA MAX whose drivers leave their output files in p_strKatalog: ONrKasy its subtype and number 1, OPSpRoz4
        /// a buffer of receipt items with no data lines, OSpOpMax a report of PLU 1 sold 2 x 12.50.
        /// </summary>
        private class KasaElzabDeltaMax : ECRElzab64
        {
            private readonly string m_strKatalog;

            public KasaElzabDeltaMax(int p_iSSPID, string p_strKatalog) : base(p_iSSPID) { m_strKatalog = p_strKatalog; }

            public DSOdczytKasy Odczytane { get { return DaneOdczytane; } }
            protected override string NazwaKataloguPlikowELZAB { get { return m_strKatalog; } }
            protected override byte ONrKAsy() { File.WriteAllLines(m_strKatalog + @"\Test_out.ELZ", new[] { "#01", "#", "$DELTA MAX\t", "$1" }); return 0; }
            protected override byte opsproz4(string p_strPlik) { File.WriteAllLines(p_strPlik, new[] { "#01", "#", "#" }); return 0; }
            protected override byte OSpOpMax() { File.WriteAllLines(m_strKatalog + @"\SPRZTOW.ELZ", new[] { "#01", "#", "#", "$1\t2.000\t2500" }); return 0; }
        }

        /// <summary>
        /// A register class driven in a process of its own (csharp script, libliniemodemu.so preloaded): the station,
        /// the programming data (DaneDoKasy), then p_strOperacje, which print their results on lines "W\t…". The
        /// register's messages come as lines "K\t…".
        /// </summary>
        private List<string> Skrypt(string p_strKlasa, EnumTypyKas p_Typ, string p_strPolaczenie, bool p_bCzyZSernikiem, string p_strOperacje)
        {
            string bin = ProgramTestowy.Bin("KasyECR");
            string skrypt = Path.Combine(m_Katalog, "kasa.csx");
            File.WriteAllText(skrypt,
                "Narzedzia.KonfiguracjaPolaczenia.Serwer = \"127.0.0.1,1\";\n" +
                "class KasaTestowa : KasyECR." + p_strKlasa + " { public KasaTestowa() : base(9100) { } public Zestawienia.DataSety.DSOdczytKasy Odczytane { get { return DaneOdczytane; } } }\n" +
                "var t = DanePobrane.DanePobraneKlasa.StanowiskaSprzedazy.SSP_StanowiskaSprzedazy;\n" +
                "var r = t.NewRow(); r[\"SSP_ID\"] = 9100; r[\"SSP_Nazwa\"] = \"Kasa\"; r[\"SSP_Nr\"] = 9100; r[\"SSP_SSGID\"] = (short)1; r[\"SSP_SSTID\"] = (byte)" + (byte)p_Typ + ";\n" +
                "r[\"SSP_OpisTypu\"] = \"\"; r[\"SSP_OpisPolaczenia\"] = \"" + p_strPolaczenie + "\"; t.Rows.Add(r);\n" +
                "var k = new KasaTestowa();\n" +
                "k.Komunikat += (s, e) => Console.WriteLine(\"K\\t\" + s);\n" +
                "var d = k.DaneProgramowania.Towary;\n" +
                "d.AddTowaryRow(101, 1, \"Kawa latte\", \"\", 12.50m, 1, 1, 0, \"szt\", 0, 1, false, false, false, false, false);\n" +
                (p_bCzyZSernikiem ? "d.AddTowaryRow(102, 2, \"Sernik z owocami\", \"5901234123457\", 18.90m, 2, 1, 0, \"szt\", 0, 1, false, false, false, false, false);\n" : "") +
                "d.AddTowaryRow(103, 3, \"Herbata żółta\", \"\", 9.00m, 2, 1, 0, \"szt\", 0, 1, false, false, false, false, false);\n" +
                p_strOperacje +
                "Console.Out.Flush();\n");
            var start = new ProcessStartInfo("csharp", string.Join(" ", new[] { "KasyECR", "DanePobrane", "Zestawienia", "Narzedzia" }.Select(a => "-r:\"" + Path.Combine(bin, a + ".dll") + "\"")) + " -r:System.Data.dll \"" + skrypt + "\"")
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            start.EnvironmentVariables["LD_PRELOAD"] = ProgramTestowy.Sciezka("stubs", "PaxTerminal", "bin", "Debug", "net48", "libliniemodemu.so");
            using (Process host = Process.Start(start))
            {
                host.StandardInput.Close();
                host.ErrorDataReceived += (s, e) => { };
                host.BeginErrorReadLine();
                List<string> linie = new List<string>();
                string linia;
                while ((linia = host.StandardOutput.ReadLine()) != null) linie.Add(linia);
                Assert.True(host.WaitForExit(120000));
                return linie;
            }
        }

        private static string[] Wyniki(List<string> p_Linie)
        {
            return p_Linie.Where(l => l.StartsWith("W\t")).Select(l => l.Substring(2)).ToArray();
        }

        /// <summary>The sales read: "number ARTID quantity value" per good.</summary>
        private const string WypiszOdczytane = "foreach (Zestawienia.DataSety.DSOdczytKasy.TowaryRow w in k.Odczytane.Towary) Console.WriteLine(\"W\\t\" + w.NumerArtykulu + \" \" + w.ARTID + \" \" + w.Ilosc.ToString(\"0.00\", System.Globalization.CultureInfo.InvariantCulture) + \" \" + w.Wartosc.ToString(\"0.00\", System.Globalization.CultureInfo.InvariantCulture));\n";
        #endregion

        /// <summary>POSNET Bingo on a serial line: the day's sales read from the PLU table, then two goods programmed (Sernik, not in the database any more, deleted).</summary>
        [Fact]
        public void OdczytIProgramowanieKasyBingoNaPorcieSzeregowym()
        {
            using (Kasa kasa = new Kasa("bingo", Path.Combine(m_Katalog, "bingo.txt"), Sprzedaz))
            {
                List<string> linie = Skrypt("ECRBingo", EnumTypyKas.ECR_Bingo55, kasa.Adres + ",9600", false,
                    "Console.WriteLine(\"W\\t\" + k.Odczytaj() + \" \" + k.NumerUnikatowy);\n" + WypiszOdczytane +
                    "Console.WriteLine(\"W\\t\" + k.Zaprogramuj());\n");
                Assert.Equal(new[] { "True BIN00000012", "1 0 2.00 25.00", "2 0 1.00 18.90", "True" }, Wyniki(linie));
                Dictionary<int, string[]> towary = kasa.Towary();
                Assert.Equal(new[] { 1, 3 }, towary.Keys);
                Assert.Equal(new[] { "Herbata żółta", "9.00", "1" }, towary[3].Take(3));
                Assert.Equal(new[] { "Kawa latte", "12.50", "0", "2.00", "25.00" }, towary[1]);
            }
        }

        /// <summary>EMAR on a serial line: sales read (goods mapped to their articles), zeroing, then programming.</summary>
        [Fact]
        public void OdczytZerowanieIProgramowanieKasyEmarNaPorcieSzeregowym()
        {
            using (Kasa kasa = new Kasa("emar", Path.Combine(m_Katalog, "emar.txt"), Sprzedaz))
            {
                List<string> linie = Skrypt("ECREmar", EnumTypyKas.ECR_Emar44, kasa.Adres + ",115200", false,
                    "Console.WriteLine(\"W\\t\" + k.Odczytaj() + \" \" + k.NumerUnikatowy);\n" + WypiszOdczytane +
                    "Console.WriteLine(\"W\\t\" + k.Wyzeruj() + \" \" + k.Zaprogramuj());\n");
                Assert.Equal(new[] { "True EMA0000000044", "1 101 2.00 25.00", "2 0 1.00 18.90", "True True" }, Wyniki(linie));
                Dictionary<int, string[]> towary = kasa.Towary();
                Assert.Equal(new[] { 1, 3 }, towary.Keys);
                Assert.Equal(new[] { "Kawa latte", "12.50", "0", "0.00", "0.00" }, towary[1]);
                Assert.Equal(new[] { "Herbata żółta", "9.00", "1" }, towary[3].Take(3));
            }
        }

        /// <summary>A register on a serial line that doesn't answer the status query: the driver's message.</summary>
        [Fact]
        public void KasaKtoraNieOdpowiadaNaPorcieSzeregowym()
        {
            using (Kasa kasa = new Kasa("milczaca", Path.Combine(m_Katalog, "cisza.txt")))
            {
                List<string> linie = Skrypt("ECRBingo", EnumTypyKas.ECR_Bingo55, kasa.Adres + ",9600", true, "Console.WriteLine(\"W\\t\" + k.Odczytaj());\n");
                Assert.Equal(new[] { "False" }, Wyniki(linie));
                Assert.Contains("K\tBłąd odebrania danych", linie);
            }
        }

        /// <summary>ELZAB DELTA MAX whose buffer of receipt items has no data lines: the sales are read by the report instead.</summary>
        [Fact]
        public void OdczytKasyElzabDeltaMaxBezPozycjiParagonowychIdzieRaportem()
        {
            string katalog = Path.Combine(m_Katalog, "ECR");
            Directory.CreateDirectory(katalog);
            Stanowisko(9005, EnumTypyKas.ECR_Elzab64, "K1;COM1");
            KasaElzabDeltaMax ecr = new KasaElzabDeltaMax(9005, katalog);
            DaneDoKasy(ecr.DaneProgramowania, true);
            Assert.True(ecr.Odczytaj());
            Assert.Equal(new[] { "1 2.00 25.00" }, ecr.Odczytane.Towary.Select(w => w.NumerArtykulu + " " + w.Ilosc.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " " + w.Wartosc.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));
        }

        #region Reguły
        /// <summary>
        /// The licence check after a read: a Bingo HS register reports its tax number (field 19 of its start answer),
        /// which must be the licence's (digits compared); a register that reports none passes.
        /// </summary>
        [Theory]
        [InlineData("123-456-32-18", true)]
        [InlineData("1234563218", true)]
        [InlineData("526-000-00-00", false)]
        [InlineData("", false)]
        public void NipKasyZgodnyZLicencja(string p_strNipLicencji, bool p_bZgodny)
        {
            string nip = DanePobrane.DanePobraneKlasa.PobranaLicencja.NIP;
            try
            {
                using (Kasa kasa = new Kasa("bingohs", Path.Combine(m_Katalog, "hs.txt"), Sprzedaz))
                {
                    Stanowisko(9004, EnumTypyKas.ECR_Bingo30HS, "IP 127.0.0.1:" + kasa.Adres);
                    KasaBingoHS ecr = new KasaBingoHS(9004);
                    DaneDoKasy(ecr.DaneProgramowania, true);
                    DanePobrane.DanePobraneKlasa.PobranaLicencja.NIP = p_strNipLicencji;
                    Assert.True(ecr.CzyNipZgodnyZLicencja());
                    Assert.True(ecr.Odczytaj());
                    Assert.Equal(p_bZgodny, ecr.CzyNipZgodnyZLicencja());
                }
            }
            finally
            {
                DanePobrane.DanePobraneKlasa.PobranaLicencja.NIP = nip;
            }
        }

        /// <summary>The checksum of Bingo HS frames: CRC-16/CCITT from 0 ("123456789" gives 0x31C3), low byte first.</summary>
        [Theory]
        [InlineData("123456789", new byte[] { 0xC3, 0x31 })]
        [InlineData("", new byte[] { 0x00, 0x00 })]
        [InlineData("A", new byte[] { 0xE5, 0x58 })]
        public void SumaKontrolnaRamkiBingoHS(string p_strTekst, byte[] p_Suma)
        {
            Assert.Equal(p_Suma, Crc16Ccitt.ComputeChecksumBytes(System.Text.Encoding.ASCII.GetBytes(p_strTekst)));
        }

        /// <summary>
        /// The texts sent to the registers: Mazovia (POSNET) keeps the protocol's 0xFE separator, Windows 1250 (EMAR),
        /// Latin 2; numbers as little-endian fields.
        /// </summary>
        [Fact]
        public void KodowanieTekstowDlaKas()
        {
            Assert.Equal(new byte[] { 0x4B, 0x86, 0xFE, 0xA7, 0x9E }, Kodowanie.Mazovia("Ką\u00FEżś"));
            Assert.Equal(new byte[] { 0x5A, 0x61, 0xBF, 0xF3, 0xB3, 0xE6 }, Kodowanie.WindowsEE("Zażółć"));
            Assert.Equal("Zażółć", Kodowanie.ZWprost(Kodowanie.WindowsEE("Zażółć")));
            Assert.Equal(new byte[] { 0xA5, 0x88, 0x3F }, Kodowanie.GetLatin2("ął€"));
            Assert.Equal(new byte[] { 0x34, 0x12 }, KonwersjaNaBajty.ZamienNaBajtyWprost(0x1234, 2));
            Assert.Equal(new byte[] { 0x01, 0x80, 0x00, 0x00 }, KonwersjaNaBajty.ZamienNaBajtyWprost(32769, 4));
        }
        #endregion
    }
}
