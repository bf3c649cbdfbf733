/*
 * Builds the definition of an AFTER DELETE trigger on TZR_TypyZamknieciaRachunku that records each
 * deleted TZR_ID in URE_UsunieteRekordy with URE_CzyWyslane 0 and removes KMR_KomunikacjaRekordy
 * rows keyed by the prefix 'TZR' and those IDs.
 */
using TortaDor;

    namespace LorroVia
    {

        public class AutoTrigger_TZR_TypyZamknieciaRachunku_Delete_Komunikacja
        {

            public static DBStoredObject CreateStoredObject()
            {
                DBStoredObject DBStoredObject = new DBStoredObject();
                DBStoredObject._Name = "AutoTrigger_TZR_TypyZamknieciaRachunku_Delete_Komunikacja";
                DBStoredObject._Typ = DBStoredObjectTypes.TR;
                // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete
                // runs unconditionally.
                DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_TZR_TypyZamknieciaRachunku_Delete_Komunikacja 
    ON TZR_TypyZamknieciaRachunku AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'TZR_TypyZamknieciaRachunku', 
        TZR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'TZR_TypyZamknieciaRachunku' and URE_TabelaID = TZR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'TZR' AND KMR_TabelaID = TZR_ID

END
";
                // Example for the returned trigger: deleting TZR_ID 5 and 7 while URE already
                // holds TZR_TypyZamknieciaRachunku/5 adds only the row for 7, yet KMR rows ('TZR',
                // 5) and ('TZR', 7) are both removed.
                return DBStoredObject;
            }
        }
    
}
