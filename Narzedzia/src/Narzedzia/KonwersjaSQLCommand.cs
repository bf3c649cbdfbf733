/*
 * Turns a SqlCommand into one line of separator-delimited text and rebuilds a new SqlCommand from
 * such a line, so a command with its parameters can be passed around as a plain string.
 * KonwComString writes the command text, a type code and the parameter count, then seven fields
 * per parameter. KonwStringCom splits on the same Separator and reads the fields back by fixed
 * position. The two methods share only Separator and this field order, so a layout change on one
 * side must be made on the other. Binary values go through ZamianaStringiBajty in both directions.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace Narzedzia
{
    /// <summary>
    /// Both methods are static and keep no state between calls apart from Separator, which neither
    /// of them changes.
    /// </summary>
    public static class KonwersjaSQLCommand
    {
        /// <summary>
        /// Every field in the text ends with this character, including the last one. Nothing is
        /// escaped, so command text, names and values must not contain it, or every position
        /// KonwStringCom reads after it shifts.
        /// </summary>
        static private char Separator = '|';
        /// <summary>
        /// Values other than DateTime are written with the current culture's ToString, so the text parses back only
        /// under a culture that reads the same format.
        /// </summary>
        public static string KonwComString(SqlCommand Komenda)
        {
            // The trimmed command text is field 0, and the reader trims it again.
            string Zdanie = Komenda.CommandText.Trim() + Separator;
            // Field 1 is the type code: 1 for stored procedure, 2 for table direct and 3 for text.
            // KonwStringCom treats any code other than 1 or 2 as text.
            switch (Komenda.CommandType)
            {
                case CommandType.StoredProcedure:
                    Zdanie = Zdanie + "1" + Separator;
                    break;
                case CommandType.TableDirect:
                    Zdanie = Zdanie + "2" + Separator;
                    break;
                case CommandType.Text:
                    Zdanie = Zdanie + "3" + Separator;
                    break;
                default:
                    break;
            }
            // Field 2 is the parameter count, which tells the reader how many seven-field groups
            // follow.
            Zdanie = Zdanie + Komenda.Parameters.Count.ToString().Trim() + Separator;

            // Each parameter adds exactly seven fields in this order: name, SqlDbType name, Size,
            // Scale, Precision, Direction name and value. KonwStringCom depends on this stride of
            // seven.
            foreach (SqlParameter parametr in (Komenda.Parameters))
            {
                Zdanie = Zdanie + parametr.ParameterName + Separator;
                // Enum names such as NVarChar or Input are written here, and these are the strings
                // the reader's switch statements match.
                Zdanie = Zdanie + parametr.SqlDbType.ToString() + Separator;
                Zdanie = Zdanie + parametr.Size.ToString().Trim() + Separator;
                Zdanie = Zdanie + parametr.Scale.ToString().Trim() + Separator;
                Zdanie = Zdanie + parametr.Precision.ToString().Trim() + Separator;
                Zdanie = Zdanie + parametr.Direction.ToString().Trim() + Separator;

                // A null and a DBNull value both become the literal text null and come back as
                // DBNull, and so does a string parameter whose value is the text "null". The four
                // binary types must hold a byte[] for the cast to succeed. DateTime values use a
                // fixed invariant pattern with seven fractional digits, so DateTime2 precision is
                // kept.
                if (parametr.Value == null || Convert.IsDBNull(parametr.Value))
                    Zdanie = Zdanie + "null" + Separator;
                else
                    if (parametr.SqlDbType.ToString() == "Binary" ||
                    parametr.SqlDbType.ToString() == "Image" ||
                    parametr.SqlDbType.ToString() == "Timestamp" ||
                    parametr.SqlDbType.ToString() == "VarBinary")
                    Zdanie = Zdanie + ZamianaStringiBajty.BajtyNaString((byte[])parametr.Value) + Separator;
                else
                    Zdanie = Zdanie + (parametr.Value is DateTime ? ((DateTime)parametr.Value).ToString("yyyy-MM-ddTHH:mm:ss.fffffff", System.Globalization.CultureInfo.InvariantCulture) : parametr.Value.ToString()) + Separator;
            }
            // The result ends with a Separator. Example: stored procedure dbo.P with one Int input
            // @id = 5, and Size, Scale and Precision all 0, gives dbo.P|1|1|@id|Int|0|0|0|Input|5|
            return Zdanie;
        }

        /// <summary>
        /// Builds a new SqlCommand from text written by KonwComString, reading each field by its
        /// position. It throws if the text has too few fields or if a numeric field does not parse.
        /// </summary>
        public static SqlCommand KonwStringCom(string KomendaTekstem)
        {
            SqlCommand Komenda = new SqlCommand();
            // Split keeps empty entries, so the trailing separator adds one empty last element,
            // which is never read.
            string[] SlowaZdania = KomendaTekstem.Split(Separator);
            int Ilosc = 0;
            int Liczba = 0;
            SqlParameter Parametr = new SqlParameter();
            Komenda.CommandText = SlowaZdania[0].Trim();
            switch (SlowaZdania[1])
            {
                case "1":
                    Komenda.CommandType = CommandType.StoredProcedure;
                    break;
                case "2":
                    Komenda.CommandType = CommandType.TableDirect;
                    break;
                default:
                    Komenda.CommandType = CommandType.Text;
                    break;
            }
            // CommandTimeout is in seconds, so every rebuilt command waits up to 9000 seconds (150
            // minutes). This value is not carried in the text.
            Komenda.CommandTimeout = 9000;
            // The count must be a whole number in the Int16 range, or Convert.ToInt16 throws.
            Ilosc = Convert.ToInt16(SlowaZdania[2]);
            for (Liczba = 0; Liczba < Ilosc; Liczba++)
            {
                Parametr = new SqlParameter();
                // The seven fields of parameter i start at index 3 + i*7. For i = 1, the name is
                // at 10, the type at 11, Size at 12, Scale at 13, Precision at 14, Direction at 15
                // and the value at 16.
                Parametr.ParameterName = SlowaZdania[3 + Liczba * 7].Trim();
                // Type names must match exactly as SqlDbType.ToString writes them. An unknown name
                // leaves the type the new SqlParameter already has, and its value also stays unset
                // because the value switch has no case for it either.
                switch (SlowaZdania[4 + Liczba * 7])
                {
                    case "BigInt":
                        Parametr.SqlDbType = SqlDbType.BigInt;
                        break;
                    case "Binary":
                        Parametr.SqlDbType = SqlDbType.Binary;
                        break;
                    case "Bit":
                        Parametr.SqlDbType = SqlDbType.Bit;
                        break;
                    case "Char":
                        Parametr.SqlDbType = SqlDbType.Char;
                        break;
                    case "Date":
                        Parametr.SqlDbType = SqlDbType.Date;
                        break;
                    case "DateTime":
                        Parametr.SqlDbType = SqlDbType.DateTime;
                        break;
                    case "DateTime2":
                        Parametr.SqlDbType = SqlDbType.DateTime2;
                        break;
                    case "DateTimeOffset":
                        Parametr.SqlDbType = SqlDbType.DateTimeOffset;
                        break;
                    case "Decimal":
                        Parametr.SqlDbType = SqlDbType.Decimal;
                        break;
                    case "Float":
                        Parametr.SqlDbType = SqlDbType.Float;
                        break;
                    case "Image":
                        Parametr.SqlDbType = SqlDbType.Image;
                        break;
                    case "Int":
                        Parametr.SqlDbType = SqlDbType.Int;
                        break;
                    case "Money":
                        Parametr.SqlDbType = SqlDbType.Money;
                        break;
                    case "NChar":
                        Parametr.SqlDbType = SqlDbType.NChar;
                        break;
                    case "NText":
                        Parametr.SqlDbType = SqlDbType.NText;
                        break;
                    case "NVarChar":
                        Parametr.SqlDbType = SqlDbType.NVarChar;
                        break;
                    case "Real":
                        Parametr.SqlDbType = SqlDbType.Real;
                        break;
                    case "SmallDateTime":
                        Parametr.SqlDbType = SqlDbType.SmallDateTime;
                        break;
                    case "SmallInt":
                        Parametr.SqlDbType = SqlDbType.SmallInt;
                        break;
                    case "SmallMoney":
                        Parametr.SqlDbType = SqlDbType.SmallMoney;
                        break;
                    case "Text":
                        Parametr.SqlDbType = SqlDbType.Text;
                        break;
                    case "Timestamp":
                        Parametr.SqlDbType = SqlDbType.Timestamp;
                        break;
                    case "TinyInt":
                        Parametr.SqlDbType = SqlDbType.TinyInt;
                        break;
                    case "Udt":
                        Parametr.SqlDbType = SqlDbType.Udt;
                        break;
                    case "UniqueIdentifier":
                        Parametr.SqlDbType = SqlDbType.UniqueIdentifier;
                        break;
                    case "VarBinary":
                        Parametr.SqlDbType = SqlDbType.VarBinary;
                        break;
                    case "VarChar":
                        Parametr.SqlDbType = SqlDbType.VarChar;
                        break;
                    case "Variant":
                        Parametr.SqlDbType = SqlDbType.Variant;
                        break;
                    case "Xml":
                        Parametr.SqlDbType = SqlDbType.Xml;
                        break;
                    case "Structured":
                        Parametr.SqlDbType = SqlDbType.Structured;
                        break;
                    case "Time":
                        Parametr.SqlDbType = SqlDbType.Time;
                        break;
                    default:
                        break;
                }

                // Scale and Precision go through Convert.ToByte, so they must lie between 0 and
                // 255.
                Parametr.Size = Convert.ToInt32(SlowaZdania[5 + Liczba * 7]);
                Parametr.Scale = Convert.ToByte(SlowaZdania[6 + Liczba * 7]);
                Parametr.Precision = Convert.ToByte(SlowaZdania[7 + Liczba * 7]);
                // An unrecognised direction name leaves the parameter's direction as it was.
                switch (SlowaZdania[8 + Liczba * 7])
                {
                    case "Input":
                        Parametr.Direction = ParameterDirection.Input;
                        break;
                    case "InputOutput":
                        Parametr.Direction = ParameterDirection.InputOutput;
                        break;
                    case "Output":
                        Parametr.Direction = ParameterDirection.Output;
                        break;
                    case "ReturnValue":
                        Parametr.Direction = ParameterDirection.ReturnValue;
                        break;
                    default:
                        break;
                }

                if (SlowaZdania[9 + Liczba * 7] == "null")
                    Parametr.Value = Convert.DBNull;
                else
                    switch (SlowaZdania[4 + Liczba * 7])
                    {
                        // The value is converted by switching on the type name a second time, so
                        // its .NET type follows the declared SqlDbType rather than anything stored
                        // in the text.
                        case "BigInt":
                            Parametr.Value = Int64.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Binary":
                            // The binary types are turned back into bytes with StringNaBajty,
                            // which pairs with the BajtyNaString call on the writing side.
                            Parametr.Value = ZamianaStringiBajty.StringNaBajty(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Bit":
                            // Boolean.Parse accepts the True and False text that bool.ToString
                            // writes.
                            Parametr.Value = Boolean.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Char":
                            Parametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "Date":
                            // Date, DateTime, DateTime2 and SmallDateTime all come back as
                            // DateTime, because the writer uses one fixed pattern for every
                            // DateTime value whatever its declared type.
                            Parametr.Value = DateTime.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "DateTime":
                            Parametr.Value = DateTime.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "DateTime2":
                            Parametr.Value = DateTime.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "DateTimeOffset":
                            // DateTimeOffset, like UniqueIdentifier, Udt, Variant and Structured,
                            // is passed on as the raw string instead of being parsed into its own
                            // type.
                            Parametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "Decimal":
                            // These numbers are parsed in the current culture, the one KonwComString writes
                            // them in.
                            Parametr.Value = Decimal.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Float":
                            Parametr.Value = Double.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Image":
                            Parametr.Value = ZamianaStringiBajty.StringNaBajty(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Int":
                            Parametr.Value = int.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Money":
                            Parametr.Value = Decimal.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "NChar":
                            Parametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "NText":
                            Parametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "NVarChar":
                            Parametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "Real":
                            // Real values are parsed as Decimal, not as a floating type as in the
                            // Float case.
                            Parametr.Value = Decimal.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "SmallDateTime":
                            Parametr.Value = DateTime.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "SmallInt":
                            Parametr.Value = Int16.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "SmallMoney":
                            Parametr.Value = Decimal.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Structured":
                            Parametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "Text":
                            Parametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "Time":
                            // The text is parsed as a date and time and only TimeOfDay is kept,
                            // giving a TimeSpan. For example, "10:30:00" parses as today at 10:30,
                            // which yields 10:30:00.
                            Parametr.Value = DateTime.Parse(SlowaZdania[9 + Liczba * 7]).TimeOfDay;
                            break;
                        case "Timestamp":
                            Parametr.Value = ZamianaStringiBajty.StringNaBajty(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "TinyInt":
                            Parametr.Value = Byte.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Udt":
                            Parametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "UniqueIdentifier":
                            Parametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "VarBinary":
                            Parametr.Value = ZamianaStringiBajty.StringNaBajty(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "VarChar":
                            Parametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "Variant":
                            Parametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "Xml":
                            Parametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        default:
                            break;
                    }
                // The parameter is added even when its type, direction or value was left at its
                // default.
                Komenda.Parameters.Add(Parametr);
            }
            // The returned command has no Connection set, so the caller must attach one before
            // executing it.
            return Komenda;
        }
    }
}
