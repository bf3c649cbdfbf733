/*
 * Builds the stored-object record for an AFTER UPDATE trigger on AXK_ArtXKat, with _Name set to
 * the trigger name used in the script.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXK_ArtXKat_Update_Komunikacja
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_AXK_ArtXKat_Update_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The join uses Inserted, so the KMR_KomunikacjaRekordy rows tagged 'AXK' are matched
            // against each updated row's new AXK_ID.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_AXK_ArtXKat_Update_Komunikacja 
    ON AXK_ArtXKat AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AXK' AND KMR_TabelaID = AXK_ID

END
";

            return storedObject;
        }
    }
}
