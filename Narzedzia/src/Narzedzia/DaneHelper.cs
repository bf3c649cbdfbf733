/*
 * Tells whether a value holds data: false for null and for DBNull, true for anything else.
 */
using System;

namespace Narzedzia
{
    public class DaneHelper
    {
        public static bool MaWartosc(object p_oObject)
        {   
            if (p_oObject == null)
                return false;

            if (Convert.IsDBNull(p_oObject))
                return false;
        
            return true;
        }
    }
}
