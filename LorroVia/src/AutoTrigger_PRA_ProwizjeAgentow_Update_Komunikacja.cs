/*
 * Builds a TortaDor.DBStoredObject of type TR for an AFTER UPDATE trigger on
 * dbo.PRA_ProwizjeAgentow. The join uses Inserted, so it matches the PRA_ID values as they are
 * after the update, and it deletes KMR_KomunikacjaRekordy rows tagged 'PRA' with those IDs.
 */
using TortaDor; 
namespace LorroVia
{ 
    public class AutoTrigger_PRA_ProwizjeAgentow_Update_Komunikacja 
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject triggerStoredObject = new TortaDor.DBStoredObject();
            triggerStoredObject._Name = "AutoTrigger_PRA_ProwizjeAgentow_Update_Komunikacja";
            triggerStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            triggerStoredObject._Text =
@"CREATE TRIGGER AutoTrigger_PRA_ProwizjeAgentow_Update_Komunikacja 
    ON dbo.PRA_ProwizjeAgentow AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PRA' AND KMR_TabelaID = PRA_ID

END
";
            return triggerStoredObject;
        }
    } 
}
