/*
 * Builds the TR stored object for an AFTER DELETE trigger on ESO_EwidencjaStratOperacje that
 * queues each deleted ESO_ID in URE_UsunieteRekordy, marked as not yet sent.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_ESO_EwidencjaStratOperacje_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_ESO_EwidencjaStratOperacje_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // A multi-row delete adds one URE row per deleted row, and a delete that removes
            // nothing adds none.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_ESO_EwidencjaStratOperacje_Delete_Komunikacja 
    ON ESO_EwidencjaStratOperacje AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ESO_EwidencjaStratOperacje', 
        ESO_ID, 
        0 
    FROM Deleted 

END
";
            return dbObj;
        }
    }
}
