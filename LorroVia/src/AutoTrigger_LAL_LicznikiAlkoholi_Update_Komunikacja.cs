/*
 * Builds a DBStoredObject of type TR holding an AFTER UPDATE trigger on LAL_LicznikiAlkoholi that
 * deletes KMR_KomunikacjaRekordy rows for each updated record.
 */
#pragma warning disable 108
namespace LorroVia {
    using TortaDor;

    public class AutoTrigger_LAL_LicznikiAlkoholi_Update_Komunikacja {

        public static DBStoredObject CreateStoredObject() {
			DBStoredObject retVal = new DBStoredObject();
			retVal._Name = "AutoTrigger_LAL_LicznikiAlkoholi_Update_Komunikacja";
			retVal._Typ = DBStoredObjectTypes.TR;
			// Matching uses Inserted, the post-update values, with KMR_TabelaNazwa = 'LAL' and
			// KMR_TabelaID = LAL_ID; ROWLOCK asks for row-level locks on the deleted entries.
			retVal._Text = ("\r\nCREATE TRIGGER AutoTrigger_LAL_LicznikiAlkoholi_Update_Komunikacja \r\n    ON LAL_LicznikiAlkoholi AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = \'LAL\' AND KMR_TabelaID = LAL_ID\r\n\r\nEND\r\n");
			return retVal;
		}
	}
}
#pragma warning restore 108
