/*
 * Builds the AFTER DELETE trigger on AXD_ArtXKod. It also deletes the KMR_KomunikacjaRekordy rows
 * keyed 'AXD' whose KMR_TabelaID equals a deleted AXD_ID.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// After a delete, AXD_ArtXKod records the deleted IDs in URE_UsunieteRekordy with
    /// URE_CzyWyslane = 0. Only deleted IDs not already in URE_UsunieteRekordy are inserted.
    /// </summary>
    public class AutoTrigger_AXD_ArtXKod_Delete_Komunikacja
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_AXD_ArtXKod_Delete_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // For example, deleting AXD_IDs 5 and 6 when URE already lists 5 adds one URE row, for
            // 6, and both IDs lose their 'AXD' KMR rows. The IF EXISTS covers only the INSERT, so
            // the DELETE runs on every firing.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_AXD_ArtXKod_Delete_Komunikacja 
    ON AXD_ArtXKod AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'AXD_ArtXKod', 
        AXD_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'AXD_ArtXKod' and URE_TabelaID = AXD_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'AXD' AND KMR_TabelaID = AXD_ID

END
";

            return storedObject;
        }
    }
}
