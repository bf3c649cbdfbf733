/*
 * Builds and returns a descriptor for an AFTER DELETE trigger on FVL_FakturyVATLinijki, whose SQL
 * text logs each deleted row's FVL_ID into URE_UsunieteRekordy.
 */
namespace LorroVia
{
    public class AutoTrigger_FVL_FakturyVATLinijki_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            //-----------------------------------------------
            // Metoda zwraca obiekt bazodanowy (trigger) dla tabeli FVL_FakturyVATLinijki
            // z typem DELETE.
            //-----------------------------------------------
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_FVL_FakturyVATLinijki_Delete_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The insert has no existence check, so each deleted row adds one URE row with
            // URE_CzyWyslane set to 0; a statement deleting zero rows inserts nothing.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_FVL_FakturyVATLinijki_Delete_Komunikacja 
    ON FVL_FakturyVATLinijki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'FVL_FakturyVATLinijki', 
        FVL_ID, 
        0 
    FROM Deleted 

END
";

            return dbObj;
        }
    }
}
