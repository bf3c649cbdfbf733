/*
 * Builds the stored-object description of an AFTER UPDATE trigger on RKA_RezerwacjeKanaly that
 * deletes KMR_KomunikacjaRekordy entries whose table name is 'RKA' and whose ID matches an updated
 * row.
 */
namespace LorroVia
{
	public class AutoTrigger_RKA_RezerwacjeKanaly_Update_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject _so = new TortaDor.DBStoredObject();
			_so._Name="AutoTrigger_RKA_RezerwacjeKanaly_Update_Komunikacja";
			_so._Typ=TortaDor.DBStoredObjectTypes.TR;
			// In an update trigger Inserted holds the new row values, so the match uses RKA_ID
			// after the update.
			_so._Text="\r\nCREATE TRIGGER AutoTrigger_RKA_RezerwacjeKanaly_Update_Komunikacja \r\n    ON RKA_RezerwacjeKanaly AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'RKA' AND KMR_TabelaID = RKA_ID\r\n\r\nEND\r\n";
			return _so;
		}
	}
}
