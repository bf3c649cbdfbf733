using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// KomunikatorCentrali.exe run from its start with the exchange stand-in (stubs/PlatanHotel): request files
    /// dropped in its work folder (CommonApplicationData/KomunikatorCentrali/Roboczy), answers read back.
    /// </summary>
    public class KomunikatorCentraliTests : IDisposable
    {
        private readonly string m_Roboczy = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "KomunikatorCentrali", "Roboczy");
        /// <summary>
        /// A unique state file per test keeps parallel or leftover runs apart.
        /// </summary>
        private readonly string m_Stan = Path.Combine(Path.GetTempPath(), "platan-" + Guid.NewGuid().ToString("N") + ".stan");
        private readonly List<string> m_Pliki = new List<string>();
        private Process m_Proces;

        public void Dispose()
        {
            if (m_Proces != null)
            {
                // ZAKONCZ asks the program to exit. If it has not exited within 15 s it is killed.
                Zapytaj("101", "ZAKONCZ");
                if (!m_Proces.WaitForExit(15000)) m_Proces.Kill();
                m_Proces.Dispose();
            }
            foreach (string plik in m_Pliki) File.Delete(plik);
            File.Delete(m_Stan);
        }

        private void Uruchom(string p_StanCentrali)
        {
            File.WriteAllText(m_Stan, p_StanCentrali);
            Directory.CreateDirectory(m_Roboczy);
            m_Proces = ProgramTestowy.Start(Path.Combine(ProgramTestowy.Bin("KomunikatorCentrali"), "KomunikatorCentrali.exe"), "", null,
                "PLATAN_STAN=" + m_Stan, "LC_ALL=C.UTF-8");
        }

        // Drops <nazwa>.ask with the lines and returns the .ans text once written. Names are short numbers, as callers
        // name them: Mono's RichTextBox (the on-screen log) can fail on a log line that wraps exactly at its end.
        private string Zapytaj(string p_Nazwa, params string[] p_Linie)
        {
            string ask = Path.Combine(m_Roboczy, p_Nazwa + ".ask");
            string ans = Path.ChangeExtension(ask, ".ans");
            m_Pliki.Add(ask);
            m_Pliki.Add(ans);
            // Deleting a stale answer first stops the wait loop from returning an old reply.
            File.Delete(ans);
            // The request is written under a temporary name and then moved, so the program never
            // picks up a half-written .ask.
            File.WriteAllText(ask + ".new", string.Join("\r\n", p_Linie) + "\r\n");
            File.Move(ask + ".new", ask);
            // The loop waits at most 300 × 50 ms = 15 s, and null then means no answer arrived in
            // time.
            for (int i = 0; i < 300 && !File.Exists(ans); i++) Thread.Sleep(50);
            return File.Exists(ans) ? File.ReadAllText(ans) : null;
        }

        private static List<string> Linie(string p_Odpowiedz)
        {
            // Empty pieces are dropped, including the one after the trailing CRLF.
            return p_Odpowiedz.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        [Fact]
        public void KazdeZapytanieMaOdpowiedz()
        {
            Uruchom("R|101|600123456|1349469140|2115|2|150\n");
            DateTime jutro = DateTime.Today.AddDays(1);

            Assert.StartsWith("PlatanHotel stand-in v.1.0 -", Zapytaj("102", "USTAW", "100"));
            // Stamp 1349469140 is 2020-03-15 08:30:20; duration 2115 is 1 h 2 min 3 s.
            Assert.Equal(new[] { "OK", "R|600123456|101|2020.03.15.08.30.20|2020.03.15.09.32.23|2|150" }, Linie(Zapytaj("103", "ODCZYTAJROZMOWY")));
            Assert.Equal("OK\r\n", Zapytaj("104", "ZABLOKUJ", "101"));
            // Tomorrow's date keeps the alarm in the future whatever day the test runs.
            Assert.Equal("OK\r\n", Zapytaj("105", "USTAWBUDZIK", "101", jutro.Year.ToString(), jutro.Month.ToString(), jutro.Day.ToString(), "10", "58"));
            // One room's state combines the block from query 104 and the alarm from query 105.
            Assert.Equal("ZABLOK. BUDZENIE 10:58", Zapytaj("106", "PODAJSTAN", "101"));
        }

        [Fact]
        public void PelnyBuforCzytanyPonownieIStatusyPokoi()
        {
            Uruchom("R|101|111|1349469140|1|0|0\nR|102|222|1349469140|1|0|0\nR|103|333|1349469140|1|0|0\nR|104|444|1349469140|1|0|0\n" +
                "S|101|7\nS|102|6\nS|103|4\n");
            // The buffer size is set to 3, below the four calls held in the state, and all four
            // calls still come back, followed by the statuses.
            Zapytaj("102", "USTAW", "3");
            List<string> linie = Linie(Zapytaj("103", "ODCZYTAJROZMOWY"));
            // Status set 7 gives status 1 and rest 4, 6 gives status 2 and rest 4; 4 alone is no status.
            Assert.Equal(new[] { "OK", "R|111|101", "R|222|102", "R|333|103", "R|444|104", "S|1|4|101", "S|2|4|102" },
                linie.Select(l => string.Join("|", l.Split('|').Take(l.StartsWith("S") ? 4 : 3))));
        }

        [Fact]
        public void BledneZapytania()
        {
            Uruchom("");
            Assert.Equal("ERROR\r\nNIE PODANO PARAMETRU OKREŚLAJĄCEGO WIELKOŚĆ BUFORA", Zapytaj("107", "USTAW"));
            Assert.Equal("ERROR\r\nNIEPOPRANY FORMAT NUMERU TELEFONU - DOZWOLONE TYLKO CYFRY", Zapytaj("108", "ZABLOKUJ", "12a"));
            Assert.Equal("ERROR\r\nNIEPOPRANA DATA/CZAS", Zapytaj("109", "USTAWBUDZIK", "101", "2030", "13", "1", "10", "0"));
            Assert.Equal("ERROR\r\nBRAK DANYCH DO WYKONANIA OPERACJI", Zapytaj("110", "USTAWBUDZIK", "101"));
            // An unknown command still writes an answer file, but it is empty, which differs from
            // the null of a timeout.
            Assert.Equal("", Zapytaj("111", "NIEZNANE"));
            // Room 105 was never blocked, so it reports as unblocked.
            Assert.Equal("ODBLOK.", Zapytaj("112", "PODAJSTAN", "105"));
        }
    }
}
