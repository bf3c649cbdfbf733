/*
 * Builds a fixed AFTER INSERT trigger definition for WYR_WyswietlaczeReklam that clears the
 * matching KMR_KomunikacjaRekordy entries.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_WYR_WyswietlaczeReklam_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

			dbStoredObject._Name = "AutoTrigger_WYR_WyswietlaczeReklam_Insert_Komunikacja";
			dbStoredObject._Typ = DBStoredObjectTypes.TR;
			dbStoredObject._Text=""; 
			// One set-based delete removes every KMR row tagged 'WYR' whose KMR_TabelaID equals a
			// new WYR_ID, whatever the batch size; an empty batch deletes nothing.
			dbStoredObject._Text+=@"CREATE TRIGGER AutoTrigger_WYR_WyswietlaczeReklam_Insert_Komunikacja 
    ON WYR_WyswietlaczeReklam AFTER INSERT 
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
