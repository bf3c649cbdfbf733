/*
 * Builds the AFTER UPDATE trigger on UPR_UrzadzeniaProgramowalne, which removes the
 * KMR_KomunikacjaRekordy rows tagged 'UPR' for every updated row.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_UPR_UrzadzeniaProgramowalne_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject triggerobject = new DBStoredObject();

            triggerobject._Name = "AutoTrigger_UPR_UrzadzeniaProgramowalne_Update_Komunikacja";

            triggerobject._Typ = DBStoredObjectTypes.TR;

            // The join uses Inserted, so a row whose UPR_ID was changed is matched by its new ID,
            // not its old one.
            triggerobject._Text =
@"
CREATE TRIGGER AutoTrigger_UPR_UrzadzeniaProgramowalne_Update_Komunikacja 
    ON UPR_UrzadzeniaProgramowalne AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'UPR' AND KMR_TabelaID = UPR_ID

END
";
            return triggerobject;
        }
    }
}
