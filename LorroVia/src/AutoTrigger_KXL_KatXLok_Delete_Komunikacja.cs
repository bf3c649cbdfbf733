/*
 * Defines an AFTER DELETE trigger on KXL_KatXLok. It records each deleted KXL_ID in
 * URE_UsunieteRekordy with URE_CzyWyslane 0, then removes the KMR_KomunikacjaRekordy rows for
 * those IDs. URE rows are keyed by the full table name, while KMR rows are matched by the prefix
 * 'KXL'.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KXL_KatXLok_Delete_Komunikacja
    {
        /// <summary>
        /// The DELETE sits outside the IF EXISTS guard, but joined to an empty DELETED it removes
        /// nothing.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            var obj = new DBStoredObject();
            obj._Name = "AutoTrigger_KXL_KatXLok_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_KXL_KatXLok_Delete_Komunikacja 
    ON KXL_KatXLok AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KXL_KatXLok', 
        KXL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'KXL_KatXLok' and URE_TabelaID = KXL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'KXL' AND KMR_TabelaID = KXL_ID

END
";
            return obj;
        }
    }
}
