/*
 * Returns a type TR DBStoredObject whose script creates an AFTER DELETE trigger on DXK_DKBXDKB.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_DXK_DKBXDKB_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject result = new DBStoredObject();
			result._Name = "AutoTrigger_DXK_DKBXDKB_Delete_Komunikacja";
			result._Typ = DBStoredObjectTypes.TR;
			// _Name repeats the trigger name used in the script, and each deleted DXK_ID is
			// written to URE_UsunieteRekordy with URE_CzyWyslane 0.
			result._Text = "CREATE TRIGGER AutoTrigger_DXK_DKBXDKB_Delete_Komunikacja \r\n    ON DXK_DKBXDKB AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        \'DXK_DKBXDKB\', \r\n        DXK_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
			return result;
		}
	}
}
