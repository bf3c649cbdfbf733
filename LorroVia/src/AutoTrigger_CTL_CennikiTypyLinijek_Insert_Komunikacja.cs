/*
 * Builds a DBStoredObject with the TR type whose text creates an AFTER INSERT trigger on
 * CTL_CennikiTypyLinijek.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_CTL_CennikiTypyLinijek_Insert_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dBStoredObject = new DBStoredObject();
			dBStoredObject._Name = "AutoTrigger_CTL_CennikiTypyLinijek_Insert_Komunikacja";
			dBStoredObject._Typ = DBStoredObjectTypes.TR;
			// For each inserted CTL_ID, the join deletes the KMR_KomunikacjaRekordy rows whose ID
			// matches and whose table name is the short key 'CTL'.
			dBStoredObject._Text = "CREATE TRIGGER AutoTrigger_CTL_CennikiTypyLinijek_Insert_Komunikacja \r\n    ON CTL_CennikiTypyLinijek AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'CTL' AND KMR_TabelaID = CTL_ID\r\n\r\nEND\r\n";
			return dBStoredObject;
		}
	}
}
