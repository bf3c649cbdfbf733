/*
 * Builds a descriptor for an SQL Server trigger that, after rows in PRI_PromocjeIlosciowe are
 * updated, deletes their matching KMR_KomunikacjaRekordy entries.
 */
using System.Data.SqlClient;

namespace LorroVia
{
    public class AutoTrigger_PRI_PromocjeIlosciowe_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_PRI_PromocjeIlosciowe_Update_Komunikacja";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // In an AFTER UPDATE trigger, Inserted holds the new row values, so records tagged
            // 'PRI' are matched on each updated row's post-update PRI_ID.
            o._Text = @"
CREATE TRIGGER AutoTrigger_PRI_PromocjeIlosciowe_Update_Komunikacja 
    ON PRI_PromocjeIlosciowe AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PRI' AND KMR_TabelaID = PRI_ID

END
";
            return o;
        }
    }
}
