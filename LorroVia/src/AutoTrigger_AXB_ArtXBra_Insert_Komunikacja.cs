/*
 * Builds the stored-object record for an AFTER INSERT trigger on AXB_ArtXBra, with _Name set to
 * the trigger name used in the script.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXB_ArtXBra_Insert_Komunikacja
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_AXB_ArtXBra_Insert_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // For each inserted row, the trigger deletes the KMR_KomunikacjaRekordy entries tagged
            // 'AXB' whose id equals that row's AXB_ID.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_AXB_ArtXBra_Insert_Komunikacja 
    ON AXB_ArtXBra AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AXB' AND KMR_TabelaID = AXB_ID

END
";

            return storedObject;
        }
    }
}
