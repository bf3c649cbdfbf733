/*
 * Builds the descriptor of an AFTER UPDATE trigger on dbo.RST_RezerwacjeStatusy that deletes
 * KMR_KomunikacjaRekordy rows tagged 'RST' for each updated row. The join uses Inserted, so the
 * match is on the new RST_ID values after the update.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RST_RezerwacjeStatusy_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_RST_RezerwacjeStatusy_Update_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            dbStoredObject._Text = "CREATE TRIGGER AutoTrigger_RST_RezerwacjeStatusy_Update_Komunikacja \r\n    ON dbo.RST_RezerwacjeStatusy AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'RST' AND KMR_TabelaID = RST_ID\r\n\r\nEND\r\n";
            return dbStoredObject;
        }
    }
}
