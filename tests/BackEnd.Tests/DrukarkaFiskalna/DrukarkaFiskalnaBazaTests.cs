using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DrukarkaFiskalna;
using Newtonsoft.Json;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 006's printing loop with its database (the SQL Server stand-in with a database made by S4HdbStart): GlownaPetla.Start
    /// as StartManager calls it reads the server's time and VAT rates, the loop drives printer 1 (the POSNET stand-in,
    /// stubs/DrukarkaFiskalnaTCP), and a receipt queued with WrzucRozkaz or in the database (DFN) is printed and its result saved
    /// (ZapiszInformacjeOParagonie). GlownaPetla keeps its connections and threads in static fields, so it runs in a
    /// process of its own (a csharp script), with the connection settings the program gives it.
    /// </summary>
    public class DrukarkaFiskalnaBazaTests : IClassFixture<SerwerSqlTestowy>
    {
        private readonly SerwerSqlTestowy m_serwer;

        public DrukarkaFiskalnaBazaTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
            PrintSpoolerBazaTests.DodajRachunek(m_serwer);
            if ((int)m_serwer.Sql("select count(*) from VAT_VAT").Rows[0][0] == 1)
                m_serwer.Sql(@"insert into VAT_VAT (VAT_ID, VAT_Okres, VAT_Nr, VAT_Symbol, VAT_Procent, VAT_DataOd, VAT_CzyZwolniona)
                    values (2, 1, 2, 'B', 8, '2011-01-01', 0), (3, 1, 3, 'C', 5, '2011-01-01', 0),
                           (4, 1, 4, 'D', 0, '2011-01-01', 0), (5, 1, 5, 'E', 0, '2011-01-01', 1)");
        }

        [Fact]
        public void ParagonZKolejkiDrukowanyIZapisanyWBazie()
        {
            m_serwer.Sql(@"insert into PFN_ParagonyFiskalneNaglowki (PFN_ID, PFN_STAID, PFN_DataWydruku, PFN_NumerUnikatowyDrukarki, PFN_DFTID, PFN_NumerParagonu,
                    PFN_PelnyNumerDokumentu, PFN_Status, PFN_NIP, PFN_OPRID, PFN_FormyPlatnosci, PFN_NazwiskoOperatora, PFN_Rok, PFN_CzyWyslane)
                values (41, 1, getdate(), '', 31, 0, 'R/13/1', 1, '', 1, 'Gotowka', 'Anna', 2026, 0)");
            string wyjscie;
            string[] wydruk = UruchomPetle("",
                "var paragon = new DrukarkaFiskalna.RozkazDF(DrukarkaFiskalna.EnumRodzajOperacji.Paragon) { NumerRachunku = \"R/13/1\", Operator = \"Anna\", FormaPlatnosci = \"Gotowka\", PFNID = 41 };\n" +
                "paragon.Linijki.Add(new DrukarkaFiskalna.RozkazDFLinijka(\"Kawa latte\", \"\", 2, 12.50m, 12.50m, DrukarkaFiskalna.EnumNumerDrukarkiFiskalnej.Jedynka, 1, false));\n" +
                "paragon.Linijki.Add(new DrukarkaFiskalna.RozkazDFLinijka(\"Sernik z owocami\", \"\", 1, 18.90m, 18.90m, DrukarkaFiskalna.EnumNumerDrukarkiFiskalnej.Jedynka, 2, false));\n" +
                "Console.WriteLine(DrukarkaFiskalna.GlownaPetla.WrzucRozkaz(paragon));\n", null, out wyjscie);
            Assert.Equal(new[] { "True", "True" }, wyjscie.Split('\n').Select(s => s.Trim()));
            Assert.Equal("PARAGON\t1\t", wydruk[0]);
            Assert.Equal("SUMA\t43.90\t6.07", wydruk.Last());
            DataRow pfn = m_serwer.Sql("select PFN_Status, PFN_NumerParagonu from PFN_ParagonyFiskalneNaglowki where PFN_ID = 41").Rows[0];
            Assert.Equal("2 1", pfn[0] + " " + pfn[1]);
        }

        /// <summary>
        /// A receipt for bill 1 that another computer queued in the database for this one (DFN_DrukarkiFiskalneNaglowkiRozkazow, the
        /// command as JSON, as DFPolaczenieWewnetrzne writes it): the loop that takes receipts (Parametry.CzyPrzyjmowanieParagonow)
        /// queues it, printer 1 prints it, and the bill gets the receipt's number (DSR_NumerParagonuFiskalnego).
        /// </summary>
        [Fact]
        public void ParagonZBazyInnegoKomputeraZapisanyDlaRachunku()
        {
            var paragon = new RozkazDF(EnumRodzajOperacji.Paragon) { NumerRachunku = "R/7", Operator = "Anna", FormaPlatnosci = "Gotowka", DSRID = 1 };
            paragon.Linijki.Add(new RozkazDFLinijka("Kawa latte", "", 2, 12.50m, 12.50m, EnumNumerDrukarkiFiskalnej.Jedynka, 1, false));
            m_serwer.Sql("insert into DFN_DrukarkiFiskalneNaglowkiRozkazow (DFN_ID, DFN_Rozkaz, DFN_CzyPobrany, DFN_DataWystawienia, DFN_NazwaKomputera) values (5, @0, 0, getdate(), @1)",
                JsonConvert.SerializeObject(paragon), Environment.MachineName);
            string wyjscie;
            string[] wydruk = UruchomPetle("Narzedzia.Parametry.CzyPrzyjmowanieParagonow = true;\n", "",
                () => !(m_serwer.Sql("select DSR_NumerParagonuFiskalnego from DSR_DokumentySprzedazyRachunki where DSR_ID = 1").Rows[0][0] is DBNull), out wyjscie);
            Assert.Equal("SUMA\t25.00\t4.67", wydruk.Last());
            Assert.Equal(1, m_serwer.Sql("select DSR_NumerParagonuFiskalnego from DSR_DokumentySprzedazyRachunki where DSR_ID = 1").Rows[0][0]);
            DataRow dfn = m_serwer.Sql("select DFN_CzyPobrany, DFN_WynikObslugi from DFN_DrukarkiFiskalneNaglowkiRozkazow where DFN_ID = 5").Rows[0];
            Assert.StartsWith("True OK nr 1", dfn[0] + " " + dfn[1]);
        }

        /// <summary>
        /// GlownaPetla.Start as StartManager calls it (printer 1 the POSNET stand-in), in a csharp script with the connection settings
        /// the program gives it, p_strPrzedStartem before it and p_strPoStarcie after; the loop stops when p_fGotowe holds (checked for
        /// up to a minute; none: at once).
        /// Gives the stand-in's record of what it printed, and the script's output.
        /// </summary>
        private string[] UruchomPetle(string p_strPrzedStartem, string p_strPoStarcie, Func<bool> p_fGotowe, out string p_strWyjscie)
        {
            string zapis = Path.Combine(Path.GetTempPath(), "df-" + Guid.NewGuid().ToString("N") + ".txt");
            string skrypt = Path.Combine(Path.GetTempPath(), "petla-" + Guid.NewGuid().ToString("N") + ".csx");
            string exe = ProgramTestowy.Sciezka("stubs", "DrukarkaFiskalnaTCP", "bin", "Debug", "net48", "DrukarkaFiskalnaTCP.exe");
            string bin = ProgramTestowy.Bin("DrukarkaFiskalna");
            using (Process posnet = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" posnet 0 \"" + zapis + "\"")
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true }))
            {
                string port = posnet.StandardOutput.ReadLine();
                File.WriteAllText(skrypt,
                    "Narzedzia.KonfiguracjaPolaczenia.Serwer = \"" + m_serwer.Serwer + "\";\n" +
                    "Narzedzia.KonfiguracjaPolaczenia.Uzytkownik = \"sa\";\n" +
                    "Narzedzia.KonfiguracjaPolaczenia.Haslo = \"" + SerwerSqlTestowy.HasloSa + "\";\n" +
                    "Narzedzia.KonfiguracjaPolaczenia.BazaDanych = \"" + SerwerSqlTestowy.Baza + "\";\n" +
                    "Narzedzia.Parametry.STAID = 1;\n" +
                    "Narzedzia.Parametry.PAR_CzasOczekiwaniaNaOdpowiedzDF = 60;\n" +
                    p_strPrzedStartem +
                    "Console.WriteLine(DrukarkaFiskalna.GlownaPetla.Start((int)DrukarkaFiskalna.EnumRodzajDrukarki.POSNETEthernet, (int)DrukarkaFiskalna.EnumRodzajDrukarki.Brak, \"127.0.0.1:" + port + "\", \"\"));\n" +
                    p_strPoStarcie +
                    "string strKoniec = Console.ReadLine();\n" +
                    "DrukarkaFiskalna.GlownaPetla.Zatrzymaj();\n" +
                    "Console.Out.Flush();\n" +
                    "Environment.Exit(0);\n");
                var start = new ProcessStartInfo("csharp", "-r:\"" + Path.Combine(bin, "DrukarkaFiskalna.dll") + "\" -r:\"" + Path.Combine(bin, "Narzedzia.dll") + "\" \"" + skrypt + "\"")
                    { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
                try
                {
                    using (Process petla = Process.Start(start))
                    {
                        for (int i = 0; p_fGotowe != null && i < 600 && !p_fGotowe(); i++)
                            System.Threading.Thread.Sleep(100);
                        petla.StandardInput.Close();
                        bool koniec = petla.WaitForExit(120000);
                        if (!koniec) petla.Kill();
                        p_strWyjscie = petla.StandardOutput.ReadToEnd().Trim();
                        Assert.True(koniec);
                    }
                }
                finally
                {
                    File.Delete(skrypt);
                    posnet.StandardInput.Close();
                    if (!posnet.WaitForExit(5000)) posnet.Kill();
                }
            }
            string[] wydruk = File.ReadAllLines(zapis);
            File.Delete(zapis);
            return wydruk;
        }
    }
}
