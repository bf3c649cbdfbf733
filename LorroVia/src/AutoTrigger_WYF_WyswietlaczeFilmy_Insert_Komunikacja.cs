/*
 * Builds the stored-object definition of an AFTER INSERT trigger on WYF_WyswietlaczeFilmy that
 * deletes every KMR_KomunikacjaRekordy row whose KMR_TabelaNazwa is 'WYF' and whose KMR_TabelaID
 * matches an inserted WYF_ID.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_WYF_WyswietlaczeFilmy_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "AutoTrigger_WYF_WyswietlaczeFilmy_Insert_Komunikacja";
			storedObject._Typ = DBStoredObjectTypes.TR;
			storedObject._Text = @"CREATE TRIGGER AutoTrigger_WYF_WyswietlaczeFilmy_Insert_Komunikacja 
    ON WYF_WyswietlaczeFilmy AFTER INSERT 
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
