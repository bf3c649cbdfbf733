/*
 * Builds the descriptor for an AFTER DELETE trigger on SWG_StanyWartosciGraniczne that queues
 * deleted IDs in URE_UsunieteRekordy and removes their KMR_KomunikacjaRekordy entries.
 */
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_SWG_StanyWartosciGraniczne_Delete_Komunikacja
{
    public static DBStoredObject CreateStoredObject()
    {
        DBStoredObject dbso = new DBStoredObject();
        dbso._Name = "AutoTrigger_SWG_StanyWartosciGraniczne_Delete_Komunikacja";
        dbso._Typ = DBStoredObjectTypes.TR;
        // The NOT EXISTS filter keeps one URE row per table name and ID, so an ID that is already
        // queued adds nothing. KMR rows are matched on the prefix 'SWG', not on the full table
        // name.
        dbso._Text = @"
CREATE TRIGGER AutoTrigger_SWG_StanyWartosciGraniczne_Delete_Komunikacja 
    ON SWG_StanyWartosciGraniczne AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SWG_StanyWartosciGraniczne', 
        SWG_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SWG_StanyWartosciGraniczne' and URE_TabelaID = SWG_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SWG' AND KMR_TabelaID = SWG_ID

END
";
        return dbso;
    }
}
}
