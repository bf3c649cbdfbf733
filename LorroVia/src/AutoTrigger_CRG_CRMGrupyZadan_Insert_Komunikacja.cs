/*
 * Builds a DBStoredObject holding an AFTER INSERT trigger on CRG_CRMGrupyZadan that deletes
 * KMR_KomunikacjaRekordy entries for the newly inserted rows.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_CRG_CRMGrupyZadan_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_CRG_CRMGrupyZadan_Insert_Komunikacja";
            o._Typ = DBStoredObjectTypes.TR;
            // The join matches KMR_TabelaNazwa 'CRG' with KMR_TabelaID equal to CRG_ID, so an
            // insert of zero rows deletes nothing.
            o._Text = @"CREATE TRIGGER AutoTrigger_CRG_CRMGrupyZadan_Insert_Komunikacja 
    ON CRG_CRMGrupyZadan AFTER INSERT 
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
