/*
 * Returns a DBStoredObject of type TR whose text creates an AFTER DELETE trigger on
 * RGZ_RezerwacjeGoscieZywienie.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RGZ_RezerwacjeGoscieZywienie_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_RGZ_RezerwacjeGoscieZywienie_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;

            // Each deleted row adds one URE_UsunieteRekordy row holding the full table name, its
            // RGZ_ID and URE_CzyWyslane 0; deleting three rows adds three, and existing URE rows
            // are not checked.
            dbObj._Text =
@"CREATE TRIGGER AutoTrigger_RGZ_RezerwacjeGoscieZywienie_Delete_Komunikacja 
    ON RGZ_RezerwacjeGoscieZywienie AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RGZ_RezerwacjeGoscieZywienie', 
        RGZ_ID, 
        0 
    FROM Deleted 

END
";
            return dbObj;
        }
    }
}
