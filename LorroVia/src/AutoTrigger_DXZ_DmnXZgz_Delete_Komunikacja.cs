/*
 * Builds the TR stored object for an AFTER DELETE trigger on DXZ_DmnXZgz that queues every deleted
 * DXZ_ID in URE_UsunieteRekordy under the table name, with URE_CzyWyslane set to 0.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_DXZ_DmnXZgz_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_DXZ_DmnXZgz_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Nothing here checks for IDs already present in URE_UsunieteRekordy.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_DXZ_DmnXZgz_Delete_Komunikacja 
    ON DXZ_DmnXZgz AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DXZ_DmnXZgz', 
        DXZ_ID, 
        0 
    FROM Deleted 

END
";
            return dbObj;
        }
    }
}
