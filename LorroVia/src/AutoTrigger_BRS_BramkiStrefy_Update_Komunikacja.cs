/*
 * Builds a type TR DBStoredObject for an AFTER UPDATE trigger on BRS_BramkiStrefy. The trigger
 * joins on Inserted, which holds the post-update values, so it deletes the KMR_KomunikacjaRekordy
 * rows for 'BRS' that match each row's current BRS_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_BRS_BramkiStrefy_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_BRS_BramkiStrefy_Update_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = @"
CREATE TRIGGER AutoTrigger_BRS_BramkiStrefy_Update_Komunikacja 
    ON BRS_BramkiStrefy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'BRS' AND KMR_TabelaID = BRS_ID

END
";
            return obj;
        }
    }
}
