/*
 * Builds the definition of an AFTER INSERT trigger on SXO_StaXObr that deletes
 * KMR_KomunikacjaRekordy rows whose KMR_TabelaID equals a newly inserted SXO_ID.
 */
namespace LorroVia 
{ 
    public class AutoTrigger_SXO_StaXObr_Insert_Komunikacja 
    { 
        public static TortaDor.DBStoredObject CreateStoredObject() 
        { 
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject(); 

            objDBStoredObject._Name = "AutoTrigger_SXO_StaXObr_Insert_Komunikacja"; 
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR; 
            // Rows are matched by the short tag 'SXO' rather than the table name, and an insert of
            // zero rows deletes nothing.
            objDBStoredObject._Text = @" 
CREATE TRIGGER AutoTrigger_SXO_StaXObr_Insert_Komunikacja 
    ON SXO_StaXObr AFTER INSERT 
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
