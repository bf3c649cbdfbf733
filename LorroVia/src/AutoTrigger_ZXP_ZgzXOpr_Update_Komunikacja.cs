/*
 * Builds an AFTER UPDATE trigger on ZXP_ZgzXOpr and returns it as a DBStoredObject with its name,
 * type and SQL text.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_ZXP_ZgzXOpr_Update_Komunikacja
    {
        public static  DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbTrigger = new DBStoredObject();
            dbTrigger._Name = @"AutoTrigger_ZXP_ZgzXOpr_Update_Komunikacja";
            dbTrigger._Typ = DBStoredObjectTypes.TR;
            // For each updated row, the KMR_KomunikacjaRekordy entry keyed by prefix 'ZXP' and
            // ZXP_ID is deleted.
            dbTrigger._Text = @"
CREATE TRIGGER AutoTrigger_ZXP_ZgzXOpr_Update_Komunikacja 
    ON ZXP_ZgzXOpr AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZXP' AND KMR_TabelaID = ZXP_ID

END
";
            return dbTrigger;
        }

    }
}
