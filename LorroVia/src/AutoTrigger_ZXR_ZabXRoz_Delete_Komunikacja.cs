using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// This class supplies an AFTER DELETE trigger that queues deleted ZXR_ZabXRoz IDs in
    /// URE_UsunieteRekordy with CzyWyslane set to 0, so the deletions can be sent on to other
    /// sites.
    /// </summary>
    public class AutoTrigger_ZXR_ZabXRoz_Delete_Komunikacja
    {
         public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject adbObj = new DBStoredObject();

            adbObj._Name = "AutoTrigger_ZXR_ZabXRoz_Delete_Komunikacja";
            adbObj._Typ = DBStoredObjectTypes.TR;

            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows are
            // matched on the short prefix 'ZXR', not on the full table name.
            adbObj._Text = @"
CREATE TRIGGER AutoTrigger_ZXR_ZabXRoz_Delete_Komunikacja 
    ON ZXR_ZabXRoz AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZXR_ZabXRoz', 
        ZXR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZXR_ZabXRoz' and URE_TabelaID = ZXR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZXR' AND KMR_TabelaID = ZXR_ID

END
";

            return adbObj;
        }
        
    }
}
