/*
 * Returns a DBStoredObject carrying the name, trigger type and SQL text of an AFTER UPDATE trigger
 * on AXD_ArtXKod.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXD_ArtXKod_Update_Komunikacja 
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject toCreate = new DBStoredObject();
            toCreate._Name = "AutoTrigger_AXD_ArtXKod_Update_Komunikacja"; 
            toCreate._Typ = DBStoredObjectTypes.TR; 
            // Matches 'AXD' entries against the new AXD_ID values in Inserted, so an update that
            // changes AXD_ID clears entries for the new ID, not the old one.
            toCreate._Text = @"
CREATE TRIGGER AutoTrigger_AXD_ArtXKod_Update_Komunikacja 
    ON AXD_ArtXKod AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AXD' AND KMR_TabelaID = AXD_ID

END
";
            return toCreate;
        }
    }
}
