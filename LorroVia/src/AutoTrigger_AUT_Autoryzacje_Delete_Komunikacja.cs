/*
 * Builds, without running any SQL, a stored-object description holding a CREATE TRIGGER statement
 * for AUT_Autoryzacje.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AUT_Autoryzacje_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject result = new TortaDor.DBStoredObject();
            result._Name = "AutoTrigger_AUT_Autoryzacje_Delete_Komunikacja";
            result._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The trigger reads Deleted, so deleting three rows adds three URE_UsunieteRekordy
            // rows, each with its AUT_ID and URE_CzyWyslane 0.
            result._Text = @"CREATE TRIGGER AutoTrigger_AUT_Autoryzacje_Delete_Komunikacja 
    ON AUT_Autoryzacje AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'AUT_Autoryzacje', 
        AUT_ID, 
        0 
    FROM Deleted 

END
";

            return result;
        }
    }
}
