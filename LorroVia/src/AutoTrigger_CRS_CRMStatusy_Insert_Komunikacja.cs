/*
 * Builds a DBStoredObject holding an AFTER INSERT trigger on CRS_CRMStatusy that deletes
 * KMR_KomunikacjaRekordy entries for the newly inserted rows.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_CRS_CRMStatusy_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_CRS_CRMStatusy_Insert_Komunikacja";
            o._Typ = DBStoredObjectTypes.TR;
            // The join matches KMR_TabelaNazwa 'CRS' with KMR_TabelaID equal to CRS_ID, so an
            // insert of zero rows deletes nothing.
            o._Text = @"CREATE TRIGGER AutoTrigger_CRS_CRMStatusy_Insert_Komunikacja 
    ON CRS_CRMStatusy AFTER INSERT 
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
