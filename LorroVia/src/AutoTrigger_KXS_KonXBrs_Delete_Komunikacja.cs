using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    //140. Konfigury kontrahentów do przejść
    public class AutoTrigger_KXS_KonXBrs_Delete_Komunikacja
    {
        /// <summary>
        /// Builds the AFTER DELETE trigger that records deleted KXS_KonXBrs rows for
        /// synchronisation between sites.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

            dbStoredObject._Name = "AutoTrigger_KXS_KonXBrs_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The DELETE of
            // KMR_KomunikacjaRekordy is outside that IF and always runs, using the short prefix
            // 'KXS' rather than the full table name.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_KXS_KonXBrs_Delete_Komunikacja 
    ON KXS_KonXBrs AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KXS_KonXBrs', 
        KXS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'KXS_KonXBrs' and URE_TabelaID = KXS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'KXS' AND KMR_TabelaID = KXS_ID

END
";

            return dbStoredObject;
        }
    }
}
