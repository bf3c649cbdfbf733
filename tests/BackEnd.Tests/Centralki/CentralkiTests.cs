using System;
using System.IO;
using System.Linq;
using Centralki;
using Slican;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 003 exchange drivers against their exchanges, without a database: Slican on TCP (stubs/Slican)
    /// and Platan through its library (stubs/PlatanHotel with the kernel32 loader stand-in, state in a
    /// file named by PLATAN_STAN).
    /// </summary>
    public class CentralkiTests : IDisposable
    {
        private readonly CentralaSlican m_slican = new CentralaSlican();
        private readonly string m_strStanPlatana = Path.Combine(Path.GetTempPath(), "platan-" + Guid.NewGuid().ToString("N") + ".stan");

        public CentralkiTests()
        {
            Environment.SetEnvironmentVariable("PLATAN_STAN", m_strStanPlatana);
            // The runner loads Centralki.dll from a shadow copy (with its .config): the native stand-ins
            // its loader calls reach go beside that copy, as they lie beside the built assembly.
            string strKatalog = Path.GetDirectoryName(typeof(CentralaPlatan).Assembly.Location);
            foreach (string strBiblioteka in new[] { "libkernel32.so", "libPlatanHotel.so" })
                if (!File.Exists(Path.Combine(strKatalog, strBiblioteka)))
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strBiblioteka), Path.Combine(strKatalog, strBiblioteka));
        }

        public void Dispose()
        {
            m_slican.Dispose();
            File.Delete(m_strStanPlatana);
        }

        private CentralaSlicanEthernet Slican()
        {
            CentralaSlicanEthernet centrala = new CentralaSlicanEthernet();
            centrala.Ustaw(m_slican.Adres, "", null);
            return centrala;
        }

        private CentralaPlatan Platan(string p_strStan)
        {
            File.WriteAllText(m_strStanPlatana, p_strStan);
            CentralaPlatan centrala = new CentralaPlatan();
            centrala.Ustaw("", "", null);
            return centrala;
        }

        // Ustaw asks the exchange for its clock (Slican WHO, Platan odczyt_daty): more than 180 s off refuses the start.
        [Theory]
        [InlineData(0, true)]
        [InlineData(170, true)]
        [InlineData(-600, false)]
        [InlineData(600, false)]
        public void SlicanUstawSprawdzaZegarCentrali(int p_iPrzesuniecie, bool p_bPrzyjeta)
        {
            m_slican.PrzesuniecieZegara = TimeSpan.FromSeconds(p_iPrzesuniecie);
            Exception blad = Record.Exception(() => Slican());
            if (p_bPrzyjeta)
                Assert.Null(blad);
            else
                Assert.Contains("Występuje znacząca różnica czasu między komputerem, a centralą.", blad.Message);
            Assert.Equal("WHO", m_slican.Zapytania.Single());
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(600, false)]
        [InlineData(-600, false)]
        public void PlatanUstawSprawdzaZegarCentrali(int p_iPrzesuniecie, bool p_bPrzyjeta)
        {
            Exception blad = Record.Exception(() => Platan("C|-|" + p_iPrzesuniecie + "\n").Zakoncz());
            if (p_bPrzyjeta)
                Assert.Null(blad);
            else
                Assert.Contains("Proszę zsynchronizować zegary.", blad.Message);
        }

        // Block, limit and wake-up go to the exchange (SSL, SAC) and come back in the phone's state (GSD).
        [Fact]
        public void SlicanBlokadaLimitIBudzikWCentraliIWStanie()
        {
            m_slican.DodajTelefon("101");
            m_slican.DodajTelefon("102", 'B');
            CentralaSlicanEthernet centrala = Slican();

            Assert.True(centrala.Zablokuj(101));
            Assert.Equal("0000", m_slican.Limit("101"));
            Assert.True(centrala.UstawBudzik(101, new DateTime(2030, 1, 2, 7, 30, 0)));
            Assert.Equal("07:30", m_slican.Budzik("101"));
            Assert.Equal("STAN OK ZABLOK. BUDZENIE 07:30", centrala.PodajStan(101));

            Assert.True(centrala.UstawLimit(101, 25.6m));
            Assert.Equal("STAN OK LIMIT 0026 BUDZENIE 07:30", centrala.PodajStan(101));

            Assert.True(centrala.Odblokuj(101));
            Assert.True(centrala.WylaczBudzik(101));
            Assert.Equal("99:99", m_slican.Budzik("101"));
            Assert.Equal("STAN OK ODBLOK.", centrala.PodajStan(101));

            Assert.True(centrala.UstawLimit(102, 12000m));
            Assert.Equal("ZAJĘTY ODBLOK.", centrala.PodajStan(102));

            // An extension the exchange does not know: the request is refused, the state unreadable.
            Assert.False(centrala.Zablokuj(999));
            Assert.Equal("BŁĄD ODCZYTU", centrala.PodajStan(999));
            Assert.Contains("SSL 101_ 0000", m_slican.Zapytania);
            Assert.Contains("SAC 101_ 07:30", m_slican.Zapytania);
        }

        // A busy exchange: BUSY makes the driver call again with the same request, WAIT makes it wait on the line.
        [Fact]
        public void SlicanZajetaCentralaPowtarzaZapytanie()
        {
            m_slican.DodajTelefon("205");
            CentralaSlicanEthernet centrala = Slican();
            m_slican.Odpowiedz("BUSY", "WAIT");

            Assert.True(centrala.Zablokuj(205));
            Assert.Equal("0000", m_slican.Limit("205"));
            Assert.Equal(new[] { "WHO", "SSL 205_ 0000", "SSL 205_ 0000" }, m_slican.Zapytania);
        }

        [Fact]
        public void PlatanBlokadaIBudzikWCentraliIWStanie()
        {
            CentralaPlatan centrala = Platan("");
            DateTime dtBudzenie = DateTime.Today.AddDays(1).AddHours(7).AddMinutes(30);

            Assert.True(centrala.Zablokuj(101));
            Assert.True(centrala.UstawBudzik(101, dtBudzenie));
            Assert.Equal("ZABLOK. BUDZENIE " + dtBudzenie.ToShortTimeString(), centrala.PodajStan(101));
            Assert.True(centrala.UstawLimit(101, 50m));

            Assert.True(centrala.Odblokuj(101));
            Assert.True(centrala.WylaczBudzik(101));
            Assert.Equal("ODBLOK.", centrala.PodajStan(101));
            centrala.Zakoncz();
        }

        // Platan keeps times packed in 32 bits from the lowest: seconds (5 bits), minutes (6), hours (5), day (5),
        // month (4), years since 1980 (7); the wake-up is written so and read back so.
        [Theory]
        [InlineData(2030, 6, 15, 7, 30, 0)]
        [InlineData(2099, 12, 31, 23, 59, 30)]
        [InlineData(2031, 1, 1, 0, 0, 0)]
        public void PlatanPakujeCzasBudzenia(int p_iRok, int p_iMiesiac, int p_iDzien, int p_iGodzina, int p_iMinuta, int p_iSekunda)
        {
            CentralaPlatan centrala = Platan("");
            DateTime dtBudzenie = new DateTime(p_iRok, p_iMiesiac, p_iDzien, p_iGodzina, p_iMinuta, p_iSekunda);
            uint uiSpakowany = (uint)((p_iRok - 1980) << 25 | p_iMiesiac << 21 | p_iDzien << 16 | p_iGodzina << 11 | p_iMinuta << 5 | p_iSekunda);

            Assert.True(centrala.UstawBudzik(123, dtBudzenie));
            Assert.Contains("U|123|" + uiSpakowany + "|1", File.ReadAllLines(m_strStanPlatana));
            Assert.Equal("ODBLOK. BUDZENIE " + dtBudzenie.ToShortTimeString(), centrala.PodajStan(123));
            centrala.Zakoncz();
        }
    }
}
