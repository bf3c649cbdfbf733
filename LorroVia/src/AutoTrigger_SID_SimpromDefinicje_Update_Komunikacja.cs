/*
 * Builds the stored-object description of an AFTER UPDATE trigger on SID_SimpromDefinicje that
 * deletes the KMR_KomunikacjaRekordy entries tagged 'SID' for each updated row. Inserted holds
 * post-update values, so matching uses the new SID_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SID_SimpromDefinicje_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            result._Name = "AutoTrigger_SID_SimpromDefinicje_Update_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            result._Text = @"
CREATE TRIGGER AutoTrigger_SID_SimpromDefinicje_Update_Komunikacja 
    ON SID_SimpromDefinicje AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SID' AND KMR_TabelaID = SID_ID

END
";

            return result;
        }

    }
}
