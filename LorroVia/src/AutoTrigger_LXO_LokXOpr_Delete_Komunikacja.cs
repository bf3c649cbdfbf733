/*
 * Builds, without running it, a DBStoredObject with a name, a TR type and the SQL text of an AFTER
 * DELETE trigger on LXO_LokXOpr. The trigger records deleted IDs in URE_UsunieteRekordy as not yet
 * sent and clears their KMR_KomunikacjaRekordy rows.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_LXO_LokXOpr_Delete_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            // Repeats the trigger name from the SQL text. The trigger keys URE rows by the full
            // name 'LXO_LokXOpr' but KMR rows by the short 'LXO'.
            result._Name = "AutoTrigger_LXO_LokXOpr_Delete_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;

            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The IF governs
            // only the INSERT; the KMR delete always runs.
            result._Text = @"
CREATE TRIGGER AutoTrigger_LXO_LokXOpr_Delete_Komunikacja 
    ON LXO_LokXOpr AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'LXO_LokXOpr', 
        LXO_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'LXO_LokXOpr' and URE_TabelaID = LXO_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'LXO' AND KMR_TabelaID = LXO_ID

END
";
            return result;
        }
    }
}
