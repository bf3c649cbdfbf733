/*
 * Produces the definition of an AFTER DELETE trigger on dbo.RZS_RezerwacjeSamochody. It adds one
 * URE_UsunieteRekordy row for each row in Deleted, holding the table name, that row's RZS_ID and
 * URE_CzyWyslane set to 0. A DELETE that matches no rows adds nothing.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RZS_RezerwacjeSamochody_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_RZS_RezerwacjeSamochody_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_RZS_RezerwacjeSamochody_Delete_Komunikacja 
    ON dbo.RZS_RezerwacjeSamochody AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RZS_RezerwacjeSamochody', 
        RZS_ID, 
        0 
    FROM Deleted 

END
";
            return dbObj;
        }
    }
}
