/*
 * Builds a stored-object description whose SQL creates an AFTER DELETE trigger on
 * SNS_SpisyZNaturySuperaty. Each deleted row adds one URE_UsunieteRekordy row holding the full
 * table name, that row's SNS_ID and URE_CzyWyslane 0.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_SNS_SpisyZNaturySuperaty_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			// _Name repeats the trigger name used in the CREATE TRIGGER text.
			dbObj._Name = "AutoTrigger_SNS_SpisyZNaturySuperaty_Delete_Komunikacja";
			dbObj._Typ = DBStoredObjectTypes.TR;
			dbObj._Text = "CREATE TRIGGER AutoTrigger_SNS_SpisyZNaturySuperaty_Delete_Komunikacja \r\n    ON SNS_SpisyZNaturySuperaty AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'SNS_SpisyZNaturySuperaty', \r\n        SNS_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
			return dbObj;
		}
	}
}
