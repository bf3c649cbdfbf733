/*
 * Describes an AFTER INSERT trigger on RSS_RezerwacjeStolikowStatusy. A single DELETE joined to
 * Inserted removes each KMR_KomunikacjaRekordy row whose KMR_TabelaNazwa is 'RSS' and whose
 * KMR_TabelaID equals a new RSS_ID, however many rows the statement inserts.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia 
{
    public class AutoTrigger_RSS_RezerwacjeStolikowStatusy_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            return new DBStoredObject()
            {
                _Name = "AutoTrigger_RSS_RezerwacjeStolikowStatusy_Insert_Komunikacja",
                _Typ = DBStoredObjectTypes.TR,
                _Text = 
@"CREATE TRIGGER AutoTrigger_RSS_RezerwacjeStolikowStatusy_Insert_Komunikacja 
    ON RSS_RezerwacjeStolikowStatusy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RSS' AND KMR_TabelaID = RSS_ID

END
"
            };
        }
    }
}
