using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds an AFTER DELETE trigger that queues deleted ZDI_ZywienieDiety ids in
    /// URE_UsunieteRekordy and drops their KMR_KomunikacjaRekordy entries.
    /// </summary>
    public class AutoTrigger_ZDI_ZywienieDiety_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject oObj = new DBStoredObject();
            oObj._Name = "AutoTrigger_ZDI_ZywienieDiety_Delete_Komunikacja";
            oObj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. Queued rows
            // start with URE_CzyWyslane = 0. The KMR delete runs every time, matched on the
            // short code 'ZDI'.
            oObj._Text = @"
CREATE TRIGGER AutoTrigger_ZDI_ZywienieDiety_Delete_Komunikacja 
    ON ZDI_ZywienieDiety AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZDI_ZywienieDiety', 
        ZDI_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZDI_ZywienieDiety' and URE_TabelaID = ZDI_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZDI' AND KMR_TabelaID = ZDI_ID

END
";
            return oObj;
        }
    }
}
