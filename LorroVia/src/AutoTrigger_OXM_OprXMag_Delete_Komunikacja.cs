using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// On delete, a tombstone with CzyWyslane 0 is queued in URE_UsunieteRekordy so the deletion
    /// can sync. Only deleted IDs not already in URE_UsunieteRekordy are inserted.
    /// </summary>
    public class AutoTrigger_OXM_OprXMag_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            // The KMR cleanup uses the short tag 'OXM', while the tombstone stores the full table
            // name.
            var dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_OXM_OprXMag_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OXM_OprXMag_Delete_Komunikacja 
    ON OXM_OprXMag AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OXM_OprXMag', 
        OXM_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OXM_OprXMag' and URE_TabelaID = OXM_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OXM' AND KMR_TabelaID = OXM_ID

END
";
            return dbStoredObject;
        }
    }
}
