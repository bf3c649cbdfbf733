using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds an AFTER DELETE trigger on SSE_StronySekcje that records removed keys for sync and
    /// drops their communication rows.
    /// </summary>
    public class AutoTrigger_SSE_StronySekcje_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbo = new TortaDor.DBStoredObject();
            dbo._Name = "AutoTrigger_SSE_StronySekcje_Delete_Komunikacja";
            dbo._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete is
            // not under that IF and always runs; it matches on the short code 'SSE', not the full
            // table name.
            dbo._Text =
@"CREATE TRIGGER AutoTrigger_SSE_StronySekcje_Delete_Komunikacja 
    ON dbo.SSE_StronySekcje AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SSE_StronySekcje', 
        SSE_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SSE_StronySekcje' and URE_TabelaID = SSE_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SSE' AND KMR_TabelaID = SSE_ID

END
";
            return dbo;
        }
    }
}
