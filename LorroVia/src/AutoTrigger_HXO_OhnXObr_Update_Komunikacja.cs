/*
 * Builds the TR stored object for an AFTER UPDATE trigger on HXO_OhnXObr that removes
 * KMR_KomunikacjaRekordy rows tagged 'HXO' for each updated row. It matches KMR_TabelaID against
 * HXO_ID as it stands after the update, in Inserted.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_HXO_OhnXObr_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_HXO_OhnXObr_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_HXO_OhnXObr_Update_Komunikacja 
    ON HXO_OhnXObr AFTER UPDATE 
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
