using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Create, update, backup, restore (and the profiler) go as far as connecting to the
    /// server named by -s; nothing listens there, so each reports the failure its own way. The
    /// client tries to connect for the code's whole Connect Timeout (30 s), so the runs go side by side.
    /// </summary>
    public class S4HdbStartBazaTests
    {
        [Fact]
        public void ZadaniaBazyKonczaSieNaPolaczeniuIZglaszajaBlad()
        {
            string baza = "S4HTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string plikBak = Path.Combine(Path.GetTempPath(), baza + ".bak");
            string polaczenie = "-s 127.0.0.1,1 -u sa -p x -d " + baza;
            string log = Path.Combine(TortaDor.Wspolne.LogFolder, "dbLOG" + DateTime.Now.ToString("yyyyMM") + ".TXT");
            long dlugosc = File.Exists(log) ? new FileInfo(log).Length : 0;

            // action -> exit code (0..255): -21 backup failed, -22 restore failed, when the user does not go on
            var zadania = new[]
            {
                new { Argumenty = polaczenie + " -a CREATE", Kod = 0 },
                new { Argumenty = polaczenie + " -a UPDATENOMSG", Kod = 0 },
                new { Argumenty = polaczenie + " -a BACKUPNOMSG", Kod = 256 - 21 },
                new { Argumenty = polaczenie + " -a RESTORENOMSG -b " + plikBak, Kod = 256 - 22 },
                new { Argumenty = polaczenie + " -profiler runonly", Kod = 0 },
            };
            // The runs start 2 s apart: every run appends to the same log file, and two processes
            // appending at the same moment can overwrite each other's line.
            int[] kody = zadania.AsParallel().AsOrdered().WithDegreeOfParallelism(zadania.Length).Select((z, i) =>
            {
                System.Threading.Thread.Sleep(2000 * i);
                using (var program = new ProgramNaEkranie(z.Argumenty))
                    return program.CzekajNaKoniec(90);
            }).ToArray();

            Assert.Equal(zadania.Select(z => z.Kod), kody);
            string dopisane;
            using (var fs = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                fs.Seek(dlugosc, SeekOrigin.Begin);
                dopisane = new StreamReader(fs).ReadToEnd();
            }
            Assert.Contains("Database creation failed", dopisane);
            Assert.Contains("Database update failed", dopisane);
            Assert.Contains("Backup of database " + baza + " has been started.", dopisane);
        }
    }
}
