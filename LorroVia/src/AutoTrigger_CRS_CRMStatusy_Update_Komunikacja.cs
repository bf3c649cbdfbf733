/*
 * Builds a DBStoredObject holding an AFTER UPDATE trigger on CRS_CRMStatusy that deletes
 * KMR_KomunikacjaRekordy entries for the updated rows.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_CRS_CRMStatusy_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_CRS_CRMStatusy_Update_Komunikacja";
            o._Typ = DBStoredObjectTypes.TR;
            // Matching goes through Inserted, so the new CRS_ID of each row picks the entries;
            // when an ID changes, entries keyed by the old ID are kept.
            o._Text = @"
CREATE TRIGGER AutoTrigger_CRS_CRMStatusy_Update_Komunikacja 
    ON CRS_CRMStatusy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'CRS' AND KMR_TabelaID = CRS_ID

END
";
            return o;
        }
    }
}
