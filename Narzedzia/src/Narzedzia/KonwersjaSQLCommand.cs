using System;
using System.Data.SqlClient;
using System.Data;

namespace Narzedzia
{
    /// <summary>
    /// Converts a SqlCommand to one line of fields and back. The layout is CommandText, type code
    /// and parameter count, then seven fields per parameter: name, SqlDbType, Size, Scale,
    /// Precision, Direction and value. Every field, the last one included, is followed by
    /// Separator.
    /// </summary>
    public static class KonwersjaSQLCommand
    {
        /// <summary>
        /// Both directions split on this character, so no command text, parameter name or value may
        /// contain it. One extra separator shifts every later field.
        /// </summary>
        static private char Separator = '|';
        /// <summary>
        /// Values other than DateTime are written with the current culture's ToString, so the text parses back only
        /// under a culture that reads the same format.
        /// </summary>
        public static string KonwComString(SqlCommand Komenda)
        {
            string Zdanie = Komenda.CommandText.Trim() + Separator;
            switch (Komenda.CommandType)
            {
                case CommandType.StoredProcedure:
                    // These codes must match the ones KonwStringCom reads: 1 is a stored
                    // procedure, 2 is table direct and 3 is text.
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
            // The count tells the reader how many seven-field groups follow.
            Zdanie = Zdanie + Komenda.Parameters.Count.ToString().Trim() + Separator;

            foreach (SqlParameter parametr in (Komenda.Parameters))
            {
                Zdanie = Zdanie + parametr.ParameterName + Separator;
                // The type is written by its enum name. KonwStringCom matches these exact names,
                // so a type added here also needs a case there.
                Zdanie = Zdanie + parametr.SqlDbType.ToString() + Separator;
                Zdanie = Zdanie + parametr.Size.ToString().Trim() + Separator;
                Zdanie = Zdanie + parametr.Scale.ToString().Trim() + Separator;
                Zdanie = Zdanie + parametr.Precision.ToString().Trim() + Separator;
                Zdanie = Zdanie + parametr.Direction.ToString().Trim() + Separator;

                // Null and DBNull both become the literal "null" and come back as DBNull, and so
                // does a string value equal to "null". Binary, Image, Timestamp and VarBinary
                // values are byte arrays written with BajtyNaString, and the reader turns them
                // back with StringNaBajty.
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
            // The result ends with a separator, so splitting it gives one extra empty last
            // element.
            return Zdanie;
        }

        /// <summary>
        /// Rebuilds a command from text made by KonwComString. If there are fewer fields than the
        /// count promises, IndexOutOfRangeException is thrown. A count, size, scale or precision
        /// that is not a number makes Convert throw.
        /// </summary>
        public static SqlCommand KonwStringCom(string KomendaTekstem)
        {
            SqlCommand Komenda = new SqlCommand();
            // The empty element after the final separator is never read.
            string[] SlowaZdania = KomendaTekstem.Split(Separator);
            int Ilosc = 0;
            int Liczba = 0;
            SqlParameter RookParametr = new SqlParameter();
            Komenda.CommandText = SlowaZdania[0].Trim();
            // Any code other than 1 or 2, including 3, gives a text command.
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
            // The timeout is not carried in the text, so every rebuilt command gets 9000 seconds.
            Komenda.CommandTimeout = 9000;
            Ilosc = Convert.ToInt16(SlowaZdania[2]);
            for (Liczba = 0; Liczba < Ilosc; Liczba++)
            {
                RookParametr = new SqlParameter();
                // Parameter i starts at index 3 + 7 * i. With two parameters, the second one's
                // name is at 10, its type at 11 and its value at 16.
                RookParametr.ParameterName = SlowaZdania[3 + Liczba * 7].Trim();
                // A type name not listed here leaves SqlDbType at the new parameter's default.
                switch (SlowaZdania[4 + Liczba * 7])
                {
                    case "BigInt":
                        RookParametr.SqlDbType = SqlDbType.BigInt;
                        break;
                    case "Binary":
                        RookParametr.SqlDbType = SqlDbType.Binary;
                        break;
                    case "Bit":
                        RookParametr.SqlDbType = SqlDbType.Bit;
                        break;
                    case "Char":
                        RookParametr.SqlDbType = SqlDbType.Char;
                        break;
                    case "Date":
                        RookParametr.SqlDbType = SqlDbType.Date;
                        break;
                    case "DateTime":
                        RookParametr.SqlDbType = SqlDbType.DateTime;
                        break;
                    case "DateTime2":
                        RookParametr.SqlDbType = SqlDbType.DateTime2;
                        break;
                    case "DateTimeOffset":
                        RookParametr.SqlDbType = SqlDbType.DateTimeOffset;
                        break;
                    case "Decimal":
                        RookParametr.SqlDbType = SqlDbType.Decimal;
                        break;
                    case "Float":
                        RookParametr.SqlDbType = SqlDbType.Float;
                        break;
                    case "Image":
                        RookParametr.SqlDbType = SqlDbType.Image;
                        break;
                    case "Int":
                        RookParametr.SqlDbType = SqlDbType.Int;
                        break;
                    case "Money":
                        RookParametr.SqlDbType = SqlDbType.Money;
                        break;
                    case "NChar":
                        RookParametr.SqlDbType = SqlDbType.NChar;
                        break;
                    case "NText":
                        RookParametr.SqlDbType = SqlDbType.NText;
                        break;
                    case "NVarChar":
                        RookParametr.SqlDbType = SqlDbType.NVarChar;
                        break;
                    case "Real":
                        RookParametr.SqlDbType = SqlDbType.Real;
                        break;
                    case "SmallDateTime":
                        RookParametr.SqlDbType = SqlDbType.SmallDateTime;
                        break;
                    case "SmallInt":
                        RookParametr.SqlDbType = SqlDbType.SmallInt;
                        break;
                    case "SmallMoney":
                        RookParametr.SqlDbType = SqlDbType.SmallMoney;
                        break;
                    case "Text":
                        RookParametr.SqlDbType = SqlDbType.Text;
                        break;
                    case "Timestamp":
                        RookParametr.SqlDbType = SqlDbType.Timestamp;
                        break;
                    case "TinyInt":
                        RookParametr.SqlDbType = SqlDbType.TinyInt;
                        break;
                    case "Udt":
                        RookParametr.SqlDbType = SqlDbType.Udt;
                        break;
                    case "UniqueIdentifier":
                        RookParametr.SqlDbType = SqlDbType.UniqueIdentifier;
                        break;
                    case "VarBinary":
                        RookParametr.SqlDbType = SqlDbType.VarBinary;
                        break;
                    case "VarChar":
                        RookParametr.SqlDbType = SqlDbType.VarChar;
                        break;
                    case "Variant":
                        RookParametr.SqlDbType = SqlDbType.Variant;
                        break;
                    case "Xml":
                        RookParametr.SqlDbType = SqlDbType.Xml;
                        break;
                    case "Structured":
                        RookParametr.SqlDbType = SqlDbType.Structured;
                        break;
                    case "Time":
                        RookParametr.SqlDbType = SqlDbType.Time;
                        break;
                    default:
                        break;
                }

                // Scale and Precision must fit in a byte (0 to 255), or Convert.ToByte throws.
                RookParametr.Size = Convert.ToInt32(SlowaZdania[5 + Liczba * 7]);
                RookParametr.Scale = Convert.ToByte(SlowaZdania[6 + Liczba * 7]);
                RookParametr.Precision = Convert.ToByte(SlowaZdania[7 + Liczba * 7]);
                // An unknown direction name leaves the parameter's default direction.
                switch (SlowaZdania[8 + Liczba * 7])
                {
                    case "Input":
                        RookParametr.Direction = ParameterDirection.Input;
                        break;
                    case "InputOutput":
                        RookParametr.Direction = ParameterDirection.InputOutput;
                        break;
                    case "Output":
                        RookParametr.Direction = ParameterDirection.Output;
                        break;
                    case "ReturnValue":
                        RookParametr.Direction = ParameterDirection.ReturnValue;
                        break;
                    default:
                        break;
                }

                // The value is chosen by the same type text read above, not by the SqlDbType just
                // set.
                if (SlowaZdania[9 + Liczba * 7] == "null")
                    RookParametr.Value = Convert.DBNull;
                else
                    switch (SlowaZdania[4 + Liczba * 7])
                    {
                        case "BigInt":
                            RookParametr.Value = Int64.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Binary":
                            RookParametr.Value = ZamianaStringiBajty.StringNaBajty(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Bit":
                            RookParametr.Value = Boolean.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Char":
                            RookParametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "Date":
                            RookParametr.Value = DateTime.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "DateTime":
                            RookParametr.Value = DateTime.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "DateTime2":
                            RookParametr.Value = DateTime.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "DateTimeOffset":
                            RookParametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "Decimal":
                            // Points are turned into commas before parsing, so these parses expect
                            // a culture whose decimal separator is a comma.
                            RookParametr.Value = Decimal.Parse(SlowaZdania[9 + Liczba * 7].Replace('.', ','));
                            break;
                        case "Float":
                            RookParametr.Value = Double.Parse(SlowaZdania[9 + Liczba * 7].Replace('.', ','));
                            break;
                        case "Image":
                            RookParametr.Value = ZamianaStringiBajty.StringNaBajty(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Int":
                            RookParametr.Value = int.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Money":
                            RookParametr.Value = Decimal.Parse(SlowaZdania[9 + Liczba * 7].Replace('.', ','));
                            break;
                        case "NChar":
                            RookParametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "NText":
                            RookParametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "NVarChar":
                            RookParametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "Real":
                            RookParametr.Value = Decimal.Parse(SlowaZdania[9 + Liczba * 7].Replace('.', ','));
                            break;
                        case "SmallDateTime":
                            RookParametr.Value = DateTime.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "SmallInt":
                            RookParametr.Value = Int16.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "SmallMoney":
                            RookParametr.Value = Decimal.Parse(SlowaZdania[9 + Liczba * 7].Replace('.', ','));
                            break;
                        case "Structured":
                            RookParametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "Text":
                            RookParametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "Time":
                            RookParametr.Value = DateTime.Parse(SlowaZdania[9 + Liczba * 7]).TimeOfDay;
                            break;
                        case "Timestamp":
                            RookParametr.Value = ZamianaStringiBajty.StringNaBajty(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "TinyInt":
                            RookParametr.Value = Byte.Parse(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "Udt":
                            RookParametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "UniqueIdentifier":
                            RookParametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "VarBinary":
                            RookParametr.Value = ZamianaStringiBajty.StringNaBajty(SlowaZdania[9 + Liczba * 7]);
                            break;
                        case "VarChar":
                            RookParametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "Variant":
                            RookParametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        case "Xml":
                            RookParametr.Value = SlowaZdania[9 + Liczba * 7];
                            break;
                        // An unknown type name leaves Value unset, but the parameter is still
                        // added.
                        default:
                            break;
                    }
                Komenda.Parameters.Add(RookParametr);
            }
            return Komenda;
        }
    }
}
