/*
 * Describes an AFTER UPDATE trigger on SXM_SspXMag that, for every updated row, deletes the
 * KMR_KomunikacjaRekordy rows tagged 'SXM' with that SXM_ID.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_SXM_SspXMag_Update_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_SXM_SspXMag_Update_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// The join reads Inserted, the post-update rows, so matching uses the new SXM_ID
			// value.
			dbObj._Text = "\r\nCREATE TRIGGER AutoTrigger_SXM_SspXMag_Update_Komunikacja \r\n    ON SXM_SspXMag AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SXM' AND KMR_TabelaID = SXM_ID\r\n\r\nEND\r\n";
			return dbObj;
		}
	}
}
