/*
 * Builds the definition of an AFTER INSERT trigger on dbo.KOG_KontrahenciGrupy that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'KOG' whose KMR_TabelaID equals a newly inserted KOG_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KOG_KontrahenciGrupy_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_KOG_KontrahenciGrupy_Insert_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // One set-based join covers a multi-row insert in a single statement.
            obj._Text = @"CREATE TRIGGER AutoTrigger_KOG_KontrahenciGrupy_Insert_Komunikacja 
    ON dbo.KOG_KontrahenciGrupy AFTER INSERT 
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
