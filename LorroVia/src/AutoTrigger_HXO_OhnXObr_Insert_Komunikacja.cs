/*
 * Builds the TR stored object for an AFTER INSERT trigger on HXO_OhnXObr that removes
 * KMR_KomunikacjaRekordy rows tagged 'HXO' whose KMR_TabelaID equals a newly inserted HXO_ID, so
 * each inserted row clears its own entries.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_HXO_OhnXObr_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_HXO_OhnXObr_Insert_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_HXO_OhnXObr_Insert_Komunikacja 
    ON HXO_OhnXObr AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'HXO' AND KMR_TabelaID = HXO_ID

END
";
            return dbObj;
        }
    }
}
