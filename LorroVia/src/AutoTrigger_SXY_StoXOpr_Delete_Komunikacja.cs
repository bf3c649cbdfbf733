using TortaDor;

namespace LorroVia
{
/// <summary>
/// Builds the AFTER DELETE trigger that queues deleted SXY_StoXOpr keys for synchronisation.
/// </summary>
public class AutoTrigger_SXY_StoXOpr_Delete_Komunikacja
{
    public static DBStoredObject CreateStoredObject()
    {
        DBStoredObject dbso = new DBStoredObject();
        dbso._Name = "AutoTrigger_SXY_StoXOpr_Delete_Komunikacja";
        dbso._Typ = DBStoredObjectTypes.TR;
        // A key is queued in URE_UsunieteRekordy with URE_CzyWyslane = 0. Only deleted IDs not
        // already in URE_UsunieteRekordy are inserted. The KMR cleanup has no IF in front of it
        // and always runs, matching on the short prefix 'SXY' rather than the full table name.
        dbso._Text = @"
CREATE TRIGGER AutoTrigger_SXY_StoXOpr_Delete_Komunikacja 
    ON SXY_StoXOpr AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SXY_StoXOpr', 
        SXY_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SXY_StoXOpr' and URE_TabelaID = SXY_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SXY' AND KMR_TabelaID = SXY_ID

END
";
        return dbso;
    }
}
}
