/*
 * Builds a DBStoredObject of type TR holding an AFTER UPDATE trigger on LXS_LalXSta that clears
 * KMR_KomunikacjaRekordy entries for updated rows.
 */
#pragma warning disable 108
namespace LorroVia {
    using TortaDor;

    public class AutoTrigger_LXS_LalXSta_Update_Komunikacja {

        public static DBStoredObject CreateStoredObject() {
			DBStoredObject retVal = new DBStoredObject();
			retVal._Name = "AutoTrigger_LXS_LalXSta_Update_Komunikacja";
			retVal._Typ = DBStoredObjectTypes.TR;
			// The join takes LXS_ID from Inserted together with the fixed prefix 'LXS', deleting
			// one entry set per updated row under ROWLOCK.
			retVal._Text = ("\r\nCREATE TRIGGER AutoTrigger_LXS_LalXSta_Update_Komunikacja \r\n    ON LXS_LalXSta AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = \'LXS\' AND KMR_TabelaID = LXS_ID\r\n\r\nEND\r\n");
			return retVal;
		}
	}
}
#pragma warning restore 108
