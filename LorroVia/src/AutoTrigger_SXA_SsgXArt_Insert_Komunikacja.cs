/*
 * Builds the definition of an AFTER INSERT trigger on SXA_SsgXArt that deletes
 * KMR_KomunikacjaRekordy rows whose KMR_TabelaID equals a newly inserted SXA_ID.
 */
namespace LorroVia 
{ 
    public class AutoTrigger_SXA_SsgXArt_Insert_Komunikacja 
    { 
        public static TortaDor.DBStoredObject CreateStoredObject() 
        { 
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject(); 

            objDBStoredObject._Name = "AutoTrigger_SXA_SsgXArt_Insert_Komunikacja"; 
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR; 
            // Rows are matched by the short tag 'SXA', not the full table name, and ROWLOCK asks
            // for row-level locks on the deleted rows.
            objDBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_SXA_SsgXArt_Insert_Komunikacja 
    ON SXA_SsgXArt AFTER INSERT 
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
