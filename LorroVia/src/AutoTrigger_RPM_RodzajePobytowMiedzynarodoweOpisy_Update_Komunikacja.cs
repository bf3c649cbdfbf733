/*
 * Builds a descriptor for an AFTER UPDATE trigger on RPM_RodzajePobytowMiedzynarodoweOpisy, made
 * of its name, trigger type and creation SQL; nothing is run here.
 */
namespace LorroVia
{
    public class AutoTrigger_RPM_RodzajePobytowMiedzynarodoweOpisy_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
            dbStoredObject._Name = @"AutoTrigger_RPM_RodzajePobytowMiedzynarodoweOpisy_Update_Komunikacja";
            dbStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Inserted holds the values after the update, so when RPM_ID itself changes, the
            // entries tagged 'RPM' under the new ID are the ones deleted.
            dbStoredObject._Text = 
@"
CREATE TRIGGER AutoTrigger_RPM_RodzajePobytowMiedzynarodoweOpisy_Update_Komunikacja 
    ON RPM_RodzajePobytowMiedzynarodoweOpisy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RPM' AND KMR_TabelaID = RPM_ID

END
";
            return dbStoredObject;
        }
    }
}
