/*
 * Builds the definition of an AFTER DELETE trigger on KSP_KontrahenciSaldaPobrane that records
 * each deleted row's KSP_ID in URE_UsunieteRekordy, with URE_CzyWyslane set to 0.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    //147. Saldo pobrane
    public class AutoTrigger_KSP_KontrahenciSaldaPobrane_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

            dbStoredObject._Name = "AutoTrigger_KSP_KontrahenciSaldaPobrane_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // A multi-row DELETE adds one URE row per deleted row, and a DELETE that removes
            // nothing inserts none.
            dbStoredObject._Text = @"CREATE TRIGGER AutoTrigger_KSP_KontrahenciSaldaPobrane_Delete_Komunikacja 
    ON KSP_KontrahenciSaldaPobrane AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KSP_KontrahenciSaldaPobrane', 
        KSP_ID, 
        0 
    FROM Deleted 

END
";

            return dbStoredObject;
        }
    }
}
