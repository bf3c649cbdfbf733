/*
 * Builds the stored-object description of an AFTER INSERT trigger on RKA_RezerwacjeKanaly that
 * deletes KMR_KomunikacjaRekordy entries whose table name is 'RKA' and whose ID matches an
 * inserted RKA_ID.
 */
namespace LorroVia
{
	public class AutoTrigger_RKA_RezerwacjeKanaly_Insert_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject _so = new TortaDor.DBStoredObject();
			_so._Name="AutoTrigger_RKA_RezerwacjeKanaly_Insert_Komunikacja";
			_so._Typ=TortaDor.DBStoredObjectTypes.TR;
			// The join covers every row in Inserted at once, so multi-row inserts are handled.
			_so._Text="CREATE TRIGGER AutoTrigger_RKA_RezerwacjeKanaly_Insert_Komunikacja \r\n    ON RKA_RezerwacjeKanaly AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'RKA' AND KMR_TabelaID = RKA_ID\r\n\r\nEND\r\n";
			return _so;
		}
	}
}
