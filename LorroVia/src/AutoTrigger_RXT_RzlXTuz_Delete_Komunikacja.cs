/*
 * Produces the definition of an AFTER DELETE trigger on RXT_RzlXTuz. It adds one
 * URE_UsunieteRekordy row per deleted row, holding the table name, that row's RXT_ID and
 * URE_CzyWyslane set to 0. A DELETE of five rows adds five entries.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RXT_RzlXTuz_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_RXT_RzlXTuz_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RXT_RzlXTuz_Delete_Komunikacja 
    ON RXT_RzlXTuz AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RXT_RzlXTuz', 
        RXT_ID, 
        0 
    FROM Deleted 

END
";
            return dbObj;
        }
    }
}
