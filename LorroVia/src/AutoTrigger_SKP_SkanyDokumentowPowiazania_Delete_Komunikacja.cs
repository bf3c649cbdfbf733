/*
 * Supplies, as a DBStoredObject, an AFTER DELETE trigger on SKP_SkanyDokumentowPowiazania that
 * logs each deleted SKP_ID into URE_UsunieteRekordy, with URE_CzyWyslane set to 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SKP_SkanyDokumentowPowiazania_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject STObject = new DBStoredObject();

            STObject._Name = "AutoTrigger_SKP_SkanyDokumentowPowiazania_Delete_Komunikacja";
            STObject._Typ = DBStoredObjectTypes.TR;
            // No check skips IDs already in URE_UsunieteRekordy, unlike the SSG trigger, so an
            // SKP_ID deleted again after being re-inserted is logged a second time.
            STObject._Text =
                @"
CREATE TRIGGER AutoTrigger_SKP_SkanyDokumentowPowiazania_Delete_Komunikacja 
    ON SKP_SkanyDokumentowPowiazania AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SKP_SkanyDokumentowPowiazania', 
        SKP_ID, 
        0 
    FROM Deleted 

END
";

            return STObject;
        }
    }
}
