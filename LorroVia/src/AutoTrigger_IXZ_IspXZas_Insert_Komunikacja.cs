/*
 * Returns a stored-object record, typed TR, whose text creates an AFTER INSERT trigger on
 * IXZ_IspXZas.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_IXZ_IspXZas_Insert_Komunikacja
	{	
		public static TortaDor.DBStoredObject CreateStoredObject ( )
		{
			TortaDor.DBStoredObject retValue = new TortaDor.DBStoredObject();
			
			retValue._Name = "AutoTrigger_IXZ_IspXZas_Insert_Komunikacja";
			retValue._Typ = TortaDor.DBStoredObjectTypes.TR;
			// The join on Inserted removes each KMR_KomunikacjaRekordy entry whose table name is
			// 'IXZ' and whose KMR_TabelaID equals a newly inserted IXZ_ID.
			retValue._Text = "CREATE TRIGGER AutoTrigger_IXZ_IspXZas_Insert_Komunikacja \r\n    ON IXZ_IspXZas AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'IXZ' AND KMR_TabelaID = IXZ_ID\r\n\r\nEND\r\n";		
			return retValue;			
		}
	}
}
