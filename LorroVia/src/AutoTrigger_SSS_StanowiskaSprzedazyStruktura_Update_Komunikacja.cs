/*
 * Describes an AFTER UPDATE trigger on SSS_StanowiskaSprzedazyStruktura whose body matches the
 * insert trigger's: it deletes KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'SSS' and
 * whose KMR_TabelaID matches an updated SSS_ID.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Update_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// In an AFTER UPDATE trigger, Inserted holds the new row images, so the join uses the
			// post-update SSS_ID.
			dbObj._Text = "\r\nCREATE TRIGGER AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Update_Komunikacja \r\n    ON SSS_StanowiskaSprzedazyStruktura AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SSS' AND KMR_TabelaID = SSS_ID\r\n\r\nEND\r\n";
			return dbObj;
		}
	}
}
