/*
 * Builds the stored-object description of an AFTER INSERT trigger on SID_SimpromDefinicje. Through
 * the join on Inserted, every new row in a statement removes the KMR_KomunikacjaRekordy entries
 * tagged 'SID' whose KMR_TabelaID equals its SID_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SID_SimpromDefinicje_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            result._Name = "AutoTrigger_SID_SimpromDefinicje_Insert_Komunikacja";
            result._Typ = DBStoredObjectTypes.TR;
            result._Text = @"CREATE TRIGGER AutoTrigger_SID_SimpromDefinicje_Insert_Komunikacja 
    ON SID_SimpromDefinicje AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SID' AND KMR_TabelaID = SID_ID

END
";

            return result;
        }

    }
}
