using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Factory for the AFTER DELETE trigger on PRL_PromocjeLinijki. It records deleted ids so
    /// branch synchronisation can send the deletes, and it removes pending transfer entries for
    /// those ids.
    /// </summary>
    public class AutoTrigger_PRL_PromocjeLinijki_Delete_Komunikacja 
    {
        /// <summary>
        /// The IF NOT EXISTS guards only the INSERT. Only deleted IDs not already in
        /// URE_UsunieteRekordy are inserted. The KMR delete always runs, and it matches on the
        /// short name 'PRL', not the full table name.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            var storedObject = new DBStoredObject	
            {
                _Name = "AutoTrigger_PRL_PromocjeLinijki_Delete_Komunikacja",
                _Typ = DBStoredObjectTypes.TR,
                _Text = @"
CREATE TRIGGER AutoTrigger_PRL_PromocjeLinijki_Delete_Komunikacja 
    ON PRL_PromocjeLinijki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PRL_PromocjeLinijki', 
        PRL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PRL_PromocjeLinijki' and URE_TabelaID = PRL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PRL' AND KMR_TabelaID = PRL_ID

END
"
            };
            // Returned without executing.
            return storedObject;
        }
        // AutoTrigger_PRL_PromocjeLinijki_Delete_Komunikacja
    }

}
