/*
 * Supplies, as a DBStoredObject, an AFTER INSERT trigger on dbo.SME_StronyMenu that removes
 * KMR_KomunikacjaRekordy rows matching the inserted SME_IDs.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SME_StronyMenu_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject STObject = new DBStoredObject();

            STObject._Name = "AutoTrigger_SME_StronyMenu_Insert_Komunikacja";
            STObject._Typ = DBStoredObjectTypes.TR;
            // KMR rows are keyed by the short tag 'SME', not the full table name. An insert with
            // no matching KMR row deletes nothing.
            STObject._Text =
                @"CREATE TRIGGER AutoTrigger_SME_StronyMenu_Insert_Komunikacja 
    ON dbo.SME_StronyMenu AFTER INSERT 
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
