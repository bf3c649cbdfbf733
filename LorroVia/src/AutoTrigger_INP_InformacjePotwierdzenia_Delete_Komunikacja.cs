/*
 * Builds a DBStoredObject for an AFTER DELETE trigger on dbo.INP_InformacjePotwierdzenia. The
 * trigger inserts one URE_UsunieteRekordy row per deleted row, holding the table name, that row's
 * INP_ID and URE_CzyWyslane set to 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_INP_InformacjePotwierdzenia_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_INP_InformacjePotwierdzenia_Delete_Komunikacja";
            o._Typ = DBStoredObjectTypes.TR;
            o._Text = @"CREATE TRIGGER AutoTrigger_INP_InformacjePotwierdzenia_Delete_Komunikacja 
    ON dbo.INP_InformacjePotwierdzenia AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'INP_InformacjePotwierdzenia', 
        INP_ID, 
        0 
    FROM Deleted 

END
";
            return o;
        }
    }
}
