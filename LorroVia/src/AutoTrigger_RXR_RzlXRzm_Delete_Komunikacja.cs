  
/*
 * Fills a TortaDor.DBStoredObject with an AFTER DELETE trigger on RXR_RzlXRzm. The trigger adds
 * one URE_UsunieteRekordy row per deleted row, holding the table name, the deleted RXR_ID and
 * URE_CzyWyslane 0. It has no checks, and a delete of zero rows adds nothing.
 */
namespace LorroVia  
{  
    public class AutoTrigger_RXR_RzlXRzm_Delete_Komunikacja  
    {  
        public static TortaDor.DBStoredObject CreateStoredObject()  
        {  
            var storedObject = new TortaDor.DBStoredObject();  
            storedObject._Name = "AutoTrigger_RXR_RzlXRzm_Delete_Komunikacja";  
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;  
            storedObject._Text =  
                @"CREATE TRIGGER AutoTrigger_RXR_RzlXRzm_Delete_Komunikacja 
    ON RXR_RzlXRzm AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RXR_RzlXRzm', 
        RXR_ID, 
        0 
    FROM Deleted 

END
";
            return storedObject;  
        }  
    }  
} 
