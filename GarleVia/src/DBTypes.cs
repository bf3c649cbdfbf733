namespace GarleVia
{
    /// <summary>
    /// Column types named by SQL type with size suffixes, for example DECIMAL_19_2_ means
    /// decimal(19,2) and NVARCHAR_50_ means nvarchar(50). A column is mapped only to sizes listed
    /// here. NONE leaves the type to what the database structure gives.
    /// </summary>
    public enum DBTypes
    {
        /// <summary>
        /// tego typu nie okreslono - uklad bedzie bral pod uwage dane pochodzace z struktury bazy
        /// </summary>
        NONE,

        /// <summary>
        /// 8 byte integer (-9223372036854775808 to 9223372036854775807)
        /// </summary>
        BIGINT,
        /// <summary>
        /// bool value
        /// </summary>
        BIT,
        /// <summary>
        /// 1 Unicode char
        /// </summary>
        CHAR_1_,
        /// <summary>
        /// 1-3 Unicode chars
        /// </summary>
        CHAR_3_,
        /// <summary>
        /// Date and time value from 01/01/1753 to 31/12/9999 given to 1/300 of a second accuracy
        /// </summary>
        DATETIME,
        /// <summary>
        /// 1-28 significant digits (decimal digits) and a positive or 
        /// negative integer that scales the number of significant 
        /// digits to the right of the decimal point in the range –28 to 28. 
        /// </summary>
        DECIMAL_19_2_,
        /// <summary>
        /// 1-28 significant digits (decimal digits) and a positive or 
        /// negative integer that scales the number of significant 
        /// digits to the right of the decimal point in the range –28 to 28. 
        /// </summary>
        DECIMAL_19_3_,
        /// <summary>
        /// 1-28 significant digits (decimal digits) and a positive or 
        /// negative integer that scales the number of significant 
        /// digits to the right of the decimal point in the range –28 to 28. 
        /// </summary>
        DECIMAL_19_6_,
        /// <summary>
        /// 1-28 significant digits (decimal digits) and a positive or 
        /// negative integer that scales the number of significant 
        /// digits to the right of the decimal point in the range –28 to 28. 
        /// </summary>
        DECIMAL_19_9_,
        /// <summary>
        /// 1-28 significant digits (decimal digits) and a positive or 
        /// negative integer that scales the number of significant 
        /// digits to the right of the decimal point in the range –28 to 28. 
        /// </summary>
        DECIMAL_20_9_,
        /// <summary>
        /// 1-28 significant digits (decimal digits) and a positive or 
        /// negative integer that scales the number of significant 
        /// digits to the right of the decimal point in the range –28 to 28. 
        /// </summary>
        DECIMAL_9_0_,
        /// <summary>
        /// 1-28 significant digits (decimal digits) and a positive or 
        /// negative integer that scales the number of significant 
        /// digits to the right of the decimal point in the range –28 to 28. 
        /// </summary>
        DECIMAL_9_2_,
        /// <summary>
        /// 1-28 significant digits (decimal digits) and a positive or 
        /// negative integer that scales the number of significant 
        /// digits to the right of the decimal point in the range –28 to 28. 
        /// </summary>
        DECIMAL_9_3_,
        /// <summary>
        /// 1-28 significant digits (decimal digits) and a positive or 
        /// negative integer that scales the number of significant 
        /// digits to the right of the decimal point in the range –28 to 28. 
        /// </summary>
        DECIMAL_9_4_,
        /// <summary>
        /// 1-28 significant digits (decimal digits) and a positive or 
        /// negative integer that scales the number of significant 
        /// digits to the right of the decimal point in the range –28 to 28. 
        /// </summary>
        DECIMAL_9_5_,
        /// <summary>
        /// 1-28 significant digits (decimal digits) and a positive or 
        /// negative integer that scales the number of significant 
        /// digits to the right of the decimal point in the range –28 to 28. 
        /// </summary>
        DECIMAL_9_6_,
        /// <summary>
        /// Variable length binary data from 0 to 2^31 - 1
        /// </summary>
        IMAGE,
        /// <summary>
        /// integer (-2^31 to 2^31-1)
        /// </summary>
        INT,
        /// <summary>
        /// 1-10 Unicode chars
        /// </summary>
        NCHAR_10_,
        /// <summary>
        /// 1-2 Unicode chars
        /// </summary>
        NCHAR_2_,
        /// <summary>
        /// 1-3 Unicode chars
        /// </summary>
        NCHAR_3_,
        /// <summary>
        /// nvarchar(max); the columns query gives its size as 0.
        /// </summary>
        NVARCHAR_MAX_,
        /// <summary>
        /// 1-10 Unicode chars
        /// </summary>
        NVARCHAR_10_,
        /// <summary>
        /// 1-100 Unicode chars
        /// </summary>
        NVARCHAR_100_,
        /// <summary>
        /// 1-1000 Unicode chars
        /// </summary>
        NVARCHAR_1000_,
        /// <summary>
        /// 1-150 Unicode chars
        /// </summary>
        NVARCHAR_150_,
        /// <summary>
        /// 1-20 Unicode chars
        /// </summary>
        NVARCHAR_20_,
        /// <summary>
        /// 1-200 Unicode chars
        /// </summary>
        NVARCHAR_200_,
        /// <summary>
        /// 1-25 Unicode chars
        /// </summary>
        NVARCHAR_25_,
        /// <summary>
        /// 1-250 Unicode chars
        /// </summary>
        NVARCHAR_250_,
        /// <summary>
        /// 1-255 Unicode chars
        /// </summary>
        NVARCHAR_255_,
        /// <summary>
        /// 1-256 Unicode chars
        /// </summary>
        NVARCHAR_256_,
        /// <summary>
        /// 1-3000 Unicode chars
        /// </summary>
        NVARCHAR_3000_,
        /// <summary>
        /// 1-4000 Unicode chars
        /// </summary>
        NVARCHAR_4000_,
        /// <summary>
        /// 1-50 Unicode chars
        /// </summary>
        NVARCHAR_50_,
        /// <summary>
        /// 1-500 Unicode chars
        /// </summary>
        NVARCHAR_500_,
        /// <summary>
        /// Date and time value from 01/01/1900 to 06/06/2079 given to the minute accuracy
        /// </summary>
        SMALLDATETIME,
        /// <summary>
        /// 2 byte integer (-32768 to 32767)
        /// </summary>
        SMALLINT,
        /// <summary>
        /// variable length binary data used in row versioning (8 bytes)
        /// </summary>
        TIMESTAMP,
        /// <summary>
        /// 1 byte integer (0 to 255)
        /// </summary>
        TINYINT,
        /// <summary>
        /// varbinary with no size in the name.
        /// </summary>
        VARBINARY,
        /// <summary>
        /// varchar(max); the columns query gives its size as -1.
        /// </summary>
        VARCHAR_MAX_,
        /// <summary>
        /// 1-10 byte chars
        /// </summary>
        VARCHAR_10_,
        /// <summary>
        /// 1-100 byte chars
        /// </summary>
        VARCHAR_100_,
        /// <summary>
        /// 1-200 byte chars
        /// </summary>
        VARCHAR_200_,
        /// <summary>
        /// 1-2000 byte chars
        /// </summary>
        VARCHAR_2000_,
        /// <summary>
        /// 1-50 byte chars
        /// </summary>
        VARCHAR_50_
    }
}
