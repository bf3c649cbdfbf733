using System;
using System.IO;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    public class LogowanieTests
    {
        // Entries are appended to LOGyyyyMM.TXT in the log folder (created if missing), with the time and,
        // when asked, the program version.
        [Fact]
        public void ZapiszDopisujeDoPlikuMiesiaca()
        {
            string strKatalog = Path.Combine(Path.GetTempPath(), "log021_" + Guid.NewGuid().ToString("N"), "Log");
            try
            {
                Logowanie log = new Logowanie(strKatalog);

                Assert.True(log.Zapisz("pierwszy wpis"));
                Assert.True(log.Zapisz("drugi wpis", false));

                string[] linie = File.ReadAllLines(Path.Combine(strKatalog, "LOG" + DateTime.Now.ToString("yyyyMM") + ".TXT"));
                Assert.Equal(2, linie.Length);
                Assert.Matches(@"^\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} v\..* -> pierwszy wpis$", linie[0]);
                Assert.Matches(@"^\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} -> drugi wpis$", linie[1]);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(strKatalog), true);
            }
        }

        // The program's threads write the same file at once (the fiscal loop, the VTECH feed, the window): no entry is lost.
        [Fact]
        public void ZapisyZWieluWatkowWszystkieWPliku()
        {
            string strKatalog = Path.Combine(Path.GetTempPath(), "log021_" + Guid.NewGuid().ToString("N"));
            try
            {
                Logowanie log = new Logowanie(strKatalog);
                int iNieudane = 0;
                System.Threading.Tasks.Parallel.For(0, 800, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 4 }, i =>
                {
                    if (!log.Zapisz("wpis " + i)) System.Threading.Interlocked.Increment(ref iNieudane);
                });
                Assert.Equal(0, iNieudane);
                Assert.Equal(800, File.ReadAllLines(Path.Combine(strKatalog, "LOG" + DateTime.Now.ToString("yyyyMM") + ".TXT")).Length);
            }
            finally
            {
                Directory.Delete(strKatalog, true);
            }
        }

        // A folder that can't be created (a file stands in its way) makes every write return false.
        [Fact]
        public void KatalogNieDoUtworzeniaZapisZwracaFalse()
        {
            string strPlik = Path.GetTempFileName();
            try
            {
                Assert.False(new Logowanie(Path.Combine(strPlik, "Log")).Zapisz("wpis"));
            }
            finally
            {
                File.Delete(strPlik);
            }
        }
    }
}
