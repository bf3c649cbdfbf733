/*
 * Builds the definition of an AFTER DELETE trigger on OXS_OprXSsp as a stored object holding a
 * name, a type and SQL text. For the deleted rows, the trigger queues each OXS_ID in
 * URE_UsunieteRekordy as unsent (URE_CzyWyslane = 0). It then removes the KMR_KomunikacjaRekordy
 * rows that match a deleted ID under the short key 'OXS' rather than the full table name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OXS_OprXSsp_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
            // Matches the trigger name in the CREATE TRIGGER text.
            dbStoredObject._Name = "AutoTrigger_OXS_OprXSsp_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OXS_OprXSsp_Delete_Komunikacja 
    ON OXS_OprXSsp AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OXS_OprXSsp', 
        OXS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OXS_OprXSsp' and URE_TabelaID = OXS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OXS' AND KMR_TabelaID = OXS_ID

END
";
            return dbStoredObject;
        }
    }
}
