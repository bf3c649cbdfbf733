/*
 * Builds a DBStoredObject whose SQL text creates an AFTER INSERT trigger on IXS_IspXSta, clearing
 * KMR_KomunikacjaRekordy rows for the new IDs.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_IXS_IspXSta_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_IXS_IspXSta_Insert_Komunikacja";
            so._Typ = DBStoredObjectTypes.TR;
            // Inserted lists the new rows, so inserting IXS_ID 9 deletes any KMR row ('IXS', 9).
            so._Text = @"CREATE TRIGGER AutoTrigger_IXS_IspXSta_Insert_Komunikacja 
    ON IXS_IspXSta AFTER INSERT 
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
