/*
 * Builds a DBStoredObject holding a trigger script that, after LXR_LokXRad rows are updated,
 * deletes KMR_KomunikacjaRekordy rows tagged 'LXR' whose KMR_TabelaID matches an updated LXR_ID.
 */
using TortaDor;

namespace LorroVia
{    
    public class AutoTrigger_LXR_LokXRad_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbs = new DBStoredObject();

            dbs._Name = "AutoTrigger_LXR_LokXRad_Update_Komunikacja";
            dbs._Typ = DBStoredObjectTypes.TR;
            // Joining Inserted handles multi-row updates: one UPDATE touching three rows clears
            // the records for all three IDs.
            dbs._Text = "\r\nCREATE TRIGGER AutoTrigger_LXR_LokXRad_Update_Komunikacja \r\n    ON LXR_LokXRad AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = \'LXR\' AND KMR_TabelaID = LXR_ID\r\n\r\nEND\r\n";
            
            return dbs;
        }
    }
}
