/*
 * Builds a stored-object descriptor for a SQL trigger that, after an update to
 * KID_KontrahenciInformacjeDodatkowe, deletes the KMR_KomunikacjaRekordy rows tagged 'KID' for the
 * updated IDs.
 */
namespace LorroVia {
	public class AutoTrigger_KID_KontrahenciInformacjeDodatkowe_Update_Komunikacja {
		public static TortaDor.DBStoredObject CreateStoredObject() {
			TortaDor.DBStoredObject _Result = new TortaDor.DBStoredObject();
			_Result._Name = "AutoTrigger_KID_KontrahenciInformacjeDodatkowe_Update_Komunikacja";
			_Result._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Joining on Inserted covers every row changed by one UPDATE statement, so updating
			// three KID rows removes the records for all three.
			_Result._Text = "CREATE TRIGGER AutoTrigger_KID_KontrahenciInformacjeDodatkowe_Update_Komunikacja \r\n    ON dbo.KID_KontrahenciInformacjeDodatkowe AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'KID' AND KMR_TabelaID = KID_ID\r\n\r\nEND\r\n";
			
			return _Result;
			}
	}
}
