/*
 * Supplies, as a DBStoredObject, an AFTER UPDATE trigger on dbo.SME_StronyMenu that performs the
 * same KMR_KomunikacjaRekordy cleanup as the insert trigger.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SME_StronyMenu_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject STObject = new DBStoredObject();

            STObject._Name = "AutoTrigger_SME_StronyMenu_Update_Komunikacja";
            STObject._Typ = DBStoredObjectTypes.TR;
            // Inserted holds the post-update rows, so if SME_ID itself is changed, the KMR match
            // uses the new ID value.
            STObject._Text =
                @"CREATE TRIGGER AutoTrigger_SME_StronyMenu_Update_Komunikacja 
    ON dbo.SME_StronyMenu AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SME' AND KMR_TabelaID = SME_ID

END
";

            return STObject;
        }
    }
}
