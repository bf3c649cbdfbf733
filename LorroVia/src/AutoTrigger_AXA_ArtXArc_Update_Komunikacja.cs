/*
 * Returns a DBStoredObject carrying the name, trigger type and SQL text of an AFTER UPDATE trigger
 * on AXA_ArtXArc.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXA_ArtXArc_Update_Komunikacja 
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject toCreate = new DBStoredObject();
            toCreate._Name = "AutoTrigger_AXA_ArtXArc_Update_Komunikacja"; 
            toCreate._Typ = DBStoredObjectTypes.TR; 
            // In an update trigger Inserted holds the rows' new values, so 'AXA' entries in
            // KMR_KomunikacjaRekordy are matched against each updated row's post-update AXA_ID.
            toCreate._Text = @"
CREATE TRIGGER AutoTrigger_AXA_ArtXArc_Update_Komunikacja 
    ON AXA_ArtXArc AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AXA' AND KMR_TabelaID = AXA_ID

END
";
            return toCreate;
        }
    }
}
