/*
 * Builds the definition of an AFTER UPDATE trigger on STY_Strony. For each updated row, it removes
 * the KMR_KomunikacjaRekordy rows tagged 'STY'.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_STY_Strony_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _DBStoredObject = new DBStoredObject();
            _DBStoredObject._Name = @"AutoTrigger_STY_Strony_Update_Komunikacja";
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Rows are matched through Inserted, which holds the new values. An update that
            // changes STY_ID therefore clears KMR rows for the new ID, not the old one.
            _DBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_STY_Strony_Update_Komunikacja 
    ON dbo.STY_Strony AFTER UPDATE 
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
