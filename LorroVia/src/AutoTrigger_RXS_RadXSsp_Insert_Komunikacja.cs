/*
 * Builds the descriptor of an AFTER INSERT trigger on RXS_RadXSsp that deletes each
 * KMR_KomunikacjaRekordy row tagged 'RXS' whose KMR_TabelaID equals an inserted RXS_ID. Entries
 * with other tags or IDs stay.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RXS_RadXSsp_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_RXS_RadXSsp_Insert_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            dbStoredObject._Text = "CREATE TRIGGER AutoTrigger_RXS_RadXSsp_Insert_Komunikacja \r\n    ON RXS_RadXSsp AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'RXS' AND KMR_TabelaID = RXS_ID\r\n\r\nEND\r\n";
            return dbStoredObject;
        }
    }
}
