/*
 * Builds a DBStoredObject for a SQL Server trigger, setting its name, its TR type and its CREATE
 * TRIGGER text, then returns it; the SQL is only stored here, not run.
 */
using System.Data.SqlClient;

using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ROT_RozmowyTelefoniczne_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _DBStoredObject = new DBStoredObject();
            _DBStoredObject._Name = @"AutoTrigger_ROT_RozmowyTelefoniczne_Delete_Komunikacja";
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // After a DELETE, each removed row adds one URE_UsunieteRekordy entry with its ROT_ID
            // and URE_CzyWyslane 0, with no check for an existing entry.
            _DBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_ROT_RozmowyTelefoniczne_Delete_Komunikacja 
    ON ROT_RozmowyTelefoniczne AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ROT_RozmowyTelefoniczne', 
        ROT_ID, 
        0 
    FROM Deleted 

END
";

            return _DBStoredObject;
        }
    }
}
