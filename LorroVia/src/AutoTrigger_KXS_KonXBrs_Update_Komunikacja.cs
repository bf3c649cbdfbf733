/*
 * Returns a stored object, typed TR, whose SQL text defines an after-update trigger on KXS_KonXBrs
 * with the same body as the insert trigger.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KXS_KonXBrs_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject stoObj = new DBStoredObject();
            stoObj._Name = "AutoTrigger_KXS_KonXBrs_Update_Komunikacja";
            stoObj._Typ = DBStoredObjectTypes.TR;
            // Inserted holds the post-update values here, so entries matching the new KXS_ID are
            // deleted.
            stoObj._Text = @"
CREATE TRIGGER AutoTrigger_KXS_KonXBrs_Update_Komunikacja 
    ON KXS_KonXBrs AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KXS' AND KMR_TabelaID = KXS_ID

END
";
            return stoObj;
        }
    }
}
