/*
 * Builds a DBStoredObject with the T-SQL for an AFTER DELETE trigger on
 * DSO_DokumentySprzedazyOdczytyLicznikow that adds a URE_UsunieteRekordy row, with URE_CzyWyslane
 * 0, for each deleted DSO_ID.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_DSO_DokumentySprzedazyOdczytyLicznikow_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = @"AutoTrigger_DSO_DokumentySprzedazyOdczytyLicznikow_Delete_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Every deleted row is logged even if URE already holds its ID. URE_TabelaNazwa stores
            // the full table name, not a short code.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_DSO_DokumentySprzedazyOdczytyLicznikow_Delete_Komunikacja 
    ON DSO_DokumentySprzedazyOdczytyLicznikow AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DSO_DokumentySprzedazyOdczytyLicznikow', 
        DSO_ID, 
        0 
    FROM Deleted 

END
";
            return dbObj;
        }
    }
}
