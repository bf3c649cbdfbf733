/*
 * Builds the AFTER DELETE trigger on AXA_ArtXArc. It logs deleted AXA_IDs in URE_UsunieteRekordy
 * under the full table name as not yet sent, then removes their KMR_KomunikacjaRekordy rows keyed
 * 'AXA'.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// The AXA_ArtXArc delete trigger works like the AXD one. Only deleted IDs not already in
    /// URE_UsunieteRekordy are inserted.
    /// </summary>
    public class AutoTrigger_AXA_ArtXArc_Delete_Komunikacja
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_AXA_ArtXArc_Delete_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The IF EXISTS guards only the INSERT. The DELETE after it runs on every firing and
            // matches nothing when Deleted is empty. An ID that is already logged gets no second
            // URE row.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_AXA_ArtXArc_Delete_Komunikacja 
    ON AXA_ArtXArc AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'AXA_ArtXArc', 
        AXA_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'AXA_ArtXArc' and URE_TabelaID = AXA_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'AXA' AND KMR_TabelaID = AXA_ID

END
";

            return storedObject;
        }
    }
}
