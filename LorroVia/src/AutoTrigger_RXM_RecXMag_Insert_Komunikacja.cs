/*
 * Builds a DBStoredObject for an AFTER INSERT trigger on RXM_RecXMag that deletes
 * KMR_KomunikacjaRekordy entries with table code 'RXM' and an ID equal to a new RXM_ID.
 */
namespace LorroVia
{
    using TortaDor;
    
    public class AutoTrigger_RXM_RecXMag_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        { 
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_RXM_RecXMag_Insert_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The join over Inserted handles a multi-row insert in one statement, and rows with no
            // match leave KMR untouched.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_RXM_RecXMag_Insert_Komunikacja 
    ON RXM_RecXMag AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RXM' AND KMR_TabelaID = RXM_ID

END
";
            return storedObject;
        }
    }
}
