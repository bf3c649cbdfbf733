/*
 * Builds the definition of an after-delete trigger on dbo.SGL_StronyGalerie. The trigger records
 * each deleted SGL_ID in URE_UsunieteRekordy with URE_CzyWyslane set to 0. It also deletes the
 * KMR_KomunikacjaRekordy rows with KMR_TabelaNazwa 'SGL' for those IDs.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Wygenerowane automatycznie. Nie modyfikować
    /// </summary>
    public class AutoTrigger_SGL_StronyGalerie_Delete_Komunikacja
    {
        /// <summary>
        /// URE rows are keyed by the full table name 'SGL_StronyGalerie', while KMR rows are
        /// matched by the short code 'SGL'.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. Pending
            // KMR_KomunikacjaRekordy entries keyed 'SGL' are always removed.
            DBStoredObject obj = new DBStoredObject {
                _Name = "AutoTrigger_SGL_StronyGalerie_Delete_Komunikacja",
                _Typ = DBStoredObjectTypes.TR,
                _Text = @"CREATE TRIGGER AutoTrigger_SGL_StronyGalerie_Delete_Komunikacja 
    ON dbo.SGL_StronyGalerie AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SGL_StronyGalerie', 
        SGL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SGL_StronyGalerie' and URE_TabelaID = SGL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SGL' AND KMR_TabelaID = SGL_ID

END
"
            };

            // The IF EXISTS covers only the INSERT. When DELETED is empty, the DELETE still runs
            // but its join matches nothing.
            return obj;
        }
    }
}
