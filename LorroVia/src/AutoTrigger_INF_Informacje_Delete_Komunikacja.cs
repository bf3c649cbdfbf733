/*
 * Returns a stored-object record whose text creates an AFTER DELETE trigger on dbo.INF_Informacje,
 * logging each deleted row into URE_UsunieteRekordy.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_INF_Informacje_Delete_Komunikacja
	{	
		public static TortaDor.DBStoredObject CreateStoredObject ( )
		{
			TortaDor.DBStoredObject retValue = new TortaDor.DBStoredObject();
			
			retValue._Name = "AutoTrigger_INF_Informacje_Delete_Komunikacja";
			retValue._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Selecting from Deleted gives one URE_UsunieteRekordy row per deleted INF_ID, with
			// URE_CzyWyslane set to 0.
			retValue._Text = "CREATE TRIGGER AutoTrigger_INF_Informacje_Delete_Komunikacja \r\n    ON dbo.INF_Informacje AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'INF_Informacje', \r\n        INF_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";		
			return retValue;			
		}
	}
}
