/*
 * Returns a DBStoredObject with an AFTER DELETE trigger for RPC_RodzajePobytuCenniki. The trigger
 * logs each deleted RPC_ID once in URE_UsunieteRekordy with URE_CzyWyslane 0. It also clears that
 * ID's KMR_KomunikacjaRekordy rows.
 */
using System.Data.SqlClient;

using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RPC_RodzajePobytuCenniki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _DBStoredObject = new DBStoredObject();
            _DBStoredObject._Name = @"AutoTrigger_RPC_RodzajePobytuCenniki_Delete_Komunikacja";
            // The KMR_KomunikacjaRekordy rows are matched by the short code 'RPC' plus the deleted
            // RPC_ID, not by the full table name written to URE_UsunieteRekordy.
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // The existence check guards only the INSERT. Only deleted IDs not already in
            // URE_UsunieteRekordy are inserted.
            _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RPC_RodzajePobytuCenniki_Delete_Komunikacja 
    ON RPC_RodzajePobytuCenniki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RPC_RodzajePobytuCenniki', 
        RPC_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RPC_RodzajePobytuCenniki' and URE_TabelaID = RPC_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RPC' AND KMR_TabelaID = RPC_ID

END
";

            return _DBStoredObject;
        }
    }
}
