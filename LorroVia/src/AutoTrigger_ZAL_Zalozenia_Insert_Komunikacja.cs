/*
 * Builds a fixed AFTER INSERT trigger definition for ZAL_Zalozenia that deletes
 * KMR_KomunikacjaRekordy rows tagged 'ZAL' whose KMR_TabelaID equals a newly inserted ZAL_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZAL_Zalozenia_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

			dbStoredObject._Name = "AutoTrigger_ZAL_Zalozenia_Insert_Komunikacja";
			dbStoredObject._Typ = DBStoredObjectTypes.TR;
			dbStoredObject._Text=""; 
			// A multi-row insert is handled by a single set-based delete.
			dbStoredObject._Text+=@"CREATE TRIGGER AutoTrigger_ZAL_Zalozenia_Insert_Komunikacja 
    ON ZAL_Zalozenia AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZAL' AND KMR_TabelaID = ZAL_ID

END
";

            return dbStoredObject;
        }
    }
}
