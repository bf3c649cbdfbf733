/*
 * Builds the definition of an AFTER INSERT trigger on LOW_LokaleWyposazenie that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'LOW' whose KMR_TabelaID equals a newly inserted LOW_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_LOW_LokaleWyposazenie_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_LOW_LokaleWyposazenie_Insert_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // An insert with no rows joins nothing and deletes nothing.
            obj._Text = @"CREATE TRIGGER AutoTrigger_LOW_LokaleWyposazenie_Insert_Komunikacja 
    ON LOW_LokaleWyposazenie AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'LOW' AND KMR_TabelaID = LOW_ID

END
";
            return obj;
        }
    }
}
