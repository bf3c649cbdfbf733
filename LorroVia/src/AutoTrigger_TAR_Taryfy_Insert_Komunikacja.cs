/*
 * Builds the AFTER INSERT trigger on TAR_Taryfy, which deletes every KMR_KomunikacjaRekordy row
 * tagged 'TAR' whose KMR_TabelaID equals a newly inserted TAR_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_TAR_Taryfy_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject triggerobject = new DBStoredObject();

            triggerobject._Name = "AutoTrigger_TAR_Taryfy_Insert_Komunikacja";

            triggerobject._Typ = DBStoredObjectTypes.TR;

            // An insert of zero rows joins nothing, so no KMR row is removed.
            triggerobject._Text =
@"CREATE TRIGGER AutoTrigger_TAR_Taryfy_Insert_Komunikacja 
    ON TAR_Taryfy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'TAR' AND KMR_TabelaID = TAR_ID

END
";
            return triggerobject;
        }
    }
}
