/*
 * Supplies an AFTER DELETE trigger on ZGM_ZestawyGrupyModyfikacji as a DBStoredObject of type TR.
 * Its script logs each deleted ZGM_ID to URE_UsunieteRekordy with URE_CzyWyslane 0, then deletes
 * the KMR_KomunikacjaRekordy rows for those IDs.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_ZGM_ZestawyGrupyModyfikacji_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_ZGM_ZestawyGrupyModyfikacji_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. URE stores the
            // full table name, while KMR uses 'ZGM'.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZGM_ZestawyGrupyModyfikacji_Delete_Komunikacja 
    ON ZGM_ZestawyGrupyModyfikacji AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZGM_ZestawyGrupyModyfikacji', 
        ZGM_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZGM_ZestawyGrupyModyfikacji' and URE_TabelaID = ZGM_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZGM' AND KMR_TabelaID = ZGM_ID

END
";
            return obj;
        }
    }
}
