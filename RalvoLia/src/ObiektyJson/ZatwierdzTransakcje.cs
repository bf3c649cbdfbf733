#region using
using System;
using Newtonsoft.Json;
#endregion

namespace ObiektyJson
{
    /// <summary>
        /// Klasa JSON dla JsonConvert
        /// </summary>
    public class ZatwierdzTransakcje : BazowaAbstrakcyjna
    {
        public Int64    IDTransakcji;
    }
    
}//End of namespace
