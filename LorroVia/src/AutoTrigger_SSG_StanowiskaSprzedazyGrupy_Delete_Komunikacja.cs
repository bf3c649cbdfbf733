/*
 * Supplies, as a DBStoredObject, an AFTER DELETE trigger on SSG_StanowiskaSprzedazyGrupy. The
 * trigger logs deleted SSG_IDs into URE_UsunieteRekordy and removes their KMR_KomunikacjaRekordy
 * entries.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject STObject = new DBStoredObject();

            // _Name repeats the trigger name used in the CREATE TRIGGER text below.
            STObject._Name = "AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Delete_Komunikacja";
            // The URE log uses the full table name, while KMR rows are keyed by the short tag
            // 'SSG'. Because of the NOT EXISTS guard, an SSG_ID deleted again keeps its one older
            // URE row, and that row's URE_CzyWyslane is left unchanged.
            STObject._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. Only the
            // INSERT is conditional; the KMR cleanup always runs.
            STObject._Text =
                @"
CREATE TRIGGER AutoTrigger_SSG_StanowiskaSprzedazyGrupy_Delete_Komunikacja 
    ON SSG_StanowiskaSprzedazyGrupy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SSG_StanowiskaSprzedazyGrupy', 
        SSG_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SSG_StanowiskaSprzedazyGrupy' and URE_TabelaID = SSG_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SSG' AND KMR_TabelaID = SSG_ID

END
";

            return STObject;
        }
    }
}
