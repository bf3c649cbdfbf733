/*
 * Builds a type TR DBStoredObject for an AFTER DELETE trigger on DKB_DokumentyKasowoBankowe. Each
 * row in Deleted adds one URE_UsunieteRekordy row with the full table name, its DKB_ID and
 * URE_CzyWyslane 0. A delete that touches no rows adds none.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_DKB_DokumentyKasowoBankowe_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_DKB_DokumentyKasowoBankowe_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = @"CREATE TRIGGER AutoTrigger_DKB_DokumentyKasowoBankowe_Delete_Komunikacja 
    ON DKB_DokumentyKasowoBankowe AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DKB_DokumentyKasowoBankowe', 
        DKB_ID, 
        0 
    FROM Deleted 

END
";
            return obj;
        }
    }
}
