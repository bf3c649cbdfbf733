/*
 * Supplies the stored-object definition (name, type TR and script) for an AFTER DELETE trigger on
 * DST_DokumentySprzedazyTeksty.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_DST_DokumentySprzedazyTeksty_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject result = new DBStoredObject();
			result._Name = "AutoTrigger_DST_DokumentySprzedazyTeksty_Delete_Komunikacja";
			result._Typ = DBStoredObjectTypes.TR;
			// Each delete records the literal table name and every removed DST_ID in
			// URE_UsunieteRekordy with URE_CzyWyslane 0, so deleting IDs 5 and 9 yields two log
			// rows.
			result._Text = "CREATE TRIGGER AutoTrigger_DST_DokumentySprzedazyTeksty_Delete_Komunikacja \r\n    ON DST_DokumentySprzedazyTeksty AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        \'DST_DokumentySprzedazyTeksty\', \r\n        DST_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
			return result;
		}
	}
}
