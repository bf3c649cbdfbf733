/*
 * Returns a DBStoredObject holding an AFTER DELETE trigger on SXC_SspXCen. The script records each
 * deleted SXC_ID in URE_UsunieteRekordy under the full table name, with URE_CzyWyslane set to 0.
 * It then removes the KMR_KomunikacjaRekordy rows for those IDs.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SXC_SspXCen_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _dbstoredobject = new DBStoredObject();
            _dbstoredobject._Name = "AutoTrigger_SXC_SspXCen_Delete_Komunikacja";
            // In the script, IF EXISTS guards only the INSERT. The KMR DELETE runs even when
            // DELETED is empty, and then its join matches nothing.
            _dbstoredobject._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR cleanup
            // uses the prefix 'SXC'.
            _dbstoredobject._Text = @"
CREATE TRIGGER AutoTrigger_SXC_SspXCen_Delete_Komunikacja 
    ON SXC_SspXCen AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SXC_SspXCen', 
        SXC_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SXC_SspXCen' and URE_TabelaID = SXC_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SXC' AND KMR_TabelaID = SXC_ID

END
";
            return _dbstoredobject;
        }
    }
}
