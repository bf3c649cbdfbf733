/*
 * Builds a DBStoredObject for an AFTER INSERT trigger on FPL_FormyPlatnosci that, for each
 * inserted row, deletes the KMR_KomunikacjaRekordy rows tagged with table name 'FPL' and that
 * row's FPL_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_FPL_FormyPlatnosci_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_FPL_FormyPlatnosci_Insert_Komunikacja";
            o._Typ = DBStoredObjectTypes.TR;
            o._Text = @"CREATE TRIGGER AutoTrigger_FPL_FormyPlatnosci_Insert_Komunikacja 
    ON FPL_FormyPlatnosci AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'FPL' AND KMR_TabelaID = FPL_ID

END
";
            return o;
        }
    }
}
