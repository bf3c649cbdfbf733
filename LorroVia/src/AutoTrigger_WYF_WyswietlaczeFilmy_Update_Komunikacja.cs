/*
 * Builds the stored-object definition of an AFTER UPDATE trigger on WYF_WyswietlaczeFilmy that
 * deletes the KMR_KomunikacjaRekordy rows with KMR_TabelaNazwa 'WYF' and a KMR_TabelaID equal to
 * an updated row's new WYF_ID.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_WYF_WyswietlaczeFilmy_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "AutoTrigger_WYF_WyswietlaczeFilmy_Update_Komunikacja";
			storedObject._Typ = DBStoredObjectTypes.TR;
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_WYF_WyswietlaczeFilmy_Update_Komunikacja 
    ON WYF_WyswietlaczeFilmy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'WYF' AND KMR_TabelaID = WYF_ID

END
";

			return storedObject;
		}
	}
}
