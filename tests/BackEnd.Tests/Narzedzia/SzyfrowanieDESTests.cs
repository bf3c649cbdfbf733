using System.Text.RegularExpressions;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    public class SzyfrowanieDESTests
    {
        // The key in the code is a placeholder: decryption fails quietly (empty text, OpisBledu set),
        // which is why S4HdbStart then takes -p as given.
        [Fact]
        public void KluczZastepczyNieOdszyfrowuje()
        {
            SzyfrowanieDES des = new SzyfrowanieDES();

            Assert.Equal("", des.OdSzyfrujString("0123456789ABCDEF"));
            Assert.NotEqual("", des.OpisBledu);
        }

        // With a key and vector set (made here), text goes to hex cipher text and back.
        [Fact]
        public void ZUstawionymKluczemSzyfrujeDoHexIOdszyfrowuje()
        {
            SzyfrowanieDES des = new SzyfrowanieDES();
            des.WektorDefault = "0001020304050607";
            des.UstawKLucz("000102030405060708090A0B0C0D0E0F1011121314151617");

            string szyfr = des.SzyfrujString("Hasło sa");

            Assert.Matches(new Regex("^([0-9A-F]{2})+$"), szyfr);
            Assert.Equal("Hasło sa", new SzyfrowanieDES { WektorDefault = "0001020304050607", KluczDefault = "000102030405060708090A0B0C0D0E0F1011121314151617" }.OdSzyfrujString(szyfr));
        }
    }
}
