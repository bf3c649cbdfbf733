/*
 * Exception for database access failures that carries four separate texts (comment, description,
 * details and command) in public fields; the base exception message is not set from them.
 */
using System;

namespace Aplikacja
{
    public class SQLDostepException : Exception
    {
        public string _Komentarz;
        public string _Opis;
        public string _Szczegoly;
        public string _Komenda;

        public SQLDostepException(string p_strKomentarz, string p_strOpis, string p_strSzczegoly, string p_strKomenda)
        {
            this._Komentarz = p_strKomentarz;
            this._Opis = p_strOpis;
            this._Szczegoly = p_strSzczegoly;
            this._Komenda = p_strKomenda;
        }

    }
}
