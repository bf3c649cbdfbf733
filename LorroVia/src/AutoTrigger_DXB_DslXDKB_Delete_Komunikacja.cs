/*
 * Builds a DBStoredObject with an AFTER DELETE trigger on DXB_DslXDKB that logs each deleted
 * DXB_ID in URE_UsunieteRekordy with URE_CzyWyslane 0.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_DXB_DslXDKB_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = @"AutoTrigger_DXB_DslXDKB_Delete_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // One URE row is added per deleted row, with no check for an existing entry and no KMR
            // cleanup.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_DXB_DslXDKB_Delete_Komunikacja 
    ON DXB_DslXDKB AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DXB_DslXDKB', 
        DXB_ID, 
        0 
    FROM Deleted 

END
";
            return dbObj;
        }
    }
}
