/*
 * Turns a DataSet into an encrypted, compressed byte array or string and back, and renders single
 * values as SQL literal text. KonwDataSetByteNew serializes with BinaryFormatter into a
 * DeflateStream and then encrypts through the shared SzyfrowanieDES instance. KonwByteDataSetNew
 * undoes these steps in reverse order and only lets OgraniczonyBinder's types be created. The
 * string methods wrap the byte methods with ZamianaStringiBajty. Both directions must use the same
 * SzyfrowanieDES key and IV, so swapping the SzyfrowanieDES property between encoding and decoding
 * makes decoding fail.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Narzedzia
{
    public class KonwersjeDataSet
    {
        public string OpisBledu = "";
        private SzyfrowanieDES m_szyfrowanieDES = new SzyfrowanieDES();

        public SzyfrowanieDES SzyfrowanieDES
        {
            get
            {
                return m_szyfrowanieDES;
            }
            set
            {
                m_szyfrowanieDES = value;
            }
        }

        public KonwersjeDataSet()
        {
            OpisBledu = "";
        }

        /// <summary>
        /// Decides which types deserialization may create. The type is looked up from its
        /// assembly-qualified name, and arrays are judged by their innermost element type. Only
        /// System.Data types, primitives and the listed simple and collection types pass. Any other
        /// type, or a name that does not resolve (GetType returns null with throwOnError false),
        /// throws SerializationException, which KonwByteDataSetNew turns into a false result.
        /// </summary>
        private sealed class OgraniczonyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type typ = Type.GetType(typeName + ", " + assemblyName, false);
                Type element = typ;
                while (element != null && element.IsArray)
                    element = element.GetElementType();

                if (element != null && (element.Assembly == typeof(DataSet).Assembly || element.IsPrimitive ||
                    element == typeof(string) || element == typeof(decimal) || element == typeof(DateTime) ||
                    element == typeof(TimeSpan) || element == typeof(Guid) || element == typeof(DBNull) ||
                    element == typeof(object) || element == typeof(System.Collections.ArrayList) ||
                    element == typeof(System.Collections.Hashtable)))
                {
                    return typ;
                }

                throw new SerializationException("Niedozwolony typ: " + typeName);
            }
        }

        /// <summary>
        /// Builds a single-quoted SQL literal. One double quote is stripped from each end, single
        /// quotes are doubled, and any remaining double quote becomes two single quotes. Example:
        /// "O'Neil" with its quotes becomes O'Neil, then O''Neil, then 'O''Neil'. Null, empty or
        /// quotes-only input yields ''.
        /// </summary>
        private static string UtworzStringSql(string lanuchZnakow)
        {
            if (String.IsNullOrEmpty(lanuchZnakow))
            {
                return "''";
            }
            else
            {
                StringBuilder lancuch = new StringBuilder();

                if (lanuchZnakow[0] == '\"')
                {
                    lanuchZnakow = lanuchZnakow.Remove(0, 1);
                }

                if (lanuchZnakow.Length == 0)
                {
                    return "''";
                }
                else
                {
                    if (lanuchZnakow[lanuchZnakow.Length - 1] == '\"')
                    {
                        lanuchZnakow = lanuchZnakow.Remove(lanuchZnakow.Length - 1, 1);
                    }
                }

                if (lanuchZnakow.Length == 0)
                {
                    return "''";
                }

                // Single quotes must be doubled before double quotes are replaced; in the reverse
                // order the '' written for a double quote would be doubled again to ''''.
                if (lanuchZnakow.Contains("\'"))
                {
                    lanuchZnakow = lanuchZnakow.Replace("\'", "\'\'");
                }

                if (lanuchZnakow.Contains("\""))
                {
                    lanuchZnakow = lanuchZnakow.Replace("\"", "\'\'");
                }

                lancuch.Append("\'");
                lancuch.Append(lanuchZnakow);
                lancuch.Append("\'");

                return lancuch.ToString();
            }
        }

        /// <summary>
        /// Chooses the literal form by comparing the runtime type name. Integers and Byte give
        /// plain digits, Boolean gives 0 or 1, and DateTime gives a quoted invariant yyyyMMdd
        /// HH:mm:ss. Decimal uses the current culture with any comma turned into a dot, so 12,5
        /// becomes 12.5. DBNull and every unlisted type, such as Double or Guid, give null. A null
        /// argument throws at the first GetType.
        /// </summary>
        public static string KonwersjaObiektuDoStringa(Object Weszlo)
        {
            if (Weszlo.GetType().Name == "DBNull")
            {
                return "null";
            }
            
            if(Weszlo.GetType().Name == "DateTime")
            {
                return "\'" + Convert.ToDateTime(Weszlo).ToString("yyyyMMdd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "\'";
            }
            
            if(Weszlo.GetType().Name == "Int16")
            {
                return Convert.ToInt16(Weszlo).ToString().Trim();
            }

            if (Weszlo.GetType().Name == "Int32")
            {
                return Convert.ToInt32(Weszlo).ToString().Trim();
            }

            if (Weszlo.GetType().Name == "Int64")
            {
                return Convert.ToInt64(Weszlo).ToString().Trim();
            }

            if (Weszlo.GetType().Name == "Byte")
            {
                return Convert.ToByte(Weszlo).ToString().Trim();
            }

            if (Weszlo.GetType() == typeof(string))
            {
                return UtworzStringSql((String)Weszlo);
            }

            if (Weszlo.GetType().Name == "Boolean")
            {
                if (Convert.ToBoolean(Weszlo) == false)
                {
                    return "0";
                }
                else
                {
                    return "1";
                }

            }

            if(Weszlo.GetType().Name == "Decimal")
            {
                return Convert.ToDecimal(Weszlo).ToString().Trim().Replace(',', '.');
            }
            
            return "null";
        }

        /// <summary>
        /// Returns an empty string both for a null DataSet and when serialization or encryption
        /// fails.
        /// </summary>
        public string KonwDataSetString(System.Data.DataSet Dane)
        {
            if (Dane == null)
            {
                return string.Empty;
            }

            byte[] Bajty = new byte[1];

            if (this.KonwDataSetByteNew(Dane, ref Bajty) == true)
            {
                return ZamianaStringiBajty.BajtyNaString(Bajty);
            }
            else
            {
                return string.Empty;
            }        
        }

        /// <summary>
        /// Empty input returns null, while input that fails to decode returns a new empty DataSet;
        /// null input throws on the Length check.
        /// </summary>
        public DataSet KonwStringDataSet(String Input)
        {
            byte[] Bajty;

            if (Input.Length == 0)
            {
                return null;
            }

            System.Data.DataSet Dane = new DataSet();

            Bajty = Narzedzia.ZamianaStringiBajty.StringNaBajty(Input);

            if (this.KonwByteDataSetNew(Bajty, ref Dane) == true)
            {
                return Dane;
            }
            else
            {
                return new DataSet();
            }
        }

        /// <summary>
        /// A null DataSet yields true and an empty unencrypted array; KonwByteDataSetNew answers
        /// such an array with false.
        /// </summary>
        public bool KonwDataSetByteNew(System.Data.DataSet dataSet, ref byte[] Wynik)
        {            
            if(dataSet == null)
            {
                Wynik = new byte[0];                
                return true;
            }
            try
            {
                using (MemoryStream mem = new MemoryStream())
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // The DeflateStream is closed before mem.ToArray so its final compressed block
                    // reaches mem; ToArray still works on a MemoryStream after it has been closed.
                    using (System.IO.Compression.DeflateStream cmp = new System.IO.Compression.DeflateStream(mem, System.IO.Compression.CompressionMode.Compress))
                    {
                        bf.Serialize(cmp, dataSet);
                        cmp.Flush();
                        cmp.Close();
                        Wynik =mem.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                Wyjatki.Obsluz(ex);
                return false;
            }

            // Encryption runs outside the try; a failure there shows only as null, with the
            // message in SzyfrowanieDES.OpisBledu, and gives false.
            Wynik = m_szyfrowanieDES.SzyfrujBajt(Wynik);

            if (Wynik != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Every failure leaves Wynik as a new empty DataSet and returns false. This covers null or
        /// empty input, decryption errors such as a different key, a type the binder rejects, and a
        /// stream that is not a serialized DataSet (the cast fails inside the try).
        /// </summary>
        public bool KonwByteDataSetNew(byte[] DaneWejsciowe, ref System.Data.DataSet Wynik)
        {
            try
            {
                if (DaneWejsciowe == null)
                {
                    Wynik = new DataSet();
                    return false;
                }
            }
            catch
            {
                Wynik = new DataSet();
                return false;
            }

            if (DaneWejsciowe.Length == 0)
            {
                Wynik = new DataSet();
                return false;
            }

            byte[] OdSzyfrowane = m_szyfrowanieDES.OdSzyfrujBajt(DaneWejsciowe);

            if (OdSzyfrowane == null)
            {
                Wynik = new DataSet();
                return false;
            }

            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new OgraniczonyBinder();
                using (MemoryStream ms = new MemoryStream(OdSzyfrowane))
                {
                    using (System.IO.Compression.DeflateStream dcoms = new System.IO.Compression.DeflateStream(ms, System.IO.Compression.CompressionMode.Decompress))
                    {
                        Wynik = ((System.Data.DataSet)(bf.Deserialize(dcoms)));
                    }
                }
            }
            catch (Exception ex)
            {
                Wynik = new DataSet();
                Wyjatki.Obsluz(ex);
                return false;
            }

            return true;
        }
    }
}
