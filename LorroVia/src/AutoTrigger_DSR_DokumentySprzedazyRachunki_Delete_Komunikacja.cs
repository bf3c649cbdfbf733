/*
 * Returns a DBStoredObject of type TR carrying the script for an AFTER DELETE trigger on
 * DSR_DokumentySprzedazyRachunki.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_DSR_DokumentySprzedazyRachunki_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject result = new DBStoredObject();
			result._Name = "AutoTrigger_DSR_DokumentySprzedazyRachunki_Delete_Komunikacja";
			result._Typ = DBStoredObjectTypes.TR;
			// The insert is set-based over Deleted under a ROWLOCK hint, so a multi-row delete
			// logs one URE_UsunieteRekordy row per removed DSR_ID, each marked URE_CzyWyslane 0.
			result._Text = "CREATE TRIGGER AutoTrigger_DSR_DokumentySprzedazyRachunki_Delete_Komunikacja \r\n    ON DSR_DokumentySprzedazyRachunki AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        \'DSR_DokumentySprzedazyRachunki\', \r\n        DSR_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
			return result;
		}
	}
}
