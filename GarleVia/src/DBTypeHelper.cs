/*
 * Translates between SQL Server column type descriptions and the DBTypes enumeration in both
 * directions. GetDBTypeByNameAndParameters turns a type name plus precision and scale into one
 * enum member. GetSQLColumnType goes the other way: it joins the base name from
 * GetTypeNameByDBType, the precision that GetPrecisionByDBType parses out of the enum member's own
 * name, and the scale from GetScaleByDBTypeName. A static conversion dictionary, filled through
 * ConversionAdd and read through ConvertDBType, lets one type be replaced by another. Rejestruj
 * appends selected mappings to a local text file, but only while a debugger is attached.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;

namespace GarleVia
{

    /// <summary>
    /// Klasa, której statyczna metoda GetDBTypeByNameAndParameters() 
    /// przetwarz informację o kolumnie na jeden z typów DBTypes.
    /// Przetwarzanie ma miejsce przy odczycie bazy do in-memory schema 
    /// i przy odczycie wyrażenia SQL Create Table do odpowiedniego in-memory schema.
    /// </summary>
    public static class DBTypeHelper
    {

        // konwersja typów, gdy to konieczne
        // przykład: tabela solo dla serwera SQL 2008 TS-11119 DBK_RAPORT_WYP_END_SD.DBK_SD9_w
        // proponowany typ DBTypes.DATETIME2 zastępujemy typem DBTypes.DATETIME
        static Dictionary<DBTypes, DBTypes> m_dictConversion = new Dictionary<DBTypes, DBTypes>();
        /// <summary>
        /// metoda wskazuje, jakie typy nalezy zamienić, gdy to konieczne 
        /// przykład: tabela solo dla serwera SQL 2008 TS-11119 DBK_RAPORT_WYP_END_SD.DBK_SD9_w
        /// </summary>
        public static DBTypes ConvertDBType(DBTypes p_typIn)
        {
            // Starts from the input, so a type with no registered replacement is returned
            // unchanged; after ConversionAdd(A, B), a call with A returns B and every other value
            // passes straight through.
            DBTypes typOut = p_typIn;

            if (m_dictConversion.ContainsKey(p_typIn))
            {
                typOut = m_dictConversion[p_typIn];
            }

            return typOut;
        }

        /// <summary>
        /// dodaje typ do zamiany 
        /// </summary>
        /// <param name="p_typIn">propnowany/znaleziony typ</param>
        /// <param name="p_typOut">docelowy typ, jaki ma być użyty do weryfikacji i metaprogramowania</param>
        public static void ConversionAdd(DBTypes p_typIn, DBTypes p_typOut)
        {
            // The first registration for an input type wins, and later calls with the same input
            // are ignored without any error. The dictionary is static, so a mapping added once
            // stays for the rest of the process.
            if (!m_dictConversion.ContainsKey(p_typIn))
            {
                m_dictConversion.Add(p_typIn, p_typOut);
            }
        }

        /// <summary>
        /// metoda zwraca sformatowanay opis typu, łącznie z precyzją, jeśli wymagana
        /// </summary>
        /// <param name="p_type"></param>
        /// <returns></returns>
        public static string GetSQLColumnType(DBTypes p_type)
        {
            // Worked example: DECIMAL_19_2_ gives "decimal", precision 19 and scale 2, so the
            // result is "decimal(19,2)". NVARCHAR_50_ gives "nvarchar" and precision 50, so the
            // result is "nvarchar(50)". BIT has precision 0 and stays "bit".
            string strType = GetTypeNameByDBType(p_type);

            int iPrecision = GetPrecisionByDBType(p_type);
            int iScale = GetScaleByDBTypeName(p_type);

            // A precision of 0 means the base name is already complete (for example "varchar(max)"
            // or "varbinary(max)"), so no parentheses are appended.
            if (iPrecision > 0)
            {
                // A scale of 0 looks the same as having no scale, so DECIMAL_9_0_ comes out as
                // "decimal(9)", not "decimal(9,0)".
                if (iScale > 0)
                {
                    strType += string.Format("({0},{1})", iPrecision, iScale);
                }
                else
                {
                    strType += string.Format("({0})", iPrecision);
                }
            }

            return strType;
        }
        
        /// <summary>
        /// metoda rejestrująca wywołania do dokumnetacji trigerów i typów sterowanych z bazy:
        /// wykorzystywana do wstępnych prac analitycznych
        /// </summary>
        /// <param name="p_strColumnName"></param>
        /// <param name="p_strTypeName"></param>
        /// <param name="p_iPrecision"></param>
        /// <param name="p_iScale"></param>
        public static void Rejestruj(string p_strColumnName, string p_strTypeName, int p_iPrecision, int p_iScale)
        {
            // Outside a debugger this does nothing, so logging never changes the type that the
            // caller gets back.
            if (Debugger.IsAttached)
            {
                RejestrujWnetrze(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
            }
        }

        public static void RejestrujWnetrze(string p_strColumnName, string p_strTypeName, int p_iPrecision, int p_iScale)
        {
            // Builds one line of the form NAME_precision_scale_;column. For example "decimal", 9,
            // 4 and column X give "DECIMAL_9_4_;X" plus CRLF.
            string strLine = p_strTypeName.ToUpper();

            // varchar(max) arrives with precision -1, which is not above 0, so its line becomes
            // just "VARCHAR;" followed by the column name.
            if (p_iPrecision > 0)
            {
                strLine = strLine + "_" + p_iPrecision.ToString() + "_";
            }

            // The scale is checked on its own, so a scale with precision 0 is appended with no
            // leading underscore.
            if (p_iScale > 0)
            {
                strLine = strLine + p_iScale.ToString() + "_";
            }

            strLine = strLine + ";" + p_strColumnName + "\r\n";

            // The path is relative, so the file lands in the process's current working directory.
            // Each call appends one more line, and nothing ever truncates the file.
            File.AppendAllText(".\\DBTypeHelperLog.txt", strLine);
        }

        /// <summary>
        /// metoda przetwarza informację o typie, wydobytą z definiicji tabeli metodą odczytu, na
        /// stały wyliczeniowy DBTypes używany przez generator kodu
        /// </summary>
        /// <param name="p_strTypeName">nazwa typu</param>
        /// <param name="p_iPrecision">precyzja</param>
        /// <param name="p_iScale">skala</param>
        /// <returns>zwraca typ wyliczeniowy z DBTypes</returns>
        public static DBTypes GetDBTypeByNameAndParameters(string p_strColumnName, string p_strTypeName, int p_iPrecision, int p_iScale, bool p_bOdczytWzorca)
        {
            // The name is lower-cased and trimmed before matching, so " DECIMAL " and "decimal"
            // are treated alike. Any name not listed leaves the switch and falls through to the
            // handling after it.
            switch (p_strTypeName.ToLower().Trim())
            {
                case "bit":
                    return DBTypes.BIT;

                case "tinyint":
                    return DBTypes.TINYINT;

                case "smallint":
                    return DBTypes.SMALLINT;

                case "int":
                    return DBTypes.INT;

                case "bigint":
                    return DBTypes.BIGINT;

                case "smalldatetime":
                    return DBTypes.SMALLDATETIME;

                case "datetime":
                    return DBTypes.DATETIME;

                case "timestamp":
                    return DBTypes.TIMESTAMP;

                case "decimal":
                    // Only the listed precision and scale pairs are accepted. For example
                    // decimal(9,1) or decimal(18,2) reaches the break and is treated as an
                    // unsupported type.
                    if (p_iPrecision == 9)
                    {
                        if (p_iScale == 0) { return DBTypes.DECIMAL_9_0_; }
                        else if (p_iScale == 2) { return DBTypes.DECIMAL_9_2_; }
                        else if (p_iScale == 3) { return DBTypes.DECIMAL_9_3_; }
                        else if (p_iScale == 4)
                        {

                            // Some decimal combinations are logged through Rejestruj before they
                            // return and others are not. Logging has no effect on the value
                            // returned.
                            Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                            return DBTypes.DECIMAL_9_4_;

                        }
                        else if (p_iScale == 5) { Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale); return DBTypes.DECIMAL_9_5_; }
                        else if (p_iScale == 6)
                        {
                            Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                            return DBTypes.DECIMAL_9_6_;
                        }
                    }
                    else if (p_iPrecision == 19)
                    {
                        if (p_iScale == 2)
                        {
                            Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                            return DBTypes.DECIMAL_19_2_;
                        }
                        else if (p_iScale == 3)
                        {
                            Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                            return DBTypes.DECIMAL_19_3_;
                        }
                        else if (p_iScale == 6)
                        {
                            Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                            return DBTypes.DECIMAL_19_6_;
                        }
                        else if (p_iScale == 9) { return DBTypes.DECIMAL_19_9_; }
                    }
                    else if (p_iPrecision == 20 && p_iScale == 9)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.DECIMAL_20_9_;
                    }
                    break;

                case "varchar":
                    // varchar(max) is recognised by a precision of -1. Other lengths match only
                    // the exact values listed here.
                    if (p_iPrecision == -1)
                    {

                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.VARCHAR_MAX_; // varchar(max)

                    }
                    else if (p_iPrecision == 10)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.VARCHAR_10_; // varchar(10)
                    }
                    else if (p_iPrecision == 50)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.VARCHAR_50_; // varchar(50)
                    }
                    else if (p_iPrecision == 100)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.VARCHAR_100_; // varchar(100)
                    }
                    else if (p_iPrecision == 200)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.VARCHAR_200_; // varchar(200)
                    }
                    else if (p_iPrecision == 2000)
                    {

                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.VARCHAR_2000_; // varchar(2000)
                    }
                    break;

                case "char":
                    if (p_iPrecision == 1)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.CHAR_1_; // char(1)
                    }
                    else if (p_iPrecision == 3)
                    {
                        // Logging of char(3) is skipped when the column name contains "VAT" or
                        // "JM" (case-sensitive) or "WAL" (case-insensitive). For example "Waluta"
                        // is not logged, while "vat_kod" is logged because "VAT" is matched only
                        // in upper case.
                        if (!p_strColumnName.Contains("VAT") && !p_strColumnName.Contains("JM") && !p_strColumnName.ToUpper().Contains("WAL"))
                        {
                            Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        }

                        return DBTypes.CHAR_3_; // char(3) - bardzo często jako waluta
                    }
                    break;

                case "nchar":
                    if (p_iPrecision == 2)
                    {

                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NCHAR_2_; // nchar(2)
                    }
                    else if (p_iPrecision == 3)
                    {

                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NCHAR_3_; // nchar(3)
                    }
                    else if (p_iPrecision == 10)
                    {
                        return DBTypes.NCHAR_10_; // nchar(10)
                    }
                    break;
                case "nvarchar":
                    // For nvarchar, a precision of 0 is what selects NVARCHAR_MAX_. This differs
                    // from the varchar branch above, which uses -1 for the same purpose.
                    if (p_iPrecision == 0)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NVARCHAR_MAX_; // nvarchar(max)
                    }
                    else if (p_iPrecision == 10)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NVARCHAR_10_; // nvarchar(10)
                    }
                    else if (p_iPrecision == 20)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NVARCHAR_20_; // nvarchar(20)
                    }
                    else if (p_iPrecision == 25)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NVARCHAR_25_; // nvarchar(25)
                    }
                    else if (p_iPrecision == 50)
                    {
                        return DBTypes.NVARCHAR_50_; // nvarchar(50)
                    }
                    else if (p_iPrecision == 100)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NVARCHAR_100_; // nvarchar(100)
                    }
                    else if (p_iPrecision == 150)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NVARCHAR_150_; // nvarchar(150)
                    }
                    else if (p_iPrecision == 200)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NVARCHAR_200_; // nvarchar(200)
                    }
                    else if (p_iPrecision == 250)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NVARCHAR_250_; // nvarchar(250)
                    }
                    else if (p_iPrecision == 255)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NVARCHAR_255_; // nvarchar(255)
                    }
                    else if (p_iPrecision == 256)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NVARCHAR_256_; // nvarchar(256)
                    }
                    else if (p_iPrecision == 500)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NVARCHAR_500_; // nvarchar(500)
                    }
                    else if (p_iPrecision == 1000)
                    {
                        return DBTypes.NVARCHAR_1000_; // nvarchar(1000)
                    }
                    else if (p_iPrecision == 3000)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NVARCHAR_3000_; // nvarchar(3000)
                    }
                    else if (p_iPrecision == 4000)
                    {
                        Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                        return DBTypes.NVARCHAR_4000_; // nvarchar(4000)
                    }
                    break;

                // varbinary and image map to a single member each, whatever the precision and
                // scale. GetTypeNameByDBType later writes VARBINARY back out as "varbinary(max)".
                case "varbinary":
                    Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                    return DBTypes.VARBINARY;

                case "image":
                    Rejestruj(p_strColumnName, p_strTypeName, p_iPrecision, p_iScale);
                    return DBTypes.IMAGE;
            }

            // Reached for an unknown name or an unlisted size. When reading the pattern schema the
            // call throws, and the message gives the column, the normalised name, the precision
            // and the scale. Otherwise it returns NONE and leaves the decision to the caller.
            if (p_bOdczytWzorca)
            {
                throw new System.Exception("SQL TYPE NOT ALLOWED:\r\n" +
                "column = " + p_strColumnName + "\r\n" +
                "name = " + p_strTypeName.ToLower().Trim() + "\r\n" +
                "precision = " + p_iPrecision.ToString() + "\r\n" +
                "scale = " + p_iScale.ToString());
            }
            else
            {
                return DBTypes.NONE;
            }
        }

        /// <summary>
        /// metoda zwraca typ MS SQL na podstawie wyliczenia DBypes
        /// </summary>
        /// <param name="p_dbtype"></param>
        /// <returns></returns>
        public static string GetTypeNameByDBType(DBTypes p_dbtype)
        {
            // These members have fixed names. The MAX and VARBINARY members already include
            // "(max)", which is why their precision is 0 and nothing more gets appended.
            switch (p_dbtype)
            {
                case DBTypes.BIT:
                    return "bit";
                case DBTypes.TINYINT:
                    return "tinyint";
                case DBTypes.SMALLINT:
                    return "smallint";
                case DBTypes.INT:
                    return "int";
                case DBTypes.BIGINT:
                    return "bigint";
                case DBTypes.SMALLDATETIME:
                    return "smalldatetime";
                case DBTypes.DATETIME:
                    return "datetime";
                case DBTypes.TIMESTAMP:
                    return "timestamp";
                case DBTypes.VARCHAR_MAX_:
                    return "varchar(max)";
                case DBTypes.NVARCHAR_MAX_:
                    return "nvarchar(max)";
                case DBTypes.IMAGE:
                    return "image";
                case DBTypes.VARBINARY:
                    return "varbinary(max)";
            }

            // The remaining members are resolved by a substring of the enum name, so the order of
            // the checks matters. "nvarchar" contains "varchar", and "varchar" and "nchar" both
            // contain "char", so the more specific names have to be tested first.
            if (p_dbtype.ToString().ToLower().Contains("decimal"))
            {
                return "decimal";
            }
            else if (p_dbtype.ToString().ToLower().Contains("nchar"))
            {
                return "nchar";
            }
            else if (p_dbtype.ToString().ToLower().Contains("nvarchar"))
            {
                return "nvarchar";
            }
            else if (p_dbtype.ToString().ToLower().Contains("varchar"))
            {
                return "varchar";
            }
            else if (p_dbtype.ToString().ToLower().Contains("char"))
            {
                return "char";
            }

            // NONE, and any member whose name fits none of the patterns, ends here with an
            // exception.
            throw new System.Exception("SQL TYPE NOT ALLOWED!");
        }

        /// <summary>
        /// metoda zwraca precyzję dla pr5zekazanego typu DBTypes
        /// </summary>
        /// <param name="p_dbtype"></param>
        /// <returns></returns>
        public static int GetPrecisionByDBType(DBTypes p_dbtype)
        {
            switch (p_dbtype)
            {
                case DBTypes.BIT:
                case DBTypes.TINYINT:
                case DBTypes.SMALLINT:
                case DBTypes.INT:
                case DBTypes.BIGINT:
                case DBTypes.SMALLDATETIME:
                case DBTypes.DATETIME:
                case DBTypes.TIMESTAMP:
                case DBTypes.VARCHAR_MAX_:
                case DBTypes.NVARCHAR_MAX_:
                case DBTypes.IMAGE:
                case DBTypes.VARBINARY:
                    return 0;
            }

            // The precision is read from the text between the first and second underscore. For
            // DECIMAL_19_2_ the underscores sit at indices 7 and 10, so Substring(8, 2) gives
            // "19". For NVARCHAR_255_ it gives "255".
            if (p_dbtype.ToString().Contains("_"))
            {
                int iStart = p_dbtype.ToString().IndexOf("_");
                int iEnd = p_dbtype.ToString().IndexOf("_", iStart + 1);
                string strPrecision = p_dbtype.ToString().Substring(iStart + 1, iEnd - iStart - 1);

                // If the segment is not numeric, Convert.ToInt32 throws. The MAX members would
                // produce "MAX", which is why the switch above returns 0 for them before parsing.
                return Convert.ToInt32(strPrecision);
            }

            throw new System.Exception("SQL TYPE NOT ALLOWED: " + p_dbtype.ToString());
        }

        /// <summary>
        /// metoda zwraca skalę dla przekazanegoj typu wyliczeniowego DBTypes
        /// </summary>
        /// <param name="p_dbtype"></param>
        /// <returns></returns>
        public static int GetScaleByDBTypeName(DBTypes p_dbtype)
        {
            // The scale comes from an explicit list, not from parsing the name. A new decimal
            // member has to be added here or its scale comes out as 0.
            switch (p_dbtype)
            {
                case DBTypes.DECIMAL_9_0_:
                    return 0;
                case DBTypes.DECIMAL_9_2_:
                case DBTypes.DECIMAL_19_2_:
                    return 2;
                case DBTypes.DECIMAL_9_3_:
                case DBTypes.DECIMAL_19_3_:
                    return 3;
                case DBTypes.DECIMAL_9_4_:
                    return 4;
                case DBTypes.DECIMAL_9_5_:
                    return 5;
                case DBTypes.DECIMAL_9_6_:
                case DBTypes.DECIMAL_19_6_:
                    return 6;
                case DBTypes.DECIMAL_19_9_:
                case DBTypes.DECIMAL_20_9_:
                    return 9;
            }

            // Every non-decimal type falls through to a scale of 0, so GetSQLColumnType adds at
            // most a single number in parentheses for them.
            return 0;
        }

    }
}
