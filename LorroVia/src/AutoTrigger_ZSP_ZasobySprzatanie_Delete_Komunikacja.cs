
/*
 * Builds the stored-object description of an AFTER DELETE trigger on ZSP_ZasobySprzatanie that
 * adds one URE_UsunieteRekordy row per deleted row, holding the table name, its ZSP_ID and 0 in
 * URE_CzyWyslane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZSP_ZasobySprzatanie_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_ZSP_ZasobySprzatanie_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = @"CREATE TRIGGER AutoTrigger_ZSP_ZasobySprzatanie_Delete_Komunikacja 
    ON ZSP_ZasobySprzatanie AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZSP_ZasobySprzatanie', 
        ZSP_ID, 
        0 
    FROM Deleted 

END
";
            return obj;
        }

    }
}
