/*
 * Builds the AFTER INSERT trigger on UPR_UrzadzeniaProgramowalne, which removes every
 * KMR_KomunikacjaRekordy row tagged 'UPR' whose KMR_TabelaID equals a newly inserted UPR_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_UPR_UrzadzeniaProgramowalne_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject triggerobject = new DBStoredObject();

            triggerobject._Name = "AutoTrigger_UPR_UrzadzeniaProgramowalne_Insert_Komunikacja";

            triggerobject._Typ = DBStoredObjectTypes.TR;

            // The trigger only deletes; it adds no KMR or URE rows, and an insert of zero rows
            // removes nothing.
            triggerobject._Text =
@"CREATE TRIGGER AutoTrigger_UPR_UrzadzeniaProgramowalne_Insert_Komunikacja 
    ON UPR_UrzadzeniaProgramowalne AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'UPR' AND KMR_TabelaID = UPR_ID

END
";
            return triggerobject;
        }
    }
}
