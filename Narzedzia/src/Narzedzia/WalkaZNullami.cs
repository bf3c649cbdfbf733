/*
 * Converts values that may be null or DBNull into plain .NET values, returning fixed defaults
 * instead of throwing. UniwersalnyString picks a text format from the runtime type name. The other
 * methods each wrap one Convert call and return a default when the input is null, DBNull or cannot
 * be converted. String2String, Byte2Byte and DateTime2DateTime are extension methods on object.
 */
using System;


namespace Narzedzia
{
    public static class WalkaZNullami
    {
        public static string UniwersalnyString(object Weszlo)
        {
            string NaString;
            
            // A null input gives an empty string, as DBNull does.
            if (Weszlo == null) return "";
            // Matching uses the type's short name. Types not listed here or in the default branch,
            // such as Double or Single, become an empty string.
            switch (Weszlo.GetType().Name)
            {
                case ("DBNull"):
                    NaString = "";
                    break;

                case ("DateTime"):
                    // The format gives a four-digit year, month and day separated by dots, then
                    // hours in 24-hour form and minutes; seconds are dropped.
                    NaString = Convert.ToDateTime(Weszlo).ToString("yyyy.MM.dd HH:mm");
                    break;

                case ("Int16"):
                    NaString = Convert.ToInt16(Weszlo).ToString().Trim();
                    break;

                case ("Int32"):
                    NaString = Convert.ToInt32(Weszlo).ToString().Trim();
                    break;

                case ("Int64"):
                    NaString = Convert.ToInt64(Weszlo).ToString().Trim();
                    break;

                case ("Byte"):
                    NaString = Convert.ToByte(Weszlo).ToString().Trim();
                    break;

                default:
                    if (Weszlo.GetType() == typeof(String))
                    {
                        NaString = Convert.ToString(Weszlo);
                    }
                    else if (Weszlo.GetType().Name == "Boolean")
                    {
                        // Booleans become "0" or "1" instead of "False" or "True".
                        if (Convert.ToBoolean(Weszlo) == false) NaString = "0";
                        else NaString = "1";
                    }
                    else if (Weszlo.GetType().Name == "Decimal")
                    {
                        // Decimal formatting follows the current culture, so a comma separator is
                        // replaced with a dot: 12,50 in a comma culture becomes "12.50".
                        NaString = Convert.ToDecimal(Weszlo).ToString().Trim().Replace(',', '.');
                    }
                    else
                    {
                        // Any other type gives an empty string rather than its ToString text.
                        NaString = "";
                    }
                    break;
            }                
            return NaString;
        }
  
        public static Double Double2Double(object Weszlo)
        {
            if ((Weszlo == null) || (Weszlo is DBNull))
                return 0.00;
            try
            {
              // Strings are parsed with the current culture, and text that does not parse, such as
              // "abc", gives 0.
              return Convert.ToDouble(Weszlo);
            }
            catch 
            {
              return 0.00;
            }
        }
        public static Decimal Decimal2Decimal(object Weszlo)
        {
            if ((Weszlo == null) || (Weszlo is DBNull))
                return 0.00M;
            try
            {
                return Convert.ToDecimal(Weszlo);
            }
            catch
            {
                return 0.00M;
            }
        }        
        public static bool Bool2Bool(object Weszlo)
        {
            if ((Weszlo == null) || (Weszlo is DBNull))
                return false;
            try
            {
                // Numbers convert as true when nonzero. Strings must read "True" or "False" in any
                // case, or the catch returns false.
                return Convert.ToBoolean(Weszlo);
            }
            catch
            {
                return false;
            }
        }                
        /// <summary>
        /// A failing Convert.ToString yields the "----" marker, so this case can be told apart from
        /// null input, which gives an empty string.
        /// </summary>
        public static String String2String(this object Weszlo)
        {
            if ((Weszlo == null) || (Weszlo is DBNull))
                return string.Empty;
            try
            {
                return Convert.ToString(Weszlo);
            }
            catch 
            {
                return "----";
            }
        }
        public static Int64 Long2Long(object Weszlo)
        {
            if ((Weszlo == null) || (Weszlo is DBNull))
                return 0;
            try
            {
                return Convert.ToInt64(Weszlo);
            }
            catch 
            {
                return 0;
            }
        }
        public static UInt64 Ulong2Ulong(object Weszlo)
        {
            if ((Weszlo == null) || (Weszlo is DBNull))
                return 0;
            try
            {
                // Negative numbers overflow UInt64 and return 0, so -1 gives 0.
                return Convert.ToUInt64(Weszlo);
            }
            catch
            {
                return 0;
            }
        }
        public static int Int2Int(object Weszlo)
        {
            if ((Weszlo == null) || (Weszlo is DBNull))
                return 0;
            try
            {
                // Convert.ToInt32 rounds fractional values to the nearest even integer, so 2.5
                // gives 2 and 3.5 gives 4. Values out of range give 0.
                return Convert.ToInt32(Weszlo);
            }
            catch
            {
                return 0;
            }
        }
        public static short Short2Short(object Weszlo)
        {
            if ((Weszlo == null) || (Weszlo is DBNull))
                return 0;
            try
            {
                return Convert.ToInt16(Weszlo);
            }
            catch
            {
                return 0;
            }
        }
        public static byte Byte2Byte(this object Weszlo)
        {
            if ((Weszlo == null) || (Weszlo is DBNull))
                return 0;
            try
            {
                // Out-of-range values such as 300 throw OverflowException inside Convert and come
                // back as 0.
                return Convert.ToByte(Weszlo);
            }
            catch
            {
                return 0;
            }
        }

        public static DateTime DateTime2DateTime(this object Weszlo)
        {
            if ((Weszlo == null) || (Weszlo is DBNull))
            {
                // Null or DBNull yields a fixed date, while input that cannot be converted yields
                // the current time, so these two cases give different results.
                return new DateTime(2000, 1, 1);
            }
            try
            {
                return Convert.ToDateTime(Weszlo);
            }
            catch
            {
                return DateTime.Now;
            }
        }
    }        
}
