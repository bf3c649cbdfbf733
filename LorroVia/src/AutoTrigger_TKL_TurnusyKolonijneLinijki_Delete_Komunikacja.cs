/*
 * Builds the definition of an AFTER DELETE trigger on dbo.TKL_TurnusyKolonijneLinijki that adds
 * one URE_UsunieteRekordy row, with URE_CzyWyslane 0, for each deleted TKL_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_TKL_TurnusyKolonijneLinijki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_TKL_TurnusyKolonijneLinijki_Delete_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The insert has no existence check, so each delete adds its rows regardless of
            // earlier entries for the same ID. An empty DELETED inserts nothing.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_TKL_TurnusyKolonijneLinijki_Delete_Komunikacja 
    ON dbo.TKL_TurnusyKolonijneLinijki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'TKL_TurnusyKolonijneLinijki', 
        TKL_ID, 
        0 
    FROM Deleted 

END
";
            return storedObject;
        }
    }
}
