/*
 * Returns the stored-object description of an AFTER DELETE trigger on OXO_OpgXOpu. When DELETED
 * holds rows, the trigger text records their OXO_IDs in URE_UsunieteRekordy under the name
 * 'OXO_OpgXOpu' with URE_CzyWyslane 0. It then removes the KMR_KomunikacjaRekordy rows tagged with
 * the shorter 'OXO' for those IDs.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OXO_OpgXOpu_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
        // _Name repeats the trigger name used in the CREATE TRIGGER statement.
        o._Name = @"AutoTrigger_OXO_OpgXOpu_Delete_Komunikacja";
        o._Typ = DBStoredObjectTypes.TR;
        // Only deleted IDs not already in URE_UsunieteRekordy are inserted.
        o._Text = @"
CREATE TRIGGER AutoTrigger_OXO_OpgXOpu_Delete_Komunikacja 
    ON OXO_OpgXOpu AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OXO_OpgXOpu', 
        OXO_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OXO_OpgXOpu' and URE_TabelaID = OXO_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OXO' AND KMR_TabelaID = OXO_ID

END
";

            return o;
        }
    }
}
