namespace LorroVia
{
    /// <summary>
    /// Builds the definition of an AFTER DELETE trigger on REL_RecepturyLinijki that records
    /// deleted IDs in URE_UsunieteRekordy and clears the matching KMR_KomunikacjaRekordy entries.
    /// </summary>
    public class AutoTrigger_REL_RecepturyLinijki_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_REL_RecepturyLinijki_Delete_Komunikacja";
            // The IF has no BEGIN, so only the INSERT depends on Deleted having rows. URE rows use
            // the full name 'REL_RecepturyLinijki' with URE_CzyWyslane = 0, while KMR rows are
            // matched on the prefix 'REL'.
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. Pending KMR rows
            // with the 'REL' prefix are always removed.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_REL_RecepturyLinijki_Delete_Komunikacja 
    ON REL_RecepturyLinijki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'REL_RecepturyLinijki', 
        REL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'REL_RecepturyLinijki' and URE_TabelaID = REL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'REL' AND KMR_TabelaID = REL_ID

END
";


            return dbObj;

        }
    }
}
