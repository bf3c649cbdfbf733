/*
 * Builds the SQL for an AFTER UPDATE trigger on WAL_Waluty. The trigger deletes each
 * KMR_KomunikacjaRekordy row tagged 'WAL' whose KMR_TabelaID equals an updated row's WAL_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_WAL_Waluty_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

            dbStoredObject._Name = "AutoTrigger_WAL_Waluty_Update_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The join uses Inserted, which holds post-update values, so only the new WAL_ID
            // values are matched.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_WAL_Waluty_Update_Komunikacja 
    ON WAL_Waluty AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'WAL' AND KMR_TabelaID = WAL_ID

END
";

            return dbStoredObject;
        }
    }
}
