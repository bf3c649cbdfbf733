/*
 * Returns a DBStoredObject holding the SQL for an AFTER DELETE trigger that records each removed
 * RZM_RezerwacjeMeldunki row in URE_UsunieteRekordy.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RZM_RezerwacjeMeldunki_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_RZM_RezerwacjeMeldunki_Delete_Komunikacja";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The trigger reads the Deleted pseudo-table, so a multi-row delete logs one URE row
            // per removed row, keyed by RZM_ID and starting with URE_CzyWyslane 0.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_RZM_RezerwacjeMeldunki_Delete_Komunikacja 
    ON RZM_RezerwacjeMeldunki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RZM_RezerwacjeMeldunki', 
        RZM_ID, 
        0 
    FROM Deleted 

END
";
            return storedObject;
        }
    }
}
