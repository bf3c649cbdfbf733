/*
 * Returns a DBStoredObject holding an AFTER DELETE trigger on SXT_SspXTor. The script logs each
 * deleted SXT_ID in URE_UsunieteRekordy under 'SXT_SspXTor' with URE_CzyWyslane 0, then deletes
 * the matching KMR_KomunikacjaRekordy rows.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SXT_SspXTor_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _dbstoredobject = new DBStoredObject();
            _dbstoredobject._Name = "AutoTrigger_SXT_SspXTor_Delete_Komunikacja";
            // IF EXISTS in the script covers only the INSERT. The KMR DELETE always runs, and for
            // an empty DELETED set its join finds no rows.
            _dbstoredobject._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR rows
            // are keyed by the prefix 'SXT'.
            _dbstoredobject._Text = @"
CREATE TRIGGER AutoTrigger_SXT_SspXTor_Delete_Komunikacja 
    ON SXT_SspXTor AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SXT_SspXTor', 
        SXT_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SXT_SspXTor' and URE_TabelaID = SXT_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SXT' AND KMR_TabelaID = SXT_ID

END
";
            return _dbstoredobject;
        }
    }
}
