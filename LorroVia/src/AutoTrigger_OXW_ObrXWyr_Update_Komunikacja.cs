/*
 * Builds the definition of an AFTER UPDATE trigger on OXW_ObrXWyr. After each update, its SQL
 * deletes the KMR_KomunikacjaRekordy rows tagged 'OXW' that match an updated row's OXW_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_OXW_ObrXWyr_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            storedObject._Name = "AutoTrigger_OXW_ObrXWyr_Update_Komunikacja";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // The match reads OXW_ID from Inserted, which holds the values after the update; when
            // no rows were updated, the DELETE removes nothing.
            string sqlStatement;

//BEGIN 'Auto-generated code for S4H

sqlStatement = @"
CREATE TRIGGER AutoTrigger_OXW_ObrXWyr_Update_Komunikacja 
    ON OXW_ObrXWyr AFTER UPDATE 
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
