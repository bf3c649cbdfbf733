/*
 * Describes an AFTER UPDATE trigger on TAC_TaryfyCeny as a stored object, with a body matching the
 * insert trigger's.
 */
namespace LorroVia
{
    public class AutoTrigger_TAC_TaryfyCeny_Update_Komunikacja
    {

        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject lStoredObject = new TortaDor.DBStoredObject();
            lStoredObject._Name = "AutoTrigger_TAC_TaryfyCeny_Update_Komunikacja";
            lStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Inside an update trigger, Inserted holds the rows' new values, so matching
            // KMR_KomunikacjaRekordy rows tagged 'TAC' use each TAC_ID as it is after the update.
            lStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_TAC_TaryfyCeny_Update_Komunikacja 
    ON TAC_TaryfyCeny AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'TAC' AND KMR_TabelaID = TAC_ID

END
";
            return lStoredObject;
        }
    }
}
