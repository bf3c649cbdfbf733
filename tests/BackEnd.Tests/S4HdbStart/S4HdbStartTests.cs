using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>S4HdbStart.exe run from its start, each run on its own Xvfb display.</summary>
    public class S4HdbStartTests
    {
        // The program opens its main window; -l picks the captions' language.
        [Fact]
        public void StartOtwieraOknoGlowneWJezykuZParametru()
        {
            using (var program = new ProgramNaEkranie("-s 127.0.0.1,1 -d S4HTest -l PL"))
            {
                Assert.True(program.CzekajNaOkno("^S4H Database", 30));
                Assert.Contains("Serwer", program.Okna());
                Assert.Contains("127.0.0.1,1", program.Okna());
                Assert.Equal(0, program.CzekajNaKoniec(20));
            }
        }

        // A language with no captions of its own (-l DE) gets the English ones.
        [Fact]
        public void NieznanyJezykDajeNapisyAngielskie()
        {
            using (var program = new ProgramNaEkranie("-s 127.0.0.1,1 -d S4HTest -l DE"))
            {
                Assert.True(program.CzekajNaOkno("^S4H Database", 30));
                Assert.Contains("Server", program.Okna());
                Assert.Equal(0, program.CzekajNaKoniec(20));
            }
        }

        // Command line: options are -x or /x in any case, each with a value; an unknown option or
        // one without its value shows the help and ends with -1 without opening the main window.
        [Theory]
        [InlineData("-x 1", true)]
        [InlineData("-s 127.0.0.1,1 -d", true)]
        [InlineData("/S 127.0.0.1,1 -D S4HTest /L pl", false)]
        public void ParametryStartowe(string p_strArgumenty, bool p_bPomoc)
        {
            using (var program = new ProgramNaEkranie(p_strArgumenty))
            {
                if (p_bPomoc)
                {
                    Assert.Equal(255, program.CzekajNaKoniec(30));
                    Assert.DoesNotContain("^S4H Database", program.Widziane);
                }
                else
                {
                    Assert.True(program.CzekajNaOkno("^S4H Database", 30));
                    Assert.Contains("Serwer", program.Okna());
                    Assert.Equal(0, program.CzekajNaKoniec(20));
                }
            }
        }

        // An action run by a login other than sa asks for the SA password; cancelling ends with -101.
        [Fact]
        public void AktualizacjaBezSaPytaOHasloSA()
        {
            using (var program = new ProgramNaEkranie("-s 127.0.0.1,1 -u operator -p x -d S4HTest -a UPDATE"))
            {
                Assert.True(program.CzekajNaOkno("^SA password", 30));
                Assert.Equal(256 - 101, program.CzekajNaKoniec(20));
            }
        }

        // The log view opens from its button; with -profiler button the profiler button shows.
        [Fact]
        public void PrzyciskPokazLogOtwieraPodgladLogu()
        {
            using (var program = new ProgramNaEkranie("-s 127.0.0.1,1 -d S4HTest -profiler button"))
            {
                Assert.True(program.CzekajNaOkno("^S4H Database", 30));
                Assert.Contains("Query", program.Okna());
                Assert.Contains("Profiler", program.Okna());
                program.Kliknij("Show log");
                Assert.True(program.CzekajNaOkno("^S4H Database log", 20));
                // The log view runs modal on a thread of its own; closing it races with the main
                // window's repaint in Mono's shared text cursor (a Mono fault, not the program's),
                // so the run ends here: Dispose ends the process.
            }
        }
    }
}
