/*
 * Builds the definition of an AFTER DELETE trigger on PLW_PlikiWyslane that records each deleted
 * ID in URE_UsunieteRekordy.
 */
namespace LorroVia
{
    public class AutoTrigger_PLW_PlikiWyslane_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_PLW_PlikiWyslane_Delete_Komunikacja";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Rows store the full table name with URE_CzyWyslane = 0, and every deleted row is
            // inserted with no check for an entry already present.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_PLW_PlikiWyslane_Delete_Komunikacja 
    ON PLW_PlikiWyslane AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PLW_PlikiWyslane', 
        PLW_ID, 
        0 
    FROM Deleted 

END
";


            return dbObj;

        }
    }
}
