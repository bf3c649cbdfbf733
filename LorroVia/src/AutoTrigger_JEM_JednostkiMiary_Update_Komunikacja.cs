/*
 * Returns a TR-typed stored-object record whose text creates an AFTER UPDATE trigger on
 * JEM_JednostkiMiary.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_JEM_JednostkiMiary_Update_Komunikacja
	{	
		public static TortaDor.DBStoredObject CreateStoredObject ( )
		{
			TortaDor.DBStoredObject retValue = new TortaDor.DBStoredObject();
			
			retValue._Name = "AutoTrigger_JEM_JednostkiMiary_Update_Komunikacja";
			retValue._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Joining Inserted, which holds the post-update values, removes the 'JEM' entries in
			// KMR_KomunikacjaRekordy for each updated JEM_ID, taking row locks.
			retValue._Text = "\r\nCREATE TRIGGER AutoTrigger_JEM_JednostkiMiary_Update_Komunikacja \r\n    ON JEM_JednostkiMiary AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'JEM' AND KMR_TabelaID = JEM_ID\r\n\r\nEND\r\n";		
			return retValue;			
		}
	}
}
