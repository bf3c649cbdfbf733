/*
 * Builds, as a TortaDor.DBStoredObject, the definition of an AFTER DELETE trigger on
 * CEL_CennikiLinijki. The method sets the name, the trigger type and the CREATE TRIGGER text, then
 * returns the object without running it. Once the trigger exists, it logs each deleted CEL_ID in
 * URE_UsunieteRekordy with URE_CzyWyslane set to 0, and it removes the matching
 * KMR_KomunikacjaRekordy rows.
 */
namespace LorroVia
{
    public class AutoTrigger_CEL_CennikiLinijki_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dsoDBStoredObject = new TortaDor.DBStoredObject();
            // Matches the name in the CREATE TRIGGER text below.
            dsoDBStoredObject._Name = "AutoTrigger_CEL_CennikiLinijki_Delete_Komunikacja";
            dsoDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR
            // cleanup with prefix 'CEL' runs regardless.
            dsoDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_CEL_CennikiLinijki_Delete_Komunikacja 
    ON CEL_CennikiLinijki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'CEL_CennikiLinijki', 
        CEL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'CEL_CennikiLinijki' and URE_TabelaID = CEL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'CEL' AND KMR_TabelaID = CEL_ID

END
";

    return dsoDBStoredObject;
        }
    }
} 
