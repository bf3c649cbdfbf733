/*
 * Describes an AFTER UPDATE trigger on RPC_RodzajePobytuCenniki. Its one set-based DELETE joins
 * Inserted and removes every KMR_KomunikacjaRekordy row tagged 'RPC' whose KMR_TabelaID equals an
 * updated RPC_ID, which covers multi-row updates too; updated rows with no such entry change
 * nothing.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia 
{
    public class AutoTrigger_RPC_RodzajePobytuCenniki_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            return new DBStoredObject()
            {
                _Name = "AutoTrigger_RPC_RodzajePobytuCenniki_Update_Komunikacja",
                _Typ = DBStoredObjectTypes.TR,
                _Text = 
@"
CREATE TRIGGER AutoTrigger_RPC_RodzajePobytuCenniki_Update_Komunikacja 
    ON RPC_RodzajePobytuCenniki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RPC' AND KMR_TabelaID = RPC_ID

END
"
            };
        }
    }
}
