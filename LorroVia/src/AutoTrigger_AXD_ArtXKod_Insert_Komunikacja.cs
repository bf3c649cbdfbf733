/*
 * Returns a DBStoredObject carrying the name, trigger type and SQL text of an AFTER INSERT trigger
 * on AXD_ArtXKod.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AXD_ArtXKod_Insert_Komunikacja 
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject toCreate = new DBStoredObject();
            toCreate._Name = "AutoTrigger_AXD_ArtXKod_Insert_Komunikacja"; 
            toCreate._Typ = DBStoredObjectTypes.TR; 
            // Deletes KMR_KomunikacjaRekordy rows tagged 'AXD' whose KMR_TabelaID equals an
            // inserted AXD_ID; when there is no such row, nothing is deleted.
            toCreate._Text = @"CREATE TRIGGER AutoTrigger_AXD_ArtXKod_Insert_Komunikacja 
    ON AXD_ArtXKod AFTER INSERT 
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
