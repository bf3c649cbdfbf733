/*
 * Supplies, as a new DBStoredObject on each call, an AFTER UPDATE trigger on dbo.OXR_OhnXRoz.
 */
using System.Data.SqlTypes;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OXR_OhnXRoz_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();

            storedObject._Name = "AutoTrigger_OXR_OhnXRoz_Update_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;

            // Uses the post-update OXR_ID of every updated row to delete matching
            // KMR_KomunikacjaRekordy entries tagged 'OXR'.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_OXR_OhnXRoz_Update_Komunikacja 
    ON dbo.OXR_OhnXRoz AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OXR' AND KMR_TabelaID = OXR_ID

END
";
            return storedObject;
        }
    }
}
