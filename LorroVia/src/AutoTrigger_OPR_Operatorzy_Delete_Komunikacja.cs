/*
 * Builds a DBStoredObject holding an SQL Server AFTER DELETE trigger for OPR_Operatorzy. The
 * trigger logs deleted operator IDs in URE_UsunieteRekordy as not yet sent (URE_CzyWyslane 0) and
 * removes the matching KMR_KomunikacjaRekordy rows.
 */
using TortaDor;

namespace LorroVia
{
    // OPR_Operatorzy
    public class AutoTrigger_OPR_Operatorzy_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_OPR_Operatorzy_Delete_Komunikacja";
            // TR marks the object as a trigger. In the script, IF EXISTS governs only the INSERT.
            // The KMR DELETE always runs, and its join matches nothing when DELETED is empty.
            obj._Typ         = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR cleanup
            // uses the code 'OPR'.
            obj._Text        = @"
CREATE TRIGGER AutoTrigger_OPR_Operatorzy_Delete_Komunikacja 
    ON OPR_Operatorzy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OPR_Operatorzy', 
        OPR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OPR_Operatorzy' and URE_TabelaID = OPR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OPR' AND KMR_TabelaID = OPR_ID

END
";
            return obj;
        }
    }
}
