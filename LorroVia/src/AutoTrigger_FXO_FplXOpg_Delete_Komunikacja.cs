/*
 * Builds the descriptor for an AFTER DELETE trigger on FXO_FplXOpg, which runs after the rows are
 * already gone. It logs each removed FXO_ID into URE_UsunieteRekordy with URE_CzyWyslane 0, then
 * clears the matching KMR_KomunikacjaRekordy rows.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_FXO_FplXOpg_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_FXO_FplXOpg_Delete_Komunikacja";
            // The two keys differ: URE rows use the full table name, while KMR rows use the prefix
            // 'FXO'. Example: deleting IDs 5 and 7 when 5 is already logged adds only
            // ('FXO_FplXOpg', 7, 0).
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. Only the INSERT
            // depends on that IF; the KMR delete always runs.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_FXO_FplXOpg_Delete_Komunikacja 
    ON FXO_FplXOpg AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'FXO_FplXOpg', 
        FXO_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'FXO_FplXOpg' and URE_TabelaID = FXO_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'FXO' AND KMR_TabelaID = FXO_ID

END
";
            return dbObj;
        }
    }
}
