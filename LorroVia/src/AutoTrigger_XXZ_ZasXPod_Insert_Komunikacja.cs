/*
 * Builds the SQL for an AFTER INSERT trigger on XXZ_ZasXPod. The trigger removes
 * KMR_KomunikacjaRekordy rows tagged 'XXZ' that carry a newly inserted XXZ_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_XXZ_ZasXPod_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

            dbStoredObject._Name = "AutoTrigger_XXZ_ZasXPod_Insert_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // A multi-row insert clears the entries for every inserted ID in a single DELETE.
            dbStoredObject._Text = @"CREATE TRIGGER AutoTrigger_XXZ_ZasXPod_Insert_Komunikacja 
    ON XXZ_ZasXPod AFTER INSERT 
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
