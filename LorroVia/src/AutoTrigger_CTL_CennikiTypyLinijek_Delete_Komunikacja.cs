/*
 * Builds a DBStoredObject holding the T-SQL for an AFTER DELETE trigger on CTL_CennikiTypyLinijek.
 * For each deleted CTL_ID, the trigger writes a URE_UsunieteRekordy row with URE_CzyWyslane 0 and
 * removes the matching KMR_KomunikacjaRekordy rows.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_CTL_CennikiTypyLinijek_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = @"AutoTrigger_CTL_CennikiTypyLinijek_Delete_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete
            // always runs.
            dbObj._Text = 
@"
CREATE TRIGGER AutoTrigger_CTL_CennikiTypyLinijek_Delete_Komunikacja 
    ON CTL_CennikiTypyLinijek AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'CTL_CennikiTypyLinijek', 
        CTL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'CTL_CennikiTypyLinijek' and URE_TabelaID = CTL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'CTL' AND KMR_TabelaID = CTL_ID

END
";
            // KMR rows are matched on the short code 'CTL', while URE rows carry the full table
            // name, so the two tables key the same ID under different names.
            return dbObj;
        }
    }
}
