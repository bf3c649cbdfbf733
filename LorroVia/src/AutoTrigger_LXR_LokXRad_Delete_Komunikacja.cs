/*
 * Builds the DBStoredObject for an AFTER DELETE trigger on LXR_LokXRad. The trigger queues the
 * deleted IDs in URE_UsunieteRekordy with URE_CzyWyslane = 0 and drops the matching
 * KMR_KomunikacjaRekordy rows.
 */
namespace LorroVia
{
    using TortaDor;
    public class AutoTrigger_LXR_LokXRad_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            var ret = new DBStoredObject();
            ret._Name = @"AutoTrigger_LXR_LokXRad_Delete_Komunikacja";
            // The IF EXISTS guard covers only the INSERT, so the KMR delete runs on every firing.
            // It matches rows by the short name 'LXR', while URE rows use 'LXR_LokXRad'.
            ret._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            ret._Text = @"
CREATE TRIGGER AutoTrigger_LXR_LokXRad_Delete_Komunikacja 
    ON LXR_LokXRad AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'LXR_LokXRad', 
        LXR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'LXR_LokXRad' and URE_TabelaID = LXR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'LXR' AND KMR_TabelaID = LXR_ID

END
";
            return ret;
        }
    }
}
