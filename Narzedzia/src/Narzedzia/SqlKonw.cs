/*
 * Turns .NET values into text for building SQL statements. Nullable overloads return the bare word
 * null, strings have their single quotes doubled, numbers use a dot as the decimal separator and
 * dates use fixed yyyy-MM-dd formats. No method adds surrounding quotes. ToDec goes the other way
 * and parses text into a decimal.
 */
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace Narzedzia
{
    public static class SqlKonw
    {
        /// <summary>
        /// A present value goes to the non-nullable overload; no value gives the unquoted word
        /// null.
        /// </summary>
        public static string DataUrodzenia(DateTime? p_datData)
        {
            if (p_datData.HasValue)
            {
                return DataUrodzenia(p_datData.Value);
            }
            return "null";
        }

        /// <summary>
        /// Unlike Dat, this keeps any year, so 1985-03-02 is kept as it is, formatted to the
        /// minute.
        /// </summary>
        public static string DataUrodzenia(DateTime p_datData)
        {
            return p_datData.ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// Years before 2000 are replaced with a fixed date: 1999-12-31 becomes 2001-01-01 00:00,
        /// while 2000-01-01 keeps its value.
        /// </summary>
        public static string Dat(DateTime p_datData)
        {
            if (p_datData.Year < 2000)
                return "2001-01-01 00:00";

            return p_datData.ToString("yyyy-MM-dd HH:mm");
        }

        public static string Dat(DateTime? p_datData)
        {
            if (p_datData.HasValue)
            {
                return Dat(p_datData.Value);
            }
            return "null";
        }

        /// <summary>
        /// Extension method that includes seconds; the same pre-2000 replacement applies.
        /// </summary>
        public static string DatCzas(this DateTime p_datData)
        {
            if (p_datData.Year < 2000)
                return "2001-01-01 00:00:00";

            return p_datData.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static string DatCzas(DateTime? p_datData)
        {
            if (p_datData.HasValue)
            {
                return DatCzas(p_datData.Value);
            }
            return "null";
        }

        /// <summary>
        /// Matches any character in several Arabic script and presentation-form Unicode ranges.
        /// </summary>
        static System.Text.RegularExpressions.Regex WyrazenieDoKontroliZnakowArabskich = new System.Text.RegularExpressions.Regex("[\u0600-\u06FF]|[\u0750-\u077F]|[\uFB50-\uFC3F]|[\uFE70-\uFEFC]");

        /// <summary>
        /// When Napisy._CzyCzytacNapisy is set and the text contains such characters, a
        /// left-to-right mark is appended before the quotes are doubled. Null or empty input gives
        /// an empty string.
        /// </summary>
        public static string StrZArabskimi(string p_strString)
        {
            if (string.IsNullOrEmpty(p_strString))
            {
                return string.Empty;
            }
            if (Napisy._CzyCzytacNapisy && WyrazenieDoKontroliZnakowArabskich.IsMatch(p_strString))
            {
                p_strString += '\u200E';
            }
            return p_strString.Replace("'", "''");
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal: it's becomes
        /// it''s. Null and empty both give an empty string, not null.
        /// </summary>
        public static string Str(string p_strString)
        {
            if (string.IsNullOrEmpty(p_strString))
            {
                return string.Empty;
            }
            return p_strString.Replace("'", "''");
        }

        //liczby zmiennoprzecinkowe
        public static string Dec(decimal pdecDecimal)
        {
            // Keeps up to nine decimals, drops trailing zeros and turns a comma separator into a
            // dot, so 12.500 gives 12.5 whether the culture uses a comma or a dot.
            return pdecDecimal.ToString("0.#########").Replace(',', '.');
        }
        public static string Dec(decimal? pdecDecimal)
        {
            if (pdecDecimal.HasValue)
            {
                return Dec(pdecDecimal.Value);
            }
            return "null";
        }

        // ======================================================

        public static decimal ToDec(string p_strString)
        {
            if (string.IsNullOrEmpty(p_strString))
            {
                return 0;
            }
            decimal dec = 0;
            // Both comma and dot are replaced with the first character of DaneStale.KROPKA before
            // parsing with the current culture. Text that still fails to parse returns 0, as does
            // null or empty input.
            p_strString = p_strString.Trim().Replace(',', DaneStale.KROPKA[0]).Replace('.', DaneStale.KROPKA[0]);
            decimal.TryParse(p_strString, out dec);
            return dec;
        }

        /// <summary>
        /// false gives 0 and true gives 1.
        /// </summary>
        public static string Bol(bool pbolBool)
        {
            if (!pbolBool) return "0";
            return "1";
        }

        // funkcje liczb calkowitych
        public static string Int(int intInteger)
        {
            return intInteger.ToString().Trim();
        }
        public static string Int(int? intInteger)
        {
            if (intInteger.HasValue)
            {
                return intInteger.Value.ToString().Trim();
            }
            return "null";
        }

        public static string Lon(this long lonLong)
        {
            return lonLong.ToString().Trim();
        }
        public static string Lon(long? lonLong)
        {
            if (lonLong.HasValue)
            {
                return lonLong.Value.ToString().Trim();
            }
            return "null";
        }

        public static string Sho(short shoShort)
        {
            return shoShort.ToString().Trim();
        }

        /// <summary>
        /// Formats a short and can be called as an extension method.
        /// </summary>
        public static string Byt(this short bytByte)
        {
            return bytByte.ToString().Trim();
        }

        public static string Byt(short? bytByte)
        {
            if (bytByte.HasValue)
            {
                return bytByte.Value.ToString().Trim();
            }
            return "null";
        }

        // uniwersalna funkja do wyciagniecia danych z objektów
        public static string Obj(object Weszlo)
        {
            // Dispatches on the runtime type name, so a null argument throws at GetType while
            // DBNull gives null. Any type not listed, such as double, yields an empty string.
            string typeweszlo = Weszlo.GetType().Name;
            if (typeweszlo == "DBNull") return "null";
            if (typeweszlo == "DateTime")
            {
                DateTime dattmp = System.Convert.ToDateTime(Weszlo);
                // Unlike DatCzas, a DateTime here gets no pre-2000 replacement.
                return dattmp.ToString("yyyy-MM-dd HH:mm:ss");
            }
            if (typeweszlo == "Int16") return System.Convert.ToInt16(Weszlo).ToString().Trim();
            if (typeweszlo == "Int32") return System.Convert.ToInt32(Weszlo).ToString().Trim();
            if (typeweszlo == "Int64") return System.Convert.ToInt64(Weszlo).ToString().Trim();
            if (typeweszlo == "Byte") return System.Convert.ToByte(Weszlo).ToString().Trim();
            if (Weszlo.GetType() == typeof(string)) return Str(WalkaZNullami.String2String(Weszlo));
            if (typeweszlo == "Boolean")
            {
                // Booleans map to 0 or 1, as in Bol.
                if (!System.Convert.ToBoolean(Weszlo)) return "0";
                else return "1";
            }
            if (typeweszlo == "Decimal")
            {
                // Uses the default decimal format, so trailing zeros stay: 12.50m gives 12.50
                // here, while Dec gives 12.5.
                return System.Convert.ToDecimal(Weszlo).ToString().Trim().Replace(',', '.');
            }
            return string.Empty;
        }
    }
}
