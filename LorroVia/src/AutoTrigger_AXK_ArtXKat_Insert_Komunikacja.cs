/*
 * Builds the stored-object record for an AFTER INSERT trigger on AXK_ArtXKat, with _Name set to
 * the trigger name used in the script.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXK_ArtXKat_Insert_Komunikacja
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_AXK_ArtXKat_Insert_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // For each inserted row, the trigger deletes the KMR_KomunikacjaRekordy entries tagged
            // 'AXK' whose id equals that row's AXK_ID.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_AXK_ArtXKat_Insert_Komunikacja 
    ON AXK_ArtXKat AFTER INSERT 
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
