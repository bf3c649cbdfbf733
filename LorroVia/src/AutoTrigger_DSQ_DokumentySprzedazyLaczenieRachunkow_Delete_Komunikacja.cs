/*
 * Returns a DBStoredObject of type TR holding the script for an AFTER DELETE trigger on
 * dbo.DSQ_DokumentySprzedazyLaczenieRachunkow.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_DSQ_DokumentySprzedazyLaczenieRachunkow_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject result = new DBStoredObject();
			result._Name = "AutoTrigger_DSQ_DokumentySprzedazyLaczenieRachunkow_Delete_Komunikacja";
			result._Typ = DBStoredObjectTypes.TR;
			// The trigger copies every row of Deleted into URE_UsunieteRekordy, so deleting three
			// rows logs three DSQ_ID values, each with URE_CzyWyslane 0 and the literal table
			// name.
			result._Text = "CREATE TRIGGER AutoTrigger_DSQ_DokumentySprzedazyLaczenieRachunkow_Delete_Komunikacja \r\n    ON dbo.DSQ_DokumentySprzedazyLaczenieRachunkow AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        \'DSQ_DokumentySprzedazyLaczenieRachunkow\', \r\n        DSQ_ID, \r\n        0 \r\n    FROM Deleted \r\n\r\nEND\r\n";
			return result;
		}
	}
}
