// Descr: Trigger Creator


using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds an AFTER DELETE trigger on DSB_DokumentySprzedazyNumeryBonow that writes one
    /// URE_UsunieteRekordy row per deleted row, with the full table name, the deleted DSB_ID and
    /// URE_CzyWyslane set to 0.
    /// </summary>
    public class AutoTrigger_DSB_DokumentySprzedazyNumeryBonow_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_DSB_DokumentySprzedazyNumeryBonow_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // No filter skips IDs already in URE_UsunieteRekordy, and no KMR_KomunikacjaRekordy
            // cleanup follows, unlike the CEW trigger.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_DSB_DokumentySprzedazyNumeryBonow_Delete_Komunikacja 
    ON DSB_DokumentySprzedazyNumeryBonow AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DSB_DokumentySprzedazyNumeryBonow', 
        DSB_ID, 
        0 
    FROM Deleted 

END
";

            return dbObj;
        }
    }


}
