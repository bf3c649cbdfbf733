/*
 * Builds the definition of an AFTER UPDATE trigger on SXO_StaXObr that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'SXO' for each updated row.
 */
namespace LorroVia 
{ 
    public class AutoTrigger_SXO_StaXObr_Update_Komunikacja 
    { 
        public static TortaDor.DBStoredObject CreateStoredObject() 
        { 
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject(); 

            objDBStoredObject._Name = "AutoTrigger_SXO_StaXObr_Update_Komunikacja"; 
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR; 
            // Inserted holds the new row values here, so a changed SXO_ID is matched only by its
            // new value.
            objDBStoredObject._Text = @" 
CREATE TRIGGER AutoTrigger_SXO_StaXObr_Update_Komunikacja 
    ON SXO_StaXObr AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SXO' AND KMR_TabelaID = SXO_ID

END
"; 

            return objDBStoredObject; 
        } 

    } 
}
