  
/*
 * Fills a TortaDor.DBStoredObject with an AFTER INSERT trigger on SSL_SchematySurowcowLinijki. The
 * trigger deletes KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is the short code 'SSL' and
 * whose KMR_TabelaID equals an inserted SSL_ID. Rows filed under the full table name do not match.
 */
namespace LorroVia  
{  
    public class AutoTrigger_SSL_SchematySurowcowLinijki_Insert_Komunikacja  
    {  
        public static TortaDor.DBStoredObject CreateStoredObject()  
        {  
            var storedObject = new TortaDor.DBStoredObject();  
            storedObject._Name = "AutoTrigger_SSL_SchematySurowcowLinijki_Insert_Komunikacja";  
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;  
            storedObject._Text =  
                @"CREATE TRIGGER AutoTrigger_SSL_SchematySurowcowLinijki_Insert_Komunikacja 
    ON SSL_SchematySurowcowLinijki AFTER INSERT 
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
