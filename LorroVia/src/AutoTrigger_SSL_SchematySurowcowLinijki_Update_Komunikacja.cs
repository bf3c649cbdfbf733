  
/*
 * Fills a TortaDor.DBStoredObject with an AFTER UPDATE trigger on SSL_SchematySurowcowLinijki. The
 * trigger deletes KMR_KomunikacjaRekordy rows filed under 'SSL' and an updated row's SSL_ID. It
 * joins Inserted only, so when an update changes SSL_ID, entries under the old ID remain.
 */
namespace LorroVia  
{  
    public class AutoTrigger_SSL_SchematySurowcowLinijki_Update_Komunikacja  
    {  
        public static TortaDor.DBStoredObject CreateStoredObject()  
        {  
            var storedObject = new TortaDor.DBStoredObject();  
            storedObject._Name = "AutoTrigger_SSL_SchematySurowcowLinijki_Update_Komunikacja";  
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;  
            storedObject._Text =  
                @"
CREATE TRIGGER AutoTrigger_SSL_SchematySurowcowLinijki_Update_Komunikacja 
    ON SSL_SchematySurowcowLinijki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SSL' AND KMR_TabelaID = SSL_ID

END
";
            return storedObject;  
        }  
    }  
} 
