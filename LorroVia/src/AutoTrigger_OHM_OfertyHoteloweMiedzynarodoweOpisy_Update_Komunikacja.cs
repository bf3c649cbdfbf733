/*
 * Builds a new DBStoredObject for an after-update trigger on
 * dbo.OHM_OfertyHoteloweMiedzynarodoweOpisy that deletes each KMR_KomunikacjaRekordy row tagged
 * 'OHM' whose table ID matches an OHM_ID in Inserted.
 */
using System.Data.SqlClient;
using System.Transactions;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The SQL is written with \r\n escapes instead of a verbatim string, so its text holds
            // CRLF line breaks whatever line endings the source file uses.
            dbObj._Text = "CREATE TRIGGER AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Update_Komunikacja \r\n    ON dbo.OHM_OfertyHoteloweMiedzynarodoweOpisy AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'OHM' AND KMR_TabelaID = OHM_ID\r\n\r\nEND\r\n";
            return dbObj;
        }
    }
}
