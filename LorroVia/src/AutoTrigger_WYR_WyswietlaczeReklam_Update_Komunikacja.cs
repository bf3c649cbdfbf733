/*
 * Builds a fixed AFTER UPDATE trigger definition for WYR_WyswietlaczeReklam, with the same body as
 * the insert variant.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_WYR_WyswietlaczeReklam_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

			dbStoredObject._Name = "AutoTrigger_WYR_WyswietlaczeReklam_Update_Komunikacja";
			dbStoredObject._Typ = DBStoredObjectTypes.TR;
			dbStoredObject._Text="\r\n"; 
			// Inserted holds the updated rows' new values, so when WYR_ID itself changes, the KMR
			// rows for the new ID are removed, not those for the old one.
			dbStoredObject._Text+=@"CREATE TRIGGER AutoTrigger_WYR_WyswietlaczeReklam_Update_Komunikacja 
    ON WYR_WyswietlaczeReklam AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'WYR' AND KMR_TabelaID = WYR_ID

END
";

            return dbStoredObject;
        }
    }
}
