/*
 * Builds a descriptor for an AFTER INSERT trigger on RPM_RodzajePobytowMiedzynarodoweOpisy, made
 * of its name, trigger type and creation SQL; nothing is run here.
 */
namespace LorroVia
{
    public class AutoTrigger_RPM_RodzajePobytowMiedzynarodoweOpisy_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
            dbStoredObject._Name = @"AutoTrigger_RPM_RodzajePobytowMiedzynarodoweOpisy_Insert_Komunikacja";
            dbStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Joining Inserted removes, in one statement, the KMR_KomunikacjaRekordy entries
            // tagged 'RPM' for every new RPM_ID.
            dbStoredObject._Text = 
@"
CREATE TRIGGER AutoTrigger_RPM_RodzajePobytowMiedzynarodoweOpisy_Insert_Komunikacja 
    ON RPM_RodzajePobytowMiedzynarodoweOpisy AFTER INSERT 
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
