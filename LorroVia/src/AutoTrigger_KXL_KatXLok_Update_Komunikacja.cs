/*
 * Builds the definition of an AFTER UPDATE trigger on KXL_KatXLok that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'KXL' for each updated KXL_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KXL_KatXLok_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_KXL_KatXLok_Update_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // Inserted holds the new values, so a changed KXL_ID leaves the rows under the old ID.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_KXL_KatXLok_Update_Komunikacja 
    ON KXL_KatXLok AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KXL' AND KMR_TabelaID = KXL_ID

END
";
            return obj;
        }
    }
}
