/*
 * Builds a DBStoredObject holding an AFTER INSERT trigger on
 * dbo.KID_KontrahenciInformacjeDodatkowe. For every inserted row, the trigger deletes
 * KMR_KomunikacjaRekordy entries tagged 'KID' whose KMR_TabelaID equals the new KID_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KID_KontrahenciInformacjeDodatkowe_Insert_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            result._Name = "AutoTrigger_KID_KontrahenciInformacjeDodatkowe_Insert_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            // The KMR rows are matched on the short prefix 'KID', not the full table name.
            result._Text = "CREATE TRIGGER AutoTrigger_KID_KontrahenciInformacjeDodatkowe_Insert_Komunikacja \r\n    ON dbo.KID_KontrahenciInformacjeDodatkowe AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'KID' AND KMR_TabelaID = KID_ID\r\n\r\nEND\r\n";
            return result;
        }
        
    }

}
