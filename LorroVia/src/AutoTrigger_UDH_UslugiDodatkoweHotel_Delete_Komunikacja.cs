using TortaDor;

namespace LorroVia
{
	
	/// <summary>
	/// AFTER DELETE trigger that records deleted UDH rows for sync between sites.
	/// </summary>
	public class AutoTrigger_UDH_UslugiDodatkoweHotel_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject ()
		{
			var result = new DBStoredObject ();
			result._Name = "AutoTrigger_UDH_UslugiDodatkoweHotel_Delete_Komunikacja";
			result._Typ = DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. Without BEGIN/END
			// the IF guards only the INSERT; the KMR_KomunikacjaRekordy cleanup, keyed by the
			// short code 'UDH', always runs.
			result._Text = "CREATE TRIGGER AutoTrigger_UDH_UslugiDodatkoweHotel_Delete_Komunikacja \r\n    ON dbo.UDH_UslugiDodatkoweHotel AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'UDH_UslugiDodatkoweHotel', \r\n        UDH_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'UDH_UslugiDodatkoweHotel' and URE_TabelaID = UDH_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'UDH' AND KMR_TabelaID = UDH_ID\r\n\r\nEND\r\n";
			return result;
		}
	}
}
