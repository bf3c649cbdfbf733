/*
 * Builds a TortaDor.DBStoredObject of type TR whose text defines an AFTER DELETE trigger on
 * POK_PodpisyKlientow. For each deleted row, the trigger writes a URE_UsunieteRekordy row holding
 * the table name, that row's POK_ID and URE_CzyWyslane set to 0.
 */
using TortaDor; 
namespace LorroVia
{ 
    public class AutoTrigger_POK_PodpisyKlientow_Delete_Komunikacja 
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject triggerStoredObject = new TortaDor.DBStoredObject();
            // The name here and the name after CREATE TRIGGER in the script are the same string.
            triggerStoredObject._Name = "AutoTrigger_POK_PodpisyKlientow_Delete_Komunikacja";
            triggerStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            triggerStoredObject._Text =
@"CREATE TRIGGER AutoTrigger_POK_PodpisyKlientow_Delete_Komunikacja 
    ON POK_PodpisyKlientow AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'POK_PodpisyKlientow', 
        POK_ID, 
        0 
    FROM Deleted 

END
";
            return triggerStoredObject;
        }
    } 
}
