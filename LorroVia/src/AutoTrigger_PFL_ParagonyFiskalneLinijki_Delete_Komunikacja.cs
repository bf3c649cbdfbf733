/*
 * Builds the definition of an AFTER DELETE trigger on PFL_ParagonyFiskalneLinijki. Its SQL writes
 * one URE_UsunieteRekordy row per deleted line: the full table name, that line's PFL_ID and
 * URE_CzyWyslane set to 0.
 */
namespace LorroVia
{
    public class AutoTrigger_PFL_ParagonyFiskalneLinijki_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            storedObject._Name = "AutoTrigger_PFL_ParagonyFiskalneLinijki_Delete_Komunikacja";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // Here the full table name is stored rather than a three-letter code; a DELETE that
            // removes no rows inserts nothing.
            string sqlStatement;

//BEGIN 'Auto-generated code for S4H

sqlStatement = @"
CREATE TRIGGER AutoTrigger_PFL_ParagonyFiskalneLinijki_Delete_Komunikacja 
    ON PFL_ParagonyFiskalneLinijki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PFL_ParagonyFiskalneLinijki', 
        PFL_ID, 
        0 
    FROM Deleted 

END
";
//END 'Auto-generated code for S4H

            storedObject._Text = sqlStatement;
            return storedObject;
        }
    }
}
