/*
 * Builds a TortaDor.DBStoredObject of type TR for an AFTER INSERT trigger on
 * dbo.PRA_ProwizjeAgentow. For each inserted row, the trigger deletes KMR_KomunikacjaRekordy rows
 * whose KMR_TabelaNazwa is 'PRA' and whose KMR_TabelaID equals that row's PRA_ID.
 */
using TortaDor; 
namespace LorroVia
{ 
    public class AutoTrigger_PRA_ProwizjeAgentow_Insert_Komunikacja 
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject triggerStoredObject = new TortaDor.DBStoredObject();
            triggerStoredObject._Name = "AutoTrigger_PRA_ProwizjeAgentow_Insert_Komunikacja";
            triggerStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            triggerStoredObject._Text =
@"CREATE TRIGGER AutoTrigger_PRA_ProwizjeAgentow_Insert_Komunikacja 
    ON dbo.PRA_ProwizjeAgentow AFTER INSERT 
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
