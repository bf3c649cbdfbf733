/*
 * Builds a DBStoredObject of type TR holding an AFTER INSERT trigger on LIC_Licencje that clears
 * KMR_KomunikacjaRekordy entries for inserted licences.
 */
#pragma warning disable 108
namespace LorroVia {
    using TortaDor;

    public class AutoTrigger_LIC_Licencje_Insert_Komunikacja {

        public static DBStoredObject CreateStoredObject() {
			DBStoredObject retVal = new DBStoredObject();
			retVal._Name = "AutoTrigger_LIC_Licencje_Insert_Komunikacja";
			retVal._Typ = DBStoredObjectTypes.TR;
			// The join keys on the prefix 'LIC' and each inserted LIC_ID, so every row of a
			// multi-row insert is covered.
			retVal._Text = ("CREATE TRIGGER AutoTrigger_LIC_Licencje_Insert_Komunikacja \r\n    ON LIC_Licencje AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = \'LIC\' AND KMR_TabelaID = LIC_ID\r\n\r\nEND\r\n");
			return retVal;
		}
	}
}
#pragma warning restore 108
