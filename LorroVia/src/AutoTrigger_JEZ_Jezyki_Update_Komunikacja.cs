/*
 * Builds and returns the TR-typed stored object for an AFTER UPDATE trigger on JEZ_Jezyki.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_JEZ_Jezyki_Update_Komunikacja
	{	
		public static TortaDor.DBStoredObject CreateStoredObject ( )
		{
			TortaDor.DBStoredObject retValue = new TortaDor.DBStoredObject();
			
			retValue._Name = "AutoTrigger_JEZ_Jezyki_Update_Komunikacja";
			retValue._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Updated rows are read from Inserted, so the 'JEZ' entries removed from
			// KMR_KomunikacjaRekordy are those matching each row's new JEZ_ID.
			retValue._Text = "\r\nCREATE TRIGGER AutoTrigger_JEZ_Jezyki_Update_Komunikacja \r\n    ON JEZ_Jezyki AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'JEZ' AND KMR_TabelaID = JEZ_ID\r\n\r\nEND\r\n";		
			return retValue;			
		}
	}
}
