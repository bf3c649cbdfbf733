/*
 * Checks how the EAN parser splits a scanned label string into its fields and how it rejects
 * malformed input. After a leading "019", the next 13 characters are the EAN13. Two-digit field
 * codes follow: 10 is the batch, 15 is the expiry date, and 30 or 31 is a quantity. Errors come
 * out as a plain Exception whose message begins with a fixed Polish text.
 */
using System;
using EANs;
using Xunit;

namespace BackEnd.Tests
{
    public class EANTests
    {
        [Fact]
        public void Etykieta019DajeEanPartieDateIWage()
        {
            // The label is split as prefix "019", the 13-digit EAN13, then "31" with "03" and
            // "001250", then "15" with an eight-digit day-month-year date, then "10" with the
            // nine-character batch.
            EAN e = new EAN("019" + "5901234567890" + "3103001250" + "1531122030" + "10123456789");
            Assert.Equal("019", e.Prefiks);
            Assert.Equal("5901234567890", e.EAN13);
            Assert.Equal("123456789", e.Partia);
            Assert.Equal(new DateTime(2030, 12, 31), e.DataPrzydatnosci);
            // "001250" with three decimals from "03" gives 1.250, which equals 1.25.
            Assert.Equal(1.25m, e.Ilosc);
            // Typ holds the field code together with its decimals digits, so "31" and "03" give
            // "3103".
            Assert.Equal("3103", e.Typ);
            Assert.True(e.CzyKodWazony);
        }

        [Fact]
        public void ZlaEtykietaJestOdrzucana()
        {
            // The date digits are well formed but name a day that month does not have, so the
            // message comes from the date conversion and not from a length check.
            Exception ex = Assert.Throws<Exception>(() => new EAN("019" + "5901234567890" + "1531022030"));
            Assert.StartsWith("Nieudana konwersja na datę ważności", ex.Message);
        }

        [Theory]
        // batch: 9 characters left, a leading "0" of a longer field dropped, otherwise 9 taken and parsing goes on
        [InlineData("019590123456789010987654321", "5901234567890", "987654321", null, false)]
        [InlineData("0195901234567890100987654321", "5901234567890", "987654321", null, false)]
        [InlineData("0195901234567890" + "10987654321" + "3000000042", "5901234567890", "987654321", "42", false)]
        // quantity: the position's second digit is the number of decimals; field 31 marks the code as weighed, 30 does not
        [InlineData("01959012345678903100001250", "5901234567890", "", "1250", true)]
        [InlineData("01959012345678903003001250", "5901234567890", "", "1.25", false)]
        [InlineData("01959012345678903102001250", "5901234567890", "", "12.5", true)]
        // unknown field code is skipped, a single trailing character ignored
        [InlineData("0195901234567890997", "5901234567890", "", null, false)]
        // without the 019 prefix the whole input is the EAN13
        [InlineData("5901234567890", "5901234567890", "", null, false)]
        public void RegulyOdczytu(string p_Kod, string p_EAN13, string p_Partia, string p_Ilosc, bool p_Wazony)
        {
            EAN e = new EAN(p_Kod);
            Assert.Equal(p_EAN13, e.EAN13);
            Assert.Equal(p_Partia, e.Partia);
            // InlineData cannot carry a decimal, so the expected quantity arrives as a string. It
            // is parsed with the invariant culture so the "." in "1.25" is read the same on every
            // machine.
            Assert.Equal(p_Ilosc == null ? (decimal?)null : decimal.Parse(p_Ilosc, System.Globalization.CultureInfo.InvariantCulture), e.Ilosc);
            Assert.Equal(p_Wazony, e.CzyKodWazony);
        }

        /// <summary>
        /// Each case cuts a field short or puts letters where digits belong. Only the start of the
        /// message is compared.
        /// </summary>
        [Theory]
        [InlineData("019590123456789", "Brak kodu EAN13")]
        [InlineData("019590123456789010" + "12345678", "Zbyt krótka informacja o partii towaru po kodzie 10")]
        [InlineData("019590123456789015" + "3112203", "Zbyt krótka informacja o dacie ważności po kodzie 15")]
        [InlineData("019590123456789015" + "3112AB30", "Nieudana konwersja na wartosc rok")]
        [InlineData("019590123456789031" + "0", "Zbyt krótka informacja po kodzie 30 lub 31")]
        [InlineData("019590123456789031" + "03" + "00125", "Zbyt krótka informacja o ilości po kodzie 30 lub 31")]
        [InlineData("019590123456789031" + "03" + "00X250", "Nieudana konwersja na ilość")]
        public void ZleEtykietyOdrzucane(string p_Kod, string p_Komunikat)
        {
            Exception ex = Assert.Throws<Exception>(() => new EAN(p_Kod));
            Assert.StartsWith(p_Komunikat, ex.Message);
        }
    }
}
