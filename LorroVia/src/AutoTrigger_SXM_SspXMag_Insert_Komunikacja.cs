/*
 * Describes an AFTER INSERT trigger on SXM_SspXMag that deletes KMR_KomunikacjaRekordy rows tagged
 * 'SXM' whose KMR_TabelaID equals an inserted SXM_ID.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_SXM_SspXMag_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_SXM_SspXMag_Insert_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// An insert that matches no KMR row deletes nothing and raises no error.
			dbObj._Text = "CREATE TRIGGER AutoTrigger_SXM_SspXMag_Insert_Komunikacja \r\n    ON SXM_SspXMag AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SXM' AND KMR_TabelaID = SXM_ID\r\n\r\nEND\r\n";
			return dbObj;
		}
	}
}
