/*
 * Supplies the AFTER UPDATE trigger for SCL_SchematyDekretacjiLinijki as a DBStoredObject of type
 * TR; its body matches the insert trigger's.
 */
using System.Runtime.Remoting;

using TortaDor;

namespace LorroVia {
	public class AutoTrigger_SCL_SchematyDekretacjiLinijki_Update_Komunikacja {
		public static DBStoredObject CreateStoredObject() {
			DBStoredObject oStoredObject = new DBStoredObject();
			oStoredObject._Name = "AutoTrigger_SCL_SchematyDekretacjiLinijki_Update_Komunikacja";
			oStoredObject._Typ = DBStoredObjectTypes.TR;
			// Inserted holds the rows' new values, so 'SCL' entries in KMR_KomunikacjaRekordy are
			// matched on the SCL_ID after the update. An update that touches no rows deletes
			// nothing.
			oStoredObject._Text = "\r\nCREATE TRIGGER AutoTrigger_SCL_SchematyDekretacjiLinijki_Update_Komunikacja \r\n    ON SCL_SchematyDekretacjiLinijki AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SCL' AND KMR_TabelaID = SCL_ID\r\n\r\nEND\r\n";
			return oStoredObject;
		}
	}
}
