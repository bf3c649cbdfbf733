/*
 * Builds an AFTER DELETE trigger on RZZ_RezerwacjeZalaczniki. For each deleted row, it records the
 * full table name, RZZ_ID and URE_CzyWyslane = 0 in URE_UsunieteRekordy.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_RZZ_RezerwacjeZalaczniki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_RZZ_RezerwacjeZalaczniki_Delete_Komunikacja";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            
            // Reading from Deleted means every row of a multi-row delete gets its own
            // URE_UsunieteRekordy record.
            dBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_RZZ_RezerwacjeZalaczniki_Delete_Komunikacja 
    ON RZZ_RezerwacjeZalaczniki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RZZ_RezerwacjeZalaczniki', 
        RZZ_ID, 
        0 
    FROM Deleted 

END
";
            
            return dBStoredObject;
            
        }

    }
}
