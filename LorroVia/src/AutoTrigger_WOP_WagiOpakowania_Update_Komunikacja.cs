/*
 * Builds the stored-object definition of an AFTER UPDATE trigger on WOP_WagiOpakowania that
 * deletes the KMR_KomunikacjaRekordy rows with KMR_TabelaNazwa 'WOP' and a KMR_TabelaID equal to
 * an updated row's new WOP_ID.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_WOP_WagiOpakowania_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "AutoTrigger_WOP_WagiOpakowania_Update_Komunikacja";
			storedObject._Typ = DBStoredObjectTypes.TR;
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_WOP_WagiOpakowania_Update_Komunikacja 
    ON WOP_WagiOpakowania AFTER UPDATE 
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
