/*
 * Returns a DBStoredObject carrying the name, trigger type and SQL text of an AFTER UPDATE trigger
 * on AXC_ArtXStp.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXC_ArtXStp_Update_Komunikacja 
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject toCreate = new DBStoredObject();
            toCreate._Name = "AutoTrigger_AXC_ArtXStp_Update_Komunikacja"; 
            toCreate._Typ = DBStoredObjectTypes.TR; 
            // Each updated AXC_ArtXStp row removes its 'AXC' entries from KMR_KomunikacjaRekordy,
            // matched on the new AXC_ID found in Inserted; the ROWLOCK hint requests row-level
            // locks.
            toCreate._Text = @"
CREATE TRIGGER AutoTrigger_AXC_ArtXStp_Update_Komunikacja 
    ON AXC_ArtXStp AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AXC' AND KMR_TabelaID = AXC_ID

END
";
            return toCreate;
        }
    }
}
