/*
 * Produces an AFTER UPDATE trigger on RAP_RezerwacjeAnulacjePrzyczyny that deletes 'RAP'-tagged
 * KMR_KomunikacjaRekordy rows for the updated records.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_RAP_RezerwacjeAnulacjePrzyczyny_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_RAP_RezerwacjeAnulacjePrzyczyny_Update_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Inserted holds post-update values. If RAP_ID itself changes from 4 to 9, KMR rows
			// for 9 are removed and those for 4 stay.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RAP_RezerwacjeAnulacjePrzyczyny_Update_Komunikacja 
    ON RAP_RezerwacjeAnulacjePrzyczyny AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RAP' AND KMR_TabelaID = RAP_ID

END
";
			return dbObj;
		}
	}
}
