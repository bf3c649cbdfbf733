/*
 * Builds a DBStoredObject whose text creates an AFTER DELETE trigger on
 * DSD_DokumentySprzedazyDynamiczneReceptury, logging every deleted DSD_ID to URE_UsunieteRekordy
 * with URE_CzyWyslane 0.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_DSD_DokumentySprzedazyDynamiczneReceptury_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = @"AutoTrigger_DSD_DokumentySprzedazyDynamiczneReceptury_Delete_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Rows come straight from Deleted with no check against URE, so one statement deleting
            // three rows adds three URE rows. KMR_KomunikacjaRekordy is left untouched.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_DSD_DokumentySprzedazyDynamiczneReceptury_Delete_Komunikacja 
    ON DSD_DokumentySprzedazyDynamiczneReceptury AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DSD_DokumentySprzedazyDynamiczneReceptury', 
        DSD_ID, 
        0 
    FROM Deleted 

END
";
            return dbObj;
        }
    }
}
