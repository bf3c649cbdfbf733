using System.Runtime.Remoting;

using TortaDor;

namespace LorroVia {
	/// <summary>
	/// Builds the AFTER DELETE trigger that queues deleted SPR rows in URE_UsunieteRekordy with
	/// URE_CzyWyslane = 0 and removes their KMR_KomunikacjaRekordy entries.
	/// </summary>
	public class AutoTrigger_SPR_SposobyPotwierdzeniaRezerwacji_Delete_Komunikacja {
		public static DBStoredObject CreateStoredObject() {
			DBStoredObject oStoredObject = new DBStoredObject();
			oStoredObject._Name = "AutoTrigger_SPR_SposobyPotwierdzeniaRezerwacji_Delete_Komunikacja";
			oStoredObject._Typ = DBStoredObjectTypes.TR;
			// The NOT EXISTS check covers all deleted rows together. Only deleted IDs not already
			// in URE_UsunieteRekordy are inserted. The KMR delete runs either way and matches on
			// the short prefix 'SPR', not on the full table name.
			oStoredObject._Text = "\r\nCREATE TRIGGER AutoTrigger_SPR_SposobyPotwierdzeniaRezerwacji_Delete_Komunikacja \r\n    ON SPR_SposobyPotwierdzeniaRezerwacji AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'SPR_SposobyPotwierdzeniaRezerwacji', \r\n        SPR_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SPR_SposobyPotwierdzeniaRezerwacji' and URE_TabelaID = SPR_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'SPR' AND KMR_TabelaID = SPR_ID\r\n\r\nEND\r\n";
			return oStoredObject;
		}
	}
}
