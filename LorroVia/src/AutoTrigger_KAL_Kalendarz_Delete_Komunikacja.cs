/*
 * Builds the definition of an AFTER DELETE trigger on KAL_Kalendarz. For each deleted KAL_ID the
 * trigger queues a URE_UsunieteRekordy row with URE_CzyWyslane 0, then removes the
 * KMR_KomunikacjaRekordy rows for the same IDs.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KAL_Kalendarz_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            // URE rows carry the full table name 'KAL_Kalendarz', while KMR rows are matched on
            // the short tag 'KAL'. Changing either literal breaks its match.
            obj._Name = "AutoTrigger_KAL_Kalendarz_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The IF governs
            // only the INSERT; the KMR delete always runs.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_KAL_Kalendarz_Delete_Komunikacja 
    ON KAL_Kalendarz AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KAL_Kalendarz', 
        KAL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'KAL_Kalendarz' and URE_TabelaID = KAL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'KAL' AND KMR_TabelaID = KAL_ID

END
";
            return obj;
        }
    }
}
