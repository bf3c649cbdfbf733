/*
 * Produces a DBStoredObject for an AFTER INSERT trigger on OXT_OprXOpt that deletes
 * KMR_KomunikacjaRekordy entries keyed by the prefix 'OXT' and a newly inserted OXT_ID, so no
 * earlier communication record stays for that ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OXT_OprXOpt_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_OXT_OprXOpt_Insert_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            dbStoredObject._Text = @"CREATE TRIGGER AutoTrigger_OXT_OprXOpt_Insert_Komunikacja 
    ON OXT_OprXOpt AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OXT' AND KMR_TabelaID = OXT_ID

END
";
            return dbStoredObject;
        }
    }
}
