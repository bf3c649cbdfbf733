namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER DELETE trigger that queues deleted FVR rows for branch sync and drops their
    /// KMR_KomunikacjaRekordy entries.
    /// </summary>
    public class AutoTrigger_FVR_FakturyVATRejestry_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            //-----------------------------------------------
            // Metoda zwraca obiekt bazodanowy (trigger) dla tabeli FVR_FakturyVATRejestry
            // z typem DELETE.
            //-----------------------------------------------
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_FVR_FakturyVATRejestry_Delete_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete is
            // not under that IF and always runs, matching on the short name 'FVR'.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_FVR_FakturyVATRejestry_Delete_Komunikacja 
    ON FVR_FakturyVATRejestry AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'FVR_FakturyVATRejestry', 
        FVR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'FVR_FakturyVATRejestry' and URE_TabelaID = FVR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'FVR' AND KMR_TabelaID = FVR_ID

END
";

            return dbObj;
        }
    }
}
