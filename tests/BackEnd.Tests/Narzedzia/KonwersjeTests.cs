/*
 * xUnit tests of the Narzedzia conversion helpers: unpacking database values, writing T-SQL
 * literals, formatting numbers as text, a command's round trip through text, an arithmetic
 * evaluator and EAN-8 codes. Each test calls a helper directly and compares its result with a
 * fixed expected value. Expected strings put K wherever a decimal separator appears, so they hold
 * whatever separator it carries. One test switches the thread culture and restores it in finally.
 */
using System;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    public class KonwersjeTests
    {
        /// <summary>
        /// Inline data written with '.' is mapped to this separator before comparing.
        /// </summary>
        private static readonly string K = DaneStale.KROPKA;

        // Values read from the database: DBNull and null give the type's empty value, real values pass.
        [Fact]
        public void WartosciZBazyIDBNullNaTypyProgramu()
        {
            Assert.Equal(0, WalkaZNullami.Int2Int(DBNull.Value));
            // A long from the database comes back as an int.
            Assert.Equal(42, WalkaZNullami.Int2Int(42L));
            Assert.Equal("", WalkaZNullami.String2String(DBNull.Value));
            Assert.Equal("abc", WalkaZNullami.String2String("abc"));
            Assert.Equal(0m, WalkaZNullami.Decimal2Decimal(null));
            Assert.Equal(12.5m, WalkaZNullami.Decimal2Decimal(12.5));
            Assert.False(WalkaZNullami.Bool2Bool(DBNull.Value));
            Assert.True(WalkaZNullami.Bool2Bool(1));
            Assert.Equal(new DateTime(2024, 3, 5), WalkaZNullami.DateTime2DateTime(new DateTime(2024, 3, 5)));
            Assert.Equal("", WalkaZNullami.UniwersalnyString(DBNull.Value));
            // Seconds are dropped: 14:07:59 formats as "14:07".
            Assert.Equal("2024.03.05 14:07", WalkaZNullami.UniwersalnyString(new DateTime(2024, 3, 5, 14, 7, 59)));
            Assert.Equal("1", WalkaZNullami.UniwersalnyString(true));
        }

        // T-SQL literals: quotes doubled, dates before 2000 replaced, DBNull and missing values as null.
        [Fact]
        public void LiteralySql()
        {
            Assert.Equal("O''Neil", SqlKonw.Str("O'Neil"));
            Assert.Equal("2024-03-05 14:07", SqlKonw.Dat(new DateTime(2024, 3, 5, 14, 7, 0)));
            // 1999-12-31 falls before 2000, so the fixed 2001-01-01 00:00 is written instead.
            Assert.Equal("2001-01-01 00:00", SqlKonw.Dat(new DateTime(1999, 12, 31)));
            Assert.Equal("null", SqlKonw.Dat((DateTime?)null));
            Assert.Equal("12.5", SqlKonw.Dec(12.50m));
            Assert.Equal(12.5m, SqlKonw.ToDec("12,5"));
            Assert.Equal("null", SqlKonw.Obj(DBNull.Value));
            // Quotes are only doubled; Obj adds no surrounding quotes here.
            Assert.Equal("'' OR 1=1", SqlKonw.Obj("' OR 1=1"));
            Assert.Equal("1", SqlKonw.Bol(true));
        }

        // Zero padding, quantities shown with at most three decimals, digits kept.
        [Fact]
        public void NapisyLiczb()
        {
            Assert.Equal("00042", lzstring.lz(42, 5));
            Assert.Equal("003" + K + "50", lzstring.lz(3.5m, 6, 2));
            // The width of 6 counts the sign and the separator: "-03" + K + "50" is six
            // characters.
            Assert.Equal("-03" + K + "50", lzstring.lz(-3.5m, 6, 2));
            // A value wider than the width is kept whole, not cut: -123.5 gives seven characters.
            Assert.Equal("-123" + K + "50", lzstring.lz(-123.5m, 6, 2));
            // 1.23456 shows as 1.234, so the extra digits are dropped, not rounded up to 1.235.
            Assert.Equal("1" + K + "234", lzstring.PrezentujIlosc(1.23456m));
            Assert.Equal("4", lzstring.PrezentujIlosc(4.000m));
            Assert.Equal("12345", lzstring.ZostawTylkoCyfry("a1-2 3.4x5"));
            Assert.True(lzstring.IsNumeric("12"));
            Assert.False(lzstring.IsNumeric("1a"));
        }

        // A command turned to text and back keeps a decimal fraction under a culture with a decimal point.
        [Fact]
        public void KomendaPrzezTekstZachowujeUlamekDziesietny()
        {
            System.Globalization.CultureInfo kultura = System.Globalization.CultureInfo.CurrentCulture;
            // en-US makes '.' the decimal separator, so the round trip must survive text that uses
            // a point.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                System.Data.SqlClient.SqlCommand komenda = new System.Data.SqlClient.SqlCommand("UPDATE T SET Kwota = @kwota");
                komenda.Parameters.Add("@kwota", System.Data.SqlDbType.Money).Value = 1.5m;

                Assert.Equal(1.5m, KonwersjaSQLCommand.KonwStringCom(KonwersjaSQLCommand.KonwComString(komenda)).Parameters[0].Value);
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = kultura; }
        }

        // * and / before + and -; malformed input and division by zero give null.
        [Theory]
        [InlineData("2+3*4-1", "13")]
        [InlineData("2*3-4/2", "4")]
        [InlineData("10/4", "2.5")]
        [InlineData("2**3", null)]
        [InlineData("5/0", null)]
        [InlineData("x+1", null)]
        [InlineData("", "")]
        public void KalkulatorCiagu(string p_strWejscie, string p_strWynik)
        {
            // A null expectation stays null; otherwise its '.' becomes K.
            Assert.Equal(p_strWynik == null ? null : p_strWynik.Replace(".", K), Narzedzia.KalkulatorCiagu.Oblicz(p_strWejscie));
        }

        // EAN-8 of a number: padded to six digits, prefixed with 2, check digit appended.
        [Theory]
        [InlineData(123, "20001230")]
        [InlineData(1234567, "12345670")]
        [InlineData(55, "20000554")]
        public void EAN8ZNumeru(int p_iNumer, string p_strKod)
        {
            // For 123: padded and prefixed to 2000123, digits weighted 3,1,3,… sum to 20, so the
            // check digit is 0; for 55 the sum is 26, giving 4.
            Assert.Equal(p_strKod, new EAN8().Generuj(p_iNumer));
        }
    }
}
