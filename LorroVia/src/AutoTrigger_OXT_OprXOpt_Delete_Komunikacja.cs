/*
 * Builds the definition of an AFTER DELETE trigger on OXT_OprXOpt. It records each deleted OXT_ID
 * in URE_UsunieteRekordy with URE_CzyWyslane 0 and removes the KMR_KomunikacjaRekordy rows keyed
 * by prefix 'OXT' and that ID.
 */
namespace LorroVia
{

public class AutoTrigger_OXT_OprXOpt_Delete_Komunikacja
{
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
        TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
        dbObj._Name = "AutoTrigger_OXT_OprXOpt_Delete_Komunikacja";
        // The IF EXISTS has no BEGIN/END, so it guards only the INSERT, and the KMR delete runs on
        // every firing.
        dbObj._Typ = TortaDor.DBStoredObjectTypes.TR; // TRIGGER
        // Only deleted IDs not already in URE_UsunieteRekordy are inserted.
        dbObj._Text = @"
CREATE TRIGGER AutoTrigger_OXT_OprXOpt_Delete_Komunikacja 
    ON OXT_OprXOpt AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OXT_OprXOpt', 
        OXT_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OXT_OprXOpt' and URE_TabelaID = OXT_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OXT' AND KMR_TabelaID = OXT_ID

END
";

        return dbObj;
    }
    }
}
