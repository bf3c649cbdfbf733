using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger that queues deleted KCR_KategorieCechaR keys for data
    /// exchange.
    /// </summary>
    public class AutoTrigger_KCR_KategorieCechaR_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();
            result._Name = "AutoTrigger_KCR_KategorieCechaR_Delete_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;

            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. Only the INSERT is
            // governed by the IF; the KMR cleanup always runs, matching on the short code 'KCR'
            // rather than the full table name.
            result._Text = @"
CREATE TRIGGER AutoTrigger_KCR_KategorieCechaR_Delete_Komunikacja 
    ON KCR_KategorieCechaR AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KCR_KategorieCechaR', 
        KCR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'KCR_KategorieCechaR' and URE_TabelaID = KCR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'KCR' AND KMR_TabelaID = KCR_ID

END
";
            return result;
        }
    }
}
