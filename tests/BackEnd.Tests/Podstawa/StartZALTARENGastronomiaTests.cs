using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Test helper: the SQL Server stand-in (stubs/SqlServer) on a free loopback port, without a
    /// database of the program: the start procedure's checks that come before the database's tables
    /// (connection, parameters, the station lock) run against its master database.
    /// </summary>
    public sealed class SerwerSqlBezBazy : IDisposable
    {
        public const string HasloSa = "Test#1234";
        public readonly string KatalogDanych = Path.Combine(Path.GetTempPath(), "sqlzast" + Guid.NewGuid().ToString("N").Substring(0, 8));
        public readonly int Port;
        private readonly Process m_serwer;

        public SerwerSqlBezBazy()
        {
            string dll = ProgramTestowy.Sciezka("stubs", "SqlServer", "bin", "Debug", "net10.0", "SqlServer.dll");
            var start = new ProcessStartInfo("dotnet", "\"" + dll + "\" 0 \"" + KatalogDanych + "\" " + HasloSa) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            m_serwer = Process.Start(start);
            m_serwer.ErrorDataReceived += (s, e) => { };
            m_serwer.BeginErrorReadLine();
            Match m = Regex.Match(m_serwer.StandardOutput.ReadLine() ?? "", @"127\.0\.0\.1:(\d+)");
            Assert.True(m.Success, "the SQL Server stand-in did not start");
            Port = int.Parse(m.Groups[1].Value);
            // Its output is drained by reading on (Mono's Process takes no asynchronous read after a synchronous one).
            new Thread(() => { try { while (m_serwer.StandardOutput.ReadLine() != null) { } } catch (IOException) { } }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            try { if (!m_serwer.HasExited) m_serwer.Kill(); m_serwer.WaitForExit(5000); } catch (InvalidOperationException) { }
            try { Directory.Delete(KatalogDanych, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// The launcher StartZALTARENGastronomia.exe run from its start with a connection file that names
    /// the stand-in's master database: its parameters and the station lock's days of grace (the lock
    /// cannot be taken there, as when another station holds it). The jobs on a database of the program
    /// (CONFIG's station list, sign-in, update) need one made by S4HdbStart.
    /// </summary>
    public class StartZALTARENGastronomiaTests : IClassFixture<SerwerSqlBezBazy>
    {
        private const string PLIK_DNI = "v9142629.txt";
        private readonly SerwerSqlBezBazy m_serwer;

        public StartZALTARENGastronomiaTests(SerwerSqlBezBazy p_serwer)
        {
            m_serwer = p_serwer;
        }

        internal static string KatalogTymczasowy()
        {
            string katalog = Path.Combine(Path.GetTempPath(), "start" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(katalog);
            return katalog;
        }

        // A parameter the procedure does not know: "Nieprawidłowe parametry uruchomieniowe", code -1.
        [Fact]
        public void NieprawidlowyParametr()
        {
            string katalog = KatalogTymczasowy();
            try
            {
                int kod = StartTestowy.Uruchom("127.0.0.1," + m_serwer.Port, "master", SerwerSqlBezBazy.HasloSa, "XYZ", katalog, program => Assert.True(program.CzekajNaOkno("^Błąd", 60)));
                Assert.Equal(255, kod);
            }
            finally
            {
                Directory.Delete(katalog, true);
            }
        }

        // The station lock not taken: the first failure's day starts 14 days of grace (the temp file's
        // write time); within them the start goes on after a warning (here to the station's settings,
        // which master lacks: a general error, 0), after them or with the clock set back (a write time to
        // come) it is refused with -1, and a clock set back starts the days anew.
        [Theory]
        [InlineData(null, 0)]
        [InlineData(14, 0)]
        [InlineData(15, 255)]
        [InlineData(-2, 255)]
        public void DniNaUporzadkowanieNumeracjiStanowisk(int? p_iDniTemu, int p_iKod)
        {
            string katalog = KatalogTymczasowy();
            string plikDni = Path.Combine(katalog, PLIK_DNI);
            try
            {
                if (p_iDniTemu.HasValue)
                {
                    File.WriteAllText(plikDni, string.Empty);
                    File.SetLastWriteTime(plikDni, DateTime.Now.AddDays(-p_iDniTemu.Value).AddMinutes(p_iDniTemu.Value >= 0 ? -1 : 1));
                }

                bool bDalej = false;
                int kod = StartTestowy.Uruchom("127.0.0.1," + m_serwer.Port, "master", SerwerSqlBezBazy.HasloSa, "POS", katalog, program =>
                {
                    Assert.True(program.CzekajNaOkno("^Start aplikacji", 60));
                    program.ZamknijOkna("Start aplikacji");
                    bDalej = program.CzekajNaOkno("^Błąd", 60);
                });

                Assert.Equal(p_iKod, kod);
                Assert.Equal(p_iKod == 0, bDalej);
                Assert.True(File.Exists(plikDni));
                if (p_iDniTemu == null || p_iDniTemu < 0)
                    Assert.True(File.GetLastWriteTime(plikDni) > DateTime.Now.AddHours(-1));
                else
                    Assert.True(File.GetLastWriteTime(plikDni) < DateTime.Now.AddDays(-p_iDniTemu.Value + 1));
            }
            finally
            {
                Directory.Delete(katalog, true);
            }
        }
    }
}
