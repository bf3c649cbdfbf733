/*
 * Builds the descriptor for an AFTER DELETE trigger on ARU_ArtykulyUkryte. The trigger records
 * each deleted ARU_ID in URE_UsunieteRekordy with URE_CzyWyslane = 0, and removes the
 * KMR_KomunikacjaRekordy rows tagged 'ARU' that carry that ID. The method only fills the name,
 * type TR and CREATE TRIGGER text; it runs no SQL itself.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_ARU_ArtykulyUkryte_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_ARU_ArtykulyUkryte_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete
            // always runs.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ARU_ArtykulyUkryte_Delete_Komunikacja 
    ON ARU_ArtykulyUkryte AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ARU_ArtykulyUkryte', 
        ARU_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ARU_ArtykulyUkryte' and URE_TabelaID = ARU_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ARU' AND KMR_TabelaID = ARU_ID

END
";
            // Each call returns a new object holding the same fixed text.
            return dbStoredObject;
        }
    }
}
