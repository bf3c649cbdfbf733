/*
 * Builds a DBStoredObject holding an AFTER UPDATE trigger on CRG_CRMGrupyZadan that deletes
 * KMR_KomunikacjaRekordy entries for the updated rows.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_CRG_CRMGrupyZadan_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_CRG_CRMGrupyZadan_Update_Komunikacja";
            o._Typ = DBStoredObjectTypes.TR;
            // Matching goes through Inserted, so the new CRG_ID of each row picks the entries;
            // when an ID changes, entries keyed by the old ID are kept.
            o._Text = @"
CREATE TRIGGER AutoTrigger_CRG_CRMGrupyZadan_Update_Komunikacja 
    ON CRG_CRMGrupyZadan AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'CRG' AND KMR_TabelaID = CRG_ID

END
";
            return o;
        }
    }
}
