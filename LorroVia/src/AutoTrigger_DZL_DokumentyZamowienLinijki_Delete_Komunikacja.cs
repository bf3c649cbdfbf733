/*
 * Builds a type TR DBStoredObject for an AFTER DELETE trigger on DZL_DokumentyZamowienLinijki.
 * Deleting three lines, for example, adds three URE_UsunieteRekordy rows, each holding the table's
 * full name, that line's DZL_ID and URE_CzyWyslane 0.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_DZL_DokumentyZamowienLinijki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_DZL_DokumentyZamowienLinijki_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = @"CREATE TRIGGER AutoTrigger_DZL_DokumentyZamowienLinijki_Delete_Komunikacja 
    ON DZL_DokumentyZamowienLinijki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DZL_DokumentyZamowienLinijki', 
        DZL_ID, 
        0 
    FROM Deleted 

END
";
            return obj;
        }
    }
}
