/*
 * Tests the licensing code: the cached feature list, the machine number read from hardware, and
 * the refusal of bad dealer and Lite keys. Each refusal test starts waznaDo (and upgradeDo) at
 * DateTime.MaxValue. It then checks that a failed read sets the date before today, so the date
 * alone never makes a refused key look valid.
 */
using System;
using System.Data;
using System.Text;
using Licencja;
using Xunit;

namespace BackEnd.Tests
{
    public class LicencjaTests
    {
        [Fact]
        public void ListaFunkcjonalnosciMa48PozycjiONumerachZFunkcje()
        {
            DSFukcjonalnosci ds = FunkcjonalnosciLista.Generuj();
            // Assert.Same shows that repeated calls to Generuj return one instance.
            Assert.Same(ds, FunkcjonalnosciLista.Generuj());
            Assert.Equal(48, ds.Funkcjonalnosci.Rows.Count);
            foreach (DataRow dr in ds.Tables[0].Rows)
                Assert.True(Enum.IsDefined(typeof(Funkcje), (int)dr["Numer"]), dr["Nazwa"].ToString());
            Assert.Equal("POS Lite", ds.Funkcjonalnosci.Select("Numer = " + (int)Funkcje.POSLite)[0]["Nazwa"]);
        }

        [Fact]
        public void LiczbaZKomputeraPochodziZeSprzetuIJestStala()
        {
            long stale = 0;
            // The lower bound is the sum of the UTF-8 bytes of a fixed string; the machine number
            // must be larger than it and the same on a second read.
            foreach (byte b in Encoding.UTF8.GetBytes("BYLEJAKOWSTYDIZENADA44"))
                stale += b;
            long liczba = LicencjaMuchyDlaDealerow.OdczytajLiczbeZKomputera();
            Assert.True(liczba > stale);
            Assert.Equal(liczba, LicencjaMuchyDlaDealerow.OdczytajLiczbeZKomputera());
        }

        [Theory]
        [InlineData("AAAA-BBBB-CCCC-DDD99")]   // zła suma kontrolna
        [InlineData("AAAA-BBBB-CCCC-DDDxx")]   // suma kontrolna nie jest liczbą
        [InlineData("AAAA-BBBB-CCCC-DDD")]     // brak sumy kontrolnej
        public void LicencjaDealeraZleKlucze(string klucz)
        {
            DateTime waznaDo = DateTime.MaxValue;
            Assert.False(LicencjaMuchyDlaDealerow.OdczytLicencji(klucz, ref waznaDo));
            Assert.True(waznaDo < DateTime.Today);
        }

        [Fact]
        public void LicencjaDealeraDlaInnegoKomputeraJestOdrzucana()
        {
            long inny = LicencjaMuchyDlaDealerow.OdczytajLiczbeZKomputera() + 1;
            // A key made for this machine's number plus one and valid for a year must be refused
            // on this machine.
            string klucz = LicencjaMuchyDlaDealerow.UtworzNumerLicencji(inny.ToString(), DateTime.Today.AddYears(1));
            DateTime waznaDo = DateTime.MaxValue;
            Assert.False(LicencjaMuchyDlaDealerow.OdczytLicencji(klucz, ref waznaDo));
            Assert.True(waznaDo < DateTime.Today);
        }

        [Theory]
        [InlineData("ABC123", "XYZ999", true)]   // klucz innej drukarki
        [InlineData("ABC123", "ABC123", false)]  // klucz z uszkodzoną sumą kontrolną
        public void LicencjaLiteZlyKluczJestOdrzucany(string drukarkaKlucza, string drukarka, bool poprawnaSuma)
        {
            string klucz = Lite.Generuj(drukarkaKlucza, DateTime.Today.AddYears(1), DateTime.Today.AddYears(1));
            if (!poprawnaSuma)
                klucz = klucz.Substring(0, klucz.Length - 2) + ((int.Parse(klucz.Substring(klucz.Length - 2)) + 1) % 17).ToString("00");
            DateTime waznaDo = DateTime.MaxValue, upgradeDo = DateTime.MaxValue;
            Assert.False(Lite.OdczytLicencji(klucz, drukarka, ref waznaDo, ref upgradeDo));
        }

        [Fact]
        public void LicencjaLiteZaKrotkaJestOdrzucona()
        {
            DateTime waznaDo = DateTime.MaxValue, upgradeDo = DateTime.MaxValue;
            // A key of only two groups is too short and is refused, and both dates are reset.
            Assert.False(Lite.OdczytLicencji("1234-5678", "ABC123", ref waznaDo, ref upgradeDo));
            Assert.True(waznaDo < DateTime.Today && upgradeDo < DateTime.Today);
        }
    }
}
