/*
 * Builds a DBStoredObject whose script creates an AFTER UPDATE trigger on TUZ_TuryZywieniowe that
 * deletes the KMR_KomunikacjaRekordy rows tagged 'TUZ' for the updated rows.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_TUZ_TuryZywieniowe_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject ret = new DBStoredObject();
			ret._Name = "AutoTrigger_TUZ_TuryZywieniowe_Update_Komunikacja";
			ret._Typ = DBStoredObjectTypes.TR;
			// Inserted holds the values after the update, so rows are matched on the new TUZ_ID.
			ret._Text = @"
CREATE TRIGGER AutoTrigger_TUZ_TuryZywieniowe_Update_Komunikacja 
    ON TUZ_TuryZywieniowe AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'TUZ' AND KMR_TabelaID = TUZ_ID

END
";
			return ret;
		}
	}
}
