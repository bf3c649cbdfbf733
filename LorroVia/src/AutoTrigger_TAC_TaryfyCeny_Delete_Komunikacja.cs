using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger on TAC_TaryfyCeny. It adds the deleted TAC_ID values to
    /// URE_UsunieteRekordy as unsent and clears their KMR rows, tagged 'TAC'. Only deleted IDs not
    /// already in URE_UsunieteRekordy are inserted.
    /// </summary>
    public class AutoTrigger_TAC_TaryfyCeny_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject triggerobject = new DBStoredObject();

            triggerobject._Name = "AutoTrigger_TAC_TaryfyCeny_Delete_Komunikacja";

            triggerobject._Typ = DBStoredObjectTypes.TR;

            triggerobject._Text =
@"
CREATE TRIGGER AutoTrigger_TAC_TaryfyCeny_Delete_Komunikacja 
    ON TAC_TaryfyCeny AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'TAC_TaryfyCeny', 
        TAC_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'TAC_TaryfyCeny' and URE_TabelaID = TAC_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'TAC' AND KMR_TabelaID = TAC_ID

END
";
            return triggerobject;
        }
    }
}
