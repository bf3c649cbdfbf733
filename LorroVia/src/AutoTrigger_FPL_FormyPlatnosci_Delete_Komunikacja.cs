namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger that queues deleted payment methods for branch sync and
    /// drops their KMR_KomunikacjaRekordy entries.
    /// </summary>
    public class AutoTrigger_FPL_FormyPlatnosci_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            //-----------------------------------------------
            // Metoda zwraca obiekt bazodanowy (trigger) dla tabeli FPL_FormyPlatnosci
            // z typem DELETE.
            //-----------------------------------------------
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_FPL_FormyPlatnosci_Delete_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete
            // always runs and matches on the short name 'FPL'.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_FPL_FormyPlatnosci_Delete_Komunikacja 
    ON FPL_FormyPlatnosci AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'FPL_FormyPlatnosci', 
        FPL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'FPL_FormyPlatnosci' and URE_TabelaID = FPL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'FPL' AND KMR_TabelaID = FPL_ID

END
";

            return dbObj;
        }
    }
}
