/*
 * Describes an AFTER UPDATE trigger on RSG_RezerwacjeSegmenty that runs the same DELETE as the
 * insert trigger: every KMR_KomunikacjaRekordy row tagged 'RSG' whose KMR_TabelaID matches an
 * RSG_ID in Inserted is removed, once per statement.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia 
{
    public class AutoTrigger_RSG_RezerwacjeSegmenty_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            return new DBStoredObject()
            {
                _Name = "AutoTrigger_RSG_RezerwacjeSegmenty_Update_Komunikacja",
                _Typ = DBStoredObjectTypes.TR,
                _Text = 
@"
CREATE TRIGGER AutoTrigger_RSG_RezerwacjeSegmenty_Update_Komunikacja 
    ON RSG_RezerwacjeSegmenty AFTER UPDATE 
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
