#region using
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.Data;
using System.IO.Compression;
using System.IO;
#endregion

namespace ObiektyJson
{
    /// <summary>
    /// 
    /// Klasa bazowa dla wszystkich obiektów
    /// Czyli tej klasy się nie używa i nie wykorzystuje do wysyłki.
    /// Ale kod jest tutaj potrzebny, bo pochodne klasy po niej "dziedziczą".
    /// 
    /// </summary>
    /// 
    public class BazowaAbstrakcyjna
    {
        public virtual string KomendaSQL()
        {
            return string.Empty;
        }

        public Byte[] Compress(Byte[] raw)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                using (GZipStream gzip = new GZipStream(memory, CompressionMode.Compress, true))
                {
                    gzip.Write(raw, 0, raw.Length);
                }
                return memory.ToArray();
            }
        }

        #region virtual
        /// <summary>
        /// Pobiera obiekt z wiersza datarow.
        /// </summary>
        /// <param name="Wiersz">wiersz datarow</param>
        /// <returns>bool - pobrano dane prawidłowo</returns>
        public virtual Boolean PobierzZDatarow(DataRow Wiersz)
        {
            return true;
        }

        public virtual T Odczytaj<T>(string DaneDoOdczytania)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(DaneDoOdczytania);
            }
            catch (Exception ex)
            {
                return default(T);
            }
        }
        #endregion

        #region Sterowanie

        /// <summary>
        /// Przygotowuje do wysyłki
        /// </summary>
        /// <returns>String JSON reprezentujący obiekt</returns>
        public String PrzygotujDoWysylki()
        {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Przygotowuje do wysyłki
        /// </summary>
        /// <returns>Bajty UTF-8 JSONa reprezentującego obiekt</returns>
        public byte[] PrzygotujDoWysylkiBajty()
        {
            string jsonString = JsonConvert.SerializeObject(this);
            return System.Text.Encoding.UTF8.GetBytes(jsonString);
        }


        /// <summary>
        /// Konwertuje dane z JSONa na obiekt
        /// </summary>
        /// <param name="DaneWejsciowe">Dane wejściowe w JSON</param>
        /// <returns>Obiekt wynikowy</returns>
        /// <remarks>
        /// object - DeserializeObject zwraca OBIEKT - do typu!
        /// </remarks>
        public static object Odczytaj(byte[] DaneWejsciowe)
        {
            string jsonString = System.Text.Encoding.UTF8.GetString(DaneWejsciowe);

            object Zdeserializowane = JsonConvert.DeserializeObject(jsonString);

            return Zdeserializowane;
        }



        #endregion



    }
}//End of namespace
