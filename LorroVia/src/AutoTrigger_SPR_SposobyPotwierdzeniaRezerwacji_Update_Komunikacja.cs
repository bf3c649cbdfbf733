/*
 * Builds the stored-object description of an AFTER UPDATE trigger on
 * SPR_SposobyPotwierdzeniaRezerwacji that deletes the KMR_KomunikacjaRekordy entries tagged 'SPR'
 * for each updated row. Inserted holds post-update values, so matching uses the new SPR_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SPR_SposobyPotwierdzeniaRezerwacji_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            result._Name = "AutoTrigger_SPR_SposobyPotwierdzeniaRezerwacji_Update_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            result._Text = @"
CREATE TRIGGER AutoTrigger_SPR_SposobyPotwierdzeniaRezerwacji_Update_Komunikacja 
    ON SPR_SposobyPotwierdzeniaRezerwacji AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SPR' AND KMR_TabelaID = SPR_ID

END
";

            return result;
        }

    }
}
