/*
 * Holds an authorization token: its text, a user id, a terminal id and an expiry time, set through
 * the constructor or loaded from a database row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Narzedzia;


namespace ObiektyJson
{
    // Token autoryzacji
    public class Token : BazowaAbstrakcyjna
    {
        public Int32 UZYID = 0;
        public Int32 TERID = 0;

        /// <summary>
        /// True only when at least one id is positive and the expiry is later than local now; a
        /// default-constructed token fails, since both ids are 0 and the expiry is
        /// DateTime.MinValue.
        /// </summary>
        public bool IsTokenOK { get { return (UZYID > 0 || TERID > 0) && WaznyDo > DateTime.Now; } }

        public string TOKEN = string.Empty;

        public DateTime WaznyDo = DateTime.MinValue;

        public Token()
        { }

        public Token(string pID, Int32 pUZYID, Int32 pTERID, DateTime pWaznyDo)
        {
            TOKEN = pID;
            UZYID = pUZYID;
            TERID = pTERID;
            WaznyDo = pWaznyDo;
        }

        public override bool PobierzZDatarow(DataRow Wiersz)
        {
            if (Wiersz == null) return false;

            // The loaded text is lower-cased and trimmed, while the constructor stores pID as
            // given.
            TOKEN = WalkaZNullami.String2String(Wiersz["Token"]).ToLower().Trim();
            UZYID = WalkaZNullami.Int2Int(Wiersz["UZYID"]);
            TERID = WalkaZNullami.Int2Int(Wiersz["TERID"]);
            WaznyDo = WalkaZNullami.DateTime2DateTime(Wiersz["WaznyDo"]);
            return true;
        }
    }
}
