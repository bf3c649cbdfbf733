/*
 * Builds the AFTER UPDATE counterpart of the FVR insert trigger, clearing 'FVR'-keyed
 * KMR_KomunikacjaRekordy entries for updated rows.
 */
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_FVR_FakturyVATRejestry_Update_Komunikacja
{

    public static DBStoredObject CreateStoredObject()
    {
        DBStoredObject st = new DBStoredObject();
        st._Name = "AutoTrigger_FVR_FakturyVATRejestry_Update_Komunikacja";
        st._Typ = DBStoredObjectTypes.TR;
        // Inserted holds the post-update rows, so the new FVR_ID is matched; if FVR_ID itself
        // changed, a marker under the old ID stays.
        st._Text = @"
CREATE TRIGGER AutoTrigger_FVR_FakturyVATRejestry_Update_Komunikacja 
    ON FVR_FakturyVATRejestry AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'FVR' AND KMR_TabelaID = FVR_ID

END
";
        return st;
    }

}

}
