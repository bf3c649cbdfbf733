/*
 * Describes an AFTER UPDATE trigger on RXO_RozXObr that clears, in one DELETE, each
 * KMR_KomunikacjaRekordy row tagged 'RXO' whose KMR_TabelaID matches an updated RXO_ID.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia 
{
    public class AutoTrigger_RXO_RozXObr_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            return new DBStoredObject()
            {
                _Name = "AutoTrigger_RXO_RozXObr_Update_Komunikacja",
                _Typ = DBStoredObjectTypes.TR,
                _Text = 
@"
CREATE TRIGGER AutoTrigger_RXO_RozXObr_Update_Komunikacja 
    ON RXO_RozXObr AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RXO' AND KMR_TabelaID = RXO_ID

END
"
            };
        }
    }
}
