/*
 * Builds the descriptor for an AFTER UPDATE trigger on AXM_ArtXMag that removes the
 * KMR_KomunikacjaRekordy rows tagged 'AXM' for each updated row.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXM_ArtXMag_Update_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbso = new DBStoredObject();
            dbso._Name = "AutoTrigger_AXM_ArtXMag_Update_Komunikacja";
            dbso._Typ = DBStoredObjectTypes.TR;
            // Matching uses Inserted, so each entry is found by the row's AXM_ID after the update.
            dbso._Text = @"
CREATE TRIGGER AutoTrigger_AXM_ArtXMag_Update_Komunikacja 
    ON AXM_ArtXMag AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AXM' AND KMR_TabelaID = AXM_ID

END
";

            return dbso;
        }

    }
}
