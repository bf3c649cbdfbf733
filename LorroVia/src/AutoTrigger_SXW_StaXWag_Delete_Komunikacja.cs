/*
 * Returns a DBStoredObject holding an AFTER DELETE trigger on SXW_StaXWag. The script adds each
 * deleted SXW_ID to URE_UsunieteRekordy under 'SXW_StaXWag' with URE_CzyWyslane 0, then deletes
 * the KMR_KomunikacjaRekordy rows for those IDs.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SXW_StaXWag_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _dbstoredobject = new DBStoredObject();
            _dbstoredobject._Name = "AutoTrigger_SXW_StaXWag_Delete_Komunikacja";
            // The script's IF EXISTS applies only to the INSERT statement. The KMR DELETE still
            // executes when nothing was deleted, and then its join removes no rows.
            _dbstoredobject._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR cleanup
            // matches the short prefix 'SXW', not the full table name.
            _dbstoredobject._Text = @"
CREATE TRIGGER AutoTrigger_SXW_StaXWag_Delete_Komunikacja 
    ON SXW_StaXWag AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SXW_StaXWag', 
        SXW_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SXW_StaXWag' and URE_TabelaID = SXW_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SXW' AND KMR_TabelaID = SXW_ID

END
";
            return _dbstoredobject;
        }
    }
}
