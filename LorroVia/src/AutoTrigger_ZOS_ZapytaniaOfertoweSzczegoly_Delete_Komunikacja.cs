/*
 * Builds a stored-object definition of type TR that holds an AFTER DELETE trigger for
 * ZOS_ZapytaniaOfertoweSzczegoly.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZOS_ZapytaniaOfertoweSzczegoly_Delete_Komunikacja
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = @"AutoTrigger_ZOS_ZapytaniaOfertoweSzczegoly_Delete_Komunikacja";
            o._Typ = DBStoredObjectTypes.TR;
            // Each deleted row adds one URE_UsunieteRekordy row with the table name, its ZOS_ID
            // and 0 for URE_CzyWyslane, so a delete that touches no rows adds nothing.
            o._Text = @"CREATE TRIGGER AutoTrigger_ZOS_ZapytaniaOfertoweSzczegoly_Delete_Komunikacja 
    ON ZOS_ZapytaniaOfertoweSzczegoly AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZOS_ZapytaniaOfertoweSzczegoly', 
        ZOS_ID, 
        0 
    FROM Deleted 

END
";
            return o;
        }
    }
}
