/*
 * Builds the record for an AFTER DELETE trigger on OXK_OpgXKat. The trigger notes each deleted
 * OXK_ID in URE_UsunieteRekordy with URE_CzyWyslane set to 0, then drops the rows for that ID from
 * KMR_KomunikacjaRekordy.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OXK_OpgXKat_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            var result = new DBStoredObject();
            // The same name appears in the CREATE TRIGGER line. URE rows carry the full table name
            // 'OXK_OpgXKat', while KMR rows are matched on the short name 'OXK'.
            result._Name = "AutoTrigger_OXK_OpgXKat_Delete_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. Only the INSERT
            // is governed by the IF; the DELETE always runs.
            result._Text = @"
CREATE TRIGGER AutoTrigger_OXK_OpgXKat_Delete_Komunikacja 
    ON OXK_OpgXKat AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OXK_OpgXKat', 
        OXK_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OXK_OpgXKat' and URE_TabelaID = OXK_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OXK' AND KMR_TabelaID = OXK_ID

END
";
            return result;
        }
    }
}
