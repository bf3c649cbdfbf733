/*
 * Request body that spZapiszTransakcje sends as JSON, carrying the card number and the DataSet
 * passed in.
 */
#region using
using System;
using System.Data;
using Newtonsoft.Json;
#endregion

namespace ObiektyJson
{
    /// <summary>
        /// Klasa JSON dla JsonConvert
        /// </summary>
    public class ZapiszTransakcje : BazowaAbstrakcyjna
    {
        public string   Karta = string.Empty;
        public DataSet  Dane;
    }
    
}//End of namespace
