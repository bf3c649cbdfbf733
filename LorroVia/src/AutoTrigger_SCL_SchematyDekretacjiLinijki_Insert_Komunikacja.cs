/*
 * Supplies the AFTER INSERT trigger for SCL_SchematyDekretacjiLinijki as a DBStoredObject of type
 * TR, named the same as the class.
 */
using System.Runtime.Remoting;

using TortaDor;

namespace LorroVia {
	public class AutoTrigger_SCL_SchematyDekretacjiLinijki_Insert_Komunikacja {
		public static DBStoredObject CreateStoredObject() {
			DBStoredObject oStoredObject = new DBStoredObject();
			oStoredObject._Name = "AutoTrigger_SCL_SchematyDekretacjiLinijki_Insert_Komunikacja";
			oStoredObject._Typ = DBStoredObjectTypes.TR;
			// For each inserted row, this deletes the KMR_KomunikacjaRekordy rows whose
			// KMR_TabelaNazwa is 'SCL' and whose KMR_TabelaID equals that row's SCL_ID.
			oStoredObject._Text = "CREATE TRIGGER AutoTrigger_SCL_SchematyDekretacjiLinijki_Insert_Komunikacja \r\n    ON SCL_SchematyDekretacjiLinijki AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SCL' AND KMR_TabelaID = SCL_ID\r\n\r\nEND\r\n";
			return oStoredObject;
		}
	}
}
