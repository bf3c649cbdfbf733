/*
 * Describes an AFTER INSERT trigger on RSG_RezerwacjeSegmenty. One DELETE joined to Inserted
 * removes every KMR_KomunikacjaRekordy row tagged 'RSG' whose KMR_TabelaID equals a new RSG_ID, so
 * no such entry is left for any inserted row.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia 
{
    public class AutoTrigger_RSG_RezerwacjeSegmenty_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            return new DBStoredObject()
            {
                _Name = "AutoTrigger_RSG_RezerwacjeSegmenty_Insert_Komunikacja",
                _Typ = DBStoredObjectTypes.TR,
                _Text = 
@"CREATE TRIGGER AutoTrigger_RSG_RezerwacjeSegmenty_Insert_Komunikacja 
    ON RSG_RezerwacjeSegmenty AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RSG' AND KMR_TabelaID = RSG_ID

END
"
            };
        }
    }
}
