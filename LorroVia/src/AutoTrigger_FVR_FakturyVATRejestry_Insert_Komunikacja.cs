/*
 * Builds an AFTER INSERT trigger on FVR_FakturyVATRejestry that removes KMR_KomunikacjaRekordy
 * rows keyed 'FVR' whose ID matches a newly inserted FVR_ID.
 */
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_FVR_FakturyVATRejestry_Insert_Komunikacja
{

    public static DBStoredObject CreateStoredObject()
    {
        DBStoredObject st = new DBStoredObject();
        st._Name = "AutoTrigger_FVR_FakturyVATRejestry_Insert_Komunikacja";
        st._Typ = DBStoredObjectTypes.TR;
        // The join on Inserted covers every row of a multi-row insert in one statement, and
        // ROWLOCK asks for row-level locks.
        st._Text = "CREATE TRIGGER AutoTrigger_FVR_FakturyVATRejestry_Insert_Komunikacja " + @"
    ON FVR_FakturyVATRejestry AFTER INSERT 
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
