/*
 * Provides the name, trigger type and creation script for an AFTER UPDATE trigger on AXS_ArtXSsp.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXS_ArtXSsp_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_AXS_ArtXSsp_Update_Komunikacja";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            // For each updated row, the trigger deletes KMR_KomunikacjaRekordy rows tagged 'AXS'
            // whose KMR_TabelaID equals that row's AXS_ID; nothing is inserted.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_AXS_ArtXSsp_Update_Komunikacja 
    ON AXS_ArtXSsp AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AXS' AND KMR_TabelaID = AXS_ID

END
";
            return dBStoredObject;
        }
    }
}
