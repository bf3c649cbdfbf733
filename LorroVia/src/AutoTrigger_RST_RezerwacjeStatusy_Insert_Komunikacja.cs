/*
 * Builds the descriptor of an AFTER INSERT trigger on dbo.RST_RezerwacjeStatusy that deletes each
 * KMR_KomunikacjaRekordy row tagged 'RST' whose KMR_TabelaID matches an inserted RST_ID. Inserting
 * ID 7 removes the 'RST'/7 entry, and entries with other tags stay.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RST_RezerwacjeStatusy_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_RST_RezerwacjeStatusy_Insert_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            dbStoredObject._Text = "CREATE TRIGGER AutoTrigger_RST_RezerwacjeStatusy_Insert_Komunikacja \r\n    ON dbo.RST_RezerwacjeStatusy AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'RST' AND KMR_TabelaID = RST_ID\r\n\r\nEND\r\n";
            return dbStoredObject;
        }
    }
}
