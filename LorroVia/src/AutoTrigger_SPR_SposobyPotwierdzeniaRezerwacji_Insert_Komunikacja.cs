/*
 * Builds the stored-object description of an AFTER INSERT trigger on
 * SPR_SposobyPotwierdzeniaRezerwacji. Through the join on Inserted, every new row in one statement
 * removes the KMR_KomunikacjaRekordy entries tagged 'SPR' whose KMR_TabelaID equals its SPR_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SPR_SposobyPotwierdzeniaRezerwacji_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            result._Name = "AutoTrigger_SPR_SposobyPotwierdzeniaRezerwacji_Insert_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            result._Text = @"CREATE TRIGGER AutoTrigger_SPR_SposobyPotwierdzeniaRezerwacji_Insert_Komunikacja 
    ON SPR_SposobyPotwierdzeniaRezerwacji AFTER INSERT 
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
