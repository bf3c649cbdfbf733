/*
 * Builds a DBStoredObject for an AFTER UPDATE trigger on RXM_RecXMag that removes
 * KMR_KomunikacjaRekordy entries coded 'RXM' for the updated rows.
 */
namespace LorroVia
{
    using TortaDor;
    
    public class AutoTrigger_RXM_RecXMag_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        { 
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_RXM_RecXMag_Update_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // In an AFTER UPDATE trigger Inserted holds the new row values, so entries are matched
            // on the RXM_ID after the update.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_RXM_RecXMag_Update_Komunikacja 
    ON RXM_RecXMag AFTER UPDATE 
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
