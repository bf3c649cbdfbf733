/*
 * Builds an AFTER UPDATE trigger on FPL_FormyPlatnosci that deletes the KMR_KomunikacjaRekordy
 * rows keyed 'FPL' for every updated FPL_ID.
 */
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_FPL_FormyPlatnosci_Update_Komunikacja
{

    public static DBStoredObject CreateStoredObject()
    {
        DBStoredObject st = new DBStoredObject();
        st._Name = "AutoTrigger_FPL_FormyPlatnosci_Update_Komunikacja";
        st._Typ = DBStoredObjectTypes.TR;
        // The join on Inserted handles multi-row updates in one statement, and an update touching
        // no rows deletes nothing.
        st._Text = @"
CREATE TRIGGER AutoTrigger_FPL_FormyPlatnosci_Update_Komunikacja 
    ON FPL_FormyPlatnosci AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'FPL' AND KMR_TabelaID = FPL_ID

END
";
        return st;
    }

}

}
