/*
 * Returns a stored object, typed TR, whose SQL text defines an after-insert trigger on
 * KXS_KonXBrs; nothing is executed here.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KXS_KonXBrs_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject stoObj = new DBStoredObject();
            stoObj._Name = "AutoTrigger_KXS_KonXBrs_Insert_Komunikacja";
            stoObj._Typ = DBStoredObjectTypes.TR;
            // For each inserted row, deletes KMR_KomunikacjaRekordy entries tagged 'KXS' with that
            // row's ID.
            stoObj._Text = @"CREATE TRIGGER AutoTrigger_KXS_KonXBrs_Insert_Komunikacja 
    ON KXS_KonXBrs AFTER INSERT 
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
