/*
 * Builds the definition of an AFTER UPDATE trigger on SXA_SsgXArt that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'SXA' for each updated row.
 */
namespace LorroVia 
{ 
    public class AutoTrigger_SXA_SsgXArt_Update_Komunikacja 
    { 
        public static TortaDor.DBStoredObject CreateStoredObject() 
        { 
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject(); 

            objDBStoredObject._Name = "AutoTrigger_SXA_SsgXArt_Update_Komunikacja"; 
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR; 
            // In an AFTER UPDATE trigger Inserted holds the new row values, so a changed SXA_ID is
            // matched only by its new value.
            objDBStoredObject._Text = @" 
CREATE TRIGGER AutoTrigger_SXA_SsgXArt_Update_Komunikacja 
    ON SXA_SsgXArt AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SXA' AND KMR_TabelaID = SXA_ID

END
"; 

            return objDBStoredObject; 
        } 

    } 
}
