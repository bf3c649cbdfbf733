/*
 * Builds the definition of an AFTER UPDATE trigger on OST_OpisyStorn. After each update, its SQL
 * deletes the KMR_KomunikacjaRekordy rows tagged 'OST' whose KMR_TabelaID equals an updated row's
 * OST_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_OST_OpisyStorn_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            storedObject._Name = "AutoTrigger_OST_OpisyStorn_Update_Komunikacja";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // Inserted holds each row's values after the update, so the match uses the new OST_ID;
            // an UPDATE that touches no rows deletes nothing.
            string sqlStatement;

//BEGIN 'Auto-generated code for S4H

sqlStatement = @"
CREATE TRIGGER AutoTrigger_OST_OpisyStorn_Update_Komunikacja 
    ON OST_OpisyStorn AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OST' AND KMR_TabelaID = OST_ID

END
";
//END 'Auto-generated code for S4H

            storedObject._Text = sqlStatement;
            return storedObject;
        }
    }
}
