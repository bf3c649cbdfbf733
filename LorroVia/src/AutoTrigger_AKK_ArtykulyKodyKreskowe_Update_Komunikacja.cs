/*
 * Returns a DBStoredObject holding the text of an AFTER UPDATE trigger on
 * AKK_ArtykulyKodyKreskowe. For every updated row, that trigger deletes the KMR_KomunikacjaRekordy
 * rows tagged 'AKK' whose KMR_TabelaID equals the row's AKK_ID.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_AKK_ArtykulyKodyKreskowe_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "AutoTrigger_AKK_ArtykulyKodyKreskowe_Update_Komunikacja";
			storedObject._Typ = DBStoredObjectTypes.TR;
			storedObject._Text = @"
CREATE TRIGGER AutoTrigger_AKK_ArtykulyKodyKreskowe_Update_Komunikacja 
    ON AKK_ArtykulyKodyKreskowe AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AKK' AND KMR_TabelaID = AKK_ID

END
";
			return storedObject;
		}
	}
}
