using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// The AXA_ArtXArc delete trigger works like the AXD one. It logs to URE_UsunieteRekordy only
    /// if none of the deleted IDs is already present, and it clears the 'AXA'
    /// KMR_KomunikacjaRekordy rows.
    /// </summary>
    public class AutoTrigger_AXA_ArtXArc_Delete_Komunikacja
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_AXA_ArtXArc_Delete_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.Trigger;
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_AXA_ArtXArc_Delete_Komunikacja 
    ON AXA_ArtXArc AFTER DELETE 
AS
BEGIN

IF NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) JOIN DELETED on URE_TabelaNazwa = 'AXA_ArtXArc' and URE_TabelaID = AXA_ID)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'AXA_ArtXArc', 
        AXA_ID, 
        0 
    FROM Deleted 

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'AXA' AND KMR_TabelaID = AXA_ID

END
";

            return storedObject;
        }
    }
}
