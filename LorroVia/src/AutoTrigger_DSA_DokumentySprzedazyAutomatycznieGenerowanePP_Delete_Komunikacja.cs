/*
 * Builds a type TR DBStoredObject for an AFTER DELETE trigger on
 * DSA_DokumentySprzedazyAutomatycznieGenerowanePP. Each deleted DSA_ID is copied into
 * URE_UsunieteRekordy with the full table name and URE_CzyWyslane 0. No check against existing URE
 * rows is made, so every deleted row produces an insert.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_DSA_DokumentySprzedazyAutomatycznieGenerowanePP_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_DSA_DokumentySprzedazyAutomatycznieGenerowanePP_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = @"CREATE TRIGGER AutoTrigger_DSA_DokumentySprzedazyAutomatycznieGenerowanePP_Delete_Komunikacja 
    ON DSA_DokumentySprzedazyAutomatycznieGenerowanePP AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DSA_DokumentySprzedazyAutomatycznieGenerowanePP', 
        DSA_ID, 
        0 
    FROM Deleted 

END
";
            return obj;
        }
    }
}
