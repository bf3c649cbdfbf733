/*
 * Builds the definition of an AFTER INSERT trigger on OST_OpisyStorn. For each inserted row, its
 * SQL deletes the KMR_KomunikacjaRekordy rows tagged 'OST' whose KMR_TabelaID equals that row's
 * OST_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_OST_OpisyStorn_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            storedObject._Name = "AutoTrigger_OST_OpisyStorn_Insert_Komunikacja";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // The join matches on the three-letter code 'OST', not the full table name, and
            // ROWLOCK asks for row-level locks on the removed KMR rows.
            string sqlStatement;

//BEGIN 'Auto-generated code for S4H

sqlStatement = @"
CREATE TRIGGER AutoTrigger_OST_OpisyStorn_Insert_Komunikacja 
    ON OST_OpisyStorn AFTER INSERT 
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
