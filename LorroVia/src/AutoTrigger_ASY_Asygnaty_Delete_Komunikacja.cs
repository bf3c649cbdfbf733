/*
 * Builds a DBStoredObject that carries the name, the TR type and the CREATE TRIGGER text of an
 * AFTER DELETE trigger on ASY_Asygnaty.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_ASY_Asygnaty_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dBStoredObject = new DBStoredObject();
			dBStoredObject._Name = "AutoTrigger_ASY_Asygnaty_Delete_Komunikacja";
			dBStoredObject._Typ = DBStoredObjectTypes.TR;
			// The SELECT from Deleted writes one URE_UsunieteRekordy row per deleted row, holding
			// the table name, ASY_ID and URE_CzyWyslane 0.
			dBStoredObject._Text = "CREATE TRIGGER AutoTrigger_ASY_Asygnaty_Delete_Komunikacja \r\n    ON ASY_Asygnaty AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'ASY_Asygnaty', \r\n        ASY_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
			return dBStoredObject;
		}
	}
}
