/*
 * Builds the stored-object definition of an AFTER INSERT trigger on WOP_WagiOpakowania that
 * deletes every KMR_KomunikacjaRekordy row whose KMR_TabelaNazwa is 'WOP' and whose KMR_TabelaID
 * matches an inserted WOP_ID.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_WOP_WagiOpakowania_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "AutoTrigger_WOP_WagiOpakowania_Insert_Komunikacja";
			storedObject._Typ = DBStoredObjectTypes.TR;
			storedObject._Text = @"CREATE TRIGGER AutoTrigger_WOP_WagiOpakowania_Insert_Komunikacja 
    ON WOP_WagiOpakowania AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'WOP' AND KMR_TabelaID = WOP_ID

END
";

			return storedObject;
		}
	}
}
