/*
 * Builds a DBStoredObject of type TR holding an AFTER INSERT trigger on LAL_LicznikiAlkoholi that
 * removes KMR_KomunikacjaRekordy entries for the new rows.
 */
#pragma warning disable 108
namespace LorroVia {
    using TortaDor;

    public class AutoTrigger_LAL_LicznikiAlkoholi_Insert_Komunikacja {

        public static DBStoredObject CreateStoredObject() {
			DBStoredObject retVal = new DBStoredObject();
			retVal._Name = "AutoTrigger_LAL_LicznikiAlkoholi_Insert_Komunikacja";
			retVal._Typ = DBStoredObjectTypes.TR;
			// Entries match on the fixed prefix 'LAL' plus LAL_ID from Inserted, so a multi-row
			// insert clears each row's entry and an empty insert deletes nothing.
			retVal._Text = ("CREATE TRIGGER AutoTrigger_LAL_LicznikiAlkoholi_Insert_Komunikacja \r\n    ON LAL_LicznikiAlkoholi AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = \'LAL\' AND KMR_TabelaID = LAL_ID\r\n\r\nEND\r\n");
			return retVal;
		}
	}
}
#pragma warning restore 108
