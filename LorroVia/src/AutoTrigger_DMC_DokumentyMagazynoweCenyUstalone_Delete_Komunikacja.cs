/*
 * Builds a DBStoredObject with the T-SQL for an AFTER DELETE trigger on
 * DMC_DokumentyMagazynoweCenyUstalone that writes one URE_UsunieteRekordy row per deleted DMC_ID,
 * with URE_CzyWyslane 0.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_DMC_DokumentyMagazynoweCenyUstalone_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = @"AutoTrigger_DMC_DokumentyMagazynoweCenyUstalone_Delete_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // No existence check guards this insert, so deleting an ID already logged adds another
            // URE row. A delete that removes no rows inserts nothing.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_DMC_DokumentyMagazynoweCenyUstalone_Delete_Komunikacja 
    ON DMC_DokumentyMagazynoweCenyUstalone AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DMC_DokumentyMagazynoweCenyUstalone', 
        DMC_ID, 
        0 
    FROM Deleted 

END
";
            return dbObj;
        }
    }
}
