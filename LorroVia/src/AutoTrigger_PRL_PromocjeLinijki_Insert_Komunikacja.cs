/*
 * Builds the definition of an AFTER INSERT trigger on PRL_PromocjeLinijki. For each inserted row,
 * its SQL deletes the KMR_KomunikacjaRekordy rows tagged 'PRL' whose KMR_TabelaID equals the new
 * PRL_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_PRL_PromocjeLinijki_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            storedObject._Name = "AutoTrigger_PRL_PromocjeLinijki_Insert_Komunikacja";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // The join uses the code 'PRL', so the KMR rows it removes must carry that short code
            // rather than the full table name.
            string sqlStatement;

//BEGIN 'Auto-generated code for S4H

sqlStatement = @"CREATE TRIGGER AutoTrigger_PRL_PromocjeLinijki_Insert_Komunikacja 
    ON PRL_PromocjeLinijki AFTER INSERT 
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
