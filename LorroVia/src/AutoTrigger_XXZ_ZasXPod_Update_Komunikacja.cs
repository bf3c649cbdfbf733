/*
 * Builds the SQL for an AFTER UPDATE trigger on XXZ_ZasXPod. The trigger deletes
 * KMR_KomunikacjaRekordy rows tagged 'XXZ' whose KMR_TabelaID equals an updated row's XXZ_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_XXZ_ZasXPod_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

            dbStoredObject._Name = "AutoTrigger_XXZ_ZasXPod_Update_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Inserted holds post-update values, so if XXZ_ID itself changes, entries under the
            // old ID stay.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_XXZ_ZasXPod_Update_Komunikacja 
    ON XXZ_ZasXPod AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'XXZ' AND KMR_TabelaID = XXZ_ID

END
";

            return dbStoredObject;
        }
    }
}
