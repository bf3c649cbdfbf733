/*
 * Builds the DBStoredObject for an AFTER DELETE trigger on RZD_RezerwacjeDodatkowiOperatorzy. For
 * each deleted row, the trigger adds a URE_UsunieteRekordy row with the full table name, the
 * RZD_ID and URE_CzyWyslane set to 0.
 */
using System.Data.SqlClient;
using TortaDor;



namespace LorroVia
{
    public class AutoTrigger_RZD_RezerwacjeDodatkowiOperatorzy_Delete_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_RZD_RezerwacjeDodatkowiOperatorzy_Delete_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // No existence check is made, so each deleted row adds a URE row even when one with
            // that table name and ID is already present.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_RZD_RezerwacjeDodatkowiOperatorzy_Delete_Komunikacja 
    ON RZD_RezerwacjeDodatkowiOperatorzy AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RZD_RezerwacjeDodatkowiOperatorzy', 
        RZD_ID, 
        0 
    FROM Deleted 

END
";
            return storedObject;
        }
    }
}
