/*
 * Builds a DBStoredObject that describes an AFTER DELETE trigger on dbo.OXR_OhnXRoz, with the SQL
 * kept in one escaped string that uses \r\n line breaks. The trigger logs each deleted OXR_ID in
 * URE_UsunieteRekordy with URE_CzyWyslane 0. It also clears the KMR_KomunikacjaRekordy rows keyed
 * by 'OXR' and the deleted ID.
 */
using System.Data.SqlClient;
using System.Security.Cryptography;
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_OXR_OhnXRoz_Delete_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject SO = new DBStoredObject();
			// _Name is the same string as the trigger name in the CREATE TRIGGER text.
			SO._Name =        "AutoTrigger_OXR_OhnXRoz_Delete_Komunikacja";
			SO._Typ =         DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR
			// delete is not under that IF, so it runs every time.
			SO._Text = "CREATE TRIGGER AutoTrigger_OXR_OhnXRoz_Delete_Komunikacja \r\n    ON dbo.OXR_OhnXRoz AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        \'OXR_OhnXRoz\', \r\n        OXR_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = \'OXR_OhnXRoz\' and URE_TabelaID = OXR_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'OXR' AND KMR_TabelaID = OXR_ID\r\n\r\nEND\r\n";
			return SO;
		}
    }
}
