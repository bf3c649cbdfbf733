/*
 * Builds a DBStoredObject holding an AFTER DELETE trigger on CRO_CRMOperatorzy that records each
 * deleted CRO_ID in URE_UsunieteRekordy with URE_CzyWyslane set to 0.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_CRO_CRMOperatorzy_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_CRO_CRMOperatorzy_Delete_Komunikacja";
            o._Typ = DBStoredObjectTypes.TR;
            // The full table name 'CRO_CRMOperatorzy' is stored, the insert is not filtered
            // against IDs already listed, and no KMR_KomunikacjaRekordy entries are removed.
            o._Text = @"CREATE TRIGGER AutoTrigger_CRO_CRMOperatorzy_Delete_Komunikacja 
    ON CRO_CRMOperatorzy AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'CRO_CRMOperatorzy', 
        CRO_ID, 
        0 
    FROM Deleted 

END
";
            return o;
        }
    }
}
