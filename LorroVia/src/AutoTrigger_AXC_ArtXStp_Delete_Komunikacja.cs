/*
 * Builds the AFTER DELETE trigger on AXC_ArtXStp, which records each deleted AXC_ID in
 * URE_UsunieteRekordy under the name 'AXC_ArtXStp' with URE_CzyWyslane = 0.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Only deleted IDs not already in URE_UsunieteRekordy are inserted. It then drops their
    /// KMR_KomunikacjaRekordy rows keyed 'AXC'.
    /// </summary>
    public class AutoTrigger_AXC_ArtXStp_Delete_Komunikacja
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_AXC_ArtXStp_Delete_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The URE row uses the full table name, while the KMR join uses the short key 'AXC'.
            // Only the INSERT sits under IF EXISTS. The DELETE runs every time and matches no rows
            // when Deleted is empty.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_AXC_ArtXStp_Delete_Komunikacja 
    ON AXC_ArtXStp AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'AXC_ArtXStp', 
        AXC_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'AXC_ArtXStp' and URE_TabelaID = AXC_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'AXC' AND KMR_TabelaID = AXC_ID

END
";

            return storedObject;
        }
    }
}
