/*
 * Builds a DBStoredObject for an AFTER DELETE trigger on dbo.PRA_ProwizjeAgentow, with the SQL
 * kept in one escaped string that uses \r\n line breaks. The trigger queues each deleted PRA_ID in
 * URE_UsunieteRekordy with URE_CzyWyslane 0. It also clears the KMR_KomunikacjaRekordy rows whose
 * KMR_TabelaNazwa is 'PRA' and whose KMR_TabelaID is a deleted ID.
 */
using System.Data.SqlClient;
using System.Security.Cryptography;
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_PRA_ProwizjeAgentow_Delete_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject SO = new DBStoredObject();
			// _Name is the same string as the trigger name in the CREATE TRIGGER text.
			SO._Name =        "AutoTrigger_PRA_ProwizjeAgentow_Delete_Komunikacja";
			SO._Typ =         DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete
			// sits outside the IF, so it always runs.
			SO._Text = "CREATE TRIGGER AutoTrigger_PRA_ProwizjeAgentow_Delete_Komunikacja \r\n    ON dbo.PRA_ProwizjeAgentow AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        \'PRA_ProwizjeAgentow\', \r\n        PRA_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = \'PRA_ProwizjeAgentow\' and URE_TabelaID = PRA_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'PRA' AND KMR_TabelaID = PRA_ID\r\n\r\nEND\r\n";
			return SO;
		}
    }
}
