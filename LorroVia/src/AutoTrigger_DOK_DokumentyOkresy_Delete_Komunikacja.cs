using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Builds the AFTER DELETE trigger that records deleted DOK_DokumentyOkresy rows for exchange
	/// between sites.
	/// </summary>
	public class AutoTrigger_DOK_DokumentyOkresy_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dBStoredObject = new DBStoredObject();
			dBStoredObject._Name = "AutoTrigger_DOK_DokumentyOkresy_Delete_Komunikacja";
			dBStoredObject._Typ = DBStoredObjectTypes.TR;
			// The IF guards only the INSERT that follows. Only deleted IDs not already in
			// URE_UsunieteRekordy are inserted. The KMR cleanup runs every time and uses the short
			// key 'DOK', not the full table name.
			dBStoredObject._Text = "\r\nCREATE TRIGGER AutoTrigger_DOK_DokumentyOkresy_Delete_Komunikacja \r\n    ON DOK_DokumentyOkresy AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'DOK_DokumentyOkresy', \r\n        DOK_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'DOK_DokumentyOkresy' and URE_TabelaID = DOK_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'DOK' AND KMR_TabelaID = DOK_ID\r\n\r\nEND\r\n";
			return dBStoredObject;
		}
	}
}
