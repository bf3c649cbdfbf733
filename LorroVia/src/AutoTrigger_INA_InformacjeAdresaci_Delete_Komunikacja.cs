/*
 * Builds a DBStoredObject whose SQL text creates an AFTER DELETE trigger on INA_InformacjeAdresaci
 * that logs every removed row into URE_UsunieteRekordy.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_INA_InformacjeAdresaci_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_INA_InformacjeAdresaci_Delete_Komunikacja";
            so._Typ = DBStoredObjectTypes.TR;
            // Deleted holds all removed rows, so deleting INA_ID 3 and 4 in one statement inserts
            // two URE rows, each with the full table name and URE_CzyWyslane 0.
            so._Text = @"
CREATE TRIGGER AutoTrigger_INA_InformacjeAdresaci_Delete_Komunikacja 
    ON INA_InformacjeAdresaci AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'INA_InformacjeAdresaci', 
        INA_ID, 
        0 
    FROM Deleted 

END
";
            return so;
        }
    }
}
