/*
 * Builds a new DBStoredObject for an after-delete trigger on OFE_Oferty. The trigger records
 * deleted OFE_IDs in URE_UsunieteRekordy under the full name 'OFE_Oferty' with URE_CzyWyslane 0,
 * then deletes the KMR_KomunikacjaRekordy rows tagged with the short name 'OFE' for those IDs. The
 * IF has no BEGIN block, so it guards only the INSERT; the KMR delete runs on every firing and
 * matches nothing when no row was deleted.
 */
using System.Data.SqlClient;
using System.Transactions;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OFE_Oferty_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_OFE_Oferty_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_OFE_Oferty_Delete_Komunikacja 
    ON OFE_Oferty AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OFE_Oferty', 
        OFE_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OFE_Oferty' and URE_TabelaID = OFE_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OFE' AND KMR_TabelaID = OFE_ID

END
";
            return dbObj;
        }
    }
}
