/*
 * Builds the definition of a database trigger that runs after rows are inserted into STY_Strony.
 * It deletes the KMR_KomunikacjaRekordy rows tagged 'STY' whose IDs match the new rows.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_STY_Strony_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _DBStoredObject = new DBStoredObject();
            _DBStoredObject._Name = @"AutoTrigger_STY_Strony_Insert_Komunikacja";
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // The join uses the Inserted pseudo-table, so a multi-row insert clears the matching
            // KMR rows for every new STY_ID in one statement.
            _DBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_STY_Strony_Insert_Komunikacja 
    ON dbo.STY_Strony AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'STY' AND KMR_TabelaID = STY_ID

END
";
            return _DBStoredObject;
        }
    }
}
