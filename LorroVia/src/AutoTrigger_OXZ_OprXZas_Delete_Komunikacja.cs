/*
 * Builds the definition of an AFTER DELETE trigger on OXZ_OprXZas. Each deleted row gets a
 * URE_UsunieteRekordy entry holding the full table name, its OXZ_ID and URE_CzyWyslane 0. The
 * KMR_KomunikacjaRekordy rows keyed by prefix 'OXZ' and that ID are removed.
 */
namespace LorroVia
{

public class AutoTrigger_OXZ_OprXZas_Delete_Komunikacja
{
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
        TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
        // Same string as the trigger name declared in the CREATE TRIGGER text.
        dbObj._Name = "AutoTrigger_OXZ_OprXZas_Delete_Komunikacja";
        dbObj._Typ = TortaDor.DBStoredObjectTypes.TR; // TRIGGER
        // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete still
        // runs.
        dbObj._Text = @"
CREATE TRIGGER AutoTrigger_OXZ_OprXZas_Delete_Komunikacja 
    ON OXZ_OprXZas AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OXZ_OprXZas', 
        OXZ_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OXZ_OprXZas' and URE_TabelaID = OXZ_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OXZ' AND KMR_TabelaID = OXZ_ID

END
";

        return dbObj;
    }
    }
}
