/*
 * Builds a DBStoredObject whose SQL text creates an AFTER UPDATE trigger on IXS_IspXSta, clearing
 * KMR_KomunikacjaRekordy rows for the updated IDs.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_IXS_IspXSta_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_IXS_IspXSta_Update_Komunikacja";
            so._Typ = DBStoredObjectTypes.TR;
            // The body matches the insert trigger, so inserting or updating IXS_ID 9 both delete
            // KMR row ('IXS', 9).
            so._Text = @"
CREATE TRIGGER AutoTrigger_IXS_IspXSta_Update_Komunikacja 
    ON IXS_IspXSta AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'IXS' AND KMR_TabelaID = IXS_ID

END
";
            return so;
        }
    }
}
