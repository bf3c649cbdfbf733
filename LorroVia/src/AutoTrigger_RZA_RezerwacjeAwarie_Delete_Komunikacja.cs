/*
 * Builds a DBStoredObject that describes a SQL Server AFTER DELETE trigger on
 * RZA_RezerwacjeAwarie, holding its name, the TR type and the full CREATE TRIGGER text. The
 * trigger copies each deleted row's RZA_ID into URE_UsunieteRekordy, with the full table name and
 * URE_CzyWyslane set to 0.
 */
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_RZA_RezerwacjeAwarie_Delete_Komunikacja 
    {

        public static DBStoredObject CreateStoredObject()
        {
            var StoredTrigger = new DBStoredObject();
            #region---------------------------------------  metadane ---------------------------------------
            // This is the same string as the trigger name inside the CREATE TRIGGER text below.
            StoredTrigger._Name = "AutoTrigger_RZA_RezerwacjeAwarie_Delete_Komunikacja";
            StoredTrigger._Typ = DBStoredObjectTypes.TR;
            #endregion -------------------------------------------------------------------------------------

            #region---------------------------------------  tresc funkcji ---------------------------------------
            StoredTrigger._Text = @"CREATE TRIGGER AutoTrigger_RZA_RezerwacjeAwarie_Delete_Komunikacja 
    ON RZA_RezerwacjeAwarie AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RZA_RezerwacjeAwarie', 
        RZA_ID, 
        0 
    FROM Deleted 

END
";
            #endregion -------------------------------------------   ------------------------------------------

            return StoredTrigger;
        }
    }
}
