/*
 * Returns a DBStoredObject holding the SQL for an AFTER DELETE trigger that records each removed
 * RZL_RezerwacjeLinijki row in URE_UsunieteRekordy.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RZL_RezerwacjeLinijki_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_RZL_RezerwacjeLinijki_Delete_Komunikacja";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The trigger reads the Deleted pseudo-table, so deleting three rows inserts three URE
            // rows, each with the table name, that row's RZL_ID and URE_CzyWyslane 0.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_RZL_RezerwacjeLinijki_Delete_Komunikacja 
    ON RZL_RezerwacjeLinijki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RZL_RezerwacjeLinijki', 
        RZL_ID, 
        0 
    FROM Deleted 

END
";
            return storedObject;
        }
    }
}
