/*
 * Builds a DBStoredObject of type TR holding an AFTER INSERT trigger on LXS_LalXSta that deletes
 * KMR_KomunikacjaRekordy entries for new rows.
 */
#pragma warning disable 108
namespace LorroVia {
    using TortaDor;

    public class AutoTrigger_LXS_LalXSta_Insert_Komunikacja {

        public static DBStoredObject CreateStoredObject() {
			DBStoredObject retVal = new DBStoredObject();
			retVal._Name = "AutoTrigger_LXS_LalXSta_Insert_Komunikacja";
			retVal._Typ = DBStoredObjectTypes.TR;
			// Entries are matched by the prefix 'LXS' and LXS_ID from Inserted; an insert of zero
			// rows deletes nothing.
			retVal._Text = ("CREATE TRIGGER AutoTrigger_LXS_LalXSta_Insert_Komunikacja \r\n    ON LXS_LalXSta AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = \'LXS\' AND KMR_TabelaID = LXS_ID\r\n\r\nEND\r\n");
			return retVal;
		}
	}
}
#pragma warning restore 108
