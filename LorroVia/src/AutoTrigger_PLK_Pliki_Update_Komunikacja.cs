/*
 * Builds a DBStoredObject for an AFTER UPDATE trigger on PLK_Pliki. The trigger removes
 * KMR_KomunikacjaRekordy rows tagged 'PLK' for each updated PLK_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PLK_Pliki_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_PLK_Pliki_Update_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // After an update, Inserted holds the rows' new values, so the join matches on each
            // updated PLK_ID.
            obj._Text =
@"
CREATE TRIGGER AutoTrigger_PLK_Pliki_Update_Komunikacja 
    ON PLK_Pliki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PLK' AND KMR_TabelaID = PLK_ID

END
";
            return obj;
        }

    }


}
