/*
 * Builds the definition of an AFTER UPDATE trigger on SXK_SspXKat. For each updated row, it
 * deletes the KMR_KomunikacjaRekordy rows tagged 'SXK' with a matching ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SXK_SspXKat_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _DBStoredObject = new DBStoredObject();
            _DBStoredObject._Name = @"AutoTrigger_SXK_SspXKat_Update_Komunikacja";
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // The join on Inserted handles all updated rows in one delete. An update statement
            // that touches no rows leaves Inserted empty and deletes nothing.
            _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_SXK_SspXKat_Update_Komunikacja 
    ON SXK_SspXKat AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SXK' AND KMR_TabelaID = SXK_ID

END
";
            return _DBStoredObject;
        }
    }
}
