using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using InstallHelper;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>InstallHelper.exe run from its start; its rules of checksums and versions.</summary>
    public class InstallHelperTests
    {
        private static string Exe
        {
            get { return Path.Combine(ProgramTestowy.Bin("InstallHelper"), "InstallHelper.exe"); }
        }

        /// <summary>The installer's connection file (KonfiguracjaPolaczeniaInstallHelpera).</summary>
        private static string PlikPolaczenia
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "S4H", "configZALTAREN.dat"); }
        }

        private static string KatalogTymczasowy()
        {
            string katalog = Path.Combine(Path.GetTempPath(), "ih" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(katalog);
            return katalog;
        }

        // With two arguments the folder given second is listed into Aktualizacja.xml of the
        // folder given first: each file by its path under the folder, with its checksum (the sum of its
        // bytes) as the version of a file without one; the launcher itself is left out.
        [Fact]
        public void DwaArgumentyZapisujaListePlikowFolderuZeSkrotami()
        {
            string katalog = KatalogTymczasowy();
            try
            {
                string zrodlo = Path.Combine(katalog, "pliki");
                string wynik = Path.Combine(katalog, "wynik");
                Directory.CreateDirectory(Path.Combine(zrodlo, "Raporty"));
                File.WriteAllBytes(Path.Combine(zrodlo, "a.txt"), new byte[] { 1, 2, 3, 250 });
                File.WriteAllBytes(Path.Combine(zrodlo, "Raporty", "b.bin"), new byte[] { 100, 100 });
                File.WriteAllBytes(Path.Combine(zrodlo, "StartZALTARENGastronomia.exe"), new byte[] { 7 });

                ProgramTestowy.Uruchom(Exe, "\"" + wynik + "\" \"" + zrodlo + "\"", null);

                var ds = new DataSet();
                ds.ReadXml(Path.Combine(wynik, "Aktualizacja.xml"));
                Dictionary<string, string> skroty = ds.Tables["Pliki"].Rows.Cast<DataRow>().ToDictionary(r => (string)r["SciezkaWzgledna"], r => r["Hash"] + "|" + r["Wersja"]);
                Assert.Equal(2, skroty.Count);
                Assert.Equal("256|256", skroty["a.txt"]);
                Assert.Equal("200|200", skroty[Path.Combine("Raporty", "b.bin")]);
                Assert.Single(ds.Tables["DaneAktualizacji"].Rows);
            }
            finally
            {
                Directory.Delete(katalog, true);
            }
        }

        // UK deletes the installer's connection file (CommonAppData\S4H\configZALTAREN.dat).
        [Fact]
        public void UKUsuwaPlikKonfiguracjiPolaczenia()
        {
            string plik = PlikPolaczenia;
            byte[] kopia = File.Exists(plik) ? File.ReadAllBytes(plik) : null;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(plik));
                File.WriteAllBytes(plik, new byte[] { 1, 2, 3 });

                ProgramTestowy.Uruchom(Exe, "UK", null);

                Assert.False(File.Exists(plik));
            }
            finally
            {
                if (kopia != null) File.WriteAllBytes(plik, kopia);
            }
        }

        // With no arguments the installer's window opens: the SQL Server setup, and the database
        // by server, login, kind and name, with the defaults; it ends when the window is closed. LITE
        // opens it without the SQL Server setup; any other argument ends at once without a window.
        [Theory]
        [InlineData("", "^Instalacja", true)]
        [InlineData("lite", "^Instalacja (lite)", false)]
        [InlineData("xyz", null, false)]
        public void OknoInstalacjiWedlugArgumentow(string p_strArgumenty, string p_strOkno, bool p_bSerwerSQL)
        {
            // Without a connection saved by an earlier installation, which would fill the fields.
            string plik = PlikPolaczenia;
            byte[] kopia = File.Exists(plik) ? File.ReadAllBytes(plik) : null;
            File.Delete(plik);
            try
            {
                SprawdzOknoInstalacji(p_strArgumenty, p_strOkno, p_bSerwerSQL);
            }
            finally
            {
                if (kopia != null) File.WriteAllBytes(plik, kopia);
            }
        }

        private static void SprawdzOknoInstalacji(string p_strArgumenty, string p_strOkno, bool p_bSerwerSQL)
        {
            using (var program = new ProgramNaEkranie(Exe, p_strArgumenty))
            {
                if (p_strOkno != null)
                {
                    Assert.True(program.CzekajNaOkno(p_strOkno, 60));
                    List<string> okna = program.Okna();
                    Assert.Contains("localhost\\SQLEXPRESS", okna);
                    Assert.Contains("sa", okna);
                    Assert.Contains("Baza nowa", okna);
                    Assert.Contains(StaleAktualizacji.DOMYSLNA_NAZWA_BAZY_DANYCH, okna);
                    Assert.Contains("Testuj połączenie", okna);
                    Assert.Equal(p_bSerwerSQL, okna.Contains("Zainstaluj serwer SQL"));
                }
                Assert.Equal(0, program.CzekajNaKoniec(30));
                if (p_strOkno == null)
                    Assert.DoesNotContain("^Instalacja", program.Widziane);
            }
        }

        // Installing SQL Server itself runs its setup from the program's folder; where the host
        // has none the installation stops with the code's own error (a box without a title).
        [Fact]
        public void InstalacjaSerweraSqlBezInstalatoraKonczySieBledem()
        {
            string plik = PlikPolaczenia;
            byte[] kopia = File.Exists(plik) ? File.ReadAllBytes(plik) : null;
            File.Delete(plik);
            try
            {
                using (var program = new ProgramNaEkranie(Exe, ""))
                {
                    Assert.True(program.CzekajNaOkno("^Instalacja", 60));
                    program.Kliknij("Zainstaluj serwer SQL");
                    program.Kliknij("Instaluj");
                    Assert.True(program.CzekajNaOkno("^", 60));
                    Assert.Equal(0, program.CzekajNaKoniec(30));
                }
            }
            finally
            {
                if (kopia != null) File.WriteAllBytes(plik, kopia);
            }
        }

        // Checksum of a file: the sum of its bytes (empty for none); the "more" one reads the file five
        // times and takes the sum read most often, empty for a missing file.
        [Fact]
        public void SkrotPlikuToSumaBajtow()
        {
            Assert.Equal("0", GeneratorSkrotuPlikow.PobierzSkrotPliku(new byte[] { 0 }));
            Assert.Equal("765", GeneratorSkrotuPlikow.PobierzSkrotPliku(new byte[] { 255, 255, 255 }));
            Assert.Equal(string.Empty, GeneratorSkrotuPlikow.PobierzSkrotPliku(new byte[0]));
            Assert.Equal(string.Empty, GeneratorSkrotuPlikow.PobierzSkrotPliku((byte[])null));
            Assert.Equal(string.Empty, GeneratorSkrotuPlikow.PobierzSkrotPlikuBardziej(Path.Combine(Path.GetTempPath(), "brak" + Guid.NewGuid().ToString("N"))));

            string katalog = KatalogTymczasowy();
            try
            {
                string plik = Path.Combine(katalog, "x.dat");
                File.WriteAllBytes(plik, Enumerable.Repeat((byte)200, 1000).ToArray());
                Assert.Equal("200000", GeneratorSkrotuPlikow.PobierzSkrotPlikuBardziej(plik));
            }
            finally
            {
                Directory.Delete(katalog, true);
            }
        }

        // The list a station compares with the database: only the accepted files (named in lower
        // case), each with its version, or its checksum when it has none; a folder without files
        // gives no list.
        [Fact]
        public void ListaWersjiLubSkrotowPlikow()
        {
            string katalog = KatalogTymczasowy();
            try
            {
                Assert.Null(GeneratorSkrotuPlikow.GenerujWersjeLubSkrotyPlikow(katalog, null));

                File.WriteAllBytes(Path.Combine(katalog, "Dane.txt"), new byte[] { 10, 20 });
                File.WriteAllBytes(Path.Combine(katalog, "inny.txt"), new byte[] { 1 });

                DSPlikiAktualizacji wszystkie = GeneratorSkrotuPlikow.GenerujWersjeLubSkrotyPlikow(katalog, null);
                Assert.Equal(2, wszystkie.Pliki.Count);
                Assert.Equal("30", wszystkie.Pliki.FindBySciezkaWzgledna("Dane.txt").Wersja);

                DSPlikiAktualizacji wybrane = GeneratorSkrotuPlikow.GenerujWersjeLubSkrotyPlikow(katalog, new List<string> { "dane.txt" });
                Assert.Equal(1, wybrane.Pliki.Count);
                Assert.NotNull(wybrane.Pliki.FindBySciezkaWzgledna("Dane.txt"));

                Assert.Equal(0, GeneratorSkrotuPlikow.GenerujWersjeLubSkrotyPlikow(katalog, new List<string> { "Dane.txt" }).Pliki.Count);
            }
            finally
            {
                Directory.Delete(katalog, true);
            }
        }
    }
}
