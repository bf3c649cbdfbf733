/*
 * Builds the definition of an AFTER DELETE trigger on UXK_UprXKat that records deleted UXK_ID
 * values in URE_UsunieteRekordy under the full table name with URE_CzyWyslane 0, and clears
 * KMR_KomunikacjaRekordy rows keyed by the prefix 'UXK' and those IDs.
 */
using TortaDor;

    namespace LorroVia
    {

        public class AutoTrigger_UXK_UprXKat_Delete_Komunikacja
        {

            public static DBStoredObject CreateStoredObject()
            {
                DBStoredObject DBStoredObject = new DBStoredObject();
                // Same string as the trigger name in _Text; that text holds no DROP or existence
                // check, so running it where a trigger of this name already exists fails.
                DBStoredObject._Name = "AutoTrigger_UXK_UprXKat_Delete_Komunikacja";
                DBStoredObject._Typ = DBStoredObjectTypes.TR;
                // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete
                // is not under the IF and always runs.
                DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_UXK_UprXKat_Delete_Komunikacja 
    ON UXK_UprXKat AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'UXK_UprXKat', 
        UXK_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'UXK_UprXKat' and URE_TabelaID = UXK_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'UXK' AND KMR_TabelaID = UXK_ID

END
";
                return DBStoredObject;
            }
        }
    
}
