/*
 * Describes an AFTER DELETE trigger on SXS_StaXSzu. It first logs the deleted IDs in
 * URE_UsunieteRekordy with URE_CzyWyslane 0, then removes the matching KMR_KomunikacjaRekordy
 * rows.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_SXS_StaXSzu_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_SXS_StaXSzu_Delete_Komunikacja";
			// In the SQL, the IF EXISTS guard has no BEGIN, so it covers only the INSERT. The KMR
			// DELETE runs every time but matches nothing when Deleted is empty.
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows use the
			// short name 'SXS'.
			dbObj._Text = "\r\nCREATE TRIGGER AutoTrigger_SXS_StaXSzu_Delete_Komunikacja \r\n    ON SXS_StaXSzu AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'SXS_StaXSzu', \r\n        SXS_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SXS_StaXSzu' and URE_TabelaID = SXS_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'SXS' AND KMR_TabelaID = SXS_ID\r\n\r\nEND\r\n";
			return dbObj;
		}
	}
}
