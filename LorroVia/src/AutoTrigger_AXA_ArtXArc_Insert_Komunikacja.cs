/*
 * Returns a DBStoredObject carrying the name, trigger type and SQL text of an AFTER INSERT trigger
 * on AXA_ArtXArc.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXA_ArtXArc_Insert_Komunikacja 
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject toCreate = new DBStoredObject();
            toCreate._Name = "AutoTrigger_AXA_ArtXArc_Insert_Komunikacja"; 
            toCreate._Typ = DBStoredObjectTypes.TR; 
            // Deletes KMR_KomunikacjaRekordy rows tagged 'AXA' whose KMR_TabelaID matches any
            // inserted AXA_ID, so a multi-row insert clears every match in one statement.
            toCreate._Text = @"CREATE TRIGGER AutoTrigger_AXA_ArtXArc_Insert_Komunikacja 
    ON AXA_ArtXArc AFTER INSERT 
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
