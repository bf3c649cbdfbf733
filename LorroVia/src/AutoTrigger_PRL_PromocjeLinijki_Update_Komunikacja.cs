/*
 * Builds the definition of an AFTER UPDATE trigger on PRL_PromocjeLinijki. After each update, its
 * SQL deletes the KMR_KomunikacjaRekordy rows tagged 'PRL' that match an updated row's PRL_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_PRL_PromocjeLinijki_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            storedObject._Name = "AutoTrigger_PRL_PromocjeLinijki_Update_Komunikacja";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // Inserted carries the post-update PRL_ID values, and a single joined DELETE covers
            // every updated row at once.
            string sqlStatement;

//BEGIN 'Auto-generated code for S4H

sqlStatement = @"
CREATE TRIGGER AutoTrigger_PRL_PromocjeLinijki_Update_Komunikacja 
    ON PRL_PromocjeLinijki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PRL' AND KMR_TabelaID = PRL_ID

END
";
//END 'Auto-generated code for S4H

            storedObject._Text = sqlStatement;
            return storedObject;
        }
    }
}
