/*
 * Supplies the AFTER DELETE trigger for SGO_StronyGalerieObrazki as a DBStoredObject of type TR.
 * The trigger logs removed IDs and clears their KMR_KomunikacjaRekordy entries.
 */
using System.Runtime.Remoting;

using TortaDor;

namespace LorroVia {
	public class AutoTrigger_SGO_StronyGalerieObrazki_Delete_Komunikacja {
		public static DBStoredObject CreateStoredObject() {
			DBStoredObject oStoredObject = new DBStoredObject();
			oStoredObject._Name = "AutoTrigger_SGO_StronyGalerieObrazki_Delete_Komunikacja";
			// The script stores each logged ID under the full table name with URE_CzyWyslane set
			// to 0. For example, deleting IDs 4 and 7 when 4 is already logged adds one row, for
			// 7.
			oStoredObject._Typ = DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR cleanup
			// always runs and is keyed by the prefix 'SGO'.
			oStoredObject._Text = "\r\nCREATE TRIGGER AutoTrigger_SGO_StronyGalerieObrazki_Delete_Komunikacja \r\n    ON SGO_StronyGalerieObrazki AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'SGO_StronyGalerieObrazki', \r\n        SGO_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SGO_StronyGalerieObrazki' and URE_TabelaID = SGO_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'SGO' AND KMR_TabelaID = SGO_ID\r\n\r\nEND\r\n";
			return oStoredObject;
		}
	}
}
