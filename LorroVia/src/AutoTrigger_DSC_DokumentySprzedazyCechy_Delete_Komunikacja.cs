/*
 * Produces the definition of an AFTER DELETE trigger on DSC_DokumentySprzedazyCechy that records
 * each deleted DSC_ID in URE_UsunieteRekordy with its table name and URE_CzyWyslane set to 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_DSC_DokumentySprzedazyCechy_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject TriggerToRebuild = new DBStoredObject();
            TriggerToRebuild._Name = "AutoTrigger_DSC_DokumentySprzedazyCechy_Delete_Komunikacja";
            TriggerToRebuild._Typ = DBStoredObjectTypes.TR;

            // This trigger checks no application name and does no validation, so every delete by
            // any session adds one URE row per removed row.
            TriggerToRebuild._Text =
@"CREATE TRIGGER AutoTrigger_DSC_DokumentySprzedazyCechy_Delete_Komunikacja 
    ON DSC_DokumentySprzedazyCechy AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DSC_DokumentySprzedazyCechy', 
        DSC_ID, 
        0 
    FROM Deleted 

END
";
            return TriggerToRebuild;
        }
    }
}
