/*
 * Builds the definition of an AFTER UPDATE trigger on dbo.KOG_KontrahenciGrupy that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'KOG' for each updated KOG_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KOG_KontrahenciGrupy_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_KOG_KontrahenciGrupy_Update_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // Matching uses Inserted, which holds the post-update values, so rows keyed by a
            // replaced KOG_ID are not removed.
            obj._Text = @"CREATE TRIGGER AutoTrigger_KOG_KontrahenciGrupy_Update_Komunikacja 
    ON dbo.KOG_KontrahenciGrupy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KOG' AND KMR_TabelaID = KOG_ID

END
";
            return obj;
        }
    }
}
