/*
 * Builds the SQL for an AFTER DELETE trigger on ZXP_ZgzXOpr. The trigger logs deleted IDs in
 * URE_UsunieteRekordy with URE_CzyWyslane 0 and removes the matching KMR_KomunikacjaRekordy rows.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZXP_ZgzXOpr_Delete_Komunikacja
    {

        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject _Trigger = new TortaDor.DBStoredObject();
            _Trigger._Name = "AutoTrigger_ZXP_ZgzXOpr_Delete_Komunikacja";
            _Trigger._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows are
            // matched by the short prefix 'ZXP', not the full table name.
            _Trigger._Text =
@"
CREATE TRIGGER AutoTrigger_ZXP_ZgzXOpr_Delete_Komunikacja 
    ON ZXP_ZgzXOpr AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZXP_ZgzXOpr', 
        ZXP_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZXP_ZgzXOpr' and URE_TabelaID = ZXP_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZXP' AND KMR_TabelaID = ZXP_ID

END
";
            return _Trigger;
        }
    }
}
