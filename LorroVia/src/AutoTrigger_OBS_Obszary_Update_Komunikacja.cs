/*
 * Builds a new DBStoredObject for an after-update trigger on OBS_Obszary that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'OBS' whose table ID matches an updated OBS_ID.
 */
using System.Data.SqlClient;
using System.Transactions;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OBS_Obszary_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_OBS_Obszary_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Inserted holds the values after the update, so if OBS_ID itself changes, the entries
            // for the new ID are removed, not those for the old one.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_OBS_Obszary_Update_Komunikacja 
    ON OBS_Obszary AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OBS' AND KMR_TabelaID = OBS_ID

END
";
            return dbObj;
        }
    }
}
