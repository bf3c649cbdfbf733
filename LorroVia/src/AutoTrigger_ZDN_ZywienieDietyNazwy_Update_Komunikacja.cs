/*
 * Builds the definition of an AFTER UPDATE trigger on ZDN_ZywienieDietyNazwy and returns it as a
 * DBStoredObject of type TR.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZDN_ZywienieDietyNazwy_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = @"AutoTrigger_ZDN_ZywienieDietyNazwy_Update_Komunikacja";
            o._Typ = DBStoredObjectTypes.TR;
            // For each updated row, Inserted holds its new ZDN_ID, and every
            // KMR_KomunikacjaRekordy row tagged 'ZDN' with that ID is deleted under row locks.
            o._Text = @"
CREATE TRIGGER AutoTrigger_ZDN_ZywienieDietyNazwy_Update_Komunikacja 
    ON ZDN_ZywienieDietyNazwy AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZDN' AND KMR_TabelaID = ZDN_ID

END
";
            return o;
        }
    }
}
