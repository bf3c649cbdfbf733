/*
 * Builds the definition of an AFTER INSERT trigger on OXW_ObrXWyr. For each inserted row, its SQL
 * deletes the KMR_KomunikacjaRekordy rows tagged 'OXW' whose KMR_TabelaID equals the new OXW_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_OXW_ObrXWyr_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            storedObject._Name = "AutoTrigger_OXW_ObrXWyr_Insert_Komunikacja";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // The join pairs every inserted row with its KMR rows at once, so a multi-row INSERT
            // is handled by this single DELETE.
            string sqlStatement;

//BEGIN 'Auto-generated code for S4H

sqlStatement = @"CREATE TRIGGER AutoTrigger_OXW_ObrXWyr_Insert_Komunikacja 
    ON OXW_ObrXWyr AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OXW' AND KMR_TabelaID = OXW_ID

END
";
//END 'Auto-generated code for S4H

            storedObject._Text = sqlStatement;
            return storedObject;
        }
    }
}
