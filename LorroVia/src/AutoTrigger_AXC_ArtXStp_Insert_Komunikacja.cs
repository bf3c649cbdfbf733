/*
 * Returns a DBStoredObject carrying the name, trigger type and SQL text of an AFTER INSERT trigger
 * on AXC_ArtXStp.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXC_ArtXStp_Insert_Komunikacja 
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject toCreate = new DBStoredObject();
            toCreate._Name = "AutoTrigger_AXC_ArtXStp_Insert_Komunikacja"; 
            toCreate._Typ = DBStoredObjectTypes.TR; 
            // The join keys on both the 'AXC' tag and AXC_ID, so entries for other tables that
            // share the same numeric ID are left untouched.
            toCreate._Text = @"CREATE TRIGGER AutoTrigger_AXC_ArtXStp_Insert_Komunikacja 
    ON AXC_ArtXStp AFTER INSERT 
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
