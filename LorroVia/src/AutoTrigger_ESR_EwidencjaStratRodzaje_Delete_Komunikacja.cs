/*
 * Builds a type TR DBStoredObject for an AFTER DELETE trigger on ESR_EwidencjaStratRodzaje. For
 * each statement the trigger takes two steps: it logs the deleted ESR_IDs to URE_UsunieteRekordy
 * with URE_CzyWyslane 0, then removes the matching KMR_KomunikacjaRekordy rows. The IF EXISTS
 * governs only the INSERT. The KMR delete always runs and matches nothing when DELETED is empty.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ESR_EwidencjaStratRodzaje_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_ESR_EwidencjaStratRodzaje_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows use the
            // short code 'ESR', not the full table name.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ESR_EwidencjaStratRodzaje_Delete_Komunikacja 
    ON ESR_EwidencjaStratRodzaje AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ESR_EwidencjaStratRodzaje', 
        ESR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ESR_EwidencjaStratRodzaje' and URE_TabelaID = ESR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ESR' AND KMR_TabelaID = ESR_ID

END
";
            return obj;
        }
    }
}
