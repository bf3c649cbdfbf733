/*
 * Builds a new DBStoredObject holding the name, TR type and SQL text of a trigger on OBS_Obszary.
 * After any insert, the trigger deletes each KMR_KomunikacjaRekordy row tagged 'OBS' whose table
 * ID equals an inserted OBS_ID, using row locks.
 */
using System.Data.SqlClient;
using System.Transactions;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OBS_Obszary_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_OBS_Obszary_Insert_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            dbObj._Text = "CREATE TRIGGER AutoTrigger_OBS_Obszary_Insert_Komunikacja \r\n    ON OBS_Obszary AFTER INSERT \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'OBS' AND KMR_TabelaID = OBS_ID\r\n\r\nEND\r\n";
            return dbObj;
        }
    }
}
