/*
 * Builds the descriptor for an AFTER UPDATE trigger on ART_Artykuly that removes the
 * KMR_KomunikacjaRekordy rows tagged 'ART' for each updated article.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ART_Artykuly_Update_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbso = new DBStoredObject();
            dbso._Name = "AutoTrigger_ART_Artykuly_Update_Komunikacja";
            dbso._Typ = DBStoredObjectTypes.TR;
            // Inserted holds the new values, so each row is matched on its ART_ID after the
            // update.
            dbso._Text = @"
CREATE TRIGGER AutoTrigger_ART_Artykuly_Update_Komunikacja 
    ON ART_Artykuly AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ART' AND KMR_TabelaID = ART_ID

END
";

            return dbso;
        }

    }
}
