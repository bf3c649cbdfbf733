/*
 * Builds, as a stored object, an AFTER UPDATE trigger on TAR_Taryfy that deletes
 * KMR_KomunikacjaRekordy rows with KMR_TabelaNazwa 'TAR' and KMR_TabelaID equal to an updated
 * TAR_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_TAR_Taryfy_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_TAR_Taryfy_Update_Komunikacja";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Runs once per statement, after the update is applied; an update touching no rows
            // deletes nothing.
            o._Text = @"
CREATE TRIGGER AutoTrigger_TAR_Taryfy_Update_Komunikacja 
    ON TAR_Taryfy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'TAR' AND KMR_TabelaID = TAR_ID

END
";
            return o;
        }
    }
}
