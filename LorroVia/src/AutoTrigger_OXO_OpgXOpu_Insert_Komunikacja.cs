/*
 * Builds the definition of an AFTER INSERT trigger on OXO_OpgXOpu. For each inserted row, its SQL
 * deletes the KMR_KomunikacjaRekordy rows tagged 'OXO' whose KMR_TabelaID equals the new OXO_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_OXO_OpgXOpu_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            // _Name repeats the trigger name in the CREATE TRIGGER text below, so a rename has to
            // change both strings together.
            storedObject._Name = "AutoTrigger_OXO_OpgXOpu_Insert_Komunikacja";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            string sqlStatement;

//BEGIN 'Auto-generated code for S4H

sqlStatement = @"CREATE TRIGGER AutoTrigger_OXO_OpgXOpu_Insert_Komunikacja 
    ON OXO_OpgXOpu AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OXO' AND KMR_TabelaID = OXO_ID

END
";
//END 'Auto-generated code for S4H

            storedObject._Text = sqlStatement;
            return storedObject;
        }
    }
}
