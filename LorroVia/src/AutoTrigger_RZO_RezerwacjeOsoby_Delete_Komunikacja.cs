/*
 * Supplies, as a DBStoredObject, an AFTER DELETE trigger on dbo.RZO_RezerwacjeOsoby that logs
 * every deleted RZO_ID into URE_UsunieteRekordy with URE_CzyWyslane set to 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RZO_RezerwacjeOsoby_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject STObject = new DBStoredObject();

            STObject._Name = "AutoTrigger_RZO_RezerwacjeOsoby_Delete_Komunikacja";
            STObject._Typ = DBStoredObjectTypes.TR;
            // The SELECT from Deleted yields one URE row per removed row, so deleting three
            // reservations at once adds three entries.
            STObject._Text =
                @"CREATE TRIGGER AutoTrigger_RZO_RezerwacjeOsoby_Delete_Komunikacja 
    ON dbo.RZO_RezerwacjeOsoby AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RZO_RezerwacjeOsoby', 
        RZO_ID, 
        0 
    FROM Deleted 

END
";

            return STObject;
        }
    }
}
